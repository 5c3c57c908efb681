/*
 * Highlights the player's own city on the world map, with the MouseListener turned off and a click
 * required on the info view. Starting the step restarts MoveToTile with a cleared position and
 * closes all popups. Completing the step turns the MouseListener back on.
 */
using UnityEngine;

//自己闪烁
public class Tuto401 : ATuto
{
    GameObject _globalWorld;

    protected override void initData()
    {
        base.initData();

        _vo.needClickInfoView = true;
    }

    /// <summary>
    /// Caches the first object tagged GlobalWorld; the tag search runs again only while the cache
    /// is null.
    /// </summary>
    GameObject getGlobalWorld()
    {
        if(_globalWorld == null)
        {
            _globalWorld = GameObject.FindGameObjectWithTag("GlobalWorld");
        }

        return _globalWorld;
    }

    protected override GameObject getHighLightObject()
    {
        GameObject globalWorld = getGlobalWorld();
        if (globalWorld == null)
        {
            return null;
        }
        // World map input stays off from the first highlight lookup until onComplete turns it back
        // on.
        globalWorld.GetComponent<MouseListener>().enabled = false;

        BattleObjectCity[] cityList = globalWorld.GetComponentsInChildren<BattleObjectCity>();
        int count = cityList.Length;
        for (int i = 0; i < count; i++)
        {
            // A city is the player's own when its data id equals LoginService's userID. Cities
            // with null data are skipped.
            if (cityList[i].data != null && cityList[i].data.id == LoginService.Instance.userID)
            {
                return cityList[i].gameObject;
            }
        }

        return null;
    }

    protected override void onStart()
    {
        GameObject globalWorld = getGlobalWorld();
        if (globalWorld == null)
        {
            return;
        }
        // Clearing pos before restart() means MoveToTile restarts without a previously set target.
        MoveToTile.pos = null;
        GameObject.Find("MoveToTile").GetComponent<MoveToTile>().restart();

        new DestroyAllPopupViewsCommand().excute();//必须得关闭面板才可以回归过庄
    }

    public override void onComplete()
    {
        GameObject globalWorld = getGlobalWorld();
        if (globalWorld == null)
        {
            return;
        }
        globalWorld.GetComponent<MouseListener>().enabled = true;
    }

    public override bool isComplete()
    {
        return _infoViewClicked;
	}
}
