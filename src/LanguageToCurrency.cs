/*
 * Parses a language-to-currency table from the conf_language_c XML resource when initialised; the
 * constructor calls Initialize. It answers two lookups: the currency code for a language and the
 * display symbol for a currency code.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using XmlParser;

public class LanguageToCurrency : TInstance<LanguageToCurrency>
{
    private Dictionary<string, string> m_pLanguageDictionary;
    private Dictionary<string, string> m_pCurrencyDictionary;
    
    public LanguageToCurrency()
    {
        Initialize();
    }
    
    protected override void OnInitialize()
    {
        SetSource();
        m_bIsInit = true;
    }
    
    public void SetSource()
    {
        // New dictionaries are created on each call, so SetSource reloads the table instead of
        // merging into it.
        m_pLanguageDictionary = new Dictionary<string, string>();
        m_pCurrencyDictionary = new Dictionary<string, string>();
        
        string strText = TResources.loadText("conf/conf_language_c", "xml");
        
        // parse
        XMLParser pXMLParser = new XMLParser();
        XMLNode pXMLNode = pXMLParser.Parse(strText);
        
        // node list
        XMLNodeList nodeList = pXMLNode.GetNodeList("Conf_Language_Tab>0>Conf_Language");
        
        foreach (XMLNode pLanguageXMLNode in nodeList)
        {
            string strLanguageNation = pLanguageXMLNode.GetValue("language_nation>0>_text");
            string strLanguageMoneyType = pLanguageXMLNode.GetValue("language_moneytype>0>_text");
            string strSymbol = pLanguageXMLNode.GetValue("language_moneysymbol>0>_text");
            // If a language appears twice, the later row overwrites the earlier one.
            m_pLanguageDictionary[strLanguageNation] = strLanguageMoneyType;
            
            // The first non-empty symbol for each currency wins; rows with an empty symbol
            // register none.
            if(!m_pCurrencyDictionary.ContainsKey(strLanguageMoneyType) && !string.IsNullOrEmpty(strSymbol))
            {
                m_pCurrencyDictionary[strLanguageMoneyType] = strSymbol;
            }
        }
    }
    
    public string GetCurrencyByLanguage(string strLanguage)
    {
        if(m_pLanguageDictionary.ContainsKey(strLanguage))
        {
           return m_pLanguageDictionary[strLanguage];
        }else
        {
            // An unknown language throws instead of returning a default.
            throw new Exception("无法找到货币,Language : " + strLanguage);
        }
    }
    
    public string GetSymbolByCurrency(string strCurrency)
    {
        if(m_pCurrencyDictionary.ContainsKey(strCurrency))
        {
            return m_pCurrencyDictionary[strCurrency];
        }else
        {
            // An unknown currency falls back to its own code; for example, "EUR" with no symbol
            // row returns "EUR".
            return strCurrency;
        }
    }
}
