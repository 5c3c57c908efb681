/*
 * Loads the HeroSkillTreeViewForOther prefab from Resources, instantiates it, and gives its
 * component the finished-skill list that child tree views read later.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

/// <summary>
/// 他人英雄技能棵树
/// </summary>
public class HeroSkillTreeViewForOther : MonoBehaviour {
	public List<ReaeachClassInfo> finishedSkills;

	public static HeroSkillTreeViewForOther create(List<ReaeachClassInfo> finishedSkills) {
		var prefab = Resources.Load<GameObject>("ui/hero/HeroSkillTreeViewForOther");
		var prefab_obj = Instantiate(prefab) as GameObject;

		prefab_obj.GetComponent<HeroSkillTreeViewForOther>().finishedSkills = finishedSkills;
		return prefab_obj.GetComponent<HeroSkillTreeViewForOther>();
	}
}
