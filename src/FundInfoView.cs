/*
 * Shows a cash-fund building panel. The panel either lets the player deposit cash into one fund
 * type or, when a deposit of that type already exists, shows its countdown and lets the player
 * withdraw it. initView sets the fund type, the bank record from the login data and the building.
 * The bank-record and building assignments each schedule one deferred refreshView, which switches
 * between the deposit and withdrawal panels and fills the rates through a per-type method.
 * Deposits and withdrawals go out through FundService, whose success events (subscribed in Start,
 * removed in OnDestroy) close the view. While a deposit is still running, a coroutine updates its
 * countdown every second.
 */
using System;
using System.Collections.Generic;
using System.IO;
using XmlParser;
using data;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class FundInfoView : MonoBehaviour
{
	
	/// <summary>
	/// Head icons for fund types 1, 2 and 3, picked in switchCase1, switchCase2 and switchCase3.
	/// </summary>
	public Sprite sprite_1;
	public Sprite sprite_2;
	public Sprite sprite_3;
	
	private Image leftHeadImg;
	private Text titleTxt;
	private Text fluctuantNameTxt;
	private Text valueTxt_1;
	private Text valueTxt_2;
	private Text valueTxt_3;
	private Text valueTxt_4;
	private Text valueTxt_5;
	
	private InputField inputField;
	private Text receieBtnTxt;  //无息领取 
	private Slider cashNumSlider;
	
	private Text timeTxt;
	private Slider timeSlider;
	
	/// <summary>
	/// Deposit ceiling for this building, read from FundProxy in the data setter; it is also the
	/// deposit slider's maximum.
	/// </summary>
	private int upLimit;
	
	/// <summary>
	/// True only when the bank record's bank_id equals type and its capital is above zero;
	/// refreshView then shows the withdrawal layout instead of the deposit layout.
	/// </summary>
	private bool isInSavingAndInRightType;
	
	public static FundInfoView create()
	{
		GameObject resource = Resources.Load<GameObject>("ui/building/FundInfoView");
		GameObject go = Instantiate(resource) as GameObject;
		return go.GetComponent<FundInfoView>();
	}
	
	/// <summary>
	/// Order matters here. type is set before bkInfo so that the bkInfo setter compares bank_id
	/// against the new type, and data is set last to fill upLimit. The bkInfo and data setters each
	/// cancel and re-arm the same Invoke, so refreshView runs once, shortly after.
	/// </summary>
	public void initView(int t,BuildingVO d,GameObject preView=null)
	{
		GetComponent<PreView>().preView = preView;
		this.type = t;
		this.bkInfo = LoginService.Instance.loginInfo.home_user_data.bank_info;
		this.data = d;
		
	}
	
	private BankInfo _bkInfo;
	private BankInfo bkInfo
	{
		get{return _bkInfo;}
		set{
			this._bkInfo = value;
			if(bkInfo.bank_id == this.type && bkInfo.capital > 0){
				this.isInSavingAndInRightType = true;
			}else{
				this.isInSavingAndInRightType = false;
			}
			
			// Cancelling first collapses several setter calls in one frame into a single delayed
			// refresh.
			CancelInvoke("refreshView");
			Invoke("refreshView",  0.015f);
		}	
	}	
	
	private int _type;
	private int type
	{
		get{return this._type;}
		set{
			this._type = value;
			
			// bkInfo can still be null here, because initView assigns type before bkInfo.
			if(bkInfo != null && bkInfo.bank_id == this.type && bkInfo.capital > 0){ 
				//当存入的钱币不为零而且为相同类型 进入进度
				this.isInSavingAndInRightType = true;
			}else{
				this.isInSavingAndInRightType = false;
			}
		}
	}
	
	private BuildingVO _data;
	public BuildingVO data
	{
		get{return _data;}
		set{
			this._data = value;
			// Looks up the fund row by the building's advanced id; upLimit becomes that row's
			// upperLimit.
			this.upLimit = FundProxy.instance.getFundVOByBuildID( this.data.advancedVO.id ).upperLimit;
			CancelInvoke("refreshView");
			Invoke("refreshView",  0.015f);
		}	
	}
	
	void Start()
	{
		LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@CashFund");
		titleTxt = this.transform.Find("Panel/Panel_1/Text_2").GetComponent<Text>();
		fluctuantNameTxt = this.transform.Find("Panel/Panel_2/fundRender_4/buNameTxt").GetComponent<Text>();
		valueTxt_1 = this.transform.Find("Panel/Panel_2/fundRender_1/levelTxt").GetComponent<Text>();
		valueTxt_2 = this.transform.Find("Panel/Panel_2/fundRender_2/levelTxt").GetComponent<Text>();
		valueTxt_3 = this.transform.Find("Panel/Panel_2/fundRender_3/levelTxt").GetComponent<Text>();
		valueTxt_4 = this.transform.Find("Panel/Panel_2/fundRender_4/levelTxt").GetComponent<Text>();
		valueTxt_5 = this.transform.Find("Panel/Panel_2/fundRender_5/levelTxt").GetComponent<Text>();
		
		leftHeadImg = this.transform.Find("Panel/Panel_1/Image").GetComponent<Image>();
		
		inputField = this.transform.Find("Panel/Panel_3/Panel_1/Panel_2/InputField").GetComponent<InputField>();
		
		timeTxt = this.transform.Find("Panel/Panel_3/Panel_2/Slider/timeText").GetComponent<Text>();
		timeSlider = this.transform.Find("Panel/Panel_3/Panel_2/Slider").GetComponent<Slider>();
		receieBtnTxt = this.transform.Find("Panel/Panel_3/Button/Text").GetComponent<Text>();
		
		cashNumSlider =  this.transform.Find("Panel/Panel_3/Panel_1/Panel_1/Slider").GetComponent<Slider>();
		
		// Both handlers end by destroying this view; they are removed again in OnDestroy so the
		// FundService singleton no longer calls into it.
		FundService.instance.addEventListener("REQ_BANK_INFO_SUCCESS",this.reqReceiveCash);
		FundService.instance.addEventListener("REQ_CASH_STORE_SUCCESS",this.reqSaveCash);
	}
	
	private void refreshView()
	{
		// The deposit slider runs from 10000 up to upLimit.
		this.cashNumSlider.maxValue = upLimit;
		this.cashNumSlider.minValue = 10000;
		
		if(isInSavingAndInRightType)
		{
			LM.setText(this.titleTxt,LM.getText("com@receive"));
			valueTxt_4.text = bkInfo.capital.ToString();
			this.transform.Find("Panel/Panel_3/btnPanel").gameObject.SetActive(false);
			this.transform.Find("Panel/Panel_3/Panel_1").gameObject.SetActive(false);
			
			this.transform.Find("Panel/Panel_3/Button").gameObject.SetActive(true);
			this.transform.Find("Panel/Panel_3/Panel_2").gameObject.SetActive(true);
			
			
			// The countdown starts only when the server time lies strictly between start_time and
			// end_time. Any previous coroutine is stopped first, so only one updates the slider.
			if((int)bkInfo.end_time - LoginService.Instance.serverTime > 0 && 
				(int)bkInfo.start_time - LoginService.Instance.serverTime < 0 )  //还没达到无息领取的时间
			{
				LM.setText(receieBtnTxt,"com@InterestFreeExtraction");
				if(this._cor != null)
				{
					this.StopCoroutine(this._cor);
				}
				_cor =	this.StartCoroutine(updateProgress());
			}
			
			
			
		}else{
			
			LM.setText(this.titleTxt,"com@fundGetCash");
			valueTxt_4.text = upLimit.ToString();
			this.transform.Find ("Panel/Panel_3/btnPanel").gameObject.SetActive (true);
			this.transform.Find ("Panel/Panel_3/Panel_1").gameObject.SetActive (true);
			this.transform.Find("Panel/Panel_3/Button").gameObject.SetActive(false);
			this.transform.Find("Panel/Panel_3/Panel_2").gameObject.SetActive(false);
		}
		// Types other than 1, 2 and 3 leave the icon, day count and rates as they were.
		switch (this.type) {
		case 1:switchCase1();break;
		
		case 2:switchCase2();break;
		
		
		case 3:switchCase3();break;
		
		}
		
		// rewardStr shows the building's reward with integer division by 100, e.g. 1550 shows
		// "+15%".
		valueTxt_3.text = "+" + FundProxy.instance.getFundVOByBuildID( this.data.advancedVO.id ).rewardStr;
		
		// Once a deposit has reached end_time, the slider shows full and the button uses the plain
		// receive label, overriding the interest-free label set above.
		if(bkInfo.capital > 0 && (int)bkInfo.end_time <= LoginService.Instance.serverTime) //已经可以领取
		{
			timeTxt.text = string.Empty;
			timeSlider.value = 1;
			LM.setText(receieBtnTxt,"com@receive");
		}
		
	}
	
	
	private Coroutine _cor;
	/// <summary>
	/// Every second, shows the time left and the elapsed share of the term. For example, start
	/// 1000, end 2000 and server time 1500 give 500 seconds left and a slider value of 0.5. Once
	/// end_time is reached, it sets the finished state and ends.
	/// </summary>
	IEnumerator updateProgress()
	{
		while(true)
		{
			if((int)bkInfo.end_time - LoginService.Instance.serverTime > 0)
			{
				
			}else{
				this.StopCoroutine(this._cor);
				timeTxt.text = string.Empty;
				timeSlider.value = 1;
				LM.setText(receieBtnTxt,"com@receive");
				yield break;
			}
			
			timeTxt.text = DateUtil.getTimeStr((int)bkInfo.end_time - LoginService.Instance.serverTime );
			timeSlider.value = (LoginService.Instance.serverTime - (int)bkInfo.start_time) / (float)(bkInfo.end_time - bkInfo.start_time) ;
			
			yield return new WaitForSeconds(1);
		}
		
	}
	
	
	/// <summary>
	/// Seven-day fund. Integer division by 100 turns the rate parameter into the shown percent,
	/// e.g. 500 shows 5. The payout is amount × (1 + (rate + reward) / 10000): capital 100000, rate
	/// 500 and reward 200 give 100000 × 1.07 = 107000. The amount is the saved capital while a
	/// matching deposit exists, otherwise upLimit.
	/// </summary>
	private void switchCase1()
	{
		leftHeadImg.sprite = this.sprite_1;
		LM.setText(this.valueTxt_1,"com@day:",7);
		LM.setPercentText(this.valueTxt_2, (ParamConfProxy.instance.GetIntParam("cashfund_ratio_day7") / 100).ToString());
		if(isInSavingAndInRightType)
		{
			valueTxt_5.text = ((int)(bkInfo.capital * ((  (float)ParamConfProxy.instance.GetIntParam("cashfund_ratio_day7") + 
				(float)FundProxy.instance.getFundVOByBuildID( this.data.advancedVO.id ).reward
				)
			/ 10000 + 1))).ToString();
			LM.setText( this.fluctuantNameTxt,"com@savedCash");
		}else{
			valueTxt_5.text = ((int)( upLimit * ( (  (float)ParamConfProxy.instance.GetIntParam("cashfund_ratio_day7") + 
				(float)FundProxy.instance.getFundVOByBuildID( this.data.advancedVO.id ).reward
				) 
			/ 10000 + 1) )).ToString();
			LM.setText( this.fluctuantNameTxt,"com@savedUpLimit");
		}
	}
	
	/// <summary>
	/// Same as switchCase1, using the fourteen-day rate parameter and sprite_2.
	/// </summary>
	private void switchCase2()
	{
		leftHeadImg.sprite = this.sprite_2;
		LM.setText(this.valueTxt_1,"com@day:",14);
		LM.setPercentText(this.valueTxt_2,(ParamConfProxy.instance.GetIntParam("cashfund_ratio_day14") / 100).ToString());
		if(isInSavingAndInRightType)
		{
			valueTxt_5.text = ((int)(bkInfo.capital * (   (  (float)ParamConfProxy.instance.GetIntParam("cashfund_ratio_day14") + 
				(float)FundProxy.instance.getFundVOByBuildID( this.data.advancedVO.id ).reward
				)
			/ 10000 + 1))).ToString();
			LM.setText( this.fluctuantNameTxt,"com@savedCash");
		}else{
			valueTxt_5.text = ((int)(upLimit * (   (  (float)ParamConfProxy.instance.GetIntParam("cashfund_ratio_day14") + 
				(float)FundProxy.instance.getFundVOByBuildID( this.data.advancedVO.id ).reward
				)
			/ 10000 + 1))).ToString();
			LM.setText( this.fluctuantNameTxt,"com@savedUpLimit");
		}
	}
	
	/// <summary>
	/// Same as switchCase1, using the thirty-day rate parameter and sprite_3.
	/// </summary>
	private void switchCase3()
	{
		leftHeadImg.sprite = this.sprite_3;
		LM.setText(this.valueTxt_1,"com@day:",30);
		LM.setPercentText(this.valueTxt_2,(ParamConfProxy.instance.GetIntParam("cashfund_ratio_day30") / 100).ToString());
		if(isInSavingAndInRightType)
		{
			valueTxt_5.text = ((int)(bkInfo.capital * ( (  (float)ParamConfProxy.instance.GetIntParam("cashfund_ratio_day30") + 
				(float)FundProxy.instance.getFundVOByBuildID( this.data.advancedVO.id ).reward
				)
			/ 10000 + 1))).ToString();
			LM.setText( this.fluctuantNameTxt,"com@savedCash");
		}else{
			valueTxt_5.text = ((int)(upLimit * (  (  (float)ParamConfProxy.instance.GetIntParam("cashfund_ratio_day30") + 
				(float)FundProxy.instance.getFundVOByBuildID( this.data.advancedVO.id ).reward
				)
			/ 10000 + 1))).ToString();
			LM.setText( this.fluctuantNameTxt,"com@savedUpLimit");
		}
	}
	
	/// <summary>
	/// Steps the deposit slider up by one unit without passing maxValue.
	/// </summary>
	public void plusBtn()
	{
		if(this.cashNumSlider.value <= this.cashNumSlider.maxValue - 1)
		{
			this.cashNumSlider.value += 1;
		}
		
	}
	
	public void minusBtn()
	{
		if(this.cashNumSlider.value >= 1)
		{
			this.cashNumSlider.value -= 1;
		}
		
	}
	
	
	/// <summary>
	/// Once end_time has passed, the withdrawal request is sent at once. Before that, the player
	/// must confirm an early, interest-free withdrawal in an Alert whose yes callback is
	/// noInterest, which sends the same request.
	/// </summary>
	public void noInterestGetCashBtn()
	{
		if( LoginService.Instance.serverTime - (int)bkInfo.end_time >=0 ){
			FundService.instance.reqGetBankInfo(bkInfo.bank_id);	
		}else{
			
			Alert.Show(LM.getText("com@confirmToNoInterestGetFund"),noInterest,null,null,LM.getText("com@yes"),LM.getText("com@no"));
		}
		
	}
	
	private void noInterest(object o)
	{
		FundService.instance.reqGetBankInfo(bkInfo.bank_id);
	}
	
	
	/// <summary>
	/// A deposit is refused while any capital is stored in the bank record, whatever its fund type.
	/// The request is sent when the slider value is within one unit of the number in the input
	/// field, e.g. slider 15000 and input 15000.5. The amount sent is the slider value truncated to
	/// int.
	/// </summary>
	public void getFundBtn()
	{
		
		if(LoginService.Instance.loginInfo.home_user_data.bank_info.capital > 0)//cash	
		{
			Alert.Show(null, LM.getText("com@cantSaveMoreCash"));
			return;
		}
		
		// CheckCashAndGoShop is given 10000, the slider minimum; when it returns false, nothing is
		// sent.
		if(!HandleOpenShopCommand.CheckCashAndGoShop(10000, this.gameObject))
			return;
		
		if(this.cashNumSlider.value == float.Parse( inputField.text)){
			
			FundService.instance.reqSaveCash(this.type, (int)this.cashNumSlider.value); 
		}else if(  this.cashNumSlider.value < float.Parse( inputField.text) && this.cashNumSlider.value + 1 > float.Parse( inputField.text)){
			FundService.instance.reqSaveCash(this.type, (int)this.cashNumSlider.value); 
		}else if( this.cashNumSlider.value > float.Parse( inputField.text) && this.cashNumSlider.value - 1 <  float.Parse( inputField.text)){	
			FundService.instance.reqSaveCash(this.type, (int)this.cashNumSlider.value); 
		}else{
			throw new Exception("cashNumSlider.value = " + this.cashNumSlider.value + "------inputField.text" + float.Parse(inputField.text));
		}
		
	}
	
	public void getCash()
	{
		HandleOpenShopCommand cmd = new HandleOpenShopCommand();
		cmd.excute(this.gameObject);
	}
	
	public void moreInfoBtn()
	{
		CommonInfoView.Create(this.data);
	}
	
	/// <summary>
	/// Runs on REQ_BANK_INFO_SUCCESS. Unity's Destroy takes effect at the end of the frame, so the
	/// assignment below still runs on this instance.
	/// </summary>
	private void reqReceiveCash(TEvent e)
	{
		GameObject.Destroy(this.gameObject);
		bkInfo = LoginService.Instance.loginInfo.home_user_data.bank_info;
		
	}
	
	/// <summary>
	/// Runs on REQ_CASH_STORE_SUCCESS. FundService has already written the new record into the
	/// login data before dispatching, so bkInfo here is the newly stored deposit.
	/// </summary>
	private void reqSaveCash(TEvent e)
	{
		Alert.Show(null,LM.getText("com@saveCashSuccess"));
		GameObject.Destroy(this.gameObject);
		this.bkInfo = LoginService.Instance.loginInfo.home_user_data.bank_info;
		if((int)bkInfo.end_time - LoginService.Instance.serverTime > 0 && 
			(int)bkInfo.start_time - LoginService.Instance.serverTime < 0 )  //还没达到无息领取的时间
		{
			LM.setText(receieBtnTxt,"com@InterestFreeExtraction");
			if(this._cor != null)
			{
				this.StopCoroutine(this._cor);
			}
			_cor =	this.StartCoroutine(updateProgress());
		}				
	}
		
	/// <summary>
	/// With i equal to 2, copies the slider value, truncated to int, into the input field; any
	/// other i does nothing.
	/// </summary>
	public void inputAndSliderValueChange(int i)
	{
		if(i == 1){
		}else if(i == 2){
			this.inputField.text = ((int)this.cashNumSlider.value ).ToString();
		}
	}
	
	
	/// <summary>
	/// Clamps typed input into the range 10000 to upLimit and moves the slider to match. Empty text
	/// becomes 10000, and text longer than seven characters is replaced by upLimit before parsing.
	/// For example, with upLimit 500000, an input of 3000 becomes 10000 and 900000 becomes 500000.
	/// </summary>
	public void inputEditEnd()
	{
		if(inputField.text == string.Empty)
		{
			inputField.text = "10000";
			this.cashNumSlider.value = float.Parse(inputField.text);
			return;
		}
		if(inputField.text.Length > 7){
			inputField.text = upLimit.ToString();	
		}
		
		if(int.Parse(inputField.text) < 10000){
			inputField.text = "10000";
			this.cashNumSlider.value = float.Parse(inputField.text);
		}else if(int.Parse(inputField.text) > upLimit){
			
			inputField.text = upLimit.ToString();
			this.cashNumSlider.value = float.Parse(inputField.text);
		}else{
			this.cashNumSlider.value = float.Parse(inputField.text);
		}
		
	}
		
	
	void OnDestroy()
	{
		FundService.instance.removeEventListener("REQ_BANK_INFO_SUCCESS",this.reqReceiveCash);
		FundService.instance.removeEventListener("REQ_CASH_STORE_SUCCESS",this.reqSaveCash);
	}
}
