/*
 * Shows a fight result's player name with VIP and alliance-level icons. Setting data redraws at
 * once. A null value hides the whole object by setting a CanvasGroup alpha to 0, and the
 * CanvasGroup is added first if missing.
 */
using UnityEngine;
using data;

public class PlayerInfoWithVipAndRank : MonoBehaviour 
{
	private FightResult _data;
	
	public FightResult data
	{
		set
		{
			_data = value;
			refreshView();
		}
	}
	
	private void refreshView()
	{
		if (GetComponent<CanvasGroup>() == null)
		{
			gameObject.AddComponent<CanvasGroup>();
		}
		
		if (_data == null)
		{
			GetComponent<CanvasGroup>().alpha = 0;
			return;
		}
		GetComponent<CanvasGroup>().alpha = 1;
		// When there is an alliance nickname, the name is shown as "(nick)name". The rank icon
		// below also needs a nickname to appear.
		this.GetTText("nameTxt").text =  _data.union_nick == string.Empty ? _data.name : "(" + _data.union_nick + ")" + _data.name;
		
		if (_data.vip_flag > 0)
		{
			this.GetTImage("vipIcon").sprite = TResources.loadSprite ("icon/vipTiny/" + _data.vip_flag, "png");
			this.GetTImage("vipIcon").gameObject.SetActive(true);
		}
		else
		{
			this.GetTImage("vipIcon").gameObject.SetActive(false);
		}
		
		
		if (_data.union_level > 0 && _data.union_nick != string.Empty)
		{
			this.GetTImage("rankIcon").sprite = TResources.loadSprite ("icon/alliance/allianceLevel/" + _data.union_level, "png");
			this.GetTImage("rankIcon").gameObject.SetActive(true);
		}
		else
		{
			this.GetTImage("rankIcon").gameObject.SetActive(false);
		}
	}
}
