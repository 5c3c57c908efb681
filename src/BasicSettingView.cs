/*
 * Settings menu whose button handlers each open one follow-up screen or run one action. Most
 * handlers build a view through its static factory and then give it this menu's GameObject, either
 * through the view's PreView component or through InitView, so the new view holds a reference back
 * to this menu.
 */
using UnityEngine;

public class BasicSettingView : MonoBehaviour
{
    public BasicSettingView()
    {
    }
    /// <summary>
    /// Loads the prefab from Resources, instantiates it and returns its BasicSettingView component;
    /// the new object is not placed or parented here.
    /// </summary>
    public static BasicSettingView create()
    {
        var prefab = Resources.Load<GameObject>("ui/setting/BasicSettingView");
        var obj = Instantiate(prefab) as GameObject;
        return obj.GetComponent<BasicSettingView>();
    }
    void Update()
    {

    }
    public void onGameInfo()
    {
        Application.OpenURL(GameConfig.support_url);
    }
    public void onAccountMange()
    {
		AccountView accountView = AccountView.create();
		accountView.GetComponent<PreView>().preView = gameObject;
    }
    public void onMoveBuilding()
    {
        // Popups are torn down before the building-move controller is created, so it starts with
        // no popup view left open.
        DestroyAllPopupViewsCommand cmd = new DestroyAllPopupViewsCommand();
        cmd.excute(null);

        MoveBuildControler.create();
    }
    public void onRank()
    {
         RankingListMainView.Create().InitView(gameObject);
    }
    public void onOption()
    {
        OptionView optionView = OptionView.create();
        optionView.GetComponent<PreView>().preView = gameObject;
    }
    public void onBlackList()
    {
        BlackListView blackListView = BlackListView.create();
        blackListView.GetComponent<PreView>().preView = gameObject;
    }
    public void onFeedback()
    {
        TInstance<HelpShiftManager>.GetInstance.ShowFAQ();
    }
    public void onPushManage()
    {
        PushManageView pushManageView = PushManageView.create();          
        pushManageView.GetComponent<PreView>().preView = gameObject;
    }

    public void OnQuickHintManager()
    {
        QuickHintManageView.Create().InitView(gameObject);
    }


    public void OnTranslateSetting()
    {
        TranslateSettingView.Create().InitView(gameObject);
    }
}
