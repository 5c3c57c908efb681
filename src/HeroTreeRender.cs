/*
 * Draws one skill-tree node from a TecVO: name, level text, a progress slider and an icon.
 * Clicking the node opens either a mastered view or a learn dialog. For the player's own tree, the
 * lock mask follows unlocked. When isForOther is set, the mask is hidden and the data's level is
 * shown as is.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroTreeRender : ARender
{
	public int type;
	[HideInInspector]
	public bool isForOther = false;
	public Sprite bgRed;
	public Sprite bgYellow;
	public Sprite bgPurple;
	public Sprite bgBlue;
	public Sprite bgGreen;
	
	public bool canClick = true;
	
	void Start ()
	{
		refreshView ();
		_needRefreshView = false;
	}
	
	protected override  void refreshView ()
	{
		var listVO = data as TecVO;
		transform.GetComponent<Image> ().sprite = bgBlue;
		
		int level = 0;
		
		if (!isForOther) {
			transform.Find ("mask").gameObject.SetActive (!listVO.unlocked);
			
			// The data usually holds the next level to learn, so an unfinished one shows one less.
			// For example, level 3 of 5 not yet learned shows "2/5" and a slider of 0.4.
			if (HeroSkillTreeService.instance.getTecFinished (listVO.advancedVO.id)) {
				level = listVO.advancedVO.level;
			} else {
				level = listVO.advancedVO.level - 1;
			}
		} else {
			transform.Find ("mask").gameObject.SetActive (false);
			level = listVO.advancedVO.level;
		}
		
		transform.Find ("nameTxt").GetComponent<Text> ().text = listVO.advancedVO.name;
		transform.Find ("lvTxt").GetComponent<Text> ().text = level + "/" + listVO.advancedVO.maxLevel;
		
		transform.Find ("Slider").GetComponent<Slider> ().value = level * 1.0f / listVO.advancedVO.maxLevel;
	
		
		transform.Find ("icon").GetComponent<Image> ().sprite = TResources.loadSprite (listVO.advancedVO.icon);
	}
	
	public override void onClickRender ()
	{
		if(!canClick){
			return;
		}
		
		TecVO listVO = data as TecVO;
		// A maxed skill opens the mastered view with the data, and any other skill opens the learn
		// dialog with only the skill's type.
		if (listVO.isMaxLevel) {
			showMasteredView ();
		} else {
			showConfirmLearnView ();
		}
	}
	
	protected void showConfirmLearnView ()
	{

		var scrollView = ConfirmLearnView.create ();	
		scrollView.type = (data as TecVO).advancedVO.type;
		
	}
	
	protected void showMasteredView ()
	{
		var scrollView = AllTecFinishedView.create ();	
		scrollView.data = (data as TecVO);
	}
}
