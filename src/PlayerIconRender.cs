/*
 * List item for one head icon number: it loads icon/head/<n> and marks itself selected in the
 * parent SimpleVList when the number matches the user's current picture. It shows its frame and
 * full colour only while selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerIconRender : ARender
{
	void Start()
	{
		onDisSelect();
	}

	protected override void refreshView()
	{
		var i = (int)data;
		if(LoginService.Instance.loginInfo != null)
		{
			if(i == LoginService.Instance.loginInfo.home_user_data.base_info.user_pic)
			{
				transform.parent.GetComponent<SimpleVList>().refreshSelectedRender(gameObject);
			}
		}
		this.GetTImage("icon").sprite = TResources.loadSprite("icon/head/" + i,"png");
	}

	public override void onSelect()
	{
		base.onSelect();
		GetComponent<Image>().enabled = true;
		this.GetTImage("icon").color = Color.white;
	}

	public override void onDisSelect()
	{
		base.onDisSelect();
		GetComponent<Image>().enabled = false;
		this.GetTImage("icon").color = Color.gray;
	}
}
