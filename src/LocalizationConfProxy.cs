/*
 * Lazily created holder for the translatable-language table. Building it parses conf/translang XML
 * into LocalizationVO entries keyed by id, and lookups pair that table with the target code and
 * on/off status that TranslateService keeps in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XmlParser;

public class LocalizationConfProxy
{
    public LocalizationConfProxy()
    {
        this.SetSource();
    }

    public static LocalizationConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new LocalizationConfProxy();
            }
            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get
        {
            return m_pInstance != null;
        }
    }

    /// <summary>
    /// Rebuilds the dictionary from scratch; a repeated id overwrites the earlier row, and a
    /// non-numeric id or isshow field makes int.Parse throw.
    /// </summary>
    public void SetSource()
    {
        m_pDictionary = new Dictionary<int, LocalizationVO>();
        string content = TResources.loadText("conf/translang", "xml");
        XMLParser xmlParser = new XMLParser();
        XMLNode xml = xmlParser.Parse(content);
        XMLNodeList xmlnodelist = xml.GetNodeList("TransLang_Tab>0>TransLang");
        int count = xmlnodelist.Count;
        for (int index = 0; index < count; ++index)
        {
            XMLNode node = xmlnodelist[index] as XMLNode;

            LocalizationVO vo = new LocalizationVO();
            vo.nID = int.Parse(node.GetValue("translang_id>0>_text"));
            vo.strDesc = node.GetValue("translang_lang>0>_text");
            vo.strSystemLanguage = node.GetValue("translang_unityname>0>_text");
            vo.strTranslateCode = node.GetValue("translang_langshort>0>_text");
            vo.bIsShow = int.Parse(node.GetValue("translang_isshow>0>_text")) == 1;
            
            m_pDictionary[vo.nID] = vo;
        }
    }

    public Dictionary<int, LocalizationVO> pDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, LocalizationVO>();
            }
            return m_pDictionary;
        }
    }

    /// <summary>
    /// Copies the values first, so removing hidden entries leaves the dictionary intact.
    /// </summary>
    public List<LocalizationVO> GetALLLocalizationVO()
    {
        List<LocalizationVO> pVOList = new List<LocalizationVO>(m_pDictionary.Values);
        pVOList.RemoveAll(pVO => !pVO.bIsShow);
        return pVOList;
    }

    public LocalizationVO GetLocalizationVOByID(int nID)
    {
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }
        throw new Exception("无法查找到本地语言,ID : " + nID);
    }

    /// <summary>
    /// If several entries match, the last one enumerated wins; no match falls back to "en".
    /// </summary>
    public string GetTranslateCodeBySystemLanguage(string strSystemLanguage)
    {
        LocalizationVO pOldVO = null;
        foreach(var pKeyValue in m_pDictionary)
        {
            if (pKeyValue.Value.strSystemLanguage.Equals(strSystemLanguage))
            {
                pOldVO = pKeyValue.Value;
            }
        }
        return pOldVO != null ? pOldVO.strTranslateCode : "en";
    }

    /// <summary>
    /// Reads the key written by TranslateService.ChangeTranslateTarget; defaults to "en" before any
    /// choice is saved.
    /// </summary>
    public string GetCurrentTranslateCode()
    {
        if (PlayerPrefs.HasKey("Translate_Target_Code"))
        {
            return PlayerPrefs.GetString("Translate_Target_Code");
        }
        return "en";
    }

    /// <summary>
    /// A shown entry with the current code always beats a hidden one, whatever the visiting order;
    /// a hidden match is used only when no shown match exists, and null comes back when nothing
    /// matches.
    /// </summary>
    public LocalizationVO GetCurrentLocalizationVO()
    {
        string strCurrentCode = this.GetCurrentTranslateCode();
        LocalizationVO pCurrentVO = null;
        foreach (var pKeyValue in m_pDictionary)
        {
            if (pKeyValue.Value.strTranslateCode.Equals(strCurrentCode))
            {
                if (pKeyValue.Value.bIsShow)
                {
                    pCurrentVO = pKeyValue.Value;
                }
                else if(pCurrentVO == null)
                {
                    pCurrentVO = pKeyValue.Value;
                }
            }
        }

        return pCurrentVO;
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so translation counts as off until a status
    /// of 1 is saved.
    /// </summary>
    public bool IsTranslateEnable()
    {
        return PlayerPrefs.GetInt("Translate_Status") == 1;
    }

    private static LocalizationConfProxy m_pInstance;
    private Dictionary<int,LocalizationVO> m_pDictionary;
}
