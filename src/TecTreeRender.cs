/*
 * Draws one node of the research tree from a TecVO: a background chosen by colour code, a lock
 * mask, the name, level progress, the icon and an in-progress marker. type is set by TecTreeView
 * and chooses which upgrade line the node shows. A click on a node that is at max level and
 * finished opens the finished view; any other click opens the research confirm view.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class TecTreeRender : ARender {
	public int type;
	public Sprite bgRed;
	public Sprite bgYellow;
	public Sprite bgPurple;
	public Sprite bgBlue;
	public Sprite bgGreen;

	public bool canClick = true;

	public TecTreeRender() {
	}
	
	protected override void refreshView ()
	{
		TecVO vo = data as TecVO;
		// Codes 1 to 5 pick green, red, yellow, blue and purple, and any other code leaves the
		// current sprite.
		switch(vo.advancedVO.showColor){
			case 1:
				GetComponent<Image>().sprite = bgGreen;
				break;
			case 2:
				GetComponent<Image>().sprite = bgRed;
				break;
			case 3:
				GetComponent<Image>().sprite = bgYellow;
				break;
			case 4:
				GetComponent<Image>().sprite = bgBlue;
				break;
			case 5:
				GetComponent<Image>().sprite = bgPurple;
				break;
		}
		transform.Find("mask").gameObject.SetActive(!vo.unlocked);
		transform.Find("nameTxt").GetComponent<Text>().text = vo.advancedVO.shortName;
		// The shown level counts only finished steps: an unfinished level 3 row shows 2, so with
		// maxLevel 5 it reads 2/5 and the slider shows 0.4.
		int lv = 0;
		if(vo is HeroSkillVO){
			if(HeroSkillTreeService.instance.getTecFinished(vo.advancedVO.id)){
				lv = vo.advancedVO.level;
			}else{
				lv = vo.advancedVO.level - 1;
			}
		}else{
			if(AcademyService.instance.getTecFinished(vo.advancedVO.id)){
				lv = vo.advancedVO.level;
			}else{
				lv = vo.advancedVO.level - 1;
			}
		}
		transform.Find("lvTxt").GetComponent<Text>().text = lv + "/" + vo.advancedVO.maxLevel;
		transform.Find ("Slider").GetComponent<Slider> ().value = 1f * lv/vo.advancedVO.maxLevel;
		transform.Find("icon").GetComponent<Image>().sprite = TResources.loadSprite(vo.advancedVO.icon);
		if(transform.Find("doing") != null){
			transform.Find("doing").gameObject.SetActive(false);
			// The marker lights when the running research, whose param is parsed as a row id,
			// belongs to any level of this node's type.
			ProgressInfo proInfo = ProgressService.instance.getProgressList().Find(p => p.type == ProgressType.ReseacheProgress);
			if(proInfo != null){
				TecAdvancedVO adVO = TecConfProxy.instance.getTecAdvancedVOByID(int.Parse(proInfo.param));
				if(adVO != null && vo.advancedVO.type == adVO.type){
					transform.Find("doing").gameObject.SetActive(true);
				}
			}
		}
	}

	public override void onClickRender ()
	{
        if (!canClick)
        {
            return;
        }
		TecVO vo = data as TecVO;
		if(vo == null){
			return;
		}
		if(vo.isMaxLevel){
			AllTecFinishedView allView = AllTecFinishedView.create();
			allView.data = data as TecVO;
		}else{
			ConfirmResearchView trv = ConfirmResearchView.create();
			trv.data = vo;
			trv.tecTreeView = this.transform.root.gameObject;
		}
	}
}
