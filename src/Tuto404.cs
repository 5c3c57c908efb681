/*
 * Highlights the second build button in the building detail view while world map input is turned
 * off. On completion it opens the map introduction for every type, sends the tutorial step id to
 * the server and starts the home button hint check. When the step is destroyed, it turns input
 * back on and switches each of the four Kingdom children's RefreshBgManager off and on again.
 */
using UnityEngine;

//采集时间改变（闪烁进度条）
public class Tuto404 : ATuto
{
    /// <summary>
    /// Cached result of the GlobalWorld tag search, shared by onStart and OnDestroy.
    /// </summary>
    GameObject _globalWorld;

    protected override GameObject getHighLightObject()
    {
        GameObject go = GameObject.Find("BuildingDetailView(Clone)/topPanel/buildBtn2");
        if (go == null)
        {
            return null;
        }
        
        return go;
    }

    GameObject getGlobalWorld()
    {
        if (_globalWorld == null)
        {
            _globalWorld = GameObject.FindGameObjectWithTag("GlobalWorld");
        }

        return _globalWorld;
    }
    
    public override void onComplete()
    {
        base.onComplete();
        MapIntroductionView.create().initview(MapIntroductionType.ALL);
        // Reports this step's tutoVO.id through LoginService.
        LoginService.Instance.reqSetTutoStep(tutoVO.id);

        GameObject homeBtnGo = GameObject.Find("BottomMenuView/bottomView/btns/homeBtn");
        if (homeBtnGo != null)
        {
            // Runs only if the home button exists; ClickHomeBtnHint is looked up on the button or
            // its children.
            homeBtnGo.GetComponentInChildren<ClickHomeBtnHint>().startCheck();
        }
    }

    protected override void onStart()
    {
        GameObject globalWorld = getGlobalWorld();
        if(globalWorld != null)
        {
            // Input stays off for the whole step; OnDestroy turns it back on.
            globalWorld.GetComponent<MouseListener>().enabled = false;
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        GameObject globalWorld = getGlobalWorld();
        if (globalWorld == null)
        {
            return;
        }

        globalWorld.GetComponent<MouseListener>().enabled = true;

        base.OnDestroy();

        // For each component that starts enabled, disabling and then re-enabling it makes Unity
        // run its OnDisable and then OnEnable. The children are looked up by name, Kingdom0 to
        // Kingdom3.
        for (int i = 0; i < 4; i++)
        {
            globalWorld.transform.Find("Kingdom" + i).GetComponent<RefreshBgManager>().enabled = false;
        }

        for (int i = 0; i < 4; i++)
        {
            globalWorld.transform.Find("Kingdom" + i).GetComponent<RefreshBgManager>().enabled = true;
        }
    }

    public override bool isComplete()
    {
        return _infoViewClicked;
    }

}
