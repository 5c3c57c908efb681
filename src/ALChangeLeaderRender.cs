/*
 * List cell for a leader candidate, drawn from a string array laid out as name, picture id, uin
 * and level (indices 0 to 3). Clicking it opens ALChangeLeaderAlertView and passes it the same
 * array.
 */
using UnityEngine;
using UnityEngine.UI;

public class ALChangeLeaderRender : ARender
{
    public ALChangeLeaderRender()
    {

    }

    protected override void refreshView()
    {
        string[] datas = new string[3];
        datas = data as string[];

        Image img = transform.Find("imgPanel/Image").GetComponent<Image>();
        img.sprite = TResources.loadSprite("icon/head/" + datas[1], "png");

        Text nameText = transform.Find("txtPanel/Text_1").GetComponent<Text>();
        nameText.text = datas[0];

        Text level = transform.Find("txtPanel/Text_2").GetComponent<Text>();
        // The level in datas[3] is inserted into the localized text.
        LM.setText(level, "AllianceResourceHelpView@Text", datas[3]);
    }

    public override void onClickRender()
    {
        string[] playerData = new string[3];
        playerData = data as string[];
        ALChangeLeaderAlertView.create().data = playerData;
    }

}
