using UnityEngine;

/// <summary>
/// The quest views' lists: the main quests' blocks and their rows, and the daily, alliance and VIP
/// quests with their rewards and level badges.
/// </summary>
public static partial class Prefabs
{
	/// <summary>
	/// Quest levels with a badge (com@questLv1..6).
	/// </summary>
	const int QUEST_LEVELS = 6;

	static partial void quest()
	{
		Cells("ui/building/quest/BaseQuestView", "Mask/List", typeof(BaseQuestRender));
		// A main quests' block is itself the list of its rows.
		EngineLoop.AddPrefab("cells/BaseQuestRender", prefab =>
		{
			prefab.GetComponent<SimpleVList>().renderPrefab = Resources.Load<GameObject>("cells/BaseQuestSubRender");
		});
		Cells("ui/building/quest/QuestView", "mask/list", typeof(QuestRender));
		Cells("cells/QuestRender", "content/rewardList", typeof(AwardRender));
		EngineLoop.AddPrefab("cells/QuestRender", prefab =>
		{
			Sprite[] badges = new Sprite[QUEST_LEVELS];
			for (int level = 1; level <= QUEST_LEVELS; level++)
			{
				badges[level - 1] = Resources.Load<Sprite>("quest/level" + level);
			}
			prefab.GetComponent<QuestRender>().lvImgs = badges;
		});
	}
}
