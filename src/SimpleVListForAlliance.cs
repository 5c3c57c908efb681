/*
 * Alliance search list whose new renders get the list's type, so the prefab must carry an
 * AllianceSearchRender component.
 */
using UnityEngine;

public class SimpleVListForAlliance : SimpleVList {
	public AllianceHandleType type = AllianceHandleType.INVITE;
    protected override GameObject createRender(object data, int nIndex = 0)
	{
        GameObject go = base.createRender(data);
        go.GetComponent<AllianceSearchRender>().type = type;
		return go;
	}
}
