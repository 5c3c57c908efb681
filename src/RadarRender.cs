/*
 * Renders one radar entry as a list row with a type icon, the title, an optional countdown slider
 * and a button. The refreshView override picks the icon and button state from the entry and the
 * radar building level, and starts a one-second ticker for progress. Clicking jumps to the map
 * tile for type 5 entries, or opens a RadarDetalView for any other entry.
 */
using data;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RadarRender : ARender
{
    public Sprite ConflictImage;
    public Sprite ArmyHelpImage;
    public Sprite ResourceHelpImage;
    public Sprite StrikesImage;
    public Sprite MassImage;
    public Sprite UnKnowImage;
    private Button m_pButton;
    private Coroutine m_pCoroutine;
    private Image m_IconImage;
    private Slider m_pSlider;
    private Text m_pButtonText;
    private Text m_pSliderText;
    private Text m_pText;

    private void Awake()
    {
        this.m_IconImage = base.transform.Find("Image_Icon").GetComponent<Image>();
        this.m_pButton = base.transform.Find("Button").GetComponent<Button>();
        this.m_pButtonText = base.transform.Find("Button/Text").GetComponent<Text>();
        this.m_pSlider = base.transform.Find("Slider").GetComponent<Slider>();
        this.m_pSliderText = base.transform.Find("Slider/Text").GetComponent<Text>();
        this.m_pText = base.transform.Find("Text").GetComponent<Text>();
    }

    public void OnBtnClick()
    {
        // Assumes the row's data is a RadarVO. For types other than 5, the button is enabled only
        // at radar level 3 or above.
        RadarVO data = this.data as RadarVO;
        if (data.pDBRadarInfo.type == 5)
        {
            new MoveToTileCommand().excute(data.pPosition);
            // Destroys the root of this row's hierarchy, which closes the whole window containing
            // the list as the map moves.
            UnityEngine.Object.Destroy(base.transform.root.gameObject);
        }
        else
        {
            RadarDetalView.Create().InitView(data);
        }
    }

    private void OnDestroy()
    {
        if (this.m_pCoroutine != null)
        {
            base.StopCoroutine(this.m_pCoroutine);
            this.m_pCoroutine = null;
        }
    }

    protected override void refreshView()
    {
        RadarVO data = this.data as RadarVO;
        int radarLevel = RadarService.GetInstance.GetRadarLevel();
        // The slider is hidden by default and any running ticker is stopped, so a reused row never
        // keeps a countdown from earlier data.
        this.m_pSlider.gameObject.SetActive(false);
        if (this.m_pCoroutine != null)
        {
            base.StopCoroutine(this.m_pCoroutine);
            this.m_pCoroutine = null;
        }
        if (data.HasProgressInfo)
        {
            // Type 5 entries show progress at any radar level; other types need level 7, matching
            // RadarDetalView.
            if (data.pDBRadarInfo.type == 5)
            {
                this.m_pSlider.gameObject.SetActive(true);
                this.m_pCoroutine = base.StartCoroutine(this.SetProgressSlider());
            }
            else if (radarLevel >= 7)
            {
                this.m_pSlider.gameObject.SetActive(true);
                this.m_pCoroutine = base.StartCoroutine(this.SetProgressSlider());
            }
        }
        this.m_pText.text = data.strTitle;
        // Below radar level 3, the entry's type is hidden behind the unknown icon and the button
        // is disabled.
        if (radarLevel < 3)
        {
            this.m_IconImage.sprite = this.UnKnowImage;
            this.m_pButton.interactable = false;
        }
        else
        {
            switch (data.pDBRadarInfo.type)
            {
                case 1:
                    this.m_IconImage.sprite = this.StrikesImage;
                    break;

                case 2:
                    this.m_IconImage.sprite = this.ArmyHelpImage;
                    break;

                case 3:
                    this.m_IconImage.sprite = this.ResourceHelpImage;
                    break;

                case 4:
                    this.m_IconImage.sprite = this.MassImage;
                    break;

                case 5:
                    this.m_IconImage.sprite = this.ConflictImage;
                    break;

                default:
                    this.m_IconImage.sprite = this.UnKnowImage;
                    break;
            }
            this.m_pButton.interactable = true;
        }
        // Type 5 overrides the level check above: it always gets the conflict icon, the go-to
        // label and an enabled button.
        if (data.pDBRadarInfo.type != 5)
        {
            LM.setText(this.m_pButtonText, "ConfirmResearchView@infoBtn");
        }
        else
        {
            this.m_IconImage.sprite = this.ConflictImage;
            LM.setText(this.m_pButtonText, "com@GoTo");
            this.m_pButton.interactable = true;
        }
    }

    private IEnumerator SetProgressSlider()
    {
        while (true)
        {
            // The data is read again on each tick, so the slider follows the row's current data.
            // When progress info is gone, the ticker stops itself.
            RadarVO pRadarVO = this.data as RadarVO;
            if ((pRadarVO != null) && pRadarVO.HasProgressInfo)
            {
                this.m_pSlider.value = ProgressUpdateManager.getProgress(pRadarVO.pDBRadarInfo.progress_info);
                this.m_pSliderText.text = DateUtil.getTimeStr(ProgressUpdateManager.getLeftTime(pRadarVO.pDBRadarInfo.progress_info));
            }
            else
            {
                base.StopCoroutine(this.m_pCoroutine);
                this.m_pCoroutine = null;
            }
            yield return new WaitForSeconds(1f);
        }
    }
}
