/*
 * Shows the local player's alliance members, without the player, in a list sorted by name.
 * Member-change and user-info events only set a dirty flag, and so does InitView. Update rebuilds
 * the list on the next frame, so several events in one frame cause a single rebuild. Names are
 * compared character by character through a per-character key from GetSpellByOneChar.
 */
using UnityEngine;
using data;
using System.Collections.Generic;

public class MarketView : MonoBehaviour {
	BuildingVO m_pBuildingVO;
	SimpleVList m_pSimpleVList;

	bool m_bInvalidate = false;

	void Awake()
	{
		m_pSimpleVList = transform.Find ("Mask/List").GetComponent<SimpleVList>();
		AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_MEMBER_CHANGE", OnMemberChange);
		AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", OnMemberChange);

	}
	public static MarketView Create()
	{
		GameObject pPrefab = Resources.Load<GameObject>("ui/market/MarketView");
		GameObject pNewObject = Instantiate(pPrefab) as GameObject;
		MarketView pMarketView = pNewObject.GetComponent<MarketView>();
		return pMarketView;
	}

	void OnMemberChange(TEvent pEvent)
	{
		m_bInvalidate = true;
	}

	void Update()
	{
		if (m_bInvalidate)
		{
			RefreshView();
		}
	}
		
	void RefreshView()
	{
		m_bInvalidate = false;

		List<DBUnionUser> pUnionUserList = new List<DBUnionUser>(LoginService.Instance.loginInfo.union_data.user_list);
		var pSelfUnionUser = pUnionUserList.Find(delegate(DBUnionUser pDBUnionUser) {
			return pDBUnionUser.user_id == LoginService.Instance.loginInfo.home_user_data.base_info.uin;
		});
		// Removes the local player from a copy of the shared login list, so other readers still
		// see every member; Remove on a missing entry does nothing.
		pUnionUserList.Remove(pSelfUnionUser);

		// Sorts the copy in place; each comparison looks up both names through the service.
		pUnionUserList.Sort(OnSort);

		m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pUnionUserList);
	}

	/// <summary>
	/// Orders names by per-character keys, then by length when one is a prefix of the other, so
	/// "ab" sorts before "abc".
	/// </summary>
	int OnSort(DBUnionUser DBUnionUser1,DBUnionUser DBUnionUser2)
	{
		string name1 = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(DBUnionUser1.user_id, true).name;
		string name2 = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(DBUnionUser2.user_id, true).name;
		int min = Mathf.Min (name1.Length, name2.Length);
		for (int i = 0; i < min; i++) {
			int char1 = GetSpellByOneChar(name1[i]);
			int char2 = GetSpellByOneChar (name2 [i]);
			if (char1 != char2) {
				return char1.CompareTo (char2);
			}
		}
		return name1.Length.CompareTo (name2.Length);
	}

	public void OnMoreInfoBtnClick()
	{
		CommonInfoView.Create(m_pBuildingVO);
	}
	
	void OnDestroy()
	{
		// Removes the same two handlers added in Awake, so the service stops calling a destroyed
		// view.
		AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_MEMBER_CHANGE", OnMemberChange);
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", OnMemberChange);
	}

	public void InitView(BuildingVO pBuildingVO,GameObject pPreView = null)
	{
		m_pBuildingVO = pBuildingVO;
		transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = m_pBuildingVO;
		transform.GetComponent<PreView>().preView = pPreView;
		m_bInvalidate = true;
	}

	/// <summary>
	/// Maps a character to a sort key through its GB2312 bytes. A two-byte character is combined
	/// into one number, high byte first, and checked against 26 ascending ranges. A match in range
	/// i gives 200 + i, and no match gives 0.
	/// </summary>
	int GetSpellByOneChar(char onechar)
	{
		string str = onechar.ToString ();
		byte[] ascii = System.Text.Encoding.GetEncoding("gb2312").GetBytes(str);
		// Single-byte characters keep their byte value, except 95 to 122, which drop by 32, so 'a'
		// (97) gets the same key as 'A' (65).
		if (ascii.Length > 1)
		{
			int ascii1 = ascii[0];
			int ascii2 = ascii[1];
			int codenum = (ascii1 << 8) + ascii2;

			int[] lettersOffset = new int[]{0xB0A1,0xB0C5,0xB2C1,0xB4EE,0xB6EA,0xB7A2,0xB8C1,0xB9FE,0xbbf7,0xbbf7,0xbfa6,0xc0ac,0xc2e8,0xc4c3,0xc5b6,0xc5be,0xc6da,0xc8bb,0xc8f6,0xcbfa,0xcdda,0xcdda,0xcdda,0xcef4,0xd1b9,0xd4d1};

			for (int i = 0; i < 26;i++)
			{
				// Upper bound of the last range; every other range ends where the next one begins.
				int codenumend = 0xd7fa;  // 55290
				if (i != 25)
				{
					codenumend = lettersOffset[i+1];
				}
				if (lettersOffset[i] <= codenum && codenum < codenumend)
				{
					return i + 200;
				}
			}
			return 0;
		}
		else
		if (ascii [0] > 94 && ascii [0] < 123)
			return ascii [0] - 32;
		else
			return ascii[0];
	}
}
