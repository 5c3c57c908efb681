/*
 * Shows a radar button whose sprite reflects the most urgent entry in the logged-in user's radar
 * list. It refreshes once in Awake and again on each ON_RADAR_INFO_CHANGE event from RadarService.
 * The button is hidden when login data or the list is missing or empty. Below radar level 3 it
 * shows only the unknown sprite. Clicking opens RadarView for the first radar building, or
 * destroys the button if there is none.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 雷达提示按钮
/// </summary>
public class RadarAlertButton : MonoBehaviour
{
    /// <summary>
    /// 援军图片
    /// </summary>
    public Sprite ArmyHelpImage;
    /// <summary>
    /// 交战图片
    /// </summary>
    public Sprite ConflictImage;
    /// <summary>
    /// 集结图片
    /// </summary>
    public Sprite MassImage;
    /// <summary>
    /// 资源援助图片
    /// </summary>
    public Sprite ResourceHelpImage;
    /// <summary>
    /// 突袭图片
    /// </summary>
    public Sprite StrikesImage;
    /// <summary>
    /// 未知图片
    /// </summary>
    public Sprite UnKnowImage;

    /// <summary>
    /// 按钮图片
    /// </summary>
    private Image m_pBtnImage;

    /// <summary>
    /// Awake this instance.
    /// 唤醒此实例
    /// </summary>
    void Awake()
    {
        // The sprite is swapped on the Image of this same GameObject.
        m_pBtnImage = transform.GetComponent<Image>();
        TInstanceWithEventDispatcher<RadarService>.GetInstance.AddEventListener("ON_RADAR_INFO_CHANGE", OnRadarInfoChange);
        // This first refresh sets the initial visibility and sprite. The handler ignores its event
        // argument, so null is accepted.
        OnRadarInfoChange(null);
    }

    /// <summary>
    /// Raises the radar info change event.
    /// 雷达信息改变回调事件
    /// </summary>
    /// <param name="pEvent">P event.</param>
    private void OnRadarInfoChange(TEvent pEvent)
    {
        // Any missing link in the login or radar data hides the button and stops here.
        if (!LoginService.hasInstance || 
            LoginService.Instance.loginInfo == null || 
            LoginService.Instance.loginInfo.home_user_data.db_radar == null)
        {
            gameObject.SetActive(false);
            return;
        }

        List<data.DBRadarInfo> pDBRadarInfos = LoginService.Instance.loginInfo.home_user_data.db_radar.rader_list;
        if (pDBRadarInfos == null || pDBRadarInfos.Count == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);

            // Levels 0 to 2 always show UnKnowImage, whatever entry types are present.
            int nRadarLevel = TInstanceWithEventDispatcher<RadarService>.GetInstance.GetRadarLevel();
            if (nRadarLevel < 3)
            {
                m_pBtnImage.sprite = UnKnowImage;
            }
            else
            {
                // Finds the highest-priority type in the list: ATTACK > MASS > BATTLE >
                // REINFORCEMENTS > RESOURCES. Each case overwrites nMinValue only when the current
                // value is not a higher type. Example: [RESOURCES, BATTLE, REINFORCEMENTS] gives
                // RESOURCES, then BATTLE, and BATTLE is kept, so ConflictImage is shown. Types
                // with no case leave the value unchanged.
                int nMinValue = 0;
                foreach (data.DBRadarInfo pDBRadarInfo in pDBRadarInfos)
                {
                    switch (pDBRadarInfo.type)
                    {
                        // 突袭
                        case (int)TConst.RadarType.ATTACK:
                            nMinValue = (int)TConst.RadarType.ATTACK;
                            break;
                        // 援兵
                        case (int)TConst.RadarType.REINFORCEMENTS:
                            // 判断
                            if (nMinValue != (int)TConst.RadarType.ATTACK &&
                                nMinValue != (int)TConst.RadarType.MASS &&
                                nMinValue != (int)TConst.RadarType.BATTLE)
                            {
                                nMinValue = (int)TConst.RadarType.REINFORCEMENTS;
                            }
                            break;
                        // 交战
                        case (int)TConst.RadarType.BATTLE:
                            // 判断
                            if (nMinValue != (int)TConst.RadarType.ATTACK &&
                                nMinValue != (int)TConst.RadarType.MASS)
                            {
                                nMinValue = (int)TConst.RadarType.BATTLE;
                            }
                            break;
                        // 资源
                        case (int)TConst.RadarType.RESOURCES:
                            // 判断
                            if (nMinValue != (int)TConst.RadarType.ATTACK &&
                                nMinValue != (int)TConst.RadarType.REINFORCEMENTS &&
                                nMinValue != (int)TConst.RadarType.BATTLE &&
                                nMinValue != (int)TConst.RadarType.MASS)
                            {
                                nMinValue = (int)TConst.RadarType.RESOURCES;
                            }
                            break;
                        // 集结
                        case (int)TConst.RadarType.MASS:
                            // 判断
                            if (nMinValue != (int)TConst.RadarType.ATTACK)
                            {
                                nMinValue = (int)TConst.RadarType.MASS;
                            }
                            break;
                    }
                }
                // Maps the chosen type to its sprite. Values matching no case fall through to
                // UnKnowImage.
                switch (nMinValue)
                {
                    case (int)TConst.RadarType.ATTACK:
                        m_pBtnImage.sprite = StrikesImage;
                        break;
                    case (int)TConst.RadarType.BATTLE:
                        m_pBtnImage.sprite = ConflictImage;
                        break;
                    case (int)TConst.RadarType.MASS:
                        m_pBtnImage.sprite = MassImage;
                        break;
                    case (int)TConst.RadarType.REINFORCEMENTS:
                        m_pBtnImage.sprite = ArmyHelpImage;
                        break;
                    case (int)TConst.RadarType.RESOURCES:
                        m_pBtnImage.sprite = ResourceHelpImage;
                        break;
                    default:
                        m_pBtnImage.sprite = UnKnowImage;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Raises the button click event.
    /// 按钮点击回调事件
    /// </summary>
    public void OnBtnClick()
    {
        // 获取雷达建筑列表
        List<BuildingVO> pBuildingVOs = BuildingService.instance.getBuildingListByType(ParamConfProxy.instance.GetIntParam("radar_class"));
        // 如果雷达建筑列表为空
        if (pBuildingVOs == null || pBuildingVOs.Count == 0)
        {
            // No radar building exists, so the button is removed instead of opening an empty view.
            Destroy(gameObject);
            return;
        }
        // Only the first radar building in the list is opened, and the second InitView argument is
        // passed as null.
        RadarView.Create().InitView(pBuildingVOs[0], null);
    }

    /// <summary>
    /// Raises the destroy event.
    /// 当摧毁的时候回调事件
    /// </summary>
    void OnDestroy()
    {
        // Removes the listener added in Awake, so RadarService stops calling into the destroyed
        // button.
        TInstanceWithEventDispatcher<RadarService>.GetInstance.RemoveEventListener("ON_RADAR_INFO_CHANGE", OnRadarInfoChange);
    }
}
