/*
 * Replaces the stored USER_DATA with a new empty record when one exists; with none stored, nothing
 * is written.
 */
using UnityEngine;

public class DeleteAccountCookieCommand : ACommand
{
	public override void excute (object param = null)
	{
		clientProto.UserData ud = Cookie.instance.getData<clientProto.UserData>("USER_DATA");
		if (ud != null) {
			Cookie.instance.setData ("USER_DATA", new clientProto.UserData());
		}
	}
}
