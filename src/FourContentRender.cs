/*
 * Fills one resource building row from a ResocBuildDataVO: order as the level, growth per hour,
 * amount as capacity, and clears the train speed cell.
 */
using UnityEngine;
using UnityEngine.UI;

public class FourContentRender : ARender
{
	protected override void refreshView ()
	{
		ResocBuildDataVO data1 = this.data as ResocBuildDataVO;
		this.transform.Find ("Lv/LvTxt").GetComponent<Text> ().text = data1.order.ToString ();
		this.transform.Find ("PerHour/PerHourTxt").GetComponent<Text> ().text = data1.growth.ToString ();
		this.transform.Find ("Capacity/CapacityTxt").GetComponent<Text> ().text = data1.amount.ToString ();
		this.transform.Find ("TrainSpeed/Text").GetComponent<Text> ().text = string.Empty;
	}
}
