/*
 * Pop-up explaining one mission kind (daily, union or VIP). It fills a title and three text fields
 * from localized strings. create instantiates the prefab from Resources. The kind must be set
 * before the first frame, because Start reads it.
 */
using data;
using UnityEngine;
using UnityEngine.UI;

public class QuestInfoView : MonoBehaviour 
{
	public MissionKind kind;

	public static QuestInfoView create()
	{
		GameObject prefab = Resources.Load<GameObject>("ui/quest/QuestInfoView");
		GameObject clone = Instantiate(prefab) as GameObject;
		return clone.GetComponent<QuestInfoView>();
	}
	void Start()
	{
		string title = string.Empty;
		string[] infoStr = null;
		if (kind == MissionKind.DAY_MISSION)
		{
			title = LM.getText("com@dayMission");
			// Each description string is split on '|' and must yield at least three segments, for
			// desc, detail and tip.
			infoStr = LM.getText("com@dayQuestDesc").Split('|');
		}
		else if (kind == MissionKind.UNION_MISSION)
		{
			title = LM.getText("com@unionMission");
			infoStr = LM.getText("com@unionQuestDesc").Split('|');
		}
		else if (kind == MissionKind.VIP_MISSION)
		{
			title = LM.getText("com@vipMission");
			infoStr = LM.getText("com@vipQuestDesc").Split('|');
		}
		
		transform.Find("nameTxt").GetComponent<Text>().text = title;
		transform.Find("descTxt").GetComponent<Text>().text = infoStr[0];
		transform.Find("detailTxt").GetComponent<Text>().text = infoStr[1];
		transform.Find("tipTxt").GetComponent<Text>().text = infoStr[2];
	}
	public void close()
	{
		Destroy(gameObject);
		// Destroy is deferred to the end of the frame, so the PreView component can still be
		// reached here.
		GetComponent<PreView>().isBack = true;
	}
}
