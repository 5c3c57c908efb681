/*
 * Logs the numeric value of CmdID.ReqBack and the CmdID parsed from "12".
 */
using UnityEngine;
using data;

public class TestCookie : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		uint ss = EnumUtil.getEnumValue<CmdID>(CmdID.ReqBack);
		DebugUtil.Log (ss);
		CmdID cmd = EnumUtil.getEnum<CmdID>("12");
		DebugUtil.Log (cmd);

	}
}
