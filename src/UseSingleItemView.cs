/*
 * Popup for using a single item. show instantiates the prefab and sets itemID, title and callBack
 * before Unity runs Start, so Start reads the values passed in. Start fills in the description,
 * icon, owned count and price. onClick runs callBack if the item is owned, or if
 * CheckCashAndGoShop accepts the cost, and then always closes the view.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UseSingleItemView : MonoBehaviour {
    /// <summary>
    /// NonSerialized keeps the field out of the saved prefab, so 101 applies only when show does
    /// not set itemID.
    /// </summary>
    [NonSerialized]
    public int itemID=101;
    public Action callBack;
    public string title;
    int _ownNum;
    int _cost;
    void Start() {
        ItemVO v=TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(itemID);
        transform.Find("Panel/descTxt").GetComponent<Text>().text=v.strDesc;
        transform.Find("Panel/titleTxt").GetComponent<Text>().text=title;

        int ownNum=TInstanceWithEventDispatcher<PackService>.GetInstance.GetUserItemCountByID(itemID);
        if(ownNum<=0) {
            LM.setText(transform.Find("Panel/Button/Text").GetComponent<Text>(),"com@getAndUse");
        }
        else {
            LM.setText(transform.Find("Panel/Button/Text").GetComponent<Text>(),"com@use");
        }
        transform.Find("Panel/Button/costTxt").GetComponent<Text>().text=v.nPrice.ToString();
        transform.Find("Panel/Image").GetComponent<Image>().sprite=TResources.loadSprite(v.strIcon);
        transform.Find("Panel/ownTxt").GetComponent<Text>().text=LM.getText("com@ownNumber",ownNum);
        _ownNum=ownNum;
        _cost=v.nPrice;
        // When the price is -1 or at least one item is owned, the cost label, its image and the
        // button text are hidden, and useTxt shows the plain use label instead.
        if(_cost==-1||_ownNum>0) {
            transform.Find("Panel/Button/costTxt").gameObject.SetActive(false);
            transform.Find("Panel/Button/Image").gameObject.SetActive(false);
            transform.Find("Panel/Button/Text").gameObject.SetActive(false);
            transform.Find("Panel/Button/useTxt").gameObject.SetActive(true);
            transform.Find("Panel/Button/useTxt").GetComponent<Text>().text=LM.getText("com@use");
        }
    }

    static public void show(int itemID,string title,Action callBack) {
        GameObject prefab=Resources.Load<GameObject>("ui/UseSingleItemView") as GameObject;
        GameObject go=GameObject.Instantiate(prefab) as GameObject;
        UseSingleItemView com=go.GetComponent<UseSingleItemView>();
        com.itemID=itemID;
        com.title=title;
        com.callBack=callBack;
    }

    public void onClick() {
        // Ownership is checked first, so CheckCashAndGoShop is called only when none are owned.
        if(_ownNum>0||HandleOpenShopCommand.CheckCashAndGoShop(_cost)) {
            if(callBack!=null) callBack();
        }
        close();
    }

    public void close() {
        Destroy(gameObject);
    }

    void OnDestroy() {
        // Also runs after close, so a destroyed view keeps no reference to the callback.
        callBack=null;
    }
}
