/*
 * Fills one reward or resource row with an icon, a name and an amount. refreshView accepts an
 * AwardInfo, whose type picks the config proxy that supplies icon and name, or a string array of
 * length 2 (resource id and count) or 3 (icon id or path, name, value). Rows whose renderOrder is
 * even get a fully transparent background. The AwardInfo path uses the fields found in Start,
 * while the string-array path finds the same children again on each refresh.
 */
using UnityEngine;
using UnityEngine.UI;

using data;

public class ResourcePanelRender: ARender {
    private Image img;
    private Text nameTxt;
    private Text valueTxt;
    public ResourcePanelRender ()
        : base()
    {
    }
    private void Start()
    {
        img = transform.Find("Image").GetComponent<Image>();
        nameTxt = transform.Find("nameTxt").GetComponent<Text>();
        valueTxt = transform.Find("valueTxt").GetComponent<Text>();
    }
    protected override void refreshView()
    {
        if (data is data.AwardInfo)
        {
            // Every typed case loads strIcon and strName from its proxy's VO and shows the amount
            // as "x" + param, so param 500 shows "x500".
            var award = data as data.AwardInfo;
            switch (award.type)
            {
                case AwardType.AWARD_ARTICLE:
                    {
                        var item = EquipmentProxy.GetInstance.GetEquipmentVOByID(award.id);

                        img.sprite = TResources.loadSprite(item.strIcon, "png");
                        nameTxt.text = item.strName;
                        valueTxt.text = "x" + award.param;

                    }
                    break;

                case AwardType.AWARD_COREPARTS:
                    {
                        var item = ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(award.id);

                        img.sprite = TResources.loadSprite(item.strIcon, "png");
                        nameTxt.text = item.strName;
                        valueTxt.text = "x" + award.param;

                    }
                    break;

                case AwardType.AWARD_PARTS:
                    {
                        var item = ForgePartConfProxy.GetInstance.GetForgePartVOByID(award.id);

                        img.sprite = TResources.loadSprite(item.strIcon, "png");
                        nameTxt.text = item.strName;
                        valueTxt.text = "x" + award.param;

                    }
                    break;

                case AwardType.AWARD_MATERIAL:
                    {
                        var item = ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(award.id);

                        img.sprite = TResources.loadSprite(item.strIcon, "png");
                        nameTxt.text = item.strName;
                        valueTxt.text = "x" + award.param;

                    }
                    break;

                case AwardType.AWARD_GEM:
                    {
                        var item = ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(award.id);

                        img.sprite = TResources.loadSprite(item.strIcon, "png");
                        nameTxt.text = item.strName;
                        valueTxt.text = "x" + award.param;

                    }
                    break;

                case AwardType.AWARD_ITEM:
                    {
                        var item = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(award.id);

                        img.sprite = TResources.loadSprite(item.strIcon, "png");
                        nameTxt.text = item.strName;
                        valueTxt.text = "x" + award.param;

                    }
                    break;

                // These listed types and any other unlisted type share one path: AwardVO is built
                // from the award and supplies the icon and name.
                case AwardType.AWARD_UNION_POINT:
                case AwardType.AWARD_UNION_GIFT:
                case AwardType.AWARD_SCORE:
                case AwardType.AWARD_ARMY:
                case AwardType.AWARD_DEFENCE:
                case AwardType.AWARD_MISILLE:
                default:
                    {
                        var item = new AwardVO(award);

                        img.sprite = TResources.loadSprite(item.icon, "png");
                        nameTxt.text = item.name;
                        valueTxt.text = "x" + award.param;
                    }
                    break;
            }
        }

        if (data is string[])
        {
            // Length 2 is an id and a count; any length other than 2 or 3 leaves the row unchanged
            // apart from the background rule below.
            if ((data as string[]).Length == 2)
            {
                var idCount = new string[2];
                idCount =  data as string[];

                // The row for resource id "5" is hidden while academy technology 1990 is finished
                // and 1991 is not, but it is still filled below.
                if (AcademyService.instance.getTecFinished(1990)  && !AcademyService.instance.getTecFinished(1991) &&  idCount[0] == "5")
                {
                    transform.gameObject.SetActive(false);
                }

                // The id builds both the icon path and the name key: id "3" gives
                // "icon/resource/3" and "com@ResourceName3".
                this.GetTUI<Image>("Image").sprite = TResources.loadSprite("icon/resource/" + idCount[0], "png");
                transform.Find("nameTxt").GetComponent<Text>().text = LM.getText("com@ResourceName" + idCount[0]);
                transform.Find("valueTxt").GetComponent<Text>().text = idCount[1];
            }
            else if ((data as string[]).Length == 3)
            {
                var idCount = new string[3];
                idCount = data as string[];
                // A first entry of three characters or fewer is taken as a material id: "12" loads
                // "icon/forge/material/12", while a longer entry is loaded as a full path.
                var isid = idCount[0].Length <= 3;
                var imgName = isid?("icon/forge/material/" + idCount[0]):idCount[0];
                this.GetTUI<Image>("Image").sprite = TResources.loadSprite(imgName, "png");
                transform.Find("nameTxt").GetComponent<Text>().text = idCount[1];
                transform.Find("valueTxt").GetComponent<Text>().text = idCount[2];
            }
        }

        // Only even renderOrder values set alpha 0; odd rows keep their background colour
        // unchanged.
        if ((renderOrder % 2) == 0)
        {
            transform.GetComponent<Image>().color = new Color(1,1,1,0);

        }
    }


}
