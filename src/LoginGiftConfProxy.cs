/*
 * Lazily created singleton holding the login gift table. The constructor parses it from
 * conf_logingift_c into a dictionary keyed by gift id. Lookups go either by id, which throws when
 * the id is absent, or by login day; the today and tomorrow helpers use the day lookup with
 * LoginGiftService's day count.
 */
using System;
using System.Collections.Generic;

public class LoginGiftConfProxy
{
	public LoginGiftConfProxy() {
		SetSource();
	}
	
	private static LoginGiftConfProxy _instance;
	public static LoginGiftConfProxy GetInstance{
		get{
			if(_instance == null){
				_instance = new LoginGiftConfProxy();	
			}
			return _instance;
		}
	}
	
	public static bool HasInstance{
		get{
			return (_instance == null)?false:true;
		}
	}
	
	private Dictionary<int, LoginGiftVO> _pDictionary;	
	public void SetSource(){
		// The dictionary is recreated before parsing, so a second call reloads the table instead
		// of merging. A repeated id keeps the last row.
		_pDictionary = new Dictionary<int, LoginGiftVO>();

		string text = TResources.loadText("conf/conf_logingift_c","xml");
		var xmlParser = new XmlParser.XMLParser();
		XmlParser.XMLNode xmlNode = xmlParser.Parse(text);
		
		var _nodeList = xmlNode.GetNodeList("Conf_LoginGift_Tab>0>Conf_LoginGift");
		var count = _nodeList.Count;
		for(int i=0;i<count;i++) {
			var _xmlNode=_nodeList[i] as XmlParser.XMLNode;
			
			var vo = new LoginGiftVO() ;
			vo.nID = int.Parse(_xmlNode.GetValue("logingift_id>0>_text"))  ;
			// Day range as "start_end", e.g. "1_7"; the lookup by day reads both entries.
			vo.pDayList=SplitToList.Split<int>(_xmlNode.GetValue("logingift_days>0>_text"),'_');
			List<int> typeList =  SplitToList.Split<int>(_xmlNode.GetValue("logingift_gifttype>0>_text"),'|');	
			List<int> idList = SplitToList.Split<int>(_xmlNode.GetValue("logingift_giftid>0>_text"),'|');	
			List<int> countList = SplitToList.Split<int>(_xmlNode.GetValue("logingift_giftcount>0>_text"),'|');	
			
			// The three '|' lists are zipped by position: type "1|2", id "100|200" and count "5|1"
			// give two awards, (1, 100, 5) and (2, 200, 1). Lists of different lengths abort
			// parsing with an exception.
			if(typeList.Count != idList.Count || idList.Count != countList.Count){
				throw new System.Exception("Conf_LoginGift_Tab 解析失败!");	
			}
			for(int x = 0 ; x < typeList.Count ; ++x){
				data.AwardInfo pAward = new data.AwardInfo();
				pAward.type = (data.AwardType)typeList[x];
				pAward.id = idList[x];
				pAward.param = countList[x];
				vo.pAwardInfoList.Add(pAward);
			}
			
			_pDictionary[vo.nID] = vo;
		}
	}


	public  Dictionary<int, LoginGiftVO> pDictionary {
		get {
			if(_pDictionary == null){
				_pDictionary = new Dictionary<int, LoginGiftVO>();
			}
			return _pDictionary;
		}
	}
	
	public LoginGiftVO GetLoginGiftVOByID(int nID) {
		if(_pDictionary.ContainsKey(nID)) {
			return _pDictionary[nID] ;
		}
		throw new System.Exception("无法查找到登陆礼包,ID : " + nID);
    }


	public LoginGiftVO GetTodayLoginGiftVO() {
		return GetLoginGiftVOByDay(LoginGiftService.GetInstance.nLoginDays);
	}
	
	public LoginGiftVO GetTomorrowLoginGiftVO() {
		return GetLoginGiftVOByDay(LoginGiftService.GetInstance.nLoginDays + 1);
	}

	public LoginGiftVO GetLoginGiftVOByDay(int nValue) {
		// Returns the first entry whose range holds the day: "8_0" has an open end and matches any
		// day from 8, while "1_7" matches days 1 to 7. Dictionary enumeration order is not
		// specified, so with overlapping ranges the chosen row depends on that order. Returns null
		// when no range matches.
		foreach(KeyValuePair<int,LoginGiftVO> _pair in _pDictionary ) {
			var vo = _pair.Value;
			if(vo.pDayList[0] <= nValue) {
				if(vo.pDayList[1] == 0) {
					return vo;
				}else if( nValue <= vo.pDayList[1] ) {
					return vo;
				}
			}
		}
		
		return null;
	}
	
	
}
