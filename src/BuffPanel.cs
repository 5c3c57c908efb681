/*
 * Drives the row of buff buttons in the building scene: one default button plus four per-type
 * buttons, refreshed whenever the buff service raises ON_BUFF_CHANGE. The panel hides itself
 * outside that scene, both when it is enabled and after each level load. Clicking a button opens
 * the buff view at the chosen index.
 */
using UnityEngine;
using System.Collections.Generic;
using data;
using UnityEngine.UI;

public class BuffPanel : MonoBehaviour {

    private Button m_pDefaultButton;
    private List<Button> m_pBuffButtonList;

	// Use this for initialization
	void Awake () {
        m_pBuffButtonList = new List<Button>();
        m_pDefaultButton = this.GetTButton( "Button_Buff" );
        // Index i in this list maps to buff type i + 1 in OnBuffChange.
        m_pBuffButtonList.Add(this.GetTButton( "Button_Buff1" ));
        m_pBuffButtonList.Add(this.GetTButton( "Button_Buff2" ));
        m_pBuffButtonList.Add(this.GetTButton( "Button_Buff3" ));
        m_pBuffButtonList.Add(this.GetTButton( "Button_Buff4" ));

        BuffService.GetInstance.AddEventListener("ON_BUFF_CHANGE", OnBuffChange);
	}

    
    void OnEnable()
    {
      if( Application.loadedLevelName == "BuildingScene" )
        OnBuffChange(null);
      else
          this.gameObject.SetActive(false);
    }

    private void OnBuffChange(TEvent pTEvent)
    {
        //如果背包里面buffer的数量等于0,显示第一个按钮，隐藏其他按钮
        if (BuffService.GetInstance.GetALLItemBuffList().Count == 0)
        {
            m_pDefaultButton.gameObject.SetActive(true);
            for (int i = 0; i < 4; i++)
            {
                m_pBuffButtonList[i].gameObject.SetActive(false);
            }
        }
        else
        {
            // Records whether any of the four types has a running buff; the default button shows
            // only when none does.
            bool bIsAnyActive = false;
            for (int i = 0; i < 4; i++)
            {
                // 获取不同type 和状态的buff的列表
                //如果buff列表不为0
                List<BuffAdvancedVO> pFilterBuffAdvancedVOList = BuffService.GetInstance.GetBuffAdvancedVOListByType(i + 1);
                if (pFilterBuffAdvancedVOList.Count > 0)
                {
                    bool bIsSetActive = false;
                    foreach (BuffAdvancedVO pBuffAdvancedVO in pFilterBuffAdvancedVOList)
                    {
                        if (pBuffAdvancedVO.bIsActive)
                        {
                            bIsSetActive = true;
                            bIsAnyActive = true;
                        }
                    }
                    //如果有激活buff显示相应的按钮，隐藏其他按钮
                    m_pBuffButtonList[i].gameObject.SetActive(bIsSetActive);
                }
                //否则隐藏
                else
                {
                    m_pBuffButtonList[i].gameObject.SetActive(false);
                }
                // This runs inside the loop, so it is written four times, and the last pass sees
                // all four types. For example, if only type 3 is active, buttons 1, 2 and 4 are
                // hidden, button 3 is shown and the default button is hidden.
                m_pDefaultButton.gameObject.SetActive(!bIsAnyActive);
            }
        }
    }


    public void OnBuffBtnClick(int nIndex)
    {
        BuffView.Create().InitView(null, nIndex);
    }

    void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName == "BuildingScene")
            this.gameObject.SetActive(true);
        else
            this.gameObject.SetActive(false);
    }

	/// <summary>
	/// Unsubscribes only when the service instance exists.
	/// </summary>
	void OnDestroy()
	{
        if ( BuffService.HasInstance ) {
            BuffService.GetInstance.RemoveEventListener ( "ON_BUFF_CHANGE", OnBuffChange );
        }
    }
}
