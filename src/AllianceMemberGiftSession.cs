/*
 * Lazily created singleton that remembers which alliance member will receive a gift and forwards
 * gift requests for that member to AllianceMemberService.
 */
using UnityEngine;
using data;

public class AllianceMemberGiftSession {
    private static AllianceMemberGiftSession m_pInstance;
    private DBUnionUser m_pDBUnionUser;

    public DBUnionUser pDBUnionUser {
        get { return m_pDBUnionUser; }
    }

    public static AllianceMemberGiftSession GetInstance {
        get {
            if (m_pInstance == null) {
                m_pInstance = new AllianceMemberGiftSession();
            }
            return m_pInstance;
        }
    }

    public static bool HasInstance {
        get { return m_pInstance != null; }
    }

    /// <summary>
    /// Must run before SendGift or any read of pDBUnionUser; a later call replaces the earlier
    /// target.
    /// </summary>
    public void CreateSession(DBUnionUser pDBUnionUser) {
        m_pDBUnionUser = pDBUnionUser;
    }

    public uint SendGift(ShopItemVO pShopItemVO) {
        return AllianceMemberService.GetInstance.SendGift(m_pDBUnionUser, pShopItemVO);
    }
}
