/*
 * Renders one troop-type row in the send-troop screen, with its data held as a TroopVO. Start
 * caches the child widgets and subscribes to ON_NUM_CHANGE on the shared BattleTroopSession, and
 * OnDestroy unsubscribes. Through that event, a count change reported by the session redraws this
 * row's counts and hero state. Slider and text-field edits go back to the session through
 * updateArmyNum, and the hero button toggles the hero through updateHero.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;
using data;
using DG.Tweening;

public class BattleTroopRender : ARender
{
	
	private Color _orgColor;
	private Slider _slider;
	private InputField _numTxt;
	private Text _leftTxt;
	private Text _maxTxt;
	
	private void Start ()
	{
		_slider = transform.Find ("Slider").GetComponent<Slider> ();
		_numTxt = transform.Find ("numTxt").GetComponent<InputField> ();
		_leftTxt = transform.Find ("leftTxt").GetComponent<Text> ();
		_maxTxt = transform.Find ("maxTxt").GetComponent<Text> ();
		// The original colour is saved so the max label can return to it after the green hero
		// highlight is removed.
		_orgColor = _maxTxt.color;
		BattleTroopSession.instance.addEventListener ("ON_NUM_CHANGE", onNumChange);
		
		refreshView ();
		_needRefreshView = false;
	}
	
	private void OnDestroy ()
	{
		BattleTroopSession.instance.removeEventListener ("ON_NUM_CHANGE", onNumChange);
	}
	
	protected override void refreshView ()
	{
		TroopVO vo = (TroopVO)this.data;
		
		if (vo == null) {
			return;
		}
		
		BattleUnitVO unitVO = BattleUnitProxy.instance.getUnitVOByID (vo.type);
		string iconStr = unitVO.icon;
		Sprite iconSpr = TResources.loadSprite (iconStr, "png");
		transform.Find ("armyIcon").GetComponent<Image> ().sprite = iconSpr;
		transform.Find ("nameTxt").GetComponent<Text> ().text = unitVO.name;
		this.GetTImage ("typeIcon").sprite = TResources.loadSprite (unitVO.unitTypeIcon, "png");
		
		updateArmyNum ();
	}
	
	private void updateArmyNum ()
	{
		
		TroopVO vo = (TroopVO)this.data;
		
		// The minimum is 1, so a row can never send zero troops.
		_slider.minValue = 1;
		_slider.maxValue = BattleTroopSession.instance.getMaxArmyNum (vo.id, vo.type);
		_slider.value = vo.num;
		
		_numTxt.text = vo.num.ToString ("N0");
		_leftTxt.text = BattleTroopSession.instance.getLeftNumByArmyType (vo.type).ToString ("N0");
		
		_maxTxt.text = _slider.maxValue.ToString ("N0");
		
		
		// The hero button is made invisible while a hero is assigned, and the hero icon under
		// frame is shown in its place.
		transform.Find ("heroBtn").GetComponent<CanvasGroup> ().alpha = (vo.hasHero ? 0 : 1);
		
		_maxTxt.color = vo.hasHero ? Color.green : _orgColor;
		
		transform.Find ("frame/heroIcon").gameObject.SetActive (vo.hasHero);
		
		if (vo.hasHero) {
			this.GetTImage ("frame/heroIcon").sprite = 
				TResources.loadSprite ("icon/hero/head/" + 
					TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.hero_id, "png");
		}
	}
	
	
	public void onEndInput ()
	{
		int num;
		// AllowThousands with the current culture lets text like "1,234", written by the N0
		// format, parse back. The result is clamped to 1..max before it moves the slider.
		if (int.TryParse (_numTxt.text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out num)) {
			_slider.value = Mathf.Clamp (num, 1, (int)_slider.maxValue);
		}
	}
	
	
	public void onSliderChange ()
	{
		
		TroopVO vo = (TroopVO)this.data;
		
		// Worked example: with vo.num 100, slider 250 and leftNum 120, change is 150. Since 120 -
		// 150 < 0, the slider is pulled back to 220, the most the remaining troops allow.
		int change = (int)_slider.value - vo.num;
		
		int leftNum = BattleTroopSession.instance.getLeftNumByArmyType (vo.type);
		
		
		if (leftNum - change < 0) {
			
			_slider.value = vo.num + leftNum;
		}
		
		BattleTroopSession.instance.updateArmyNum (vo.id, (int)_slider.value);
	}
	
	
	public void onChooseHero ()
	{
		
		// Heroes are refused for mass support and both reinforce reasons before any hero state is
		// checked.
		if (BattleTroopSession.instance.reason == SendTroopReasoinEnum.MASS_SUPPORT 
			|| BattleTroopSession.instance.reason == SendTroopReasoinEnum.REINFORCE
			|| BattleTroopSession.instance.reason == SendTroopReasoinEnum.REINFORCE_MIRACLE) {
			
			Alert.Show (null, LM.getText ("com@heroDisabledWhenMassSupport"));
			return;
		}
		
		if (!BattleTroopSession.instance.canUseHero) {
			
			if (!TInstanceWithEventDispatcher<HeroService>.HasInstance || TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo == null) {
				
				Alert.Show (null, LM.getText ("com@heroDisabled"));
				
			} else {
				
				// The hero's status value is appended to the text key, giving a different message
				// for each status.
				Alert.Show (null, LM.getText ("com@heroStatus" + TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.status));
			}
			return;
		}
		
		TroopVO vo = (TroopVO)this.data;
		
		// Pressing the button toggles the hero, clearing it if assigned and assigning it
		// otherwise.
		if (vo.hasHero) {
			BattleTroopSession.instance.updateHero (vo.id, false);
		} else {
			
			BattleTroopSession.instance.updateHero (vo.id, true);
		}
		
		
	}
	
	private void onNumChange (TEvent e)
	{
		updateArmyNum ();
	}
}
