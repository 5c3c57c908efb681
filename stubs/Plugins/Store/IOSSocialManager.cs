// Stand-in for the iOS native plug-in's sharing: IOSSocialManager; no mail is sent, it is logged.
using UnityEngine;

public class IOSSocialManager : ISN_Singleton<IOSSocialManager> {
	public void SendMail(string subject, string body, string recipients) {
		Debug.Log("IOSSocialManager.SendMail to " + recipients + ": " + subject);
	}
}
