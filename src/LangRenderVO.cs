/*
 * Data for a language row: id picks the "com@langName" text, and forAlliance switches the match
 * from the saved LANG value to the union's language.
 */
using UnityEngine;

public class LangRenderVO
{
	public int id;
	public bool forAlliance = false;

}
