/*
 * One persistent object polls the hero's equipment list each second. For every item whose article
 * has a positive valid time and whose remaining time, valid minus (serverTime minus equit_time),
 * has reached zero or below, it moves equit_time 30 seconds later. Example: valid 600, equit_time
 * 1000 and serverTime 1600 give t = 0, so equit_time becomes 1030 and the next pass computes t =
 * 30.
 */
using System.Collections;
using System.Collections.Generic;
using data;
using UnityEngine;

public class UpdateCoreEquipmentTimeManager : MonoBehaviour {
    private static UpdateCoreEquipmentTimeManager _instance;

    void Start() {
        if(_instance!=null) {
            Destroy(gameObject);
            return;
        }
        _instance=this;
        DontDestroyOnLoad(gameObject);
        // Start destroys any later duplicate before this point, so only the first object runs the
        // loop.
        StartCoroutine(updateCETime());
    }

    IEnumerator updateCETime() {

        while(true) {
            if(LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Count>0) {
                for(int i=0;i<LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Count;i++) {
                    DBHeroEquipItem dbhei=LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_[i];
                    EquipmentAdvancedVO eaVO=EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOByTabID(dbhei.art_tab);
                    if(dbhei==null||eaVO==null) continue;
                    int valid=eaVO.pArticleInfo.art_valid_time;
                    if(valid>0) {
                        int t=valid-(LoginService.Instance.serverTime-(int)dbhei.equit_time);
                        if(t<=0) {
                            LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_[i].equit_time+=30;
                        }
                    }
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

}
