/*
 * Loads base quest definitions from an XML config into a dictionary keyed by quest ID, through a
 * lazily created shared instance. The constructor only reads the raw text. SetSource parses it,
 * fills one BaseQuestVO per node, and swaps placeholder tokens in names and descriptions for names
 * taken from other config proxies, then sets the done flag. SetSourceInNewThread runs that same
 * parse on a background thread, and callers poll isDone before querying. GetBaseQuestVOByID
 * depends on the parse having run, since the dictionary is only filled there.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using XmlParser;
using Object = UnityEngine.Object;

public class BaseQuestConfProxy {
    #region attri
    /// <summary>
    /// Created on the first read of GetInstance; HasInstance lets callers check for it without
    /// creating it.
    /// </summary>
    static BaseQuestConfProxy m_pInstance;
    /// <summary>
    /// Raw XML text read in the constructor and kept for SetSource, which can parse it again from
    /// this copy.
    /// </summary>
    string m_strXml;
    /// <summary>
    /// Becomes true only after every node has been parsed. If any node throws, it stays false and
    /// isDone keeps reporting an unfinished load.
    /// </summary>
    bool m_bIsDone = false;
    Dictionary<int, BaseQuestVO> m_pDictionary;
    #endregion

    #region constructed function
    public BaseQuestConfProxy() {
        // Only loads the text here; parsing waits for SetSource, so construction stays light and
        // the heavy work can move to a thread.
        m_strXml = TResources.loadText("conf/conf_basemission_c", "xml");
    }

    public static BaseQuestConfProxy GetInstance {
        get {
            if (m_pInstance == null) {
                m_pInstance = new BaseQuestConfProxy(); ;
            }

            return m_pInstance;
        }
    }

    public static bool HasInstance {
        get {
            return m_pInstance != null;
        }
    }
    #endregion attri

    #region external api
    #region set db
    public void SetSource() {
        // A fresh dictionary replaces any earlier one, so a reference taken earlier from
        // pDictionary is not the one being filled.
        m_pDictionary = new Dictionary<int, BaseQuestVO>();

        XmlParser.XMLParser xmlParser = new XMLParser();
        XmlParser.XMLNode rootNode = xmlParser.Parse(m_strXml);

        XMLNodeList nodeList = rootNode.GetNodeList("Conf_BaseMission_C_Tab>0>Conf_BaseMission_C");

        int nLen = nodeList.Count;
        for (int i = 0; i < nLen; i++) {
            XMLNode pNode = nodeList[i] as XMLNode;

            BaseQuestVO pBaseMissionVO = new BaseQuestVO();
            // int.Parse throws on a missing or non-numeric value, which aborts the whole load at
            // that node.
            pBaseMissionVO.nExp = int.Parse(pNode.GetValue("exp>0>_text"));
            pBaseMissionVO.nFunc = int.Parse(pNode.GetValue("fuc>0>_text"));
            pBaseMissionVO.nID = int.Parse(pNode.GetValue("id>0>_text"));
            // nOrder is read from the pid element and nType from cls, not from elements of the
            // same name.
            pBaseMissionVO.nOrder = int.Parse(pNode.GetValue("pid>0>_text"));
            pBaseMissionVO.nPower = int.Parse(pNode.GetValue("pwr>0>_text"));
            pBaseMissionVO.nResID = int.Parse(pNode.GetValue("rid>0>_text"));
            pBaseMissionVO.nType = int.Parse(pNode.GetValue("cls>0>_text"));
            pBaseMissionVO.pItemList = SplitToIntList.split(pNode.GetValue("item>0>_text"), '|');
            pBaseMissionVO.pItemNumList = SplitToIntList.split(pNode.GetValue("ic>0>_text"), '|');
            pBaseMissionVO.pResourceList = SplitToIntList.split(pNode.GetValue("res>0>_text"), '|');
            pBaseMissionVO.strDesc = LMForConf.combinLang(pNode.GetValue("desc>0>_text"), pNode);
            pBaseMissionVO.strName = LMForConf.combinLang(pNode.GetValue("name>0>_text"), pNode);
            pBaseMissionVO.targetBuildType = int.Parse(pNode.GetValue("bt>0>_text"));
            pBaseMissionVO.targetBuildLevel = int.Parse(pNode.GetValue("blvl>0>_text"));
            pBaseMissionVO.newBuildID = int.Parse(pNode.GetValue("nb>0>_text"));
            pBaseMissionVO.targetBuildArea = int.Parse(pNode.GetValue("nbid>0>_text"));

            // prm is the one lookup key used to fill whichever placeholder appears, in both the
            // description and the name.
            int prm = int.Parse(pNode.GetValue("prm>0>_text"));
            // Only the first token found, checked in the order #b#, #sb#, #u#, #t#, #r#, #m#, is
            // replaced, though every occurrence of it is replaced. A text holding two different
            // tokens keeps the later one as written. When a building, unit or tech lookup returns
            // null, the number itself is inserted, so prm 305 with no match yields "305".
            if (pBaseMissionVO.strDesc.IndexOf("#b#") != -1) {
                BuildAdvancedVO pBuildVO = BuildConfProxy.instance.getBuildAdvancedVOByID(prm);
                pBaseMissionVO.strDesc = pBaseMissionVO.strDesc.Replace("#b#", pBuildVO != null ? pBuildVO.name : prm.ToString());
            } else if (pBaseMissionVO.strDesc.IndexOf("#sb#") != -1) {
                BuildAdvancedVO pBuildVO = BuildConfProxy.instance.getBuildAdvancedVOByID(prm);
                pBaseMissionVO.strDesc = pBaseMissionVO.strDesc.Replace("#sb#", pBuildVO != null ? pBuildVO.shortName : prm.ToString());
            } else if (pBaseMissionVO.strDesc.IndexOf("#u#") != -1) {
                BattleUnitVO pUnitVO = BattleUnitProxy.instance.getUnitVOByID(prm);
                pBaseMissionVO.strDesc = pBaseMissionVO.strDesc.Replace("#u#", pUnitVO != null ? pUnitVO.name : prm.ToString());
            } else if (pBaseMissionVO.strDesc.IndexOf("#t#") != -1) {
                TecAdvancedVO pTecVO = TecConfProxy.instance.getTecAdvancedVOByID(prm);
                pBaseMissionVO.strDesc = pBaseMissionVO.strDesc.Replace("#t#", pTecVO != null ? pTecVO.name : prm.ToString());
            } else if (pBaseMissionVO.strDesc.IndexOf("#r#") != -1) {
                pBaseMissionVO.strDesc = pBaseMissionVO.strDesc.Replace("#r#", UserResourceUtil.GetResourceName(prm));
            } else if (pBaseMissionVO.strDesc.IndexOf("#m#") != -1) {
                string name = string.Empty;
                // The monster name needs two lookups: the city monster at position prm, then the
                // monster by its ID. Any exception from either is caught and logged, and the token
                // becomes an empty string.
                try {
                    name = MonsterProxy.instance.getMonsterVOByID(CityMonsterProxy.instance.getMonsterVOByPos(prm).monsterID).name;
                }
                catch (Exception) {
                    DebugUtil.Log("无法查找怪物名字, ID : " + prm);
                }
                pBaseMissionVO.strDesc = pBaseMissionVO.strDesc.Replace("#m#", name);
            }

            // The same replacement chain runs separately on the name, so name and description may
            // each use a different token with the same prm.
            if (pBaseMissionVO.strName.IndexOf("#b#") != -1) {
                BuildAdvancedVO pBuildVO = BuildConfProxy.instance.getBuildAdvancedVOByID(prm);
                pBaseMissionVO.strName = pBaseMissionVO.strName.Replace("#b#", pBuildVO != null ? pBuildVO.name : prm.ToString());
            } else if (pBaseMissionVO.strName.IndexOf("#sb#") != -1) {
                BuildAdvancedVO pBuildVO = BuildConfProxy.instance.getBuildAdvancedVOByID(prm);
                pBaseMissionVO.strName = pBaseMissionVO.strName.Replace("#sb#", pBuildVO != null ? pBuildVO.shortName : prm.ToString());
            } else if (pBaseMissionVO.strName.IndexOf("#u#") != -1) {
                BattleUnitVO pUnitVO = BattleUnitProxy.instance.getUnitVOByID(prm);
                pBaseMissionVO.strName = pBaseMissionVO.strName.Replace("#u#", pUnitVO != null ? pUnitVO.name : prm.ToString());
            } else if (pBaseMissionVO.strName.IndexOf("#t#") != -1) {
                TecAdvancedVO pTecVO = TecConfProxy.instance.getTecAdvancedVOByID(prm);
                pBaseMissionVO.strName = pBaseMissionVO.strName.Replace("#t#", pTecVO != null ? pTecVO.name : prm.ToString());
            } else if (pBaseMissionVO.strName.IndexOf("#r#") != -1) {
                pBaseMissionVO.strName = pBaseMissionVO.strName.Replace("#r#", UserResourceUtil.GetResourceName(prm));
            } else if (pBaseMissionVO.strName.IndexOf("#m#") != -1) {
                string name = string.Empty;
                try {
                    name = MonsterProxy.instance.getMonsterVOByID(CityMonsterProxy.instance.getMonsterVOByPos(prm).monsterID).name;
                }
                catch (Exception) {
                    DebugUtil.Log("无法查找怪物名字, ID : " + prm);
                }
                pBaseMissionVO.strName = pBaseMissionVO.strName.Replace("#m#", name);
            }
            // Indexer assignment means a later node with a repeated id overwrites the earlier one
            // instead of throwing.
            m_pDictionary[pBaseMissionVO.nID] = pBaseMissionVO;
        }

        m_bIsDone = true;
    }

    public Dictionary<int, BaseQuestVO> pDictionary {
        get {
            // Before SetSource runs, callers get an empty dictionary rather than null.
            if (m_pDictionary == null) {
                m_pDictionary = new Dictionary<int, BaseQuestVO>();
            }

            return m_pDictionary;
        }
    }
    #endregion set db

    #region function about db
    public BaseQuestVO GetBaseQuestVOByID(int nID) {
        // Throws rather than returning null for an unknown ID. If SetSource has never run,
        // m_pDictionary is null and the ContainsKey call itself fails.
        if (m_pDictionary.ContainsKey(nID)) {
            return m_pDictionary[nID];
        }

        throw new Exception("无法找到任务,ID : " + nID);
    }
    #endregion function about db

    #region  function about init
    public void SetSourceInNewThread() {
        // Only a finished load is skipped; nothing here tracks a load already in progress.
        if (isDone == true) {
            return;
        }

        Thread pThread = new Thread(SetSource);
        // A background thread does not keep the process alive, so an unfinished parse is dropped
        // at exit.
        pThread.IsBackground = true;
        pThread.Start();
    }

    public bool isDone {
        get {
            return m_bIsDone;
        }
    }
    #endregion function about init

    #endregion external api
}
