/*
 * Popup for joining a rally, either by sending the player's own troops or by sending an add
 * request for the rally creator. Start labels both buttons from the player's stock of item 43: its
 * price and the money sprite when none is held, otherwise the held count and the item's icon. Both
 * actions end in close, which marks the PreView as going back and destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class UnlockMassFieldView : MonoBehaviour
{
	public Sprite moneySprite;

	public static UnlockMassFieldView create()
	{
		// Loads the prefab from Resources and returns the component on the new instance.
		GameObject obj = Resources.Load<GameObject>("ui/mass/UnlockMassFieldView");
		GameObject bgView = (GameObject)GameObject.Instantiate(obj);
		return bgView.GetComponent<UnlockMassFieldView>();
	}

	void Start()
	{
		int itemId = 43;
		ItemVO itemVO = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(itemId);
		int num = TInstanceWithEventDispatcher<PackService>.GetInstance.GetUserItemCountByID(itemId);
		if (num <= 0)
		{
			LM.setText(transform.Find("Panel/Button1/Text").GetComponent<Text>(), "com@getAndUse");
			LM.setText(transform.Find("Panel/Button2/Text").GetComponent<Text>(), "com@getAndUse");
			transform.Find("Panel/Button1/costTxt").GetComponent<Text>().text = itemVO.nPrice.ToString();
			transform.Find("Panel/Button2/costTxt").GetComponent<Text>().text = itemVO.nPrice.ToString();
			transform.Find("Panel/Button1/Image").GetComponent<Image>().sprite = moneySprite;
			transform.Find("Panel/Button2/Image").GetComponent<Image>().sprite = moneySprite;
		}
		else
		{
			LM.setText(transform.Find("Panel/Button1/Text").GetComponent<Text>(), "com@use");
			LM.setText(transform.Find("Panel/Button2/Text").GetComponent<Text>(), "com@use");
			transform.Find("Panel/Button1/costTxt").GetComponent<Text>().text = num.ToString();
			transform.Find("Panel/Button2/costTxt").GetComponent<Text>().text = num.ToString();
			transform.Find("Panel/Button1/Image").GetComponent<Image>().sprite = TResources.loadSprite(itemVO.strIcon, "png");
			transform.Find("Panel/Button2/Image").GetComponent<Image>().sprite = TResources.loadSprite(itemVO.strIcon, "png");
		}
	}

	public void unlockForSelf()
	{
		// The creator cannot join its own rally, and a player already in add_army cannot join
		// twice; both cases only show an alert and leave the popup open.
		if (MassSession.instance.massInfo.create_user == LoginService.Instance.userID)
		{
			Alert.Show(null, LM.getText("com@CannotMassSelf"));
			return;
		}
		//如果已经增加了集结，不给再次增加
		if (MassSession.instance.massInfo.add_army.Find(p => { return p.uin == LoginService.Instance.userID; }) != null)
		{
			Alert.Show(null, LM.getText("com@CannotMassAgain"));
			return;
		}

		//取消和平时代
		if (TInstanceWithEventDispatcher<BuffService>.GetInstance.GetBuffAdvancedVOByID(1).bIsActive)
		{
			Alert.Show(LM.getText("com@atkEndPeachBuff"), confirmUnlockForSelf);
		}
		else
		{
			confirmUnlockForSelf(null);
		}
	}

	private void confirmUnlockForSelf(object param)
	{
		BattleTroopSession.instance.reason = SendTroopReasoinEnum.UNLOCK_AND_MASS;
		// The troop view is capped at the rally's remaining army count and targets the rally's
		// move position.
		BattleTroopSession.instance.reinforceMaxNum = MassSession.instance.CDCLeftArmyNum;
		BattleTroopView view = BattleTroopView.create();
		// The preView link moves to the new troop view and is cleared on this popup before close
		// runs.
		view.GetComponent<PreView>().preView = GetComponent<PreView>().preView;
		view.targetPos = MassSession.instance.massInfo.move_pos;
		GetComponent<PreView>().preView = null;
		close();
	}

	public void unlockForOther()
	{
		//添砖加瓦
		MassService.instance.reqAddFiled(MassSession.instance.massInfo.create_user);
		GetComponent<PreView>().isBack = true;
		close();
	}

	public void close()
	{
		GetComponent<PreView>().isBack = true;
		Destroy(gameObject);
	}
}
