/*
 * Draws one directory list row showing a member's name from UserSimpleInfo data.
 */
using data;
using UnityEngine;
using UnityEngine.UI;

    public class AllianceShopDirectoryInfoViewRender : ARender
    {
        private Text m_pNameText;

        void Awake()
        {
            m_pNameText = transform.Find("Text").GetComponent<Text>();
        }

        protected override void refreshView()
        {
            // The data must be a UserSimpleInfo, since the name is read without a null check.
            UserSimpleInfo pUserSimpleInfo = data as UserSimpleInfo;
            
            m_pNameText.text = pUserSimpleInfo.name;
        }
    }
