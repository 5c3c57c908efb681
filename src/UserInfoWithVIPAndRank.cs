/*
 * Shows a user's name with VIP, alliance-rank and up to two title icons. Setting data redraws at
 * once. A null value hides everything by setting a CanvasGroup alpha to 0, and the CanvasGroup is
 * added first if absent.
 */
using UnityEngine;
using data;

public class UserInfoWithVIPAndRank : MonoBehaviour 
{
	private UserSimpleInfo _data;
	public bool needShowAllianceRank = true;
	
	public UserSimpleInfo data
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
		this.GetTText("nameTxt").text = _data.name;
		
		// The VIP number picks the sprite; for example, vip 3 loads icon/vipTiny/3 as a png.
		if (_data.vip > 0)
		{
			this.GetTImage("vipIcon").sprite = TResources.loadSprite ("icon/vipTiny/" + _data.vip, "png");
			this.GetTImage("vipIcon").gameObject.SetActive(true);
		}
		else
		{
			this.GetTImage("vipIcon").gameObject.SetActive(false);
		}
		
		
		// needShowAllianceRank lets a view hide the rank icon even when rank is positive.
		if (needShowAllianceRank && _data.rank > 0)
		{
			this.GetTImage("rankIcon").sprite = TResources.loadSprite ("icon/alliance/allianceLevel/" + _data.rank, "png");
			this.GetTImage("rankIcon").gameObject.SetActive(true);
		}
		else
		{
			this.GetTImage("rankIcon").gameObject.SetActive(false);
		}
		
        // Title icons are optional children, and each block is skipped when its child is absent. A
        // nonzero ID shows the icon and loads its sprite from the icon path in the
        // KnightedConfProxy entry.
        if (this.transform.Find("titleIcon1") != null)
        {
            if (_data.title_id != 0)
            {
                this.transform.Find("titleIcon1").gameObject.SetActive(true);
                this.transform.Find("titleIcon1").GetComponent<UnityEngine.UI.Image>().sprite = TResources.loadSprite(KnightedConfProxy.GetInstance.GetKnightedVOByID(_data.title_id).strIcon, "png");
            }
            else
            {
                this.transform.Find("titleIcon1").gameObject.SetActive(false);
            }
        }
        
        if (this.transform.Find("titleIcon2") != null)
        {
            if (_data.boss_title_id != 0)
            {
                this.transform.Find("titleIcon2").gameObject.SetActive(true);
                this.transform.Find("titleIcon2").GetComponent<UnityEngine.UI.Image>().sprite = TResources.loadSprite(KnightedConfProxy.GetInstance.GetKnightedVOByID(_data.boss_title_id).strIcon, "png");
            }
            else
            {
                this.transform.Find("titleIcon2").gameObject.SetActive(false);
            }
        }
	}
}
