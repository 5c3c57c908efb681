/*
 * Fills one list row with a level and a benefit text, taken from a HackBaseVO or from a string
 * array, then clears the background of even-numbered rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class BenefitsRender : ARender
{

    protected override void refreshView()
    {

        if (data is HackBaseVO)
        {
            HackBaseVO infoVO = data as HackBaseVO;
            transform.Find("Lv/LvTxt").GetComponent<Text>().text = infoVO.level.ToString();
            LM.setText(transform.Find("Panel/BenefitTxt").GetComponent<Text>(), "com@hackBaseInfoRender", infoVO.strReducetime);
        }
        else if (data is System.Array)
        {
            string[] strs = new string[2];
            // For array data, index 0 is the level text and index 1 goes to LM.setText on its own.
            strs = data as string[];
            transform.Find("Lv/LvTxt").GetComponent<Text>().text = strs[0];
            LM.setText(transform.Find("Panel/BenefitTxt").GetComponent<Text>(), strs[1]);
        }

        // Rows with renderOrder 0, 2, 4 get alpha 0, so the Image shows only on odd rows.
        if (renderOrder % 2 == 0)
        {
            transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        }
    }
}
