/*
 * Lazily created shared holder for a battle unit and a session type, read by attribute rows while
 * they refresh; HasInstance checks for it without creating one.
 */
using UnityEngine;

public class BattleUnitAttributeSession : TEventDispatcher
{
	static private BattleUnitAttributeSession m_pInstance;

    private BattleUnitVO m_pBattleUnitVO = null;
    private BattleUnitAttributeSessionType m_nType;

	static public BattleUnitAttributeSession GetInstance
    {
		get
        {
			if(m_pInstance==null)
            {
				m_pInstance = new BattleUnitAttributeSession();
			}

			return m_pInstance;
		}
	}

	static public bool HasInstance
    {
		get
        {
			return m_pInstance != null;
		}
	}

    /// <summary>
    /// BattleUnitAttributeSubRender reads this unit's id or type for tech and buff rows, so it must
    /// be set before those rows refresh.
    /// </summary>
    public BattleUnitVO pBattleUnitVO
    {
        get { return m_pBattleUnitVO; }
        set { m_pBattleUnitVO = value; }
    }

    public BattleUnitAttributeSessionType nType
    {
        get { return m_nType; }
        set { m_nType = value; }
    }
}
