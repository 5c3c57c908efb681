/*
 * Lazily created singleton that parses conf/conf_newguide_c XML into TutoVO step records. It keeps
 * them both by id in a dictionary and in file order in tutoList; ATuto fetches its step through
 * getTutoVOByID.
 */
using System.Collections.Generic;
using XmlParser;

class TutoConfigProxy
{
    private static TutoConfigProxy _instance;

    private Dictionary<int, TutoVO> _dic = new Dictionary<int, TutoVO>();
    public List<TutoVO> tutoList = new List<TutoVO>();

    public TutoConfigProxy()
    {
        setSource();
    }

    public static TutoConfigProxy instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TutoConfigProxy();
            }
            return _instance;
        }
    }
    static TutoConfigProxy()
    {
    }

    public static bool hasInstance
    {
        get
        {
            return _instance != null;
        }
    }

    public Dictionary<int, TutoVO> dic
    {
        get
        {
            return _dic;
        }
    }

    /// <summary>
    /// A repeated id overwrites the dictionary entry but appears twice in tutoList; a non-numeric
    /// integer field makes int.Parse throw.
    /// </summary>
    public void setSource()
    {
        _dic = new Dictionary<int, TutoVO>();
        tutoList = new List<TutoVO>();
        string content = TResources.loadText("conf/conf_newguide_c", "xml");
        XMLParser xmlParser = new XMLParser();
        XMLNode xml = xmlParser.Parse(content);
        XMLNodeList xmlnodelist = xml.GetNodeList("Conf_NewGuide_Tab>0>Conf_NewGuide");
        int count = xmlnodelist.Count;
        for (int index = 0; index < count; ++index)
        {
            XMLNode node = xmlnodelist[index] as XMLNode;

            TutoVO vo = new TutoVO();
            vo.id = int.Parse(node.GetValue("newguide_id>0>_text"));
            vo.desc = LMForConf.combinLang(node.GetValue("newguide_messagecontent>0>_text"), node);
            vo.viewPos = int.Parse(node.GetValue("newguide_messageposition>0>_text"));

            vo.needInfoView = (int.Parse(node.GetValue("newguide_ismessage>0>_text")) == 1);
            vo.needHighLightSomething = (int.Parse(node.GetValue("newguide_ishighlight>0>_text")) == 1);
            // Derived, not read: only a step with a message and no highlight waits for a click,
            // e.g. ismessage 1 with ishighlight 0 gives true, with ishighlight 1 gives false.
            vo.needClickInfoView = vo.needInfoView && !vo.needHighLightSomething;
            vo.type = int.Parse(node.GetValue("newguide_guidetype>0>_text"));

            vo.isLastStep = (int.Parse(node.GetValue("newguide_islaststep>0>_text")) == 1);
            vo.isFirstStep = (int.Parse(node.GetValue("newguide_isfirststep>0>_text")) == 1);

            _dic[vo.id] = vo;
            tutoList.Add(vo);
        }
    }

    /// <summary>
    /// Returns null for an unknown id rather than throwing.
    /// </summary>
    public TutoVO getTutoVOByID(int id)
    {
        TutoVO vo;
        _dic.TryGetValue(id, out vo);
        return vo;
    }


    /// <summary>
    /// Reports the tutorial as done when it is disabled, no login info exists yet, or TutoManager's
    /// current id is 0; only when all three checks fail is it still in progress.
    /// </summary>
    public bool isCompleteTuto
    {
        get
        {
            if (!GameConfig.enableTuto)
                return true;
            if (LoginService.Instance.loginInfo == null)
                return true;
            if (TutoManager.currentTutoID == 0)
                return true;
            return false;
        }
    }
}
