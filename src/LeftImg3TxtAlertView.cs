/*
 * Popup created from a prefab under Resources, showing a title, a subtitle, an icon over a
 * background and a detail text. initView stores the values and applies them through refreshView
 * 0.015 seconds later. Cancelling first means repeated initView calls in that window show only the
 * last values. closeBtn marks a PreView root as going back, destroys any extra objects handed in,
 * then destroys the whole root object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class LeftImg3TxtAlertView : MonoBehaviour
{
    private List<GameObject> gObjectList;
    public static LeftImg3TxtAlertView create()
    {
        GameObject go;
        // The prefab must carry this component, because the returned reference comes from the new
        // instance.
        go = Resources.Load("ui/heroAndEquipment/LeftImg3TxtAlertView") as GameObject;
        GameObject newBox = Instantiate(go) as GameObject;

        return newBox.GetComponent<LeftImg3TxtAlertView>();
    }
    private string title1;
    private string title2;
    private Sprite sprite;
    private Sprite spriteBG;
    private string detial;
    public void initView(string t1, string t2, Sprite img, Sprite imgBG, string de,GameObject pre = null,List<GameObject> needtodeList = null)
    {
        title1 = t1;
        title2 = t2;
        sprite = img;
        spriteBG = imgBG;
        detial = de;
 
        gObjectList = needtodeList;
        CancelInvoke("refreshView");
        Invoke("refreshView", 0.015f);

     
    }
    void Start()
    {



    }
    void refreshView()
    {
        this.GetTUI<Text>("Panel/title/titleTxt").text = title1;
        this.GetTUI<Text>("Panel/txtPanel/Text").text = title2;
        this.GetTUI<Image>("Panel/ImgAndDetailPanel/ImgPanel").sprite = spriteBG;
        this.GetTUI<Image>("Panel/ImgAndDetailPanel/ImgPanel/Image").sprite = sprite;
        this.GetTUI<Text>("Panel/ImgAndDetailPanel/TxtPanel/Text").text = detial;
    }
    public void closeBtn()
    {
        if (transform.root.GetComponent<PreView>() != null)
        {
            transform.root.GetComponent<PreView>().isBack = true;
        }
        if (gObjectList != null)
        {
            for (int i = 0; i < gObjectList.Count; i++)
            {
                // Only the objects passed in at init are destroyed, before the popup's own root.
                Destroy(gObjectList[i]);
            }
        }
        Destroy(transform.root.gameObject);
    }
}
