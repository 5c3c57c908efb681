/*
 * Wraps a buff's configuration record together with the player's owned buff instance, if there is
 * one, and reports whether that instance is still running against the server clock.
 */
using UnityEngine;
using System;
using data;


public class BuffAdvancedVO
{
    public BuffVO pBuffVO;
    public ItemBuff pItemBuff;

    public BuffAdvancedVO( int nID )
    {
        pBuffVO = BuffConfProxy.GetInstance.GetBuffVOByID(nID);
        pItemBuff = null;
    }

    public BuffAdvancedVO(BuffVO pBuffVO)
    {
        this.pBuffVO = pBuffVO;
        pItemBuff = null;
    }

    public BuffAdvancedVO(ItemBuff pItemBuff)
    {
        this.pBuffVO = BuffConfProxy.GetInstance.GetBuffVOByID(pItemBuff.buff_id);
        this.pItemBuff = pItemBuff;
    }

    public Boolean bIsActive
    {
        get
        {
            if (pItemBuff == null)
                return false;
            else
            {
                // The buff is active only while the item's end time is strictly later than the
                // server time, so a wrapper built from config alone is never active.
                return ((long)pItemBuff.end_time > LoginService.Instance.serverTime);
            }
        }
    }
}
