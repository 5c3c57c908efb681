/*
 * Confirmation dialog for launching a nuke at a city. Start fills in the target owner, the
 * position and the flight time. confrimUse checks the range and the corps limit before sending the
 * launch request and closing.
 */
using UnityEngine;
using data;

public class ConfirmUseNukeView : MonoBehaviour
{
    /// <summary>
    /// The target city and its owner must be set after create and before Start runs, since Start
    /// reads both.
    /// </summary>
    public MapCityNode data;
    public UserSimpleInfo userInfo;

    public ConfirmUseNukeView()
    {
    }
    public static ConfirmUseNukeView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/superweapon/ConfirmUseNukeView");
        GameObject view = Instantiate(prefab) as GameObject;
        return view.GetComponent<ConfirmUseNukeView>();
    }

    void Start()
    {
        this.GetTText("Panel/descTxt").text = LM.getText("com@confirmUseNuke", userInfo.name, PositionUtil.getStr(this.data.position));
        float flyTime = this.flyTime;
        this.GetTText("Panel/timeTxt").text = LM.getText("com@reachtime:", DateUtil.getTimeStr((int)flyTime));
    }

    private float flyTime
    {
        get
        {

            // The tech buff comes in ten-thousandths, so 1500 becomes 0.15.
            float buff = CalBuffUtil.getNukeSpeedTecBuff() / 10000f;
            float realTime = WorldDistance.getRealMarchTimeForNuke(
                LoginService.Instance.userPosition,
                this.data.position,
                buff);
            return realTime;
        }
    }

    public void confrimUse()
    {
        if(!WorldDistance.canMarch(LoginService.Instance.userPosition,this.data.position))
        {
            Alert.Show(null, LM.getText("com@toFarToLaunch"));
            return;
        }
        // Same corps-limit check as troop dispatch: armies out plus source armies compared with
        // the maximum.
        if (LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count + LoginService.Instance.loginInfo.home_user_data.army_info.source_army.Count >= CalBuffUtil.getMaxCorpsNum())
        {
            Alert.Show(null, LM.getText("com@tooMuchCrops"));
            return;
        }
        BattleService.Instance.reqUseNuke(this.data.position, this.data.id);
        // Plays the clip from this object's TAudioSource before the object is destroyed.
        SoundManager.playSound(GetComponent<TAudioSource>().clip);

        Destroy(this.gameObject);
    }

    public void cancelUse()
    {
        Destroy(this.gameObject);
    }
}
