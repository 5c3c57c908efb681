/*
 * Dialog for choosing a gem to inlay into one position of a piece of equipment. initView stores
 * the item and position, and the data setter schedules refreshView to fill the list with the forge
 * jewels from ForgeService. Touching a gem writes its name, effects and description and enables
 * the ok button; ok sends the inlay request with the gem chosen in the session. On success the
 * item is written back to the session, an alert is shown and the dialog closes.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EquipmentInlayAlertView : MonoBehaviour {

    public static EquipmentInlayAlertView create() {
        GameObject obj = Resources.Load<GameObject>("ui/heroAndEquipment/EquipmentInlayAlertView");
        GameObject prefab = Instantiate(obj) as GameObject;
        return prefab.GetComponent<EquipmentInlayAlertView>();
    }

    private Text gemDesc;
    void Start() {
        transform.GetComponent<PreView>().isBack = true;
        gemDesc = this.GetTUI<Text>("Panel/TxtPanel/Text");
        gemDesc.text = string.Empty;
        // Ok stays disabled until touchGem has shown a gem, since okBtn reads the chosen gem from
        // the session.
        this.GetTUI<Button>("Panel/BtnPanel/okBtn").interactable = false;

       
        GemEquipmentSession.instance.addEventListener("CHOOSE_GEM_TO_INLAY_TOUCH_GEM", touchGem);
    }
    int _posID;
    EquipmentAdvancedVO _data;

    public void initView(EquipmentAdvancedVO vo, int pos, GameObject pre = null) {
        transform.GetComponent<PreView>().preView = pre;
        data = vo;
        posID = pos;
    }

    int posID {
        get { return _posID; }
        set { _posID = value; }
    }

    EquipmentAdvancedVO data {
        get { return _data; }
        set {
            _data = value;
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }

    private void refreshView() {
        SimpleVList vlist = transform.Find("Panel/Panel/maskPanel/list").GetComponent<SimpleVList>();
        List<ForgeJewelAdvancedVO> gemVOList = ForgeService.GetInstance.GetForgeJewelAdvancedVOList();
        vlist.dataProvider = DataProviderUtil.getDataProvier(gemVOList);
    }

    public void okBtn() {
        // The success listener is added only when a request is sent; OnDestroy removes it.
        GemEquipmentService.instance.addEventListener("RSP_EMBED_SUCCESS", inlaySuccess);
        GemEquipmentService.instance.reqInlayGem(data.tabID, GemEquipmentSession.instance.chooseGemToInlayGem.pGemOrMaterialInfo.gm_uid, posID);
    }

    private void inlaySuccess(TEvent e) {
        GemEquipmentSession.instance.equipmentAdvancedVO = data;
        Alert.Show(null, LM.getText("com@inlaySuccess"));
        Destroy(this.gameObject);
    }

    private void touchGem(TEvent e) {
        ForgeJewelAdvancedVO vo = e.data as ForgeJewelAdvancedVO;
        gemDesc.text = string.Empty;
        gemDesc.text += vo.pForgeJewelVO.strName;
        gemDesc.text += "\n";
        // pFuncList, pParamList and pFuncParamList are parallel lists indexed together; effects
        // are joined with commas, with none after the last.
        for (int i = 0; i < vo.pForgeJewelVO.pFuncList.Count; i++) {

            FucDescVO _fucDescVO = FucDescConf.instance.getFucDescVOByID(vo.pForgeJewelVO.pFuncList[i]);
            gemDesc.text += _fucDescVO.GetReplaceDesc(vo.pForgeJewelVO.pParamList[i], vo.pForgeJewelVO.pFuncParamList[i],false);
            if (i < vo.pForgeJewelVO.pFuncList.Count - 1) {
                gemDesc.text += ",";
            }
        }
        gemDesc.text += "\n";
        gemDesc.text += vo.pForgeJewelVO.strDesc;
        this.GetTUI<Button>("Panel/BtnPanel/okBtn").interactable = true;

    }

    /// <summary>
    /// Destroys the whole root object this dialog sits under, not only this component's object.
    /// </summary>
    public void closeBtn() {
        if (transform.root.GetComponent<PreView>() != null) {
            transform.root.GetComponent<PreView>().isBack = true;
        }
        Destroy(transform.root.gameObject);
    }

    private void OnDestroy() {

        // Clearing the chosen gem keeps a later dialog from sending a stale selection.
        GemEquipmentSession.instance.chooseGemToInlayGem = null;
        GemEquipmentSession.instance.removeEventListener("CHOOSE_GEM_TO_INLAY_TOUCH_GEM", touchGem);
        GemEquipmentService.instance.removeEventListener("RSP_EMBED_SUCCESS", inlaySuccess);
    }
}
