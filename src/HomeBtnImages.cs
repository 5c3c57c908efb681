/*
 * Sets the button image to the sprite for the given status; a value matching none of the three
 * leaves the sprite unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeBtnImages : MonoBehaviour {

	public Sprite buildingImage;
	public Sprite battleImage;
	public Sprite movingBuildingImage;

	public void setStatus(HomeBtnStatus value)
	{
		if(value == HomeBtnStatus.BUILDING)
		{
			GetComponent<Image>().sprite = buildingImage;
		}else if(value == HomeBtnStatus.BATTLE)
		{
			GetComponent<Image>().sprite = battleImage;
		}else if(value == HomeBtnStatus.MOVING)
		{
			GetComponent<Image>().sprite = movingBuildingImage;
		}
	}
}
