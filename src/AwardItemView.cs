/*
 * Pops up a single reward notice: show instantiates the AwardItemView prefab and stores the item
 * id, count and title. Start later fills the panel from the item config.
 */
using global::data;
using UnityEngine;
using UnityEngine.UI;

public class AwardItemView : MonoBehaviour
{
    public int itemID;
    public string title;
    public int num;

    public AwardItemView()
    {
    }

    /// <summary>
    /// Fields are assigned right after Instantiate. This works because Unity calls Start later,
    /// before the instance's first frame, not inside Instantiate.
    /// </summary>
    public static void show(int itemID, int num, string title)
    {

        GameObject oRole = Resources.Load<GameObject>("ui/AwardItemView"); //读取预设
        GameObject oBag = Instantiate(oRole) as GameObject;
        AwardItemView itemview = oBag.GetComponent<AwardItemView>();
        itemview.itemID = itemID;
        itemview.title = title;
        itemview.num = num;
    }

    private void Start()
    {
        ItemVO itemvo = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(itemID);
        transform.Find("Panel/titleTxt").GetComponent<Text>().text = title;
        // Label reads as the item name, two spaces, then the count.
        transform.Find("Panel/numTxt").GetComponent<Text>().text = itemvo.strName + "  " + num + "";
        transform.Find("Panel/Image").GetComponent<Image>().sprite = TResources.loadSprite(itemvo.strIcon, "png");
    }

    public void close()
    {
        Destroy(gameObject);
    }
}
