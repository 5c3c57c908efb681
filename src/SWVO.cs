/*
 * Pairs a server weapon entry with its SWAdvancedVO and finds its build progress in
 * ProgressService by matching the progress param to the weapon's inst_id.
 */
using System.Collections.Generic;

public class SWVO
{	
	public data.SuperWeaponInfo baseInfo;
	public SWAdvancedVO advancedVO;
	
	public SWVO(data.SuperWeaponInfo info)
	{
		baseInfo = info;
		advancedVO = new SWAdvancedVO(info.type);
	}
	
	public data.ProgressInfo progressInfo
	{
		get
		{
			List<data.ProgressInfo> progressInfos = ProgressService.instance.getProgressList();
			
			// int.Parse throws if any super-weapon progress has a non-numeric param.
			return progressInfos.Find(p=>p.type == data.ProgressType.BuildingSuperWeapon && int.Parse(p.param) == baseInfo.inst_id);
		}
	}

	public bool isReady
	{
		get
		{
			if(progressInfo == null)
			{
				return false;
			}
			// Without a matching progress, the weapon is never ready.
			return ProgressUpdateManager.getLeftTime(progressInfo) <= 0;
		}
	}
	
	public bool isUsing
	{
		get
		{
			return baseInfo.status == 3;
		}
	}
}
