/*
 * Loads the message configuration XML into a dictionary of MessageVO keyed by message ID and
 * serves lookups from it. GetInstance creates the single instance lazily, and the constructor runs
 * the load, so the first access pays the parsing cost.
 */
using System;
using System.Collections.Generic;
using XmlParser;

public class MessageConfProxy
{
	private static MessageConfProxy m_pInstance;
	private Dictionary<int,MessageVO> m_pDictionary;

	public MessageConfProxy ()
	{
		this.SetSource ();
	}

	public static MessageConfProxy GetInstance {
		get {
			if (m_pInstance == null) {
				m_pInstance = new MessageConfProxy ();
			}
			return m_pInstance;
		}
	}
	public static bool HasInstance {
		get {
			return (m_pInstance != null);
		}
	}

    /// <summary>
    /// 设置从Conf表中读取信息
    /// </summary>
    public void SetSource ()
    {
        // Replaces the dictionary outright, so calling this again reloads everything from scratch.
        // A non-numeric ID or type makes int.Parse throw and aborts the load.
        this.m_pDictionary = new Dictionary<int, MessageVO> ();
        string confPath = "conf/conf_message_c";
        string confFile = TResources.loadText (confPath, "xml");
        XMLParser parser = new XMLParser ();
        XMLNode xmlNode = parser.Parse (confFile);
        XMLNodeList nodeList = xmlNode.GetNodeList ("Conf_Message_Tab>0>Conf_Message");
        for (int i = 0; i < nodeList.Count; i++) {
            XMLNode xmlNode2 = nodeList [i] as XMLNode;
            MessageVO messageVO = new MessageVO ();
            messageVO.nID = int.Parse (xmlNode2.GetValue ("message_ID>0>_text"));
            messageVO.nType = int.Parse(xmlNode2.GetValue("message_type>0>_text"));
            // Each XML field feeds a differently named property: message_title becomes strFrom,
            // message_subtitle becomes strTitle, message_resume becomes strDesc and
            // message_content becomes strInfo. What is stored is the result of
            // LMForConf.combinLang, not the raw value.
            messageVO.strFrom = LMForConf.combinLang(xmlNode2.GetValue ("message_title>0>_text"), xmlNode2);
            messageVO.strTitle = LMForConf.combinLang(xmlNode2.GetValue ("message_subtitle>0>_text"), xmlNode2);
            messageVO.strDesc = LMForConf.combinLang(xmlNode2.GetValue ("message_resume>0>_text"), xmlNode2);
            messageVO.strInfo = LMForConf.combinLang(xmlNode2.GetValue ("message_content>0>_text"), xmlNode2);
            // Because this uses indexer assignment, a repeated message_ID keeps the last entry
            // instead of throwing.
            this.m_pDictionary [messageVO.nID] = messageVO;
        }
    }
	
    /// <summary>
    /// 获取解析完的结果
    /// </summary>
	public Dictionary<int,MessageVO> pDictionary {
		get {
            if (this.m_pDictionary == null)
            {
                this.m_pDictionary = new Dictionary<int, MessageVO> ();
            }
			return this.m_pDictionary;
		}
	}

    /// <summary>
    /// 根据ID获取解析完后的结果
    /// </summary>
    /// <param name="nID"></param>
    /// <returns></returns>
    public MessageVO GetMessageVOByID (int nID)
	{
		// An unknown ID throws instead of returning null, so callers must pass IDs that exist in
		// the configuration.
		if (this.m_pDictionary.ContainsKey (nID)) {
			return this.m_pDictionary [nID];
		}
		throw new Exception ("无法查找到留言,ID : " + nID);
	}
}
