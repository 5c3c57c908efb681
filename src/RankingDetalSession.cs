/*
 * Holds the ranking chosen in the main list, read when the detail view opens.
 */
using UnityEngine;

public class RankingDetalSession : TInstance<RankingDetalSession>
{
	public RankingListVO pRankingListVO {
		get;
		set;
	}
}
