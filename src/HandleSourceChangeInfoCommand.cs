/*
 * Applies a resource change pushed from the server. It logs the values, hands the info to
 * LoginService.updateSource, and copies upkeep into the home city data.
 */
using System;
using UnityEngine;

public class HandleSourceChangeInfoCommand : ACommand
{
	public HandleSourceChangeInfoCommand()
	{}
	
	// param : data.SourceChangeInfo
	public override void excute(System.Object param = null)
	{
		if(param == null)
		{
			DebugUtil.LogWarning("HandleSourceChangeInfoCommand have a null param!!!");
			return ;
		}
		
		// param was checked for null above. If it is some other type, info becomes null and the
		// log line below throws.
		data.SourceChangeInfo info = param as data.SourceChangeInfo;
		DebugUtil.Log("HandleSourceChangeInfoCommand-S1 : " + info.source1 + " S2 : " + info.source2 + " S3 : " + info.source3 + " S4 : " + info.source4 + " S5 : " + info.source5 + " CityScore : " + info.city_score + " Upkeep : " + info.upkeep);

		LoginService.Instance.updateSource(info);
		// upkeep is written here directly, in addition to what updateSource does with the same
		// info.
		LoginService.Instance.loginInfo.home_user_data.city_count.upkeep = info.upkeep;
	}
}
