/*
 * Purchase event that also carries the product that was bought.
 */
using UnityEngine;

public class InAPPPurchaseEvent : TEvent
{
    public ProductVO pProductVO;
}
