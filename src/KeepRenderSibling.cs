/*
 * Holds only the keepInFirst flag, true by default, for other code to read; it has no behavior of
 * its own.
 */
using UnityEngine;

public class KeepRenderSibling : MonoBehaviour
{
	public bool keepInFirst = true;
	public KeepRenderSibling ()
	{
	}
}
