/*
 * Confirms an emblem change by showing the current emblem beside the chosen one and, on OK,
 * sending the request. Setting id and Start both schedule refreshView through CancelInvoke and
 * Invoke. So setting id right after create, followed by Start, leaves one pending refresh that
 * uses that id. okBtn stops when CheckCashAndGoShop(100, gameObject) returns false. Otherwise it
 * listens for ON_ALLIANCE_UNION_DATA_CHAGNE, which updateData answers by showing success and
 * destroying the view.
 */
using UnityEngine;
using UnityEngine.UI;

public class ALChangeImg3rdView : MonoBehaviour
{
    private int _id = 0;
    public ALChangeImg3rdView()
    {
        

    }

    public static ALChangeImg3rdView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/alliance/alliancemanage/ALChangeImg3rdView");
        GameObject thisGo = Instantiate(prefab) as GameObject;
        return thisGo.GetComponent<ALChangeImg3rdView>();
    }

    public int id
    {
        set
        {
            _id = value;
            CancelInvoke("refreshView");
            this.Invoke("refreshView", 0.015f);
        }
        get
        {
            return _id;
        }
    }
    void Start()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@Authority_14");

        CancelInvoke("refreshView");
        this.Invoke("refreshView", 0.015f);
    }

    private void OnDestroy()
    {
        LoginService.Instance.removeEventListener("ON_ALLIANCE_UNION_DATA_CHAGNE", updateData);
    }

    private void refreshView()
    {
        int tempId = 0;
        if (LoginService.Instance.loginInfo.union_data.union_pic != 0)
        {
            tempId = LoginService.Instance.loginInfo.union_data.union_pic;
        }
        else
        {
            tempId = 1000;
        }

        // panel_2 shows the emblem in use (union_pic, or 1000 when it is 0); panel_1 shows the id
        // passed in.
        Image currentImg = transform.Find("mask/totalList/panel_2/Panel_2/Image").GetComponent<Image>();
        currentImg.sprite = TResources.loadSprite("icon/alliance/slogan/" + tempId, "png");

        Image newImg = transform.Find("mask/totalList/panel_1/Panel_2/Image").GetComponent<Image>();
        newImg.sprite = TResources.loadSprite("icon/alliance/slogan/" + id, "png");
    }

    public void keepOriginal()
    {
        // Closes without sending any request.
        Destroy(gameObject);
    }

    public void okBtn()
    {
        if (!HandleOpenShopCommand.CheckCashAndGoShop(100, this.gameObject)) return;

        LoginService.Instance.addEventListener("ON_ALLIANCE_UNION_DATA_CHAGNE", updateData);

        ALManageService.instance.reqChangeUnionSimpleData(4,id);
    }

    private void updateData(TEvent e)
    {
        Alert.Show(null, LM.getText("com@changeSuccess"));
        Destroy(gameObject);
    }
}
