/*
 * List row for an AwardVO that shows its icon sprite and its "name xcount" description.
 */
using UnityEngine;
using UnityEngine.UI;

public class AwardRender : ARender
{
    public AwardRender()
    {
    }
    protected override void refreshView()
    {
        AwardVO vo = this.data as AwardVO;
        transform.Find("icon").GetComponent<Image>().sprite = TResources.loadSprite(vo.icon, "png");
        transform.Find("Text").GetComponent<Text>().text = vo.awardDesc;
    }
}
