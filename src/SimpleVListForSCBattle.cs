/*
 * Vertical list for battle entries that picks a prefab per item and disables render reuse.
 */
using UnityEngine;
using data;

public class SimpleVListForSCBattle : SimpleVList {

	public GameObject armyRenderPrefab;

	public GameObject sourceRenderPrefab;

	public GameObject reinforceRenderPrefab;

	public GameObject massRenderPrefab;

	protected override void onInit()
	{
		base.onInit ();

		reuseRenders = false;
	}

	protected override GameObject getRenderPrefab(object vo)
	{
		// ArmyInfo is checked first. A source entry of show type 3 uses the source prefab and
		// types 4 or 5 use the reinforce prefab. Any other show type, like any unmatched item,
		// falls through to the default renderPrefab.
		if (vo is ArmyInfo) {
			return armyRenderPrefab;
		}
		if (vo is OutArmySourceInfo) {
			OutArmySourceInfo pOutArmySourceInfo = vo as OutArmySourceInfo;
			if (pOutArmySourceInfo.army_info.show_info.type == 3) {
				return sourceRenderPrefab;
			}
			if (pOutArmySourceInfo.army_info.show_info.type == 4 || pOutArmySourceInfo.army_info.show_info.type == 5) {
				return reinforceRenderPrefab;
			}
		}
		if (vo is UnionAttack) {
			return massRenderPrefab;
		}
		return renderPrefab;
	}

}
