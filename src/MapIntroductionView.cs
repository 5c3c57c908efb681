/*
 * Help panel describing map features, shown as a full list on Panel_0 for READ or as a single
 * entry on Panel_1 for the other types. create instantiates the prefab and initview stores the
 * type. Start hides both panels and schedules refreshView a moment later, which fills the
 * localized texts and shows the matching panel and entry. initview must be called before that
 * delayed refresh runs, since the type is only read there.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapIntroductionView : MonoBehaviour {

    MapIntroductionType miType;
    public static MapIntroductionView create()
    {
        GameObject confirmview = (GameObject)Resources.Load("ui/introduction/MapIntroductionView");
        GameObject confirm = GameObject.Instantiate(confirmview) as GameObject;
        return confirm.GetComponent<MapIntroductionView>();
    }

    public void initview(MapIntroductionType mapIType)
    {
        this.miType = mapIType;
    }

    void Start()
    {
        transform.Find("Panel_0").gameObject.SetActive(false);
        transform.Find("Panel_1").gameObject.SetActive(false);
        // Cancelling first leaves a single pending refresh.
        CancelInvoke("refreshView");
        Invoke("refreshView", 0.015f);
    }
	
    private void refreshView()
    {
        // The map button is shown only while the current scene is BuildingScene.
        if (Application.loadedLevelName == "BuildingScene")
        {
            transform.Find("Panel_1/mapBtn").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Panel_1/mapBtn").gameObject.SetActive(false);
        }

        // Both panels get the same texts, so whichever one is shown is complete.
        LM.setText(transform.Find("Panel_0/mask/list/Panel/Text").GetComponent<Text>(), "com@MapIntroduction_description");
        LM.setText(transform.Find("Panel_1/mask/list/Panel/Text").GetComponent<Text>(), "com@MapIntroduction_description");

        LM.setText(transform.Find("Panel_0/mask/list/render_1/Panel_3/Text").GetComponent<Text>(), "com@MapIntroduction_1_2");
        LM.setText(transform.Find("Panel_0/mask/list/render_2/Panel_3/Text").GetComponent<Text>(), "com@MapIntroduction_2_2");
        LM.setText(transform.Find("Panel_0/mask/list/render_3/Panel_3/Text").GetComponent<Text>(), "com@MapIntroduction_3_2");
        LM.setText(transform.Find("Panel_0/mask/list/render_4/Panel_3/Text").GetComponent<Text>(), "com@MapIntroduction_4_2");

        LM.setText(transform.Find("Panel_1/mask/list/render_1/Panel_3/Text").GetComponent<Text>(), "com@MapIntroduction_1_2");
        LM.setText(transform.Find("Panel_1/mask/list/render_2/Panel_3/Text").GetComponent<Text>(), "com@MapIntroduction_2_2");
        LM.setText(transform.Find("Panel_1/mask/list/render_3/Panel_3/Text").GetComponent<Text>(), "com@MapIntroduction_3_2");
        LM.setText(transform.Find("Panel_1/mask/list/render_4/Panel_3/Text").GetComponent<Text>(), "com@MapIntroduction_4_2");

        if (miType == MapIntroductionType.READ)
        {
            transform.Find("Panel_0").gameObject.SetActive(true);
            transform.Find("Panel_1").gameObject.SetActive(false);
        }
        else
        {
            // All four entries are hidden first, and the switch then re-enables one; e.g. MONSTER
            // leaves only render_2 visible.
            transform.Find("Panel_0").gameObject.SetActive(false);
            transform.Find("Panel_1").gameObject.SetActive(true);
            transform.Find("Panel_1/mask/list/render_1").gameObject.SetActive(false);
            transform.Find("Panel_1/mask/list/render_2").gameObject.SetActive(false);
            transform.Find("Panel_1/mask/list/render_3").gameObject.SetActive(false);
            transform.Find("Panel_1/mask/list/render_4").gameObject.SetActive(false);
        }

        // READ and any type without a case switch no entry on here; for READ this only touches the
        // hidden Panel_1.
        switch (miType)
        {
            case MapIntroductionType.GATHER:
                transform.Find("Panel_1/mask/list/render_1").gameObject.SetActive(true);
                break;
            case MapIntroductionType.MONSTER:
                transform.Find("Panel_1/mask/list/render_2").gameObject.SetActive(true);
                break;
            case MapIntroductionType.FIGHT:
                transform.Find("Panel_1/mask/list/render_3").gameObject.SetActive(true);
                break;
            case MapIntroductionType.JOINUNION:
                transform.Find("Panel_1/mask/list/render_4").gameObject.SetActive(true);
                break;
        }
    }

    public void gotoMap()
    {
        // Loads BattleScene through the loading view; this panel is not destroyed here.
        LoadLevelView.show("BattleScene");
    }

    public void close()
    {
        Destroy(this.gameObject);
    }
}
