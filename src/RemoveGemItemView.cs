/*
 * Offers ways to remove a gem from equipment: quick-buy items for a function ID, plus a free row
 * when that ID matches the configured removegem_itemfunc value. initView stores the gem, equipment
 * tab and slot. Setting funcID schedules refreshView, which copies those values into
 * GemEquipmentSession for the free path and filters items by the gem's level. The free button and
 * the row renderers read that shared session when they send removal requests. A pack change
 * rebuilds the list, and a removal success closes the view.
 */
using System.Collections.Generic;
using DG.Tweening;
using data;
using UnityEngine;
using UnityEngine.UI;

public class RemoveGemItemView : MonoBehaviour
{
    public static RemoveGemItemView create()
    {
        GameObject tPrefab = Resources.Load<GameObject>("ui/heroAndEquipment/RemoveGemItemView");
        GameObject tGameObject = Instantiate(tPrefab) as GameObject;
        return tGameObject.GetComponent<RemoveGemItemView>();
    }

    private int _funcID;
    private int _gemID;
    private int _equipmentTabID;
    private int _gemPosID;

    private void Start()
    {
        transform.GetComponent<PreView>().isBack = true;

        // The two subscriptions made here are removed in OnDestroy, so any change must be made in
        // both places.
        GemEquipmentService.instance.addEventListener("RSP_REMOVE_GEM_SUCCESS", OnUseSuccess);
        PackService.GetInstance.AddEventListener("ON_USER_PACK_CHANGE", OnPackChange);
    }

    /// <summary>
    /// funcID is assigned last. The refresh it schedules runs later and reads the gem, tab and slot
    /// set above.
    /// </summary>
    public void initView(int funcid, int gemid, int equipmenttabid, int gemPosid, GameObject preView = null)
    {
        this.GetComponent<PreView>().preView = preView;
        gemID = gemid;
        equipmentTabID = equipmenttabid;
        gemPosID = gemPosid;
        funcID = funcid;
    }

    /// <summary>
    /// Leaves gem, tab and slot at their previous values, and refreshView copies those into the
    /// session if funcid is the free-removal ID.
    /// </summary>
    public void initView(int funcid, GameObject preView)
    {
        this.GetComponent<PreView>().preView = preView;
        funcID = funcid;
    }

    /// <summary>
    /// Sets funcID to 0, so the list shows whatever quick-buy items the shop config holds for
    /// function 0.
    /// </summary>
    public void initENGView(GameObject preView)
    {
        this.GetComponent<PreView>().preView = preView;
        funcID = 0;
    }

    /// <summary>
    /// Setting this cancels any pending refresh and schedules one 0.015 seconds later. Several
    /// assignments in a row therefore produce a single refresh.
    /// </summary>
    public int funcID
    {
        set
        {
            _funcID = value;
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
        get
        {
            return _funcID;
        }
    }

    int gemID
    {
        set
        {
            _gemID = value;
        }
        get
        {
            return _gemID;
        }
    }

    int equipmentTabID
    {
        set
        {
            _equipmentTabID = value;
        }
        get
        {
            return _equipmentTabID;
        }
    }

    int gemPosID
    {
        set
        {
            _gemPosID = value;
        }
        get
        {
            return _gemPosID;
        }
    }

    void refreshView()
    {
        // Only the free-removal function shows the free row and writes this view's gem, tab and
        // slot into GemEquipmentSession. Other functions keep whatever the session already holds.
        if (funcID == ParamConfProxy.instance.GetIntParam("removegem_itemfunc"))
        {
            transform.Find("mask/lsit/freeRender").gameObject.SetActive(true);
            LM.setText(transform.Find("mask/lsit/freeRender/Text_Desc").GetComponent<Text>(), "com@freeToRemoveGemDetail");
            LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@removeGem");
            GemEquipmentSession.instance.gemID = gemID;
            GemEquipmentSession.instance.equipmentTabID = equipmentTabID;
            GemEquipmentSession.instance.gemPosID = gemPosID;
        }

        // The list is rebuilt on every call from the current shop config and the session's gem.
        SimpleVList tSimpleVList = transform.Find("mask/lsit").GetComponent<SimpleVList>();
        List<ShopItemVO> list = getRenderList();
        tSimpleVList.dataProvider = DataProviderUtil.getDataProvier(list);
    }

    public void freeToRemoveGem()
    {
        GemEquipmentSession session = GemEquipmentSession.instance;
        // Sends 0 in the item position, where the row renderer sends the chosen item's ID.
        GemEquipmentService.instance.reqRemoveGem(session.equipmentTabID, session.gemID, session.gemPosID, 0);
    }

    /// <summary>
    /// Keeps items whose nParam is at least the session gem's level. With a level 3 gem, an item
    /// with nParam 5 is kept and one with nParam 2 is dropped.
    /// </summary>
    List<ShopItemVO> getRenderList()
    {
        List<ShopItemVO> list = new List<ShopItemVO>();
        foreach (ShopItemVO vo in ShopConfProxy.GetInstance.GetQuickBuyItemVOByFuncID(funcID))
        {
            if (ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(GemEquipmentSession.instance.gemID).nLevel <= vo.pItemVO.nParam)
            {
                list.Add(vo);
            }
        }
        return list;
    }

    /// <summary>
    /// On success the view plays a sound, requests fresh hero data for the logged-in user, shows a
    /// notice and destroys itself.
    /// </summary>
    private void OnUseSuccess(TEvent pEvent)
    {
        SoundManager.playSound (SoundManager.instance.removeGemSound);
        HeroService.GetInstance.reqHeroPropertyOrPlayerDetails(LoginService.Instance.userID);

        Alert.Show(null, LM.getText("com@removeGemSuccess"), null);

        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// Any pack change rebuilds the list at once, without the delay the funcID setter uses.
    /// </summary>
    void OnPackChange(TEvent e)
    {
        this.refreshView();
    }

    private void OnDestroy()
    {
        GemEquipmentService.instance.removeEventListener("RSP_REMOVE_GEM_SUCCESS", OnUseSuccess);
        PackService.GetInstance.RemoveEventListener("ON_USER_PACK_CHANGE", OnPackChange);
    }
}
