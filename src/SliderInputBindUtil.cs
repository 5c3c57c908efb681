using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps a slider, a number field and plus/minus buttons on one clamped integer value.
/// </summary>
public class SliderInputBindUtil : MonoBehaviour 
{
    /// <summary>
    /// 进入按钮选中及加减按钮点击后的委托
    /// </summary>
    public delegate void BtnClickDelegate();
	/// <summary>
	/// 数值改变的委托
	/// </summary>
	public delegate void SelectValueChangeDelegate(int nValue);
	
	/// <summary> 
	/// 数值显示的文本框
	/// </summary>
	public InputField NumberInput;
	
	/// <summary>
	/// 数值条
	/// </summary>
	public Slider NumberSlider;
	
	/// <summary> 
	/// 选中的值
	/// </summary>
	public int nSelectValue
	{ 
		get { return m_nSelectValue; }
		set { SetValue(value); } 
	}
	
	/// <summary> 
	/// 点击时触发的委托
	/// </summary>
	private BtnClickDelegate m_hBtnClickFunction;
	
	/// <summary>
	/// 值变化时触发的委托
	/// </summary>
	private SelectValueChangeDelegate m_hSelectValueChangeFunction;
	
	/// <summary>
	/// 数值上限
	/// </summary>
	private int m_nMaxValue;
	
	/// <summary>
	/// 数值下限
	/// </summary>
	private int m_nMinValue;
	
	/// <summary> 
	/// 选中的值
	/// </summary>
	private int m_nSelectValue;

    /// <summary>
    /// 初始化绑定相关
    /// </summary>
    /// <param name="nStartValue">初始值</param>
    /// <param name="nMaxValue">最大值</param>
    /// <param name="nMinValue">最小值</param>
    /// <param name="hSelectValueChangeFunction">选值时触发的回调</param>
    /// <param name="hBtnClickFunction">点击时触发的回调</param>
	public void Init(int nStartValue, int nMaxValue, int nMinValue, SelectValueChangeDelegate hSelectValueChangeFunction, BtnClickDelegate hBtnClickFunction = null)
	{
		// Bounds are set before the start value so it is clamped to them; callbacks are assigned
		// afterwards, so the start value fires no callback.
		SetMaxValue(nMaxValue);
		SetMinValue(nMinValue);
		SetValue(nStartValue);
		m_hBtnClickFunction = hBtnClickFunction;
		m_hSelectValueChangeFunction = hSelectValueChangeFunction;
	}
	
	/// <summary>
	/// 设置上线值
	/// </summary>
	/// <param name="nMaxValue"></param>
	public void SetMaxValue(int nMaxValue)
	{
		m_nMaxValue = nMaxValue;
        if (NumberSlider != null)
        {
            NumberSlider.maxValue = nMaxValue;
        }
	}
	
	/// <summary>
	/// 设置下线值
	/// </summary>
	/// <param name="nMinValue"></param>
	public void SetMinValue(int nMinValue)
	{
		m_nMinValue = nMinValue;
        if (NumberSlider != null)
        {
            NumberSlider.minValue = nMinValue;
        }
	}
	
	/// <summary>
	/// 数值增加按钮的事件
	/// </summary>
	public void OnAddBtnClick()
	{
		// The click callback runs before the value changes, even when clamping leaves it
		// unchanged.
		if (m_hBtnClickFunction != null)
		{
			m_hBtnClickFunction();
		}
		SetValue(m_nSelectValue + 1);			
	}
	
	/// <summary>
	/// 数值减少按钮的事件 
	/// </summary>
	public void OnSubBtnClick()
	{
		if (m_hBtnClickFunction != null)
		{
			m_hBtnClickFunction();
		}
		SetValue(m_nSelectValue - 1);			
	}
	
	/// <summary>
	/// 数值条改变时的事件
	/// </summary>
	public void OnNumSliderChange()
	{
        if (NumberSlider != null)
        {
            SetValue((int)NumberSlider.value);
        }
	}
	
	/// <summary>
	/// 当输入框的值改变时的事件     
	/// </summary>
	public void OnNumInPutEditEnd()
	{
        if (NumberInput != null)
        {
			// An empty field is treated as 0, which is then clamped to the minimum.
			if (string.IsNullOrEmpty(NumberInput.text))
			{
				NumberInput.text = "0";
			}
            // Non-numeric or out-of-range text makes int.Parse throw.
            SetValue(int.Parse(NumberInput.text));            
        }
	}
	
	/// <summary>
	/// 设置值
	/// </summary>
	/// <param name="nValue">传入的值</param>
	private void SetValue(int nValue)
	{
		// Clamped to min first, then max; if min exceeds max the max wins.
		nValue = nValue >= m_nMinValue ? nValue : m_nMinValue;
		nValue = nValue <= m_nMaxValue ? nValue : m_nMaxValue;
		if (NumberInput != null)
		{
			// The field is rewritten even when the value is unchanged, so clamped or edited text
			// is reset.
			NumberInput.text = nValue.ToString();
		}
		// Unchanged values return early, which also stops the slider update from feeding back into
		// this method.
		if (nValue == m_nSelectValue)
		{
			return;
		}
		m_nSelectValue = nValue;
		if (m_hSelectValueChangeFunction != null)
        {
			m_hSelectValueChangeFunction(m_nSelectValue);
		}
		UpdateValue(m_nSelectValue);
	}
	
	/// <summary>
	/// 更新编辑框以及数值条
	/// </summary>
	/// <param name="nValue">传入的值</param>
	private void UpdateValue(int nValue)
	{
		if (NumberSlider != null)
		{
			NumberSlider.value = (int)nValue;
		}
		if (NumberInput != null)
		{
			NumberInput.text = nValue.ToString();
		}
	}
}
