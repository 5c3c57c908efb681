/*
 * A SimpleVList for awards that turns off render reuse before the base init. It uses
 * RenderPrefabs[1] for army, defence and missile awards, and RenderPrefabs[0] for every other
 * award.
 */
using data;
using UnityEngine;

public class ShowMonsterAwardVList : SimpleVList
{
	
    public GameObject[] RenderPrefabs;
	
    protected override void onInit()
    {
        reuseRenders = false;
        base.onInit();
    }

    protected override GameObject getRenderPrefab(object pVO)
    {
        var pAwardInfo = pVO as AwardInfo;
        if (pAwardInfo.type == AwardType.AWARD_ARMY || pAwardInfo.type == AwardType.AWARD_DEFENCE ||
            pAwardInfo.type == AwardType.AWARD_MISILLE)
        {
            return RenderPrefabs[1];
        }
        return RenderPrefabs[0];
    }
}
