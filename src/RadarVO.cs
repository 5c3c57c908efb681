/*
 * Wraps one radar entry from the server and derives its display title and map position when
 * constructed. A detailed title is built only at radar level 3 or above, or for type 5, using the
 * army show info looked up by the entry's param; otherwise the generic alert title is used. For
 * type 5 with show info, the constructor writes a new progress_info into the passed record, which
 * HasProgressInfo then reports. SetRadarDesc can later replace the position with the army's
 * origin.
 */
using data;

public class RadarVO
{

    private DBRadarInfo m_pDBRadarInfo;
    public DBRadarInfo pDBRadarInfo{get{return m_pDBRadarInfo;}}
    private CmdRspRadarDesc m_pRadarDesc;
    public CmdRspRadarDesc pRadarDesc { get { return m_pRadarDesc; } }
    private string m_strTitle;
    public string strTitle { get { return m_strTitle; } }
    private Position m_pPosition;
    public Position pPosition { get { return m_pPosition; } }
    public bool HasProgressInfo { get { return (m_pDBRadarInfo.progress_info == null) == false; } }
    public RadarVO(DBRadarInfo pDBRadarInfo)
    {
        m_pDBRadarInfo = pDBRadarInfo;

        ArmyShowInfo mArmyShowInfo = TInstanceWithEventDispatcher<RadarService>.GetInstance.GetArmyShowInfoByInstID(pDBRadarInfo.param);

        if(TInstanceWithEventDispatcher<RadarService>.GetInstance.GetRadarLevel() >= 3 || m_pDBRadarInfo.type == 5)/*战斗播报和角逐播报*/
        {
            // The position starts as the user's own and is replaced by the army's target when show
            // info is found.
            m_pPosition = LoginService.Instance.userPosition;
            
            if (mArmyShowInfo != null)
            {
                m_pPosition = mArmyShowInfo.target;

                if (m_pDBRadarInfo.type == 5)
                {
                    m_pDBRadarInfo.progress_info = new ProgressInfo();
                    m_pDBRadarInfo.progress_info.begin = (uint)mArmyShowInfo.begin_time;
                    m_pDBRadarInfo.progress_info.totaltime = (uint)mArmyShowInfo.total_time;
                }
            }
        
            // Types 1 and 4 name the target coordinates when show info exists and the home city
            // otherwise; types 2 and 3 always use the home city.
            switch (m_pDBRadarInfo.type)
            {
                case 1:
                    string mPosition = mArmyShowInfo == null ? LoginService.Instance.loginInfo.home_user_data.base_info.city_name : PositionUtil.getStr(m_pPosition);
                    
                    m_strTitle = LM.getText("RadarRender@Strikes", mPosition);
                    break;
                case 2:
                    m_strTitle = LM.getText("RadarRender@ArmyHelp", LoginService.Instance.loginInfo.home_user_data.base_info.city_name);
                    break;
                case 3:
                    m_strTitle = LM.getText("RadarRender@ResourceHelp", LoginService.Instance.loginInfo.home_user_data.base_info.city_name);
                    break;
                case 4:
                    string pPosition = mArmyShowInfo == null ? LoginService.Instance.loginInfo.home_user_data.base_info.city_name : PositionUtil.getStr(m_pPosition);

                    m_strTitle = LM.getText("RadarRender@Mass", pPosition);
                    break;
                case 5:
                    // Type 5 appends the position string after the text instead of passing it as
                    // an argument; without show info it is the user's own position.
                    m_strTitle = LM.getText("RadarRender@Conflict")+PositionUtil.getStr(m_pPosition);
                    break;
                default:
                    m_strTitle = LM.getText("RadarRender@Alert");
                    break;
            }
        }
        else
        {
            m_strTitle = LM.getText("RadarRender@Alert");
        }
    }
    public void SetRadarDesc(CmdRspRadarDesc pRadarDesc)
    {
        m_pRadarDesc = pRadarDesc;

        // Types 5 and 0 keep the constructor's position; others take the army's from position when
        // the desc carries show info.
        if (pDBRadarInfo.type != 5 && pDBRadarInfo.type != 0 && m_pRadarDesc.army_info != null && m_pRadarDesc.army_info.show_info != null)
        {
            m_pPosition = m_pRadarDesc.army_info.show_info.from;
        }
    }
}
