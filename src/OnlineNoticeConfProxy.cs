/*
 * Loads the online message table into a dictionary keyed by message id; for a repeated id, the
 * last row wins. Titles and messages are stored with their placeholders. OnlineNoticeService
 * fetches a row by id and fills those placeholders per notice through OnlineNoticeVO.InitText.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Singleton over the Conf_OnlineMessage rows, read from the conf_onlinemessage_c file, parsed on
/// first access.
/// </summary>
public class OnlineNoticeConfProxy
{
	public OnlineNoticeConfProxy() {
		SetSource();
	}
	
	private static OnlineNoticeConfProxy _instance;
	public static OnlineNoticeConfProxy GetInstance{
		get{
			if(_instance == null){
				_instance = new OnlineNoticeConfProxy();	
			}
			return _instance;
		}
	}
	
	public static bool HasInstance{
		get{
			return (_instance == null)?false:true;
		}
	}
	
	private Dictionary<int, OnlineNoticeVO> _pDictionary;	
	/// <summary>
	/// Rebuilds the dictionary from scratch on every call, so it reloads rather than merges.
	/// </summary>
	public void SetSource(){
		_pDictionary = new Dictionary<int, OnlineNoticeVO>();

		string text = TResources.loadText("conf/conf_onlinemessage_c","xml");
		var xmlParser = new XmlParser.XMLParser();
		XmlParser.XMLNode xmlNode = xmlParser.Parse(text);
		
		var _nodeList = xmlNode.GetNodeList("Conf_OnlineMessage_Tab>0>Conf_OnlineMessage");
		var count = _nodeList.Count;
		for(int i=0;i<count;i++) {
			var _xmlNode=_nodeList[i] as XmlParser.XMLNode;
			
			var vo = new OnlineNoticeVO() ;
			vo.nID = int.Parse(_xmlNode.GetValue("onlinemessage_id>0>_text"))  ;
			vo.nResID = int.Parse(_xmlNode.GetValue("onlinemessage_resid>0>_text"))  ;
			vo.strMessage = _xmlNode.GetValue("onlinemessage_content>0>_text")  ;
			vo.strTitle = _xmlNode.GetValue("onlinemessage_title>0>_text")  ;
			
			_pDictionary[vo.nID] = vo;
		}
	}


	public  Dictionary<int, OnlineNoticeVO> pDictionary {
		get {
			if(_pDictionary == null){
				_pDictionary = new Dictionary<int, OnlineNoticeVO>();
			}
			return _pDictionary;
		}
	}


	public OnlineNoticeVO GetOnlineNoticeVOByID(int nID) {
		// Returns the stored instance rather than a new one. An unknown id throws, which
		// OnlineNoticeService catches and logs.
		if(_pDictionary.ContainsKey(nID)) {
			return _pDictionary[nID] ;
		}
		throw new System.Exception("无法找到OnlineNoticeVO,ID : " + nID);
    }
}
