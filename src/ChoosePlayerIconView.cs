/*
 * Icon picker that lists head icons 1 to 4 in a SimpleVList. On OK it sends the chosen number to
 * UserService and closes with a success hint once ON_USER_ICON_CHANGE arrives.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChoosePlayerIconView : MonoBehaviour
{
	public static ChoosePlayerIconView create()
	{
		GameObject prefab = Resources.Load<GameObject>("ui/ChoosePlayerIconView");
		GameObject go = Instantiate(prefab) as GameObject;
		return go.GetComponent<ChoosePlayerIconView>();
	}

	void Start()
	{
		var headsList = new List<object>();
		for(var i = 1;i <= 4;i++)
		{
			headsList.Add(i);
		}
		transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = headsList;
	}

	public void onOk()
	{
		// The selected render's data is the icon number that Start put into the list.
		var i = (int)transform.Find("mask/list").GetComponent<SimpleVList>().getSelectedRender().GetComponent<ARender>().data;
		DebugUtil.Log("choosed player icon " + i);
		uint reqID = UserService.Instance.reqChangeUserIcon(i,0);
		ButtonLoading.show(reqID,this.GetTButton("Button"));

		// The listener is added on each OK press and removed in OnDestroy only if UserService has
		// an instance.
		UserService.Instance.addEventListener("ON_USER_ICON_CHANGE",onChange);
	}

	void OnDestroy()
	{
		if(UserService.hasInstance())
		{
			UserService.Instance.removeEventListener("ON_USER_ICON_CHANGE",onChange);
		}
	}

	void onChange(TEvent e)
	{
		onClose();
		GameHint.show(LM.getText("com@changeSuccess"));
	}

	private void onClose()
	{
		Destroy(gameObject);
	}
}
