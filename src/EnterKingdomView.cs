/*
 * Popup for entering another kingdom: create loads and instantiates the prefab, the caller then
 * sets pos, and each button handler runs its action on pos and then destroys the popup.
 */
using System;
using UnityEngine;
using data;

public class EnterKingdomView : MonoBehaviour
{
	public Position pos;

	public EnterKingdomView()
	{
	}

	public static EnterKingdomView create()
	{
		GameObject original = Resources.Load<GameObject>("ui/battle/EnterKingdomView");
		GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
		return gameObject.GetComponent<EnterKingdomView>();
	}

	private void Start()
	{
		// The assign button is visible only when the logged-in user may assign titles for a
		// kingdom.
		base.transform.Find("Panel/assignBtn").gameObject.SetActive(LoginService.Instance.canAssignTitleForKingdom);
	}

	public void onClick()
	{
		new MoveToTileCommand().excute(this.pos);
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void onAssigh()
	{
		KnightedSelectView.Create().InitView(this.pos.k, 2, 0, null);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
