/*
 * Loads info-center level data from the trainingroom_c XML into a dictionary keyed by building id,
 * serves it through a lazily created singleton, and formats it for display. InfoCenterVO turns the
 * raw ratios into percent strings and looks up the building level. InfoCenterView shows the
 * current level's two ratios, reloads its building when a matching ON_BUILD_UPDATE arrives, and
 * opens InfoCenterInfoView for the full table.
 */
using UnityEngine;
using UnityEngine.UI;
using data;
using System.Collections.Generic;

public class InfoCenterProxy
{
    private static InfoCenterProxy _instance = null;

    private Dictionary<int, InfoCenterVO> _dic;

    public InfoCenterProxy()
    {
        setSource();
    }
    /// <summary>
    /// The first access constructs the proxy, and the XML is parsed at that moment.
    /// </summary>
    public static InfoCenterProxy instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new InfoCenterProxy();
            }
            return _instance;
        }
    }

    public void setSource()
    {
        _dic = new Dictionary<int, InfoCenterVO>();
        string source = TResources.loadText("conf/trainingroom_c", "xml");
        XmlParser.XMLParser parser = new XmlParser.XMLParser();
        XmlParser.XMLNode topNode = parser.Parse(source);
        XmlParser.XMLNodeList list = topNode.GetNodeList("TrainingRoomData_Tab>0>TrainingRoomData");
        int len = list.Count;
        for (int i = 0; i < len; i++)
        {
            XmlParser.XMLNode node = list[i] as XmlParser.XMLNode;
            InfoCenterVO vo = new InfoCenterVO();
            // Non-numeric text makes int.Parse throw, which stops the load for the remaining rows.
            vo.buildID = int.Parse(node.GetValue("trainingroom_buildid>0>_text"));
            vo.expBuf = int.Parse(node.GetValue("trainingroom_expratio>0>_text"));
            vo.expSave = int.Parse(node.GetValue("trainingroom_getexpratio>0>_text"));
            // Rows with a buildID of 0 or below are skipped, and a repeated buildID keeps the last
            // row read.
            if (vo.buildID > 0)
            {
                _dic[vo.buildID] = vo;
            }
        }
    }

    public InfoCenterVO getInfoCenterVOByBuildID(int bID)
    {
        if (_dic.ContainsKey(bID))
        {
            return _dic[bID];
        }
        // Unknown ids return null rather than throwing.
        return null;
    }

    public List<InfoCenterVO> getInfoCenterVOList()
    {
        List<InfoCenterVO> list = new List<InfoCenterVO>();
        // The order follows the dictionary's enumeration, not a sort by id.
        foreach (int key in _dic.Keys)
        {
            list.Add(_dic[key]);
        }
        return list;
    }
}

public class InfoCenterVO
{
    public int buildID;
    public int expBuf;
    public int expSave;

    public string expBufPercentStr
    {
        get
        {
            // Integer division truncates, so an expBuf of 1550 gives "15" before LM.getPercentText
            // formats it.
            return LM.getPercentText((expBuf / 100).ToString());
        }
    }

    public string expSavePercentStr
    {
        get
        {
            return LM.getPercentText((expSave / 100).ToString());
        }
    }

    public string buildingLevelStr
    {
        get {
            // Looks up the level in BuildConfProxy by buildID on every access.
            return BuildConfProxy.instance.getBuildAdvancedVOByID(buildID).level.ToString();
        }
    }
}

public class InfoCenterView : MonoBehaviour
{
    public static InfoCenterView create()
    {
        GameObject prefab = (GameObject)Resources.Load<GameObject>("ui/building/InfoCenterView");
        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        return go.GetComponent<InfoCenterView>();
    }

    BuildingVO _data;

    Text detailTxt;
    Text txt_1;
    Text txt_2;

    void Start()
    {
        // Listens for building updates so the view follows level changes; OnDestroy removes the
        // listener.
        BuildingService.instance.addEventListener("ON_BUILD_UPDATE", onBuildUpdate);

        LM.setText(transform.Find("ViewTopUI/nameTxt").GetComponent<Text>(), "com@InfoCenter");

        detailTxt = transform.Find("Panel/Text").GetComponent<Text>();
        txt_1 = transform.Find("Panel/Panel/Panel_1/Text_2").GetComponent<Text>();
        txt_2 = transform.Find("Panel/Panel/Panel_2/Text_2").GetComponent<Text>();
    }

    void onBuildUpdate(TEvent e)
    {
        BuildingBaseInfo info = e.data as BuildingBaseInfo;
        if (info != null)
        {
            // Only an update with the same pos and inst as the shown building replaces data, which
            // is fetched again by pos.
            if (info.pos == data.baseInfo.pos && info.inst == data.baseInfo.inst)
            {
                data = BuildingService.instance.getBuildingVOByPos(info.pos);
            }
        }
    }
    public BuildingVO data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
            // The header view gets the new value at once, while this view's texts refresh 0.015 s
            // later, after any pending refresh is cancelled.
            transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = value;            
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }
    void refreshView()
    {
        detailTxt.text = BuildingDescProxy.instance.getBuildingDescVOByID(data.advancedVO.id).functips;
        InfoCenterVO vo = InfoCenterProxy.instance.getInfoCenterVOByBuildID(data.advancedVO.id);
        txt_1.text = vo.expSavePercentStr;
        txt_2.text = vo.expBufPercentStr;
    }

    public void infoBtn()
    {
        InfoCenterInfoView.create().initView(data);
    }


    void OnDestroy()
    {
        BuildingService.instance.removeEventListener("ON_BUILD_UPDATE", onBuildUpdate);
    }
}
