/*
 * Wraps a server event record for display. It maps the record's type and status codes to localized
 * strings through LM, and works out the remaining seconds from the event's start time, its total
 * duration and the server clock. A detailed event record can be attached later with SetEventInfo,
 * and the pEventInfo getter returns it.
 */
using UnityEngine;

public class EventAdvancedVO
{
    private data.EventBaseInfo m_pEventBaseInfo;
    private data.EventInfo m_pEventInfo;

    public EventAdvancedVO(data.EventBaseInfo pEventBaseInfo)
    {
        m_pEventBaseInfo = pEventBaseInfo;
    }

    public data.EventBaseInfo pEventBaseInfo
    {
        get { return m_pEventBaseInfo; }
    }

    public data.EventInfo pEventInfo
    {
        get { return m_pEventInfo; }
    }

    public string strEventName
    {
        get
        {
            switch (m_pEventBaseInfo.type)
            {
                case (int)data.EventConst.EventTypeKingdom:
                    return LM.getText("com@KingdomEvent");
                case (int)data.EventConst.EventTypeAlliance:
                    return LM.getText("com@AllianceEvent");
                case (int)data.EventConst.EventTypePersional:
                    return LM.getText("com@PersionEvent");
                case (int)data.EventConst.EventTypeChallenge:
                    return LM.getText("com@ChallengeEvent");
                // Unknown type codes fall back to the generic event name text.
                default:
                    return LM.getText("EventMainView@nameTxt");

            }
        }
    }

    /// <summary>
    /// Seconds until the event ends: begin_time plus total_time minus the current server time. For
    /// example, 1000 + 3600 - 2000 = 2600. The value goes negative once the end has passed.
    /// </summary>
    public int nLeftTime
    {
        get { return (int)((long)(pEventBaseInfo.begin_time + pEventBaseInfo.total_time) - LoginService.Instance.serverTime); }
    }

    public string strStatusText
    {
        get
        {
            switch (m_pEventBaseInfo.status)
            {
                case (int)data.EventConst.EventStatusUnBegin:
                    return LM.getText("com@NoEvent");
                case (int)data.EventConst.EventStatusDoing:
                    return LM.getText("com@UpComing");
                case (int)data.EventConst.EventStatusBeginDone:
                    return LM.getText("com@Active");
                default:
                    return LM.getText("com@NoEvent");
            }
        }
    }

    /// <summary>
    /// Only the two running statuses get a countdown label, and both format nLeftTime. Any other
    /// status yields an empty string.
    /// </summary>
    public string strSliderText
    {
        get
        {
            if (pEventBaseInfo.status == (int)data.EventConst.EventStatusDoing)
                return LM.getText("BuffRender@SliderTextBegin", DateUtil.getTimeStr(nLeftTime));
            else if (pEventBaseInfo.status == (int)data.EventConst.EventStatusBeginDone)
                return LM.getText("BuffRender@SliderText", DateUtil.getTimeStr(nLeftTime));
            else
                return string.Empty;
        }
    }

    /// <summary>
    /// Calling it with no argument clears the attached detail record.
    /// </summary>
    public void SetEventInfo(data.EventInfo pEventInfo = null)
    {
        m_pEventInfo = pEventInfo;
    }
}
