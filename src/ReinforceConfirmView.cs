/*
 * Confirmation dialog before sending reinforcements: it shows how full the target's reinforcement
 * capacity is, from user info when k is -1 or from miracle info for kingdom k otherwise, stores
 * the remaining room and then hands off to the troop sending view.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using data;

public class ReinforceConfirmView : MonoBehaviour {

	public int k = -1;
	public int userID;
	public Position userPos;
    private ReqUserSimpleInfoKit _kit;
    private GameObject _loading;
	private int _maxNum;

    public static ReinforceConfirmView create() {
        GameObject go = Resources.Load<GameObject>("ui/alliance/ReinforceConfirmView");
        GameObject o = Instantiate(go) as GameObject;
        return o.GetComponent<ReinforceConfirmView>();
    }

	void Start () {
        _loading = ViewLoadingView.show(transform.Find("Panel/loadingHolder"));
        transform.Find("Panel/numTxt").GetComponent<Text>().text = string.Empty;
		// Fields are set by the caller after create, before Start runs, and k chooses between the
		// user path and the miracle path.
		if (k == -1) {
			_kit = new ReqUserSimpleInfoKit (onGetUserInfo, userID);
		} else {
			MiracleService.Instance.addEventListener("ON_GET_MIRACLE_INFO", onGetMiracleInfo);
			MiracleService.Instance.reqMiracleInfo(k);
		}
	}
	
	private void onGetMiracleInfo(TEvent e){
		CenterData data = e.data as CenterData;
		
		// The event can carry another kingdom's info, so only the one for k is used, and only then
		// is the spinner removed.
		if (data.position.k == k) {
			int totalNum = 0;
			data.main_army.army_desc.ForEach((ArmyDesc q)=>{
				totalNum += q.soldier_num;
			});
			data.army_list.ForEach((ArmyInfo p)=>{
				p.army_desc.ForEach((ArmyDesc q)=>{
					totalNum += q.soldier_num;
				});
			});
			// Example: limit 10000, main army 3000, other armies 2000 and 1500 give total 6500,
			// room 3500, text "6500/10000" and slider 0.65.
			_maxNum = ParamConfProxy.instance.GetIntParam("core_area_defence_limit") - totalNum;
			transform.Find("Panel/numTxt").GetComponent<Text>().text = totalNum + "/" + ParamConfProxy.instance.GetIntParam("core_area_defence_limit");
			transform.Find("Panel/Slider").GetComponent<Slider>().value = totalNum*1f/ParamConfProxy.instance.GetIntParam("core_area_defence_limit");
			if (_loading != null) {
				Destroy(_loading);
				_loading = null;
			}
		}
	}

    private void onGetUserInfo(UserSimpleInfo info)
    {
        if (_loading != null) {
            Destroy(_loading);
            _loading = null;
        }
        // Example: 4000 of 10000 received gives room 6000 and slider 0.4; with null info or zero
        // capacity, the dialog closes.
        if (info != null){
            transform.Find("Panel/numTxt").GetComponent<Text>().text = info.gotReinforce + "/" + info.totalReinforce;
            transform.Find("Panel/Slider").GetComponent<Slider>().value = info.gotReinforce*1f/info.totalReinforce;
			_maxNum = info.totalReinforce - info.gotReinforce;
			if(info.totalReinforce == 0){
				Alert.Show(null, LM.getText("com@AllianceHasNoEmbass"));
				close ();
			}
        } else {
            close();
        }
    }

    /// <summary>
    /// The listener is removed on both paths, though only the miracle path adds it.
    /// </summary>
    private void OnDestroy()
	{
        if (_kit != null)
            _kit.Destroy();
        _kit = null;
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO", onGetMiracleInfo);
	}

    public void confirmReinforce()
	{
		// _maxNum stays 0 if the user confirms before any reply arrives.
		if (k == -1) {
			BattleTroopSession.instance.reason = SendTroopReasoinEnum.REINFORCE;
			BattleTroopSession.instance.reinforceMaxNum = _maxNum;
		} else {
			BattleTroopSession.instance.reason = SendTroopReasoinEnum.REINFORCE_MIRACLE;
			BattleTroopSession.instance.reinforceMaxNum = _maxNum;
		}
        BattleTroopView view = BattleTroopView.create();
        view.targetPos = userPos;
        view.targetUserID = userID;

        view.GetComponent<PreView>().preView = transform.root.gameObject;
        Destroy(gameObject);
    }

    public void close()
    {
        // Marks the close as a back step before destroying the dialog.
        GetComponent<PreView>().isBack = true;
        Destroy(gameObject);
    }
}
