/*
 * Draws one cell of the emblem picker list, whose data is a boxed int emblem id. It shows the id
 * and its sprite and writes the static ALChangeImg2ndView.selected when clicked. It toggles its
 * selectedImg child on select and deselect.
 */
using UnityEngine;
using UnityEngine.UI;

public class ALChangeImg2ndRender : ARender
{
    public ALChangeImg2ndRender()
    {

    }

    protected override void refreshView()
    {
        int id = (int)data;

        Text idText = transform.Find("idTxt").GetComponent<Text>();
        idText.text = id + "";

        Image img = transform.Find("Image").GetComponent<Image>();
        img.sprite = TResources.loadSprite("icon/alliance/slogan/" + id, "png");

        // Takes the id only while nothing is chosen yet, so the first cell drawn while selected is
        // 0 becomes the default.
        if (ALChangeImg2ndView.selected == 0)
        {
            ALChangeImg2ndView.selected = id;
        }
        
    }

    public override void onClickRender()
    {
        ALChangeImg2ndView.selected = (int)data;
        DebugUtil.Log("selected:"+ALChangeImg2ndView.selected);
    }

    public override void onSelect()
    {
        base.onSelect();
        transform.Find("selectedImg").gameObject.SetActive(true);
    }

    public override void onDisSelect()
    {
        base.onDisSelect();
        transform.Find("selectedImg").gameObject.SetActive(false);
    }
}
