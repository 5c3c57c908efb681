/*
 * Renders one resource-gathering army row. Start caches the widgets, hides the speed-up button and
 * picks the resource icon from the battle source config. refreshView then shows the target
 * position and restarts a once-a-second coroutine that estimates the amount gathered from server
 * time. The buttons recall the army, or centre the world on its target and close the enclosing
 * view.
 */
using data;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SCBattleSourceRender : ARender
{
    private Text _txt;
    private Text _sourceTxt;
    private Slider _slider;
    private Button _accBtn;
    private Coroutine _cor;

    void Start()
    {
        _txt = transform.Find("txt").GetComponent<Text>();
        _sourceTxt = transform.Find("sourceTxt").GetComponent<Text>();
        _slider = transform.Find("Slider").GetComponent<Slider>();
        _accBtn = transform.Find("btns/accBtn").GetComponent<Button>();
        _accBtn.gameObject.SetActive(false);

        // When the config has no entry for param, the icon Image is disabled instead of being
        // given a sprite.
        var vo = BattleSourceConfProxy.instance.getBattleSourceVOByID(sourceVO.param);
        if (vo != null)
        {
            this.GetTImage("sourceIcon").sprite = TResources.loadSprite("icon/resource/" + vo.type, "png");
            this.GetTImage("sourceIcon").enabled = true;
        }
        else
        {
            this.GetTImage("sourceIcon").enabled = false;
        }
        

        refreshView();
        _needRefreshView = false;
    }



    protected override void refreshView()
    {
        if (this.data == null)
        {
            return;
        }
        _txt.text = string.Empty;
        _txt.text = LM.getText("com@posNameTxt", PositionUtil.getStr(sourceVO.army_info.show_info.target));
        if (_cor != null)
            StopCoroutine(_cor);
        _cor = StartCoroutine(tick());
    }

    /// <summary>
    /// The amount gathered is got plus elapsed seconds × getspeed / 3600, truncated, and is shown
    /// against getnum. Example: getspeed 3600, got 10 and 30 seconds elapsed give 40. The slider
    /// value is capped at getnum. The loop exits once the estimate goes above getnum, which leaves
    /// the last values on screen.
    /// </summary>
    IEnumerator tick()
    {
        while (true)
        {
            if (this.data != null)
            {
                var passedTime = LoginService.Instance.serverTime - sourceVO.begintime;
                var gotNum = (int)(passedTime * sourceVO.getspeed * 1f / 3600);
                _slider.maxValue = sourceVO.getnum * 1f;
                _slider.minValue = 0;
                _slider.value = Mathf.Min(sourceVO.getnum, sourceVO.got + gotNum);
                _sourceTxt.text = LM.getText("BattleUnitAttributeView@Text_TransportCapacity", _slider.value + "/" + sourceVO.getnum);
                if (sourceVO.got + gotNum > sourceVO.getnum)
                {
                    break;
                }
                yield return new WaitForSeconds(1);
            }
            else
            {
                yield return new WaitForSeconds(1);
            }
        }
    }

    public OutArmySourceInfo sourceVO
    {
        get
        {
            return this.data as data.OutArmySourceInfo;
        }
    }

    public void onAcc()
    {
    }

    /// <summary>
    /// The recall request is sent straight away, with no confirmation step like the one
    /// SCBattleArmyRender uses.
    /// </summary>
    public void onBack()
    {
        BattleService.Instance.reqCallBack(sourceVO.army_info.show_info.inst_id);
	}

	/// <summary>
	/// Uses CenterATile on the GlobalWorld-tagged object to centre on the army's target, then
	/// closes the view.
	/// </summary>
	public void onGo()
	{
		GameObject glb = GameObject.FindGameObjectWithTag("GlobalWorld");
        glb.GetComponent<CenterATile>().center(sourceVO.army_info.show_info.target);
        close();
    }
    private void close()
    {
        SendMessageUpwards("closeView", SendMessageOptions.DontRequireReceiver);
    }
}
