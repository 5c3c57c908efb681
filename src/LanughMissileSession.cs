/*
 * Lazily created singleton event dispatcher exposing the ON_MISSILE_NUM_CHANGE event name for
 * listeners and dispatchers to share.
 */
using UnityEngine;

public class LanughMissileSession: TEventDispatcher
{
    public const string ON_MISSILE_NUM_CHANGE = "ON_MISSILE_NUM_CHANGE";
    private static LanughMissileSession m_pInstance;
    public static LanughMissileSession GetInstance
    {
        get 
        {
            if (m_pInstance == null)
            {
                m_pInstance = new LanughMissileSession();
            }
            return m_pInstance;
        }
    }
}
