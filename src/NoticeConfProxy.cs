/*
 * Loads the login event notices asynchronously. OnInitialize starts a text download of
 * conf_loginevent_s.xml from GameConfig.NOTICE_URL. OnComplete parses each Conf_LoginEvent row
 * into a NoticeVO and dispatches ON_COMPLETE with the whole list, while a failed load dispatches
 * ON_ERROR with the request.
 */
using UnityEngine;
using System.Collections.Generic;
public class NoticeConfProxy : TInstanceWithEventDispatcher<NoticeConfProxy> 
{
	public NoticeConfProxy()
	{

	}

	public const string ON_COMPLETE = "ON_COMPLETE";
	public const string ON_ERROR = "ON_ERROR";

	private List<NoticeVO> m_pNoticeVOList;
	
	protected override void OnInitialize()
	{
		// Each initialization starts a fresh list, so rows from an earlier load are not kept.
		m_pNoticeVOList = new List<NoticeVO>();

		string url = GameConfig.NOTICE_URL + "conf_loginevent_s.xml";
		TInstance<LoadManager>.GetInstance.Load(url,OnComplete,null,LoadFileType.TXT,2,OnError);
	}
	
	protected override void OnDispose()
	{
		if(m_pNoticeVOList != null)
		{
			m_pNoticeVOList.Clear();
			m_pNoticeVOList = null;
		}
		
		base.OnDispose();
	}
	
	private void OnError(LoadRequest pLoadRequest)
	{
		DispatchEvent(ON_ERROR,pLoadRequest);
	}
	
	private void OnComplete(LoadParam pLoadParam)
	{
		XmlParser.XMLParser pXmlParser = new XmlParser.XMLParser();
		XmlParser.XMLNode pXmlNode = pXmlParser.Parse(pLoadParam.strText);

		XmlParser.XMLNodeList pNodeList = pXmlNode.GetNodeList("Conf_LoginEvent_Tab>0>Conf_LoginEvent");
		
		foreach(XmlParser.XMLNode _xmlNode in pNodeList)
		{
			NoticeVO pNoticeVO = new NoticeVO();
			
			pNoticeVO.nID = int.Parse(_xmlNode.GetValue("loginevent_id>0>_text"));
			pNoticeVO.nLargeResID = int.Parse(_xmlNode.GetValue("loginevent_imageout>0>_text"));
			pNoticeVO.nSmallResID = int.Parse(_xmlNode.GetValue("loginevent_imagein>0>_text"));
			// Text fields are read from columns whose names end with the current language name,
			// then passed through LM.Replace.
			pNoticeVO.strDesc = LM.Replace(_xmlNode.GetValue("loginevent_content_" + LM.currentLangName + ">0>_text"));
			 
			pNoticeVO.strDuration = LM.Replace(_xmlNode.GetValue("loginevent_duration_" + LM.currentLangName + ">0>_text"));
			pNoticeVO.strSubTitle = LM.Replace(_xmlNode.GetValue("loginevent_subtitle_" + LM.currentLangName + ">0>_text"));
			pNoticeVO.strTitle = LM.Replace(_xmlNode.GetValue("loginevent_title_" + LM.currentLangName + ">0>_text"));
			
			// Numeric columns go through int.Parse; a missing or non-numeric value throws, and
			// ON_COMPLETE is then not dispatched.
			pNoticeVO.eShortCutType = (ShortCutType)int.Parse(_xmlNode.GetValue("loginevent_shortcut>0>_text"));
			
			m_pNoticeVOList.Add(pNoticeVO);
		}
		
		DispatchEvent(ON_COMPLETE, m_pNoticeVOList);
	}
}
