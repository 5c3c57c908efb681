/*
 * Renders one quest row in a list: a level badge, a name, a duration and buttons, plus a
 * collapsible reward section. The static foldDic records which quests (by inst_id) are expanded,
 * so the expanded state survives refreshes and re-created rows. Start collapses the row and then
 * refreshView restores the state from foldDic. Clicks toggle the section and update foldDic. start
 * and getAward send requests through QuestService and show a loading state on the matching button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using data;

public class QuestRender : ARender
{
	public Sprite[] lvImgs;

	/// <summary>
	/// Shared by all rows. A key is present only while that quest's content is open; the value
	/// itself is never read.
	/// </summary>
	public  static Dictionary<int, bool> foldDic = new Dictionary<int, bool>(); 
	
	void Start()
	{
        transform.Find("content").GetComponent<SwitchVisible>().setVisible(false);
		refreshView();
		_needRefreshView = false;
	}
	
	public override void onClickRender()
	{
		QuestVO vo = data as QuestVO;		
		transform.Find("content").GetComponent<SwitchVisible>().switchVisble();
		// The CanvasGroup's interactable flag tells whether the toggle just opened the content.
		if (transform.Find("content").GetComponent<CanvasGroup>().interactable)
		{
			foldDic[vo.data.inst_id] = true;
		}
		else
		{
			if (foldDic.ContainsKey(vo.data.inst_id))
			{
				foldDic.Remove(vo.data.inst_id);
			}
		}
        SoundManager.playSound(SoundManager.instance.btnClickSound, 0);
	}	
	
	protected override void refreshView()
	{
		QuestVO vo = data as QuestVO;

		// lvImgs is indexed from 0 while levels start at 1, so level 1 uses lvImgs[0].
		transform.Find("title/Image").GetComponent<Image>().sprite = lvImgs[vo.data.level - 1];
		transform.Find("title/Text").GetComponent<Text>().text = vo.name;
		transform.Find("title/startBtn/timeTxt").GetComponent<Text>().text = DateUtil.getTimeStr(vo.data.use_time);
		transform.Find("content/rewardList").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(vo.awardList);

		if (!foldDic.ContainsKey(vo.data.inst_id))
		{
			transform.Find("content").GetComponent<SwitchVisible>().setVisible(false);
		}
		else
		{
			transform.Find("content").GetComponent<SwitchVisible>().setVisible(true);
		}
		
		transform.Find("title/startBtn").gameObject.SetActive(!vo.hasBegin);
		transform.Find("title/awardBtn").gameObject.SetActive(vo.hasFinished);
        // Auto-finishable quests always show the award button, relabeled, in place of the start
        // button.
        if (vo.canAutoFinish)
        {
            transform.Find("title/startBtn").gameObject.SetActive(false);
            transform.Find("title/awardBtn").gameObject.SetActive(true);
            LM.setText(transform.Find("title/awardBtn/Text").GetComponent<Text>(), "com@autoFinish");
        }
        else
        {
            LM.setText(transform.Find("title/awardBtn/Text").GetComponent<Text>(), "BuildingDetailView@btn");
        }
		
		//正在做的任务
		if (vo.isDoing)
		{
			transform.Find("title/doing").gameObject.SetActive(true);
			transform.Find("title/awardBtn").gameObject.SetActive(false);
		}
		else
		{
			transform.Find("title/doing").gameObject.SetActive(false);
		}
		
		
		// If any quest of the same kind has progress info, this row's start button is disabled.
		QuestTypeVO questTypeVO = new QuestTypeVO(vo.questKind, QuestService.instance.questData);
		//执行中的任务不能点开始
		if (questTypeVO.progressInfo != null)
		{
			transform.Find("title/startBtn").GetComponent<Button>().interactable = false;
		}
		else
		{
			transform.Find("title/startBtn").GetComponent<Button>().interactable = true;	
		}
	}
	
	//发送开始协议
	public void start()
	{		
		QuestVO vo = data as QuestVO;
		uint subscribe = QuestService.instance.reqStartQuest(vo.data.inst_id, vo.questKind);
		// The returned subscription id is handed to ButtonLoading along with the button that sent
		// the request.
		ButtonLoading.show(subscribe, transform.Find("title/startBtn").GetComponent<Button>());
	}
	
	public void getAward()
	{
        QuestVO vo = data as QuestVO;
        uint subscribe = QuestService.instance.reqAward(vo.data.inst_id, vo.questKind);
        ButtonLoading.show(subscribe, transform.Find("title/awardBtn").GetComponent<Button>());
	}
}
