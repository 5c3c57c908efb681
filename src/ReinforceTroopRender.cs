/*
 * List row for one soldier type in a reinforcement: shows the unit name and count, with a
 * background on even rows only.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using data;

public class ReinforceTroopRender : ARender {

    void Start()
    {
        refreshView();
		// Draws at once and then clears the inherited _needRefreshView flag.
		_needRefreshView = false;
    }

    override protected void refreshView()
    {
		ArmyDesc desc = data as ArmyDesc;
		if (desc == null)
			return;
		string name = BattleUnitProxy.instance.getUnitVOByID(desc.soldier_type).name;
		transform.Find("nameTxt").GetComponent<Text>().text = name;
        transform.Find("numTxt").GetComponent<Text>().text = desc.soldier_num.ToString();

		// Both branches set the image, so a row moved between even and odd positions shows the
		// right background.
		if (renderOrder % 2 == 0) {
			GetComponent<Image>().enabled = true;
		} else {
			GetComponent<Image>().enabled = false;
        }
    }
}
