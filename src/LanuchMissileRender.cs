/*
 * Row for choosing how many of one defence unit to launch. The slider runs from 0 to num, the
 * input field and the remaining-count text follow choosedNum, and each change dispatches
 * ON_MISSILE_NUM_CHANGE on the missile session.
 */
using UnityEngine;
using data;

public class LanuchMissileRender : ARender
{
	public int choosedNum;

	public LanuchMissileRender()
	{
	}

	protected override void refreshView()
	{
		DefenceInfo defenceInfo = this.data as DefenceInfo;
		this.GetTSlider("Slider").maxValue = (float)defenceInfo.num;
		this.GetTSlider("Slider").minValue = 0f;
		// The slider starts at 1, or at 0 when no units are available.
		this.GetTSlider("Slider").value = (float)Mathf.Min(1, defenceInfo.num);
		this.onSliderChange();
		BattleUnitVO unit = BattleUnitProxy.instance.getUnitVOByID(defenceInfo.id);
		this.GetTText("nameTxt").text = unit.name;
		this.GetTImage("icon").sprite = TResources.loadSprite(unit.icon, "png");
	}

	private void onNumChange()
	{
		DefenceInfo defenceInfo = this.data as DefenceInfo;
		this.GetTText("leftTxt").text = (defenceInfo.num - this.choosedNum).ToString();
		this.GetTInputField("choosedTxt").text = this.choosedNum.ToString();
		LanughMissileSession.GetInstance.dispatchEvent("ON_MISSILE_NUM_CHANGE");
	}

	public void onSliderChange()
	{
		this.choosedNum = (int)this.GetTSlider("Slider").value;
		this.onNumChange();
	}

	public void onInputEnd()
	{
		DefenceInfo defenceInfo = this.data as DefenceInfo;
		// Typed values are clamped to at least 1 (0 when num is 0) and at most num; for example,
		// with num 5, typing 9 gives 5, and text that is not a number parses to 0 and becomes 1.
		int num = Mathf.Min(1, defenceInfo.num);
		int inputNum;
		int.TryParse(this.GetTInputField("choosedTxt").text, out inputNum);
		this.GetTSlider("Slider").value = (float)Mathf.Clamp(inputNum, num, defenceInfo.num);
	}
}
