/*
 * Fills one storehouse table row with a StorshouseDataVO's level and its food, wood, stone and ore
 * values, finding each text cell by path on every refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class FiveContentRender : ARender
{
	protected override void refreshView ()
	{
		StorshouseDataVO data1 = this.data as StorshouseDataVO;
		this.transform.Find ("Lv/LvTxt").GetComponent<Text> ().text = data1.level.ToString ();
		this.transform.Find ("OneParam/Txt").GetComponent<Text> ().text = data1.food.ToString ();
		this.transform.Find ("TwoParam/Txt").GetComponent<Text> ().text = data1.wood.ToString ();
		this.transform.Find ("ThreeParam/Txt").GetComponent<Text> ().text = data1.stone.ToString ();
		this.transform.Find ("FourParam/Txt").GetComponent<Text> ().text = data1.ore.ToString ();
	}
}
