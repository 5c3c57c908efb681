/*
 * Shows a panel for sending a spy to a map position. create loads and instantiates the prefab, and
 * the caller sets strName, pos and uid before Start runs. Start fills in the name, position,
 * resource cost and march time, and fetches the player name by uid when none was given. spy checks
 * range, free army slots and resource balance before sending the request and destroying the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleSpyView : MonoBehaviour
{
	
	public string strName = string.Empty;
	
	public data.Position pos;
	
	public int uid;
	
	
	
	ReqUserSimpleInfoKit _userInfoListenser;
	
	
	public static BattleSpyView create ()
	{
		string resUrl = "ui/battle/BattleSpyView";
		GameObject src = Resources.Load<GameObject> (resUrl);
		GameObject newGo = GameObject.Instantiate (src) as GameObject;
		return newGo.GetComponent<BattleSpyView> ();
	}
	
	private void Start ()
	{
		
		this.GetTText ("Panel/nameTxt").text = strName;
		
		
		this.GetTText ("Panel/posTxt").text = LM.getText ("com@posNameTxt", PositionUtil.getStr (pos));
		
		
		
		this.GetTText ("Panel/cost/Text").text = ParamConfProxy.instance.getParam ("detected_cost");
		
		this.GetTImage ("Panel/cost/Image").sprite = TResources.loadSprite ("icon/resource/" + ((int)SourceType.SourceType_5), "png");
		
		
		// The tech buff is scaled by 10000, so a value of 1500 becomes 0.15 before it is passed to
		// the march time calculation.
		float buffPercent = (CalBuffUtil.getMartchSpeedTecBuff () / 10000f);
		
		float time = WorldDistance.getRealMarchTimeForSpy (LoginService.Instance.userPosition, pos, buffPercent);
		
		this.GetTText ("Panel/Button/timeTxt").text = LM.getText ("com@time:", DateUtil.getTimeStr ((int)time));
		
		
		
		// The name is only requested when none was supplied; the kit is kept so OnDestroy can
		// release it if the panel closes before the reply arrives.
		if (strName == string.Empty) {
			_userInfoListenser = new ReqUserSimpleInfoKit ((data.UserSimpleInfo p) => {
				
				this.GetTText ("Panel/nameTxt").text = p.name;
			}, uid, false);
		}
	}
	
	
	private void OnDestroy ()
	{
		if (_userInfoListenser != null) {
			_userInfoListenser.Destroy ();
		}
	}
	
	
	
	public void spy ()
	{
		if (!WorldDistance.canMarch (LoginService.Instance.userPosition, pos)) {
			
			Alert.Show (null, LM.getText ("com@tooFarToSpy"));
			return;
		}
		
		
		
		// Armies already out and armies at resource points both take a slot, so 3 + 2 against a
		// cap of 5 blocks the spy.
		if (LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count + LoginService.Instance.loginInfo.home_user_data.army_info.source_army.Count >= CalBuffUtil.getMaxCorpsNum ()) {
			
			Alert.Show (null, LM.getText ("com@tooMuchCrops"));
			return;
		}
		
		
		// The cost is read again here as an integer, while Start only shows it as text.
		if (LoginService.Instance.getSourceNum (SourceType.SourceType_5) < (ulong)ParamConfProxy.instance.GetIntParam ("detected_cost")) {
			
			Alert.Show (null, LM.getText ("com@notEnoughSource5"));
			return;
		}
		
		
		
		BattleService.Instance.reqSpy (pos);
		
		// The panel closes right after the request is sent, without waiting for a reply.
		close ();
	}
	
	public void close ()
	{
		Destroy (gameObject);
	}
}
