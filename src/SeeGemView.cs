/*
 * Shows one equipment piece with its embedded gems. initView sets the data, and the data setter
 * schedules refreshView to fill the name, icons, description and one star image per gem slot.
 * refreshView also records each slot's gem ID, and starImgBtn later reads those IDs to write the
 * chosen gem's name and function descriptions. closeBtn destroys the whole root object.
 */
using data;
using UnityEngine;
using UnityEngine.UI;


public class SeeGemView : MonoBehaviour
{

    /// <summary>
    /// 创建SeeGemView实例
    /// </summary>
    /// <returns></returns>
    public static SeeGemView create()
    {
        GameObject tPrefab = Resources.Load<GameObject>("ui/heroAndEquipment/SeeGemView");
        GameObject tGameObject = Instantiate(tPrefab) as GameObject;
        return tGameObject.GetComponent<SeeGemView>();
    }

    /// <summary>
    /// Gem IDs for slots 1 to 4, filled by refreshView. starImgBtn treats 0 as no gem in that slot.
    /// </summary>
    int gemID_1;
    int gemID_2;
    int gemID_3;
    int gemID_4;

    Text equipDesc;
    Text gemDesc;

    void Start()
    {
        this.GetTUI<Text>("Panel/gemPanel/Text").text = string.Empty;
        equipDesc = this.GetTUI<Text>("Panel/imgPanel/Text");
        gemDesc = this.GetTUI<Text>("Panel/gemPanel/Text");
    }

    public void initView(EquipmentAdvancedVO vo, GameObject pre = null)
    {
        this.transform.GetComponent<PreView>().preView = pre;
        this.data = vo;
    }

    private EquipmentAdvancedVO _data;

    public EquipmentAdvancedVO data
    {
        get
        {
            return _data;
        }
        // Cancels any pending refresh and schedules one after 0.015 seconds, so repeated
        // assignments collapse into a single refresh.
        set
        {
            _data = value;
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }

    void refreshView()
    {
        this.GetTUI<Text>("Panel/namePanel/Text").text = this.data.pEquipmentVO.strName;
        // The inner image takes the equipment icon and its parent takes the level icon.
        this.GetTUI<Image>("Panel/imgPanel/Image/Image").sprite = TResources.loadSprite(this.data.pEquipmentVO.strIcon);
        this.GetTUI<Image>("Panel/imgPanel/Image").sprite = TResources.loadSprite(this.data.pEquipmentVO.strLevelIcon);
        equipDesc.text = this.data.pEquipmentVO.strDesc;
        foreach (EmbedGemInfo info in this.data.pArticleInfo.embed_gem_info)
        {
            // The star image is chosen by slot number: gem_pos 2 sets starImg_2 and stores its ID
            // in gemID_2. A position outside 1 to 4 still looks up a star image but records no ID.
            this.GetTUI<Image>("Panel/starPanel/starImg_" + info.gem_pos).sprite = TResources.loadSprite(ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(info.gem_id).strIcon);
            switch (info.gem_pos)
            {
                case 1:
                    gemID_1 = info.gem_id;
                    break;

                case 2:
                    gemID_2 = info.gem_id;
                    break;

                case 3:
                    gemID_3 = info.gem_id;
                    break;

                case 4:
                    gemID_4 = info.gem_id;
                    break;
            }
        }

    }


    void OnDestroy()
    {

    }

    /// <summary>
    /// Acts on transform.root rather than this object, so the whole hierarchy above this view is
    /// destroyed. isBack is set first if the root has a PreView.
    /// </summary>
    public void closeBtn()
    {
        if (transform.root.GetComponent<PreView>() != null)
        {
            transform.root.GetComponent<PreView>().isBack = true;
        }
        GameObject.Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// pos is a slot number from 1 to 4. An empty or unknown slot leaves vo as the freshly created
    /// ForgeJewelVO.
    /// </summary>
    public void starImgBtn(int pos)
    {
        ForgeJewelVO vo = new ForgeJewelVO();
        // Clearing first means the appends below build fresh text on each click.
        this.GetTUI<Text>("Panel/gemPanel/Text").text = string.Empty;
        switch (pos)
        {
            case 1:
                if (gemID_1 != 0)
                {
                    vo = ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(gemID_1);
                }
                break;

            case 2:
                if (gemID_2 != 0)
                {
                    vo = ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(gemID_2);
                }
                break;

            case 3:
                if (gemID_3 != 0)
                {
                    vo = ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(gemID_3);
                }
                break;

            case 4:
                if (gemID_4 != 0)
                {
                    vo = ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(gemID_4);
                }
                break;
        }

        gemDesc.text += vo.strName;
        gemDesc.text += "\n";
        // Function i pairs with pParamList[i] and pFuncParamList[i], and commas go only between
        // descriptions. Two functions give the name, a line break, then A,B.
        for (int i = 0; i < vo.pFuncList.Count; i++)
        {
            FucDescVO fucVO = FucDescConf.instance.getFucDescVOByID(vo.pFuncList[i]);
            gemDesc.text += fucVO.GetReplaceDesc(vo.pParamList[i], vo.pFuncParamList[i]);
            if (i < vo.pFuncList.Count - 1)
            {
                gemDesc.text += ",";
            }
        }
    }
}
