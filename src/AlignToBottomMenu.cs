/*
 * Sets this RectTransform's bottom offset to the height of the bottom menu's "bottomView", once at
 * Start, keeping the horizontal offset.
 */
using UnityEngine;

public class AlignToBottomMenu : MonoBehaviour {
    void Start()
    {
        var bottomMenu = BottomMenuView.instance.transform.Find("bottomView").GetComponent<RectTransform>();

        var offsetMin = GetComponent<RectTransform>().offsetMin;
        offsetMin.y = bottomMenu.sizeDelta.y;
        GetComponent<RectTransform>().offsetMin = offsetMin;
    }
}
