/*
 * One login gift row: an id, a day range as [start, end] with end 0 meaning no upper bound, and
 * its awards.
 */
using System.Collections.Generic;

public class LoginGiftVO
{
	public List<int> pDayList = new List<int>();
	public int nID;
	public List<data.AwardInfo> pAwardInfoList = new List<data.AwardInfo>();
}
