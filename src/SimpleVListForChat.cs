/*
 * Declares an empty subclass of SimpleVList that adds no members.
 */
using UnityEngine;
using UnityEngine.UI;


public class SimpleVListForChat : SimpleVList
{
}
