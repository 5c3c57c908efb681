/*
 * Vertical list that picks a row prefab per entry and builds a fresh row for each entry instead of
 * reusing rows. Prefab 0 is for items whose show list is exactly ["0"], prefab 1 is for any other
 * show list, and prefab 2 is for owned items above the player's level.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackVList : SimpleVList
{

    public GameObject[] RenderPrefabs;

    protected override void onInit()
    {
        // Reuse is switched off before base.onInit runs, so the base setup already sees it
        // disabled.
        reuseRenders = false;
        base.onInit();
    }

    protected override GameObject getRenderPrefab(object pVO)
    {

        if(pVO is ShopItemVO)
        {
            ShopItemVO vo = pVO as ShopItemVO;
            ItemVO item = vo.pItemVO;


            if (item.pShowItemList.Count == 1 && item.pShowItemList[0] == "0")
            {
                return RenderPrefabs[0];
            }
            else
            {
                return RenderPrefabs[1];
            }
        }
        else
        {
            if (pVO is PackItemVO)
            {
                PackItemVO vo = pVO as PackItemVO;
                ItemVO item = vo.pItemVO;

                // Only owned items can get the level-locked prefab, e.g. unlock level 10 at player
                // level 8 returns prefab 2. Shop entries never take this branch.
                if (item.nUnLockLevel > LoginService.Instance.loginInfo.home_user_data.base_info.level)
                {
                    return RenderPrefabs[2];
                }
                else {
                    if (item.pShowItemList.Count == 1 && item.pShowItemList[0] == "0")
                    {
                        return RenderPrefabs[0];
                    }
                    else
                    {
                        return RenderPrefabs[1];
                    }
                }

                
            }
        }
        

        return RenderPrefabs[0];
    }
}
