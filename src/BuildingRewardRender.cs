/*
 * Draws one reward row, a png icon loaded by TResources and the reward description, once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingRewardRender : ARender
{
	public BuildingRewardRender ()
	{
		
	}

	protected override void refreshView ()
	{
		BuildRewardDescVO vo = this.data as BuildRewardDescVO;
		transform.Find ("icon").GetComponent<Image> ().sprite = TResources.loadSprite (vo.icon, "png");
		transform.Find ("txt").GetComponent<Text> ().text = vo.rewardDesc;
	}

	void Start ()
	{
		refreshView ();
		_needRefreshView = false;
	}
}
