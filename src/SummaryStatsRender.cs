/*
 * Two-column stats row that accepts a union member with a score, a two-string array, or a rank
 * entry, and fills the left and right texts to match.
 */
using UnityEngine;
using data;

public class SummaryStatsRender : ARender
{
	protected override void refreshView ()
	{	
		// Even rows get an opaque white background; odd rows keep the prefab's colour.
		if (renderOrder % 2 == 0) {
			((Component)transform).GetComponent<UnityEngine.UI.Image>().color = new Color (1, 1, 1, 1);
		}
		if ((data as DBUnionUser) != null) {
			DBUnionUser info = data as DBUnionUser;	
			UserSimpleInfo simpleinfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID (info.user_id);
			// If the member's info is not cached, the name text keeps its old value.
			if (simpleinfo != null) {
				this.GetTUI<UnityEngine.UI.Text> ("left/leftTxt").text = simpleinfo.name;
			}
			// "N0" adds group separators with no decimals, for example 12345 as "12,345" in an
			// English culture.
			this.GetTUI<UnityEngine.UI.Text> ("right/rightTxt").text = info.score.ToString("N0");
		}
		
		if ((data as System.Array) != null) {
			string[] info = new string[2];
			info = data as string[];
			this.GetTUI<UnityEngine.UI.Text> ("left/leftTxt").text = info[0];
			this.GetTUI<UnityEngine.UI.Text> ("right/rightTxt").text = info[1];
		}
		
		if ((data as ALRankVO) != null) {
			ALRankVO _vo = data as ALRankVO;
			this.GetTUI<UnityEngine.UI.Text>("left/leftTxt").text = _vo.rankNmae;
			// A position of 0 means not ranked and shows the localized "not in rank" text.
			if(_vo.PositionInRank == 0){
				LM.setText(this.GetTUI<UnityEngine.UI.Text>("right/rightTxt") , "com@notInRank");
			}else{
				this.GetTUI<UnityEngine.UI.Text>("right/rightTxt").text = _vo.PositionInRank.ToString();
			}
		}
	}
}
