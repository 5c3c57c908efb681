/*
 * Holds one parsed history file: event type, begin and end times, and the kingdom, personal and
 * alliance rankings that match the player. The lists start empty, so the parser can add to them
 * without null checks.
 */
using System.Collections.Generic;

public class EventHistoryVO
{
    public int nType;
    public uint uBeginTime;
    public uint uEndTime;

    /// <summary>
    /// Kingdom IDs in file order, filled only for type 1.
    /// </summary>
    public List<int> pKindomRankList = new List<int>();
    public List<EventHistoryPersonVO> pPersonRankList = new List<EventHistoryPersonVO>();
    public List<EventHistoryAllianceVO> pAllianceRankList = new List<EventHistoryAllianceVO>();
}

public class EventHistoryPersonVO
{
    public int nGiftID;
    public int nKingdomID;
    public string strUnionNick;
    public string strUserName;
}

public class EventHistoryAllianceVO
{
    public int nGiftID;
    public int nKingdomID;
    public string strUnionName;
    public string strUnionNick;
}
