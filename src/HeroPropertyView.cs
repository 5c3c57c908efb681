/*
 * Shows a hero's details panel, either for the logged-in user or for another user whose hero data
 * is requested from the server. Setting userID picks the data source: the logged-in user's hero
 * data is assigned at once, while any other ID sends a request whose reply comes back through
 * receiveCmdRspHeroInfo. Assigning heroInfo schedules refreshView a moment later, and refreshView
 * draws either selfHeroView or otherHeroView: name, level and experience bar, eight equipment
 * slots with gems and, for the own hero, an energy bar and a revive countdown. Start subscribes to
 * hero and equipment events, and each handler resets userID or heroInfo, which triggers a redraw;
 * OnDestroy removes the same nine listeners. Two coroutines tick once a second to keep the energy
 * and revive timers current.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using data;
using System;

public class HeroPropertyView : MonoBehaviour
{
    private Coroutine _cor;
    private Coroutine coroutine;
    /// <summary>
    /// Handle of the updateDeathProgress loop; selfHeroView starts it only while the hero's status
    /// is 2 and no loop is stored here.
    /// </summary>
    private Coroutine deadCoroutine;
    /// <summary>
    /// Sprite put on the empty image of slots 7 and 8 while the forge level is below the level
    /// needed for that slot.
    /// </summary>
    public Sprite lockSprite;
    /// <summary>
    /// Advanced data of the first type-24 building found, or a freshly constructed BuildAdvancedVO
    /// when there is none; only its level is read, to decide which slot images show lockSprite.
    /// </summary>
    private BuildAdvancedVO forgeAdvancedVO;
    /// <summary>
    /// hero_energy_recover divided by 3600, the amount regained per second if the recover value is
    /// an hourly amount; refreshENGSlider divides the missing energy by it to get the seconds left,
    /// e.g. recover 720 gives 0.2, and 30 missing energy gives 150.
    /// </summary>
    private float ENGRecoverSpeed;
    private int _userID;
    private DBHeroInfo _heroInfo;
    /// <summary>
    /// Loads the prefab from Resources, instantiates it and returns its HeroPropertyView; the
    /// caller is expected to call initView next to choose whose hero is shown.
    /// </summary>
    public static HeroPropertyView create()
    {
        var prefab = Resources.Load<GameObject>("ui/heroAndEquipment/"+"HeroPropertyView");
        var obj = Instantiate(prefab) as GameObject;
        return obj.GetComponent<HeroPropertyView>();
    }
    /// <summary>
    /// refreshView runs through a delayed Invoke, so Start has already cached ENGRecoverSpeed and
    /// subscribed to events by the time the first drawing happens, even when initView is called
    /// right after create.
    /// </summary>
    void Start()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"),"com@heroData");
        this.GetComponent<PreView>().isBack = true;
        this.ENGRecoverSpeed = LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy_recover / 3600f;
        // Every listener added here is removed in OnDestroy with the same event name and handler;
        // a new subscription needs a matching removal there.
        HeroService.GetInstance.AddEventListener("HERO_INFO_UPDATE",heroInfoChange);
        HeroService.GetInstance.AddEventListener("RSP_CMD_RSP_HERO_INFO_SUCCESS",receiveCmdRspHeroInfo);
        HeroService.GetInstance.AddEventListener("HERO_CHANGE_INFO_UPDATE",heroChangeInfoUpdate);
        HeroService.GetInstance.AddEventListener("UPDATE_TIME_LIMIT_EQUIPMENT",updateEquipmentRefreshView);
        HeroService.GetInstance.AddEventListener("HERO_REBORN",reciveHeroReborn);
        GemEquipmentService.instance.addEventListener("EQUIP_CHANGE_SUCCESS",equipmentChange);
        GemEquipmentService.instance.addEventListener("EQUIPMENT_CHANGE",equipmentChange);
        GemEquipmentSession.instance.addEventListener("UPDATE_HERO_PROPERTY_VIEW", equipmentChange);
        GemEquipmentService.instance.addEventListener("RSP_REMOVE_GEM_SUCCESS", removeGemSuccess);
    }

    /// <summary>
    /// pre becomes the view that PreView returns to; assigning userID then loads the hero data and
    /// triggers the first redraw.
    /// </summary>
    public void initView(int uid,GameObject pre = null)
    {
        transform.GetComponent<PreView>().preView = pre;
        this.userID = uid;
    }

    /// <summary>
    /// Besides storing the ID, the setter publishes it to HeroSession.heroPropertyUserID and starts
    /// loading data, so every assignment, even of the same ID, causes a reload and a redraw.
    /// </summary>
    private int userID
    {
        get
        {
            return _userID;
        }
        set
        {
            this._userID = value;
            HeroSession.instance.heroPropertyUserID = this._userID;
            // The own hero is taken straight from the login data; for any other user heroInfo
            // keeps its old value until the server reply arrives in receiveCmdRspHeroInfo.
            if (this._userID == LoginService.Instance.userID)
            {
                this.heroInfo = LoginService.Instance.loginInfo.home_user_data.hero_info;
            }
            else
            {
                reqCmdRspHeroInfo(this._userID);
            }
        }
    }

    /// <summary>
    /// Assigning a value does not redraw immediately; it schedules refreshView instead.
    /// </summary>
    private DBHeroInfo heroInfo
    {
        get
        {
            return this._heroInfo;
        }
        set
        {
            this._heroInfo = value;
            // Cancelling the pending call before scheduling a new one merges bursts into a single
            // redraw; for example, EQUIP_CHANGE_SUCCESS and EQUIPMENT_CHANGE arriving within 0.015
            // s lead to one refreshView, which uses the latest heroInfo.
            CancelInvoke("refreshView");
            Invoke("refreshView",0.015f);
        }
    }

    /// <summary>
    /// Looks up the level-table row for the current hero level on each access; it can be null, so
    /// every caller substitutes fallback values when it is.
    /// </summary>
    private HeroDataVO hdVO
    {
        get
        {
            return HeroDataProxy.instance.getHeroDataVOByHeroLevel(this.heroInfo.hero_level);
        }
    }

    /// <summary>
    /// Loops until refreshENGSlider stops it through the stored handle once energy is full, or
    /// until the object is destroyed.
    /// </summary>
    private IEnumerator updateProgress()
    {
        while (true)
        {
            refreshENGSlider();
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Loops until refreshDeathTimeSlider reaches the end time and stops it through deadCoroutine.
    /// </summary>
    private IEnumerator updateDeathProgress()
    {
        while (true)
        {
            refreshDeathTimeSlider();
            yield return new WaitForSeconds(1f);
        }
    }
    /// <summary>
    /// Chooses the layout by comparing the shown user with the logged-in user; the skill-point
    /// labels are updated afterwards, and that method itself does nothing for other users.
    /// </summary>
    private void refreshView()
    {
        if (LoginService.Instance.userID == this.userID)
        {
            selfHeroView();
        }
        else
        {
            otherHeroView();
        }
        updateSKillPoints();
    }
    /// <summary>
    /// Draws the logged-in user's hero: it starts the timers, then either shows the equipment and
    /// energy panels or, for status 1 or 2, the no-hero panel with a revive button, and finally
    /// fills in the name, level and energy in both cases.
    /// </summary>
    private void selfHeroView()
    {
        this.transform.Find("Panel/levelPanel/addEXPBtn").gameObject.SetActive(true);
       
        if (this.coroutine == null)
        {
            this.coroutine = StartCoroutine(updateProgress());
        }
        // The revive countdown runs only while the status is 2.
        if (this.deadCoroutine == null && this.heroInfo.status == 2)
        {
            this.deadCoroutine = StartCoroutine(updateDeathProgress());
        }

        int status = this.heroInfo.status;
        // Status values 1 and 2 both get the no-hero layout; any other value shows the hero with
        // equipment.
        if (status != 1 && status != 2)
        {
            this.transform.Find("Panel/bottomPanel/haveHeroPanel").gameObject.SetActive(true);
            this.transform.Find("Panel/bottomPanel/noHeroPanel").gameObject.SetActive(false);
            this.transform.Find("Panel/equipmentPanel").gameObject.SetActive(true);
            this.transform.Find("Panel/levelPanel/addEXPBtn").gameObject.SetActive(true);
            this.GetTUI<Image>("Panel/heroPanel/upImg").sprite = TResources.loadSprite("icon/hero/sprite/" + heroInfo.hero_id, "png");
            this.transform.Find("Panel/heroPanel/upImg").gameObject.SetActive(true);
            // All eight empty-slot images are switched on first; the loop over equipped items
            // below switches them off again for slots that hold an item, so slots emptied since
            // the last redraw show as empty.
            for (int i = 1; i <= 4; i++)
            {
                this.transform.Find("Panel/equipmentPanel/left/eq_" + i + "/emptyImg").gameObject.SetActive(true);
            }
            for (int i = 5; i <= 8; i++)
            {
                this.transform.Find("Panel/equipmentPanel/right/eq_" + i + "/emptyImg").gameObject.SetActive(true);
            }

            // The forge level decides which of slots 7 and 8 show the lock sprite; with no forge
            // building the default BuildAdvancedVO supplies the level.
            var forgeBuilding = BuildingService.instance.getBuildingListByType(24);

            if (forgeBuilding.Count <= 0)
            {
                forgeAdvancedVO = new BuildAdvancedVO();
            }
            else
            {
                forgeAdvancedVO = forgeBuilding[0].advancedVO;
            }


            // Slot 7 needs forge level 16 and slot 8 needs level 21; for example, level 18 puts
            // the lock sprite on slot 8 only, and level 10 puts it on both.
            if (forgeAdvancedVO.level < 16)
            {
                this.transform.Find("Panel/equipmentPanel/right/eq_7/emptyImg").GetComponent<Image>().sprite = lockSprite;
            }
            if (forgeAdvancedVO.level < 21)
            {
                this.transform.Find("Panel/equipmentPanel/right/eq_8/emptyImg").GetComponent<Image>().sprite = lockSprite;
            }

            if (this.heroInfo.equip_list_.Count > 0)
            {
                foreach (DBHeroEquipItem equipItem in this.heroInfo.equip_list_)
                {
                    // Details of the owned item, looked up by the item's art_tab, supply the frame
                    // level, the icon and the embedded gems.
                    EquipmentAdvancedVO equipmentAdvancedVO = EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOByTabID(equipItem.art_tab);
                        
                    // Positions 1 to 4 sit under the left column and 5 to 8 under the right; the
                    // two branches below do the same work on different paths.
                    if (equipItem.pos < 5)
                    {
                        this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/emptyImg").gameObject.SetActive(false);
                        this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/Panel").GetComponent<Image>().sprite = TResources.loadSprite("icon/forge/level/" + equipmentAdvancedVO.pArticleInfo.art_level, "png");
                        this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/Panel/Img").GetComponent<Image>().sprite = TResources.loadSprite(equipmentAdvancedVO.pEquipmentVO.strIcon, "png");

                        // The four gem images are first disabled, then only the positions listed
                        // in embed_gem_info are filled and enabled; for example, gems at positions
                        // 1 and 3 leave Panel_2 and Panel_4 hidden.
                        if (equipmentAdvancedVO.pArticleInfo.embed_gem_info.Count > 0)
                        {
                            this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/starPanel").gameObject.SetActive(true);
                            this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/starPanel/Panel_1").GetComponent<Image>().enabled = false;
                            this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/starPanel/Panel_2").GetComponent<Image>().enabled = false;
                            this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/starPanel/Panel_3").GetComponent<Image>().enabled = false;
                            this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/starPanel/Panel_4").GetComponent<Image>().enabled = false;

                            foreach (var item in equipmentAdvancedVO.pArticleInfo.embed_gem_info)
                            {
                                var gem_icon = TResources.loadSprite(ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(item.gem_id).strIcon, "png");
                                this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/starPanel/Panel_" + item.gem_pos).GetComponent<Image>().sprite = gem_icon;
                                // White is reset on each drawn gem image so the sprite is shown
                                // with its own colours.
                                this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/starPanel/Panel_" + item.gem_pos).GetComponent<Image>().color = new Color(1f, 1f, 1f);
                                this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/starPanel/Panel_" + item.gem_pos).gameObject.SetActive(true);
                                this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/starPanel/Panel_" + item.gem_pos).GetComponent<Image>().enabled = true;
                            }
                        }
                        else
                        {
                            this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/starPanel").gameObject.SetActive(false);
                        }


                        // A positive art_valid_time shows the lock image over the item; zero or
                        // less hides it, because the same slot object is reused across redraws.
                        if (equipmentAdvancedVO.pArticleInfo.art_valid_time > 0)
                        {
                            this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/Panel/lockImg").gameObject.SetActive(true);
                        }
                        else
                        {
                            this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/Panel/lockImg").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/emptyImg").gameObject.SetActive(false);
                        this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/Panel").GetComponent<Image>().sprite = TResources.loadSprite("icon/forge/level/" + equipmentAdvancedVO.pArticleInfo.art_level, "png");
                        this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/Panel/Img").GetComponent<Image>().sprite = TResources.loadSprite(equipmentAdvancedVO.pEquipmentVO.strIcon, "png");

                        // Same gem handling as the left column: disable all four gem images, then
                        // show only the positions the item carries.
                        if (equipmentAdvancedVO.pArticleInfo.embed_gem_info.Count > 0)
                        {
                            this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/starPanel").gameObject.SetActive(true);
                            this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/starPanel/Panel_1").GetComponent<Image>().enabled = false;
                            this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/starPanel/Panel_2").GetComponent<Image>().enabled = false;
                            this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/starPanel/Panel_3").GetComponent<Image>().enabled = false;
                            this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/starPanel/Panel_4").GetComponent<Image>().enabled = false;

                            foreach (var item in equipmentAdvancedVO.pArticleInfo.embed_gem_info)
                            {
                                var gem_icon = TResources.loadSprite(ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(item.gem_id).strIcon, "png");
                                this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/starPanel/Panel_" + item.gem_pos).GetComponent<Image>().sprite = gem_icon;
                                this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/starPanel/Panel_" + item.gem_pos).GetComponent<Image>().color = new Color(1f, 1f, 1f);
                                this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/starPanel/Panel_" + item.gem_pos).gameObject.SetActive(true);
                                this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/starPanel/Panel_" + item.gem_pos).GetComponent<Image>().enabled = true;
                            }
                        }
                        else
                        {
                            this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/starPanel").gameObject.SetActive(false);
                        }


                        if (equipmentAdvancedVO.pArticleInfo.art_valid_time > 0)
                        {
                            this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/Panel/lockImg").gameObject.SetActive(true);
                        }
                        else
                        {
                            this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/Panel/lockImg").gameObject.SetActive(false);
                        }
                    }
                }
                // Slots with no equipped item have their gem panel hidden, so gems drawn earlier
                // for an item that has since been removed do not stay on screen.
                for (int i = 1; i <= 8; i++)
                {
                    if (this.heroInfo.equip_list_.FindIndex(0, p => p.pos == i) >= 0)
                    {
                        continue;
                    }
                    if(i < 5)
                    {
                        this.transform.Find("Panel/equipmentPanel/left/eq_" + i + "/starPanel").gameObject.SetActive(false);
                    }
                    else
                    {
                        this.transform.Find("Panel/equipmentPanel/right/eq_" + i + "/starPanel").gameObject.SetActive(false);
                    }
                }
            }
     
            else
            {
                // With nothing equipped every slot's gem panel is hidden.
                for(int i = 1; i <= 8; i++)
                {
                    if (i < 5)
                    {
                        this.transform.Find("Panel/equipmentPanel/left/eq_" + i + "/starPanel").gameObject.SetActive(false);
                    }
                    else
                    {
                        this.transform.Find("Panel/equipmentPanel/right/eq_" + i + "/starPanel").gameObject.SetActive(false);
                    }
                }
            }
           
            // Slots that have no item in the logged-in user's equip list get the level-1 frame
            // sprite on both the frame and the icon image, and their lock image hidden, replacing
            // whatever an earlier item left there.
            for (int i = 1; i < 9; i+=1)
            {
                if (i < 5)
                {
                    DBHeroEquipItem slotItem = LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Find(p => p.pos == i);
                    if (slotItem != null)
                    {
                        continue;
                    }
                    this.transform.Find("Panel/equipmentPanel/left/eq_" + i + "/Panel").GetComponent<Image>().sprite = TResources.loadSprite("icon/forge/level/" + 1, "png");
                    this.transform.Find("Panel/equipmentPanel/left/eq_" + i + "/Panel/Img").GetComponent<Image>().sprite = TResources.loadSprite("icon/forge/level/" + 1, "png");
                    this.transform.Find("Panel/equipmentPanel/left/eq_" + i + "/Panel/lockImg").gameObject.SetActive(false);
                }
                else
                {
                    DBHeroEquipItem slotItem = LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Find(p => p.pos == i);
                    if (slotItem != null)
                    {
                        continue;
                    }
                    this.transform.Find("Panel/equipmentPanel/right/eq_" + i + "/Panel").GetComponent<Image>().sprite = TResources.loadSprite("icon/forge/level/" + 1, "png");
                    this.transform.Find("Panel/equipmentPanel/right/eq_" + i + "/Panel/Img").GetComponent<Image>().sprite = TResources.loadSprite("icon/forge/level/" + 1, "png");
                    this.transform.Find("Panel/equipmentPanel/right/eq_" + i + "/Panel/lockImg").gameObject.SetActive(false);
                }
            }
        }
        else
        {
            this.transform.Find("Panel/bottomPanel/haveHeroPanel").gameObject.SetActive(false);
            this.transform.Find("Panel/bottomPanel/noHeroPanel").gameObject.SetActive(true);
            this.transform.Find("Panel/equipmentPanel").gameObject.SetActive(false);
            this.transform.Find("Panel/levelPanel/addEXPBtn").gameObject.SetActive(false);

            this.GetTUI<Image>("Panel/heroPanel/upImg").sprite = TResources.loadSprite("icon/hero/sprite/" + heroInfo.hero_id, "png");
            this.transform.Find("Panel/heroPanel/upImg").gameObject.SetActive(true);

            // When the level row is missing, 1 second stands in for the kill time.
            int deathTime = this.hdVO != null ? this.hdVO.killtime : 1;
            // The revive button is enabled only while status_time plus the kill time is still
            // ahead of the server time; for example, status_time 1000, kill time 600 and server
            // time 1500 give 1600 > 1500, so it is enabled, and from server time 1600 on it is
            // disabled.
            if ((int)this.heroInfo.status_time + deathTime <= LoginService.Instance.serverTime)
            {
                this.GetTUI<Button>("Panel/bottomPanel/noHeroPanel/btnPanel/reliveBtn").interactable = false;
            }
            else
            {
                this.GetTUI<Button>("Panel/bottomPanel/noHeroPanel/btnPanel/reliveBtn").interactable = true;
            }
        }
        
        this.GetTUI<Text>("Panel/namePanel/Text").text = heroInfo.hero_name;
        // Below level 50 the bar shows experience within the current level: hero_exp minus the
        // row's totalEXP, out of needEXP. For example, hero_exp 1250, totalEXP 1000 and needEXP
        // 500 show 250 / 500 at 0.5; with no level row it shows 0 / 1.
        if (heroInfo.hero_level < 50)
        {
            int nowEXP = this.hdVO != null ? this.heroInfo.hero_exp - this.hdVO.totalEXP : 0;
            this.GetTUI<Text>("Panel/levelPanel/Image/Text").text = heroInfo.hero_level.ToString();
            int totalEXP = this.hdVO != null ? this.hdVO.needEXP : 1;
            float progress = nowEXP / (float)totalEXP;
            this.GetTUI<Slider>("Panel/levelPanel/Slider").value = progress;
            this.GetTUI<Text>("Panel/levelPanel/Slider/Text").text = nowEXP.ToString("N0") + " / " + totalEXP.ToString("N0");
        }
        else
        {
            this.GetTUI<Text>("Panel/levelPanel/Image/Text").text = "50";
            this.GetTUI<Slider>("Panel/levelPanel/Slider").value = 1f;
            this.GetTUI<Text>("Panel/levelPanel/Slider/Text").text = LM.getText("com@maxLevelTxt");
            this.transform.Find("Panel/levelPanel/addEXPBtn").GetComponent<Button>().interactable = false;
        }

        // Drawing the energy bar now avoids waiting up to a second for the next tick of
        // updateProgress.
        refreshENGSlider();     
    }

    /// <summary>
    /// Draws another user's hero read-only: the bottom panels and the add-experience button are
    /// hidden, the gem panels of slots 1 to 6 are hidden, and equipment sprites come from
    /// configuration tables by item ID instead of from owned-item data.
    /// </summary>
    private void otherHeroView()
    {
        int status = this.heroInfo.status;
        this.transform.Find("Panel/bottomPanel/haveHeroPanel").gameObject.SetActive(false);
        this.transform.Find("Panel/bottomPanel/noHeroPanel").gameObject.SetActive(false);
        this.transform.Find("Panel/levelPanel/addEXPBtn").gameObject.SetActive(false);
        this.transform.Find("Panel/equipmentPanel/left/eq_1/starPanel").gameObject.SetActive(false);
        this.transform.Find("Panel/equipmentPanel/left/eq_2/starPanel").gameObject.SetActive(false);
        this.transform.Find("Panel/equipmentPanel/left/eq_3/starPanel").gameObject.SetActive(false);
        this.transform.Find("Panel/equipmentPanel/left/eq_4/starPanel").gameObject.SetActive(false);
        this.transform.Find("Panel/equipmentPanel/right/eq_5/starPanel").gameObject.SetActive(false);
        this.transform.Find("Panel/equipmentPanel/right/eq_6/starPanel").gameObject.SetActive(false);
        this.GetTUI<Text>("Panel/namePanel/Text").text = heroInfo.hero_name;

        if (heroInfo.hero_level < 50)
        {
            // Unlike the self view, a missing level row subtracts 1 from hero_exp rather than
            // using 0; for example, hero_exp 40 then shows 39 / 1.
            var tEXP = this.hdVO != null ? this.hdVO.totalEXP : 1;
            int nowEXP =  this.heroInfo.hero_exp - tEXP;
            this.GetTUI<Text>("Panel/levelPanel/Image/Text").text = heroInfo.hero_level.ToString();
            int totalEXP = this.hdVO != null ? this.hdVO.needEXP : 1;
            float progress = nowEXP / (float)totalEXP;
            this.GetTUI<Slider>("Panel/levelPanel/Slider").value = progress;
            this.GetTUI<Text>("Panel/levelPanel/Slider/Text").text = nowEXP.ToString("N0") + " / " + totalEXP.ToString("N0");
        }
        else
        {
            this.GetTUI<Text>("Panel/levelPanel/Image/Text").text = "50";
            this.GetTUI<Slider>("Panel/levelPanel/Slider").value = 1f;
            this.GetTUI<Text>("Panel/levelPanel/Slider/Text").text = LM.getText("com@maxLevelTxt");
            this.transform.Find("Panel/levelPanel/addEXPBtn").GetComponent<Button>().interactable = false;
        }

        // Status 1 and statuses other than 1 or 2 draw the same equipment; status 2 hides the
        // equipment panel and shows only the portrait.
        if (status != 1 && status != 2)
        {
            this.transform.Find("Panel/equipmentPanel").gameObject.SetActive(true);
            this.GetTUI<Image>("Panel/heroPanel/upImg").sprite = TResources.loadSprite("icon/hero/sprite/" + heroInfo.hero_id, "png");
            this.transform.Find("Panel/heroPanel/upImg").gameObject.SetActive(true);

            if (this.heroInfo.equip_list_.Count > 0)
            {
                foreach (DBHeroEquipItem equipItem in this.heroInfo.equip_list_)
                {
                    Sprite levelSprite;
                    Sprite iconSprite;
                    // An item of type 2 is looked up as an EquipmentVO; every other type is looked
                    // up as a ForgeCoreVO, and both supply the level frame and the icon sprite.
                    if (equipItem.type == 2)
                    {
                        EquipmentVO equipmentVO = EquipmentProxy.GetInstance.GetEquipmentVOByID(equipItem.id);
                        levelSprite = TResources.loadSprite(equipmentVO.strLevelIcon, "png");
                        iconSprite = TResources.loadSprite(equipmentVO.strIcon, "png");
                    }
                    else
                    {
                        ForgeCoreVO forgeCoreVO = ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(equipItem.id);
                        levelSprite = TResources.loadSprite(forgeCoreVO.strLevelIcon, "png");
                        iconSprite = TResources.loadSprite(forgeCoreVO.strIcon, "png");
                    }
                    if (equipItem.pos < 5)
                    {
                        this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/emptyImg").gameObject.SetActive(false);
                        this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/Panel").GetComponent<Image>().sprite = levelSprite;
                        this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/Panel/Img").GetComponent<Image>().sprite = iconSprite;
                    }
                    else
                    {
                        this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/emptyImg").gameObject.SetActive(false);
                        this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/Panel").GetComponent<Image>().sprite = levelSprite;
                        this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/Panel/Img").GetComponent<Image>().sprite = iconSprite;
                    }
                }
            }

        }
        else if (status == 1)
        {
            this.transform.Find("Panel/equipmentPanel").gameObject.SetActive(true);
            this.GetTUI<Image>("Panel/heroPanel/upImg").sprite = TResources.loadSprite("icon/hero/sprite/" + heroInfo.hero_id, "png");
            this.transform.Find("Panel/heroPanel/upImg").gameObject.SetActive(true);

            if (this.heroInfo.equip_list_.Count > 0)
            {
                foreach (DBHeroEquipItem equipItem in this.heroInfo.equip_list_)
                {
                    Sprite levelSprite;
                    Sprite iconSprite;
                    if (equipItem.type == 2)
                    {
                        EquipmentVO equipmentVO = EquipmentProxy.GetInstance.GetEquipmentVOByID(equipItem.id);
                        levelSprite = TResources.loadSprite(equipmentVO.strLevelIcon, "png");
                        iconSprite = TResources.loadSprite(equipmentVO.strIcon, "png");
                    }
                    else
                    {
                        ForgeCoreVO forgeCoreVO = ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(equipItem.id);
                        levelSprite = TResources.loadSprite(forgeCoreVO.strLevelIcon, "png");
                        iconSprite = TResources.loadSprite(forgeCoreVO.strIcon, "png");
                    }
                    if (equipItem.pos < 5)
                    {
                        this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/emptyImg").gameObject.SetActive(false);
                        this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/Panel").GetComponent<Image>().sprite = levelSprite;
                        this.transform.Find("Panel/equipmentPanel/left/eq_" + equipItem.pos + "/Panel/Img").GetComponent<Image>().sprite = iconSprite;
                    }
                    else
                    {
                        this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/emptyImg").gameObject.SetActive(false);
                        this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/Panel").GetComponent<Image>().sprite = levelSprite;
                        this.transform.Find("Panel/equipmentPanel/right/eq_" + equipItem.pos + "/Panel/Img").GetComponent<Image>().sprite = iconSprite;
                    }
                }
            }
        }
        else if (status == 2)
        {
            this.transform.Find("Panel/equipmentPanel").gameObject.SetActive(false);
            this.GetTUI<Image>("Panel/heroPanel/upImg").sprite = TResources.loadSprite("icon/hero/sprite/" + heroInfo.hero_id, "png");
            this.transform.Find("Panel/heroPanel/upImg").gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Reads the current energy and maximum from the login data on each call, so it reflects
    /// updates without heroInfo being reassigned.
    /// </summary>
    private void refreshENGSlider()
    {
        HeroChangeInfo hci = LoginService.Instance.loginInfo.home_user_data.hero_change_info;
        // Once energy reaches the maximum while the loop runs, the loop is stopped and cleared, so
        // heroChangeInfoUpdate can start it again after energy is spent; the bar is then pinned to
        // full with max / max.
        if (LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy >= LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy_max && coroutine != null)
        {
            StopCoroutine(coroutine);
            coroutine = null;
            this.transform.Find("Panel/bottomPanel/haveHeroPanel/fatiguePanel/Slider/timeTxt").gameObject.SetActive(false);
            this.GetTUI<Text>("Panel/bottomPanel/haveHeroPanel/fatiguePanel/Slider/numTxt").text = hci.hero_energy_max.ToString("N0") + " / " + hci.hero_energy_max.ToString("N0");
            this.GetTUI<Slider>("Panel/bottomPanel/haveHeroPanel/fatiguePanel/Slider").value = 1f;

        }
        else
        {
            // Otherwise the bar shows energy over maximum, e.g. 70 of 100 gives 0.7 and the text
            // "70 / 100".
            float progress = hci.hero_energy / (float)hci.hero_energy_max;
            this.GetTUI<Slider>("Panel/bottomPanel/haveHeroPanel/fatiguePanel/Slider").value = progress;
            this.GetTUI<Text>("Panel/bottomPanel/haveHeroPanel/fatiguePanel/Slider/numTxt").text = hci.hero_energy.ToString("N0") + " / " + hci.hero_energy_max.ToString("N0");
            // Seconds until full are the missing energy divided by the per-second rate, truncated;
            // for example, 30 missing at 0.2 per second gives 150.
            int time = (int)(((float)hci.hero_energy_max - (float)LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy) / ENGRecoverSpeed);
            // The countdown is shown only when more than 1 point is missing; at 1 point or less
            // the time text is hidden.
            if (hci.hero_energy_max - LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy > 1)
            {
                this.transform.Find("Panel/bottomPanel/haveHeroPanel/fatiguePanel/Slider/timeTxt").gameObject.SetActive(true);
                this.GetTUI<Text>("Panel/bottomPanel/haveHeroPanel/fatiguePanel/Slider/timeTxt").text = DateUtil.getTimeStr(time);
            }
            else
            {
                this.transform.Find("Panel/bottomPanel/haveHeroPanel/fatiguePanel/Slider/timeTxt").gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Progress is elapsed time since status_time divided by the kill time, with 1 second used when
    /// the level row is missing; for example, start 1000, kill time 600 and server time 1300 show
    /// 0.5 with 300 seconds left.
    /// </summary>
    private void refreshDeathTimeSlider()
    {
        int deathTimeStart = (int)heroInfo.status_time;
        int deathTime = this.hdVO != null ? this.hdVO.killtime : 1;
        int totalDeathTime = deathTime;
        int currentDeathTime = LoginService.Instance.serverTime - deathTimeStart;
        int endTime = deathTimeStart + totalDeathTime;
        // At or after the end time the loop is stopped, the bar is pinned full with a zero time
        // and the revive button is disabled.
        if (LoginService.Instance.serverTime >= endTime)
        {
            if (this.deadCoroutine != null)
            {
                StopCoroutine(this.deadCoroutine);
            }
           
            this.GetTUI<Slider>("Panel/bottomPanel/noHeroPanel/timePanel/Slider").value = 1f;
            this.GetTUI<Text>("Panel/bottomPanel/noHeroPanel/timePanel/Slider/timeTxt").text = "00:00:00";

            this.GetTUI<Button>("Panel/bottomPanel/noHeroPanel/btnPanel/reliveBtn").interactable = false;
        }
        else
        {
            float progress = currentDeathTime / (float)totalDeathTime;
            this.GetTUI<Slider>("Panel/bottomPanel/noHeroPanel/timePanel/Slider").value = progress;
            int time = endTime - LoginService.Instance.serverTime;
            this.GetTUI<Text>("Panel/bottomPanel/noHeroPanel/timePanel/Slider/timeTxt").text = DateUtil.getTimeStr(time);
        }
    }
    /// <summary>
    /// The reply arrives as the RSP_CMD_RSP_HERO_INFO_SUCCESS event handled by
    /// receiveCmdRspHeroInfo.
    /// </summary>
    private void reqCmdRspHeroInfo(int userID)
    {
        HeroService.GetInstance.reqHeroPropertyOrPlayerDetails(userID);
    }

    /// <summary>
    /// The event is shared by every listener, so replies for a user other than the one currently
    /// shown are ignored; a matching reply is assigned to heroInfo, which schedules the redraw.
    /// </summary>
    private void receiveCmdRspHeroInfo(TEvent e)
    {
        CmdRspHeroInfo res = e.data as CmdRspHeroInfo;
        if (res.user != this.userID)
        {
            return;
        }
        this.heroInfo = res.hero_info;
    }

    /// <summary>
    /// Reassigns the logged-in user's hero data so the view redraws with current equipment data.
    /// </summary>
    private void updateEquipmentRefreshView(TEvent e)
    {
        this.heroInfo = LoginService.Instance.loginInfo.home_user_data.hero_info;
    }

    /// <summary>
    /// Switches the view back to the logged-in user, which reloads and redraws, and updates the
    /// skill-point labels right away without waiting for the delayed redraw.
    /// </summary>
    private void heroInfoChange(TEvent e)
    {		
        this.userID = LoginService.Instance.userID;
        updateSKillPoints();
    }
	
	/// <summary>
	/// Shows unspent points as total minus used, separately for fight and work skills; for example,
	/// 10 total and 3 used show 7. Other users' views are left untouched.
	/// </summary>
	private void updateSKillPoints()
	{
		if (LoginService.Instance.userID != this.userID)
        {
            return;
        }
		this.GetTText("Panel/bottomPanel/haveHeroPanel/BtnPanel/skillBtn/fightSkillTxt").text = LM.getText("com@heroSkill_fight:", (HeroService.GetInstance.heroInfo.fight_total_skill - HeroService.GetInstance.heroInfo.fight_use_skill).ToString());
		this.GetTText("Panel/bottomPanel/haveHeroPanel/BtnPanel/skillBtn/workSkillTxt").text = LM.getText("com@heroSkill_work:", (HeroService.GetInstance.heroInfo.work_total_skill - HeroService.GetInstance.heroInfo.work_use_skill).ToString());
	}
    /// <summary>
    /// Recomputes the per-second energy rate because the recover value may have changed, and
    /// restarts the energy loop if an earlier full-energy stop cleared it, but only in the own
    /// view.
    /// </summary>
    private void heroChangeInfoUpdate(TEvent e)
    {
        this.ENGRecoverSpeed = LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy_recover / 3600f;
        if (this.coroutine == null && LoginService.Instance.userID == this.userID)
        {
            this.coroutine = StartCoroutine(updateProgress());
        }
        this.refreshENGSlider();
    }

    /// <summary>
    /// Handles three equipment events; reassigning the logged-in user's ID reloads that user's hero
    /// data and redraws.
    /// </summary>
    private void equipmentChange(TEvent e)
    {
        this.userID = LoginService.Instance.userID;
    }

    /// <summary>
    /// After a revive the view reloads the own hero, which redraws it with the new status.
    /// </summary>
    void reciveHeroReborn(TEvent obj)
    {
            this.userID = LoginService.Instance.userID;
    }

    public void heroBuffBtn()
    {
        HeroBuffInfoView.create().initView(null, null);
    }

    /// <summary>
    /// The skill tree view returns to this view's root object when it is closed.
    /// </summary>
    public void heroSkillBtn()
    {
        HeroSkillTreeView.create().GetComponent<PreView>().preView = this.transform.root.gameObject;
    }


    /// <summary>
    /// Revive cost is hero_exp divided by 420 and truncated, reduced by an information-centre
    /// saving when a type-25 building exists. For example, 42000 exp with no building costs 100;
    /// with expSave 2500 the factor is 1 − 0.25 = 0.75, so 31500 / 420 = 75.
    /// </summary>
    public void reviveHero()
    {
        // Calculate cash to need.
        var infocenter_building = BuildingService.instance.getBuildingListByType(25);

        float save_factor = 0f;
        int cash = 0;
        if (infocenter_building.Count <= 0)
        {
            cash = (int)(this.heroInfo.hero_exp / 420f);
        }
        else
        {
            var infocenter = BuildingService.instance.getBuildingListByType(25)[0];
            // expSave is read as parts per 10000, so 2500 means a quarter of the experience does
            // not count toward the cost.
            save_factor = InfoCenterProxy.instance.getInfoCenterVOByBuildID(infocenter.advancedVO.id).expSave;
            save_factor /= 10000f;
            save_factor = 1 - save_factor;
            var need_exp = this.heroInfo.hero_exp * save_factor;
            cash = (int)(need_exp / 420f);
        }
        
        string text = LM.getText("com@reviveHeroNeedCash") + cash;
        // The cost is passed as the alert's data object so confirmRevive receives the same amount
        // that was shown.
        Alert.Show(text, confirmRevive , null, cash, LM.getText("com@yes"), LM.getText("com@no"));
    }

    /// <summary>
    /// Unboxes the cost handed over by the alert; when CheckCashAndGoShop returns false no revive
    /// request is sent, otherwise the request goes out with that cost and the HERO_REBORN event
    /// later reloads the view.
    /// </summary>
    private void confirmRevive(object obj)
    {
        var cash = (int)obj;
        if (!HandleOpenShopCommand.CheckCashAndGoShop(cash, gameObject))
            return;
        HeroService.GetInstance.reqRebornHero(cash);
    }

    public void buyHero()
    {
        ChooseHeroView.create();
    }

    /// <summary>
    /// Flag 1 opens the experience view and flag 2 the energy view, each returning to this object;
    /// any other flag does nothing.
    /// </summary>
    public void addEXPorENG(int flag)  //活力值类型(1:经验,2:活力)
    {
        switch (flag)
        {
            case 1:
                AddHeroEnergyOrExpView view = AddHeroEnergyOrExpView.create();
                view.type = HeroEnergyOrExpType.EXP;
                view.GetComponent<PreView>().preView = this.gameObject;
                break;
            case 2:
                // When energy is already at the maximum, an alert is shown instead of opening the
                // view.
                if (HeroService.GetInstance.heroInfo.energy >= LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy_max)
                {
                    Alert.Show(null, LM.getText("com@energyFull"), null, string.Empty);
                    break;
                }
                AddHeroEnergyOrExpView view1 = AddHeroEnergyOrExpView.create();
                view1.type = HeroEnergyOrExpType.ENERGY;
                view1.GetComponent<PreView>().preView = this.gameObject;
                break;
        }
    }
    /// <summary>
    /// After a gem is removed, the own hero is reloaded and redrawn.
    /// </summary>
    private void removeGemSuccess(TEvent e)
    {
        this.userID = LoginService.Instance.userID;
    }
    /// <summary>
    /// Removes all nine listeners added in Start, each with the same event name and handler, so a
    /// destroyed view stops receiving these events.
    /// </summary>
    private void OnDestroy()
    {
        HeroService.GetInstance.RemoveEventListener("HERO_INFO_UPDATE", heroInfoChange);
		HeroService.GetInstance.RemoveEventListener("RSP_CMD_RSP_HERO_INFO_SUCCESS",receiveCmdRspHeroInfo);
		HeroService.GetInstance.RemoveEventListener("HERO_CHANGE_INFO_UPDATE",heroChangeInfoUpdate);
        HeroService.GetInstance.RemoveEventListener("UPDATE_TIME_LIMIT_EQUIPMENT", updateEquipmentRefreshView);
        HeroService.GetInstance.RemoveEventListener("HERO_REBORN", reciveHeroReborn);
        GemEquipmentService.instance.removeEventListener("EQUIP_CHANGE_SUCCESS",equipmentChange);
        GemEquipmentSession.instance.removeEventListener("UPDATE_HERO_PROPERTY_VIEW", equipmentChange);
        GemEquipmentService.instance.removeEventListener("EQUIPMENT_CHANGE", equipmentChange);
        GemEquipmentService.instance.removeEventListener("RSP_REMOVE_GEM_SUCCESS", removeGemSuccess);
    }
}
