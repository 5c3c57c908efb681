/*
 * Vertical list of progress rows that picks a render component from the data's ProgressInfo type
 * instead of using the prefab's own render. Reuse is turned off in onInit.
 */
using UnityEngine;
using data;

public class SimpleVListForProgress : SimpleVList {

	protected override void onInit()
	{
		base.onInit ();

		reuseRenders = false;
	}

	protected override GameObject createRender(object pData, int nIndex = 0)
	{
		GameObject pRender = getReuseRender ();
		if (pRender == null) {
			// When nothing is available for reuse, the prefab that getRenderPrefab picks for this
			// item is instantiated.
			pRender = Instantiate (getRenderPrefab (pData)) as GameObject;
		}

		// Passing false keeps the prefab's local layout rather than its world position.
		pRender.GetComponent<RectTransform> ().SetParent (this.gameObject.GetComponent<RectTransform> (), false);

		// Any ARender already on the prefab is destroyed, so the type-specific component added
		// below drives the row.
		if (pRender.GetComponent<ARender> () != null) {
			Destroy (pRender.GetComponent<ARender> ());
		}

		// pData must be a ProgressInfo, because its type is read directly. A type matching no
		// branch gets no render component, and both defence types share one render.
		ProgressInfo pProgressInfo = pData as ProgressInfo;
		if (pProgressInfo.type == ProgressType.ArmyProgress) {
			pRender.AddComponent<SCGenericArmyRender> ().data = pData;
		} else if (pProgressInfo.type == ProgressType.BuildProgress) {
			pRender.AddComponent<SCGenericBuildRender> ().data = pData;
		} else if (pProgressInfo.type == ProgressType.ReseacheProgress) {
			pRender.AddComponent<SCGenericResearchRender> ().data = pData;
		} else if (pProgressInfo.type == ProgressType.TraningProgrss) {
			pRender.AddComponent<SCGenericTrainRender> ().data = pData;
		} else if (pProgressInfo.type == ProgressType.RepairProgrss) {
			pRender.AddComponent<SCGenericRepairRender> ().data = pData;
		} else if (pProgressInfo.type == ProgressType.DayMissionProgress) {
			pRender.AddComponent<SCGenericDayQuestRender> ().data = pData;
		} else if (pProgressInfo.type == ProgressType.UnionMissionProgress) {
			pRender.AddComponent<SCGenericUnionQuestRender> ().data = pData;
		}else if (pProgressInfo.type == ProgressType.VipMissionProgress) {
            pRender.AddComponent<SCGenericVipQuestRender>().data = pData;
		}else if (pProgressInfo.type == ProgressType.DefenceProgrss || pProgressInfo.type == ProgressType.DefenceRepairProgress) {
			pRender.AddComponent<SCGenericDefenceRender>().data = pData;
		} else if (pProgressInfo.type == ProgressType.ForgingProgress) {
			pRender.AddComponent<SCGenericForgeRender> ().data = pData;
		} else if (pProgressInfo.type == ProgressType.UnionAttackProgress) {
			pRender.AddComponent<SCGenericMassMarchRender> ().data = pData;
        } else if(pProgressInfo.type == ProgressType.MassCD) {
            pRender.AddComponent<SCGenericMassCDRender>().data = pData;
        } else if (pProgressInfo.type == ProgressType.BuildingSuperWeapon) {
			pRender.AddComponent<SCGenericSWRender> ().data = pData;
        }

        return pRender;
	}

}
