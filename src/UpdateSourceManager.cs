/*
 * One persistent object recalculates five resource amounts on LoginService once a second after
 * login. Each amount is the stored base_info value plus the time since its charge time multiplied
 * by the hourly rate in city_count, then capped at the maximum. The base_info values are never
 * written here, so each pass starts again from the same stored snapshot instead of adding to the
 * previous result.
 */
using System.Collections;
using System.Collections.Generic;
using data;
using UnityEngine;

public class UpdateSourceManager : MonoBehaviour {
    private static UpdateSourceManager _instance;

    void Start() {
        if(_instance!=null) {
            Destroy(gameObject);
            return;
        }
        _instance=this;
        DontDestroyOnLoad(gameObject);
        StartCoroutine(updateSource());
    }

    IEnumerator updateSource() {

        while(true) {
            if(LoginService.hasInstance&&LoginService.Instance.loginInfo!=null) {
                LoginService serive=LoginService.Instance;
                DBBaseInfo info=serive.loginInfo.home_user_data.base_info;
                CityCount c=serive.loginInfo.home_user_data.city_count;
                int passedTime;

                // The computed value is only updated while the stored amount is below max;
                // otherwise serive.source1 keeps whatever it held. Example: base 100 with 3600 per
                // hour after 30 seconds gives 100 + 30*3600/3600 = 130. Integer division
                // truncates, so 100 per hour after 30 seconds adds 3000/3600 = 0.
                if(info.source1<c.source1_max) {
                    passedTime=serive.serverTime-(int)info.source1_charge_time;
                    // A charge time ahead of serverTime would otherwise produce a negative gain.
                    if(passedTime<0) passedTime=0;
                    serive.source1=info.source1+(ulong)(passedTime*c.source1_recover/3600L);
                    if(serive.source1>(ulong)c.source1_max) serive.source1=(ulong)c.source1_max;
                }
                if(info.source2<c.source2_max) {
                    passedTime=serive.serverTime-(int)info.source2_charge_time;
                    if(passedTime<0) passedTime=0;
                    serive.source2=info.source2+(ulong)(passedTime*c.source2_recover/3600L);
                    if(serive.source2>(ulong)c.source2_max) serive.source2=(ulong)c.source2_max;
                }
                if(info.source3<c.source3_max) {
                    passedTime=serive.serverTime-(int)info.source3_charge_time;
                    if(passedTime<0) passedTime=0;
                    serive.source3=info.source3+(ulong)(passedTime*c.source3_recover/3600L);
                    if(serive.source3>(ulong)c.source3_max) serive.source3=(ulong)c.source3_max;
                }
                passedTime=serive.serverTime-(int)info.source4_charge_time;
                if(passedTime<0) passedTime=0;
                // The net rate for source4 is recovery minus upkeep and can be negative.
                long spd4=(long)c.source4_recover-(long)c.upkeep;
                long deltaNum=(long)passedTime*spd4/3600L;
                // A gain applies only while below max and only when the delta is positive. A
                // negative delta drains regardless of max and is floored at zero; for example,
                // recovery 100 and upkeep 460 over 3600 seconds gives -360, so a base of 200
                // becomes 0. A zero delta leaves source4 unchanged.
                if(info.source4<(ulong)c.source4_max&&deltaNum>0) {
                    serive.source4=info.source4+(ulong)deltaNum;
                    if(serive.source4>(ulong)c.source4_max) serive.source4=(ulong)c.source4_max;
                }
                else if(deltaNum<0) {
                    long nowNum=(long)info.source4+deltaNum;
                    if(nowNum<0) nowNum=0;
                    serive.source4=(ulong)nowNum;
                }
                if(info.source5<c.source5_max) {
                    passedTime=serive.serverTime-(int)info.source5_charge_time;
                    if(passedTime<0) passedTime=0;
                    serive.source5=info.source5+(ulong)(passedTime*c.source5_recover/3600L);
                    if(serive.source5>(ulong)c.source5_max) serive.source5=(ulong)c.source5_max;
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

}
