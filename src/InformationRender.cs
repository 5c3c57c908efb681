/*
 * Renders one row of the resource building table: refreshView casts the row data to
 * ResocBuildDataVO and writes its order, growth and amount into child text labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class InformationRender :ARender
{
	
	protected override void refreshView ()
	{
		ResocBuildDataVO _vo=this.data as ResocBuildDataVO;
		transform.Find("Lv/LvTxt").GetComponent<Text>().text= _vo.order.ToString();
		transform.Find("PerHour/PerHourTxt").GetComponent<Text>().text= _vo.growth.ToString();
		transform.Find("Capacity/CapacityTxt").GetComponent<Text>().text= _vo.amount.ToString();
	}
}
