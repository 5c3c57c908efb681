/*
 * Static text lookup for the UI. CURRENT_LANG picks a name from LANG_ARR, and the first getText
 * call loads "lang/<name>" as XML into a key-to-LangVO dictionary. Each lookup then unescapes the
 * stored text and passes it through ArabicFixer.Fix when Arabic is active. If the key has no
 * entry, the key itself is returned. The parameter overloads fill #0#..#3# placeholders, and
 * setText writes the result into a UI Text. Assigning CURRENT_LANG drops the dictionary, so the
 * next lookup reloads the file for the new language.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ArabicSupport;
using UnityEngine;

public class LM {

    /// <summary>
    /// Indexes match CURRENT_LANG: 1 ("en") is the default and 3 ("ar") is the one isArab tests. An
    /// index outside 0..3 makes getLangNameByID throw IndexOutOfRangeException the next time the
    /// dictionary is loaded.
    /// </summary>
    public static string[] LANG_ARR=new string[]{
        "all","en","zh","ar" };
    private static int _currentLang=1;
    public static int CURRENT_LANG {
        get {
            return _currentLang;
        }
        set {
            // reset runs even when the same value is assigned again, so the file is reloaded on
            // the next getText either way.
            _currentLang=value;
            reset();
        }
    }

    public static void reset() {
        _dic=null;
    }


    private static Dictionary<string,LangVO> _dic;
    /// <summary>
    /// Builds a fresh dictionary from every lang node under the first lang_Tab. The id text becomes
    /// the key and the str text becomes the value, still escaped; unescaping happens at lookup time
    /// in getText.
    /// </summary>
    private static void setSource() {
        string langName=getLangNameByID(CURRENT_LANG);
        string xmlString=TResources.loadText("lang/"+langName,"xml");
        XmlParser.XMLParser p=new XmlParser.XMLParser();
        XmlParser.XMLNode root=p.Parse(xmlString);


        XmlParser.XMLNodeList nodeList=root.GetNodeList("lang_Tab>0>lang");
        int n=nodeList.Count;
        _dic=new Dictionary<string,LangVO>();
        for(int i=0;i<n;i++) {
            XmlParser.XMLNode tNode=nodeList[i] as XmlParser.XMLNode;
            LangVO vo=new LangVO();
            vo.key=tNode.GetValue("id>0>_text");
            string strKey="str>0>_text";
            vo.str=tNode.GetValue(strKey);
            // Assigning through the indexer, rather than calling Add, means a repeated id keeps
            // the later entry instead of throwing.
            _dic[vo.key]=vo;
        }
    }

    /// <summary>
    /// Loads lazily, so the first call after startup or after reset pays the XML parse. A missing
    /// key comes back unchanged, with no Replace and no Arabic fix; for example getText("com@use")
    /// returns "com@use" when no entry exists.
    /// </summary>
    public static string getText(string key) {
        if(_dic==null) {
            setSource();
        }

        if(_dic.ContainsKey(key)) {
            LangVO vo=_dic[key];
            string s=Replace(vo.str);
            s=fixArab(s);
            return s;
        }

        return key;
    }

    public static string fixArab(string str) {
        if(isArab) {
            return ArabicFixer.Fix(str,true,false);
        }
        return str;
    }

    public static string getLangNameByID(int id) {
        return LANG_ARR[id];
    }
    public static string currentLangName {
        get {
            return getLangNameByID(CURRENT_LANG);
        }
    }

    /// <summary>
    /// Replace runs a second time on text that getText has already unescaped. Every "#0#" is then
    /// replaced with param1.ToString(), for example "#0#%" with 5 gives "5%". Because this happens
    /// after fixArab, the inserted value is not shaped. A null parameter throws
    /// NullReferenceException. The 2-, 3- and 4-parameter overloads add #1#, #2# and #3# in the
    /// same way.
    /// </summary>
    public static string getText(string key,object param1) {
        string s=getText(key);
        s=Replace(s);
        s=s.Replace("#0#",param1.ToString());
        return s;
    }

    public static string getText(string key,object param1,object param2) {
        string s=getText(key);
        s=Replace(s);
        s=s.Replace("#0#",param1.ToString());
        s=s.Replace("#1#",param2.ToString());
        return s;
    }

    public static string getText(string key,object param1,object param2,object param3) {
        string s=getText(key);
        s=Replace(s);
        s=s.Replace("#0#",param1.ToString());
        s=s.Replace("#1#",param2.ToString());
        s=s.Replace("#2#",param3.ToString());
        return s;
    }

    public static string getText(string key,object param1,object param2,object param3,object param4) {
        string s=getText(key);
        s=Replace(s);
        s=s.Replace("#0#",param1.ToString());
        s=s.Replace("#1#",param2.ToString());
        s=s.Replace("#2#",param3.ToString());
        s=s.Replace("#3#",param4.ToString());
        return s;
    }


    public static void setText(UnityEngine.UI.Text txt,string key) {
        txt.text=Replace(getText(key));
        checkArab(txt);
    }
    public static void setText(UnityEngine.UI.Text txt,string key,object param1) {
        txt.text=getText(key,param1);
        checkArab(txt);
    }
    public static void setText(UnityEngine.UI.Text txt,string key,object param1,object param2) {
        txt.text=getText(key,param1,param2);
        checkArab(txt);
    }
    public static void setText(UnityEngine.UI.Text txt,string key,object param1,object param2,object param3) {
        txt.text=getText(key,param1,param2,param3);
        checkArab(txt);
    }
    public static void setText(UnityEngine.UI.Text txt,string key,object param1,object param2,object param3,object param4) {
        txt.text=getText(key,param1,param2,param3,param4);
        checkArab(txt);
    }

    //example 10% to 填入的文字百分比。如果输入5，则结果应为5%。如果输入10，则应为10%。
    public static void setPercentText(UnityEngine.UI.Text txt, string strText) {
        txt.text=getText("com@percent", strText);
        checkArab(txt);
    }

    /// <summary>
    /// Returns the same text that setPercentText writes, for callers that need a string instead of
    /// a UI Text.
    /// </summary>
    public static string getPercentText(string strText) {
        return getText("com@percent",strText);
    }

    static void checkArab(UnityEngine.UI.Text t) {
    }

    public static bool isArab {
        get {
            return CURRENT_LANG==3;
        }
    }

    /// <summary>
    /// Turns the two-character sequence backslash-n into a real newline and decodes the &amp;lt;
    /// and &amp;gt; entities left in the XML text. No other escapes are handled; for example
    /// "a\\nb" becomes "a", a newline, then "b".
    /// </summary>
    public static string Replace(string strText) {
        strText=strText.Replace("\\n","\n");
        strText=strText.Replace("&lt;","<");
        strText=strText.Replace("&gt;",">");
        return strText;
    }

    public static string UTF8String(string input) {
        var utf8bytes=Encoding.Unicode.GetBytes(input);
        var deviceString=Encoding.UTF8.GetString(utf8bytes);
        return deviceString;
    }





}
