/*
 * Holds one event-func row: its ID and display name.
 */
using UnityEngine;

public class EventFuncVO
{
    public int nID;
    public string strName;
    public EventFuncVO()
    {

    }
}
