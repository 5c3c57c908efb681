/*
 * Holds one translation request: the source text, the result, the target and source language
 * codes, and a caller parameter, all as plain get/set properties.
 */
using UnityEngine;

public class TranslateVO
{
	private string m_strTranslation = string.Empty;
	private string m_strText = string.Empty;
	
	/// <summary>
	/// Each new instance takes its target code from the current localization setting when it is
	/// constructed; strFromCode starts empty.
	/// </summary>
	private string m_strToCode = LocalizationConfProxy.GetInstance.GetCurrentTranslateCode();	
	private string m_strFromCode = string.Empty;

	private object m_pParam = null;

	public TranslateVO()
	{
	
	}
	
	public TranslateVO(string strText)
	{
		this.strText = strText;
	}
	
	public string strTranslation
	{
		get{return m_strTranslation;}
		set{m_strTranslation = value;}
	}
	
	public string strText
	{
		get{return m_strText;}
		set{m_strText = value;}
	}
	
	public string strToCode
	{
		get{return m_strToCode;}
		set{m_strToCode = value;}
	}
	
	public string strFromCode
	{
		get{return m_strFromCode;}
		set{m_strFromCode = value;}
	}
	
	public object pParam
	{
		get{return m_pParam;}
		set{m_pParam = value;}
	}	
}
