/*
 * One quest row inside a group: shows the name and description, and either a claim button for a
 * finished quest or an info marker otherwise. Tapping the row opens BaseQuestInfoView with this
 * row's root object as the view to return to. The button requests the base-mission award directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseQuestSubRender : ARender
{
    private Button m_pGetButton;
    private Image m_pInfoImage;
    private Text m_pDescText;
    private Text m_pNameText;

    public BaseQuestSubRender ()
    {
    }
	
	private void Awake()
    {
        this.m_pDescText = base.transform.Find("Text_Desc").GetComponent<Text>();
        this.m_pGetButton = base.transform.Find("Button").GetComponent<Button>();
        this.m_pInfoImage = base.transform.Find("Image_Info").GetComponent<Image>();
        this.m_pNameText = base.transform.Find("Text_Name").GetComponent<Text>();
	}

    /// <summary>
    /// Draws immediately when data is set, as BaseQuestRender does.
    /// </summary>
    protected override void onSetData()
    {
        this.refreshView();
        this._needRefreshView = false;
    }

    protected override void refreshView()
    {
        BaseQuestVO pBaseQuestVO = this.data as BaseQuestVO;
        if (pBaseQuestVO != null)
        {
            this.m_pDescText.text = pBaseQuestVO.strDesc;
            // The claim button and the info image are mutually exclusive on bFinished.
            this.m_pGetButton.gameObject.SetActive(pBaseQuestVO.bFinished);
            this.m_pInfoImage.gameObject.SetActive(!pBaseQuestVO.bFinished);
            this.m_pNameText.text = pBaseQuestVO.strName;
        }
        else
        {
            // Data that is not a BaseQuestVO removes the row.
            GameObject.Destroy(this.gameObject);
        }
    }

    public override void onClickRender()
    {
        BaseQuestVO pBaseQuestVO = this.data as BaseQuestVO;
        if (pBaseQuestVO != null)
        {
            BaseQuestInfoView.Create().InitView(pBaseQuestVO, this.transform.root.gameObject);
        }
    }

    public void OnGetBtnClick()
    {
        BaseQuestVO pBaseQuestVO = this.data as BaseQuestVO;
        if (pBaseQuestVO != null)
        {
            ButtonLoading.show(QuestService.instance.reqAward(pBaseQuestVO.nID, global::data.MissionKind.BASE_MISSION), this.m_pGetButton); 
        }
    }
}
