/*
 * Pairs a shortcut type with the view to return to; the defaults give NONE, which
 * HandleShortCutCommand ignores.
 */
using UnityEngine;

public class ShortCutData
{
    public ShortCutType eShortCutType;

    public GameObject   pPreView;
    public ShortCutData(GameObject pPreView = null, ShortCutType eShortCutType = ShortCutType.NONE)
    {
        this.pPreView           = pPreView;
        this.eShortCutType      = eShortCutType;
    }
}
