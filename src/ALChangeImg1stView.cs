/*
 * Shows the alliance's current emblem and opens the emblem picker. refreshView loads
 * icon/alliance/slogan/<id> from union_pic. scanBtn creates ALChangeImg2ndView and sets this game
 * object as preView on the new view's PreView component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ALChangeImg1stView : MonoBehaviour
{
    public ALChangeImg1stView()
    {
        
    }

    public static ALChangeImg1stView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/alliance/alliancemanage/ALChangeImg1stView");
        GameObject thisGo = Instantiate(prefab) as GameObject;
        return thisGo.GetComponent<ALChangeImg1stView>();
    }

    void Start()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@Authority_14");

        CancelInvoke("refreshView");
        this.Invoke("refreshView", 0.015f);
    }

    private void refreshView()
    {
        int id = 0;
        // A union_pic of 0 falls back to 1000: a value of 7 loads slogan/7, while 0 loads
        // slogan/1000.
        if (LoginService.Instance.loginInfo.union_data.union_pic != 0)
        {
            id = LoginService.Instance.loginInfo.union_data.union_pic;
        }
        else
        {
            id = 1000;
        }

        Image img = transform.Find("panel/Panel_2/Image").GetComponent<Image>();
        img.sprite = TResources.loadSprite("icon/alliance/slogan/" + id, "png");
    }

    public void scanBtn()
    {
        ALChangeImg2ndView view = ALChangeImg2ndView.create();
        view.GetComponent<PreView>().preView = this.gameObject;
    }
}
