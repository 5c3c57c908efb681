/*
 * Holds one text-translation job against the endpoints in TranslateManager, in two HTTP steps on
 * the WWW object. The constructor starts a language-detection request. SetToCode reads its XML
 * reply and, unless the detected language already equals the target, starts a translate request,
 * and SetTranslation stores that reply's text. bIsDetect, bIsTranslate and bIsComplete report
 * progress from the filled fields, and nLoadTotalCount marks the request timed out past its limit.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using UnityEngine;
using XmlParser;

namespace Assets.Scripts.translate
{
    public class TranslateRequest
    {
        public const int TIME_OUT_COUNT = 120;

        public LoadCompleteDelegate hCompleteFunction;
        public LoadErrorDelegate hErrorFunction;
        /// <summary>
        /// Gets one entry only when a non-null custom parameter is passed to the constructor;
        /// otherwise it stays empty.
        /// </summary>
        public List<object> pCustomParamList = new List<object>();
        public bool bIsTimeOut;
        public bool bIsAlreadyDeal;
        public TranslateVO pTranslateVO;
        public WWW pWWWObject;
        public int nPriotiry;
        private int m_nLoadTotalCount;

        /// <summary>
        /// The WWW is created here, so the detect request is sent as soon as the object is built;
        /// the access token goes in the appId parameter with a Bearer prefix.
        /// </summary>
        public TranslateRequest(TranslateVO pTranslateVO, LoadCompleteDelegate hCompleteFunc = null, object pCustomParam = null, LoadErrorDelegate hErrorFunc = null)
        {
            this.pTranslateVO = pTranslateVO;
            if (hCompleteFunc != null)
            {
                this.hCompleteFunction = hCompleteFunc;
            }
            if (pCustomParam != null)
            {
                this.pCustomParamList.Add(pCustomParam);
            }
            if (hErrorFunc != null)
            {
                this.hErrorFunction = hErrorFunc;
            }
            string url = TranslateManager.Detect_URL + "?";
            url += "appId=" + TranslateManager.UrlEncode("Bearer " + TInstance<AdmAuthentication>.GetInstance.GetAccessToken().access_token) + "&";
            url += "text=" + TranslateManager.UrlEncode(this.pTranslateVO.strText);
            pWWWObject = new WWW(url);
            pWWWObject.threadPriority = ThreadPriority.Normal;
        }

        public bool bIsDetect
        {
            get { return !string.IsNullOrEmpty(pTranslateVO.strFromCode); }
        }

        public bool bIsTranslate
        {
            get { return !string.IsNullOrEmpty(pTranslateVO.strTranslation); }
        }

        public bool bIsComplete
        {
            get { return this.bIsDetect && bIsTranslate; }
        }

        /// <summary>
        /// The argument is the detect reply's XML, not a code; its first string element's text
        /// becomes strFromCode. When that equals strToCode the text is copied as the translation,
        /// and pWWWObject still holds the finished detect request.
        /// </summary>
        public void SetToCode(string strCode)
        {
            XMLParser pXMLParser = new XMLParser();
            XMLNode pXMLNode = pXMLParser.Parse(strCode);
            pTranslateVO.strFromCode = pXMLNode.GetValue("string>0>_text");
            if (string.Equals(pTranslateVO.strFromCode,pTranslateVO.strToCode))
            {
                pTranslateVO.strTranslation = pTranslateVO.strText;
                return;
            }
            string url = TranslateManager.Translate_URL + "?";
            url += "appId=" + TranslateManager.UrlEncode("Bearer " + TInstance<AdmAuthentication>.GetInstance.GetAccessToken().access_token) + "&";
            url += "text=" + TranslateManager.UrlEncode(this.pTranslateVO.strText) + "&";
            url += "from=" + TranslateManager.UrlEncode(this.pTranslateVO.strFromCode) + "&";
            url += "to=" + TranslateManager.UrlEncode(this.pTranslateVO.strToCode);
            pWWWObject = new WWW(url);
            pWWWObject.threadPriority = ThreadPriority.Normal;
        }

        public void SetTranslation(string strText)
        {
            XMLParser pXMLParser = new XMLParser();
            XMLNode pXMLNode = pXMLParser.Parse(strText);
            pTranslateVO.strTranslation = pXMLNode.GetValue("string>0>_text");
        }

        public int nLoadTotalCount
        {
            get { return this.m_nLoadTotalCount; }
            // Exceeding 120 sets bIsTimeOut, e.g. 121; the flag is never cleared here, even if the
            // count is lowered again.
            set
            {
                this.m_nLoadTotalCount = value;
                if (this.m_nLoadTotalCount > TIME_OUT_COUNT)
                {
                    this.bIsTimeOut = true;
                }
            }
        }

        public delegate void LoadCompleteDelegate(TranslateVO pTranslateVO);
        public delegate void LoadErrorDelegate(TranslateRequest pTranslateRequest);
    } 
}
