/*
 * Draws one alliance emblem choice, using the int data as the emblem id and marking it selected in
 * its parent list when it matches the alliance's current emblem, or emblem 1 when the player has
 * no alliance.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllianceIconRender : ARender {

    protected override void refreshView()
    {
        int id = (int) data;
        if (LoginService.Instance.loginInfo.union_data != null)
        {
            if (id == LoginService.Instance.loginInfo.union_data.union_pic)
            {
                transform.parent.GetComponent<SimpleVList>().refreshSelectedRender(gameObject);
            }
        }
        else if (id == 1)
        {
            transform.parent.GetComponent<SimpleVList>().refreshSelectedRender(gameObject);
        }
        this.GetTImage("icon").sprite = TResources.loadSprite("icon/alliance/slogan/"+id, "png");
    }

    public override void onSelect()
    {
        base.onSelect();
        // The background image shows only while selected, and the icon is tinted white when
        // selected and gray otherwise.
        GetComponent<Image>().enabled = true;
        this.GetTImage("icon").color = Color.white;
    }
    public override void onDisSelect()
    {
        base.onDisSelect();
        GetComponent<Image>().enabled = false;
        this.GetTImage("icon").color = Color.gray;
    }
}
