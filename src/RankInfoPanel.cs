/*
 * Fills a rank panel with a title, two info lines, a slider of the player's points against the top
 * of the point list, and the award for each rank section. SetRankInfo maps sections to awards,
 * hands the first pair to a RankAwardRender and keeps the map and the type. OnShowAwardBtnClick
 * later passes both to EventAwardInfoView. Awake must run first so the child references exist.
 */
using data;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RankInfoPanel : MonoBehaviour
{
    /// <summary>
    /// Maps a rank section to an award ID. It is replaced by each SetRankInfo call whose two lists
    /// have the same length.
    /// </summary>
    private Dictionary<RankSection, int> m_pRankSectionAndAwardDictionary;

    private RankAwardRender m_pRankAwardRender;
    private Slider m_pSlider;
    private Text m_pInfo1Text;
    private Text m_pInfo2Text;
    private Text m_pPointText;
    private Text m_pTitleText;

    private int m_nType;

    private void Awake()
    {
        m_pRankSectionAndAwardDictionary = new Dictionary<RankSection, int>();
        m_pInfo1Text = transform.Find("Text_Info1").GetComponent<Text>();
        m_pInfo2Text = transform.Find("Text_Info2").GetComponent<Text>();
        m_pPointText = transform.Find("Panel_RankSlider/Text").GetComponent<Text>();
        m_pRankAwardRender = transform.Find("RankAwardRender").GetComponent<RankAwardRender>();
        m_pSlider = transform.Find("Panel_RankSlider/Slider").GetComponent<Slider>();
        m_pTitleText = transform.Find("Image/Text").GetComponent<Text>();
    }

    /// <summary>
    /// pPointList must not be empty, since its last element sets the slider maximum and the point
    /// text.
    /// </summary>
    public void SetRankInfo(int nType, string strTitle, string strInfo1, string strInfo2, List<int> pPointList, int nNowPoint, List<RankSection> pRankSectionList, List<int> pAwardList)
    {
        gameObject.SetActive(true);
        m_nType = nType;
        m_pTitleText.text = strTitle;
        m_pInfo1Text.text = strInfo1;
        m_pInfo2Text.text = strInfo2;
        m_pSlider.maxValue = pPointList[pPointList.Count - 1];
        m_pSlider.value = nNowPoint;
        // Shows the maximum with group separators, for example 12000 as "12,000" under a culture
        // that uses commas.
        m_pPointText.text = pPointList[pPointList.Count - 1].ToString("N0");
        //更新排名对应的奖励
        if(pRankSectionList.Count == pAwardList.Count)
        {
            // Reached only when both lists have the same length. Otherwise the previous map and
            // render data stay as they were.
            m_pRankSectionAndAwardDictionary = new Dictionary<RankSection, int>();
            for(int i = 0; i < pRankSectionList.Count; i++)
            {
                // Add throws on a repeated section within one list; the dictionary is rebuilt on
                // each call.
                m_pRankSectionAndAwardDictionary.Add(pRankSectionList[i], pAwardList[i]);
            }
            //初始化奖励列表
            if(m_pRankSectionAndAwardDictionary.Count > 0)
            {
                KeyValuePair<RankSection, int> pKeyValuePair = (m_pRankSectionAndAwardDictionary.First());
                // The render receives {type, min, max, award} from the first entry enumerated. For
                // example, {3, 1, 10, 500} means ranks 1 to 10 with award 500.
                m_pRankAwardRender.data = new int[] { nType, pKeyValuePair.Key.min, pKeyValuePair.Key.max, pKeyValuePair.Value };
            }
        }
    }

    /// <summary>
    /// Opens the award view with the type and map from the latest SetRankInfo.
    /// </summary>
    public void OnShowAwardBtnClick()
    {
        EventAwardInfoView.Create().InitView(m_nType, m_pRankSectionAndAwardDictionary);
    }
}
