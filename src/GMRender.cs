/*
 * List item for one GM command string; clicking it stores the string in GMSession, which
 * broadcasts it to the open alert view.
 */
using UnityEngine;
using UnityEngine.UI;

public class GMRender : ARender 
{
	string str = string.Empty;

	protected override void refreshView () {
		str = data as string;
		this.GetTUI<Text>("Text").text = str;
	}
	
	public override void onClickRender(){
		GMSession.instance.str = str;
	}
}
