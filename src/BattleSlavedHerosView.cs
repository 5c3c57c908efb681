/*
 * Shows the heroes held by one user. It asks the alliance service for simple info on the user
 * (unless userInfo was set beforehand) and on every id in heroList, then fills a description and a
 * list from the replies. Both requests answer on the same event name, so every reply reaches both
 * handlers: the hero handler filters by its request's transaction index and the user handler by
 * the first entry's uin. uid and heroList, and optionally userInfo, must be set before Start runs.
 */
using UnityEngine;
using System.Collections.Generic;
using data;
using DG.Tweening;

public class BattleSlavedHerosView : MonoBehaviour {
    public int uid;
    public UserSimpleInfo userInfo;
    public List<int> heroList;

    public static BattleSlavedHerosView create() {
        GameObject prefab = Resources.Load<GameObject>("ui/battle/BattleSlavedHerosView");
        GameObject go = Instantiate(prefab) as GameObject;
        return go.GetComponent<BattleSlavedHerosView>();
    }

	// Use this for initialization
	void Start () {
        if (userInfo == null) {
            AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserSimpleInfo);
            AllianceCreateAndJoinService.instance.reqUserSimpleInfo(new List<int> { uid });
        }

        refreshView();

        AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", onGetSlavedHeroInfo);
        _transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(heroList);

	}

    private uint _transDex = 0U;

    void onGetSlavedHeroInfo(TEvent e) {
        // Replies to other requests on the shared event name are skipped by comparing transaction
        // indexes.
        if (e.transDex != _transDex) return;

        List<UserSimpleInfo> heroInfoList = e.data as List<UserSimpleInfo>;

        // A reply counts only when it has as many entries as ids were requested and its first uin
        // equals the first requested id.
        if (heroInfoList.Count > 0 && heroList.Count == heroInfoList.Count && heroInfoList[0].uin == heroList[0]) {

            transform.Find("Panel/mask/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(heroInfoList);

        }
    }

    void OnDestroy() {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGetSlavedHeroInfo);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserSimpleInfo);
    }

    void onGetUserSimpleInfo(TEvent e) {
        List<UserSimpleInfo> userList = e.data as List<UserSimpleInfo>;

        // There is no transaction check here, so the first entry's uin must equal uid.
        if (userList.Count > 0 && userList[0].uin == uid) {
            userInfo = userList[0];
            refreshView();
        }
    }

    private void refreshView() {
        // Alliance members get the com@userSlavedHeros text and everyone else
        // com@defeatToSaveHero2, both filled with the user's name.
        bool isAlly = AllianceCreateAndJoinService.instance.getIsAllianceMember(uid); //联盟成员
       if (userInfo != null) {
           
           this.GetTText("Panel/descTxt").text = !isAlly ? LM.getText("com@defeatToSaveHero2", userInfo.name) : LM.getText("com@userSlavedHeros", userInfo.name); 
           
       }
       else {
           this.GetTText("Panel/descTxt").text = string.Empty;
       }

        
    }

    public void close() {
        Destroy(gameObject);
    }
}
