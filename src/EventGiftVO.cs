/*
 * Holds one event-gift row: its ID, its price and its raw item strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventGiftVO
{
    public List<string> pItemInfoList;
    public int nID;
    public int nPrice;

    public EventGiftVO()
    {

    }
}
