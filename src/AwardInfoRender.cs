/*
 * Fills an award list row from its AwardInfo: an AwardVO supplies the icon sprite and the name,
 * and the count is shown with group separators. A row with no AwardInfo destroys itself.
 */
using UnityEngine;
using data;
using UnityEngine.UI;

public class AwardInfoRender : ARender 
{
    public Image IconImage;
    public Text NameText;
    public Text NumText;
    protected override void refreshView () 
    {
        AwardInfo info = this.data as AwardInfo;

        if (info != null)
        {
            AwardVO vo = new AwardVO(info);
            IconImage.sprite        = TResources.loadSprite(vo.icon , "png");
            NameText.text           = vo.name;
            NumText.text            = "x\t" + info.param.ToString("N0");
        }
        else
        {
            Destroy(this.gameObject);
        }
	}	
}
