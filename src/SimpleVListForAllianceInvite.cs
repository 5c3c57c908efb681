/*
 * User search list whose new renders get the list's invite type, so the prefab must carry an
 * AllianceSearchUserRender component.
 */
using UnityEngine;

public class SimpleVListForAllianceInvite : SimpleVList {
	public AllianceInviteType type = AllianceInviteType.INVITE;
    protected override GameObject createRender(object pData, int nIndex = 0)
	{
        GameObject go = base.createRender(pData);
        go.GetComponent<AllianceSearchUserRender>().type = type;
		return go;
	}
}
