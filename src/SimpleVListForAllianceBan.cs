/*
 * Ban list that mixes users and alliances, picking a different render prefab for each kind of
 * item.
 */
using UnityEngine;
using data;

public class SimpleVListForAllianceBan : SimpleVList {
	public GameObject banUserRender;
	public GameObject banAllianceRender;

    override protected void onInit()
    {
        base.onInit();
        // Set after the base setup so it overrides whatever the base chose.
        reuseRenders = false;
    }

	override protected GameObject getRenderPrefab(object vo)
	{
		if (vo is UserSimpleInfo)
			return banUserRender;
		if (vo is UnionSimpleInfo)
			return banAllianceRender;
		// Items of any other kind use the base list's prefab.
		return base.getRenderPrefab(vo);
	}
}
