/*
 * Popup for the prize box. While the wait runs it shows a closed box and an mm:ss countdown; once
 * the wait ends it shows an open box with the gift's icon and name and lets the player claim it.
 * create instantiates the prefab, and Start loads the reward data from the login info. The data
 * setter schedules refreshView, which chooses between inTime and outTime. The countdown coroutine
 * switches to outTime on its own when it reaches zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PrizeDialogView : MonoBehaviour
{
    public Sprite boxSprite;
    public Sprite boxOpenSprite;

    private data.DBReward _data;
    private Coroutine _cor;

    /// <summary>
    /// Loads the prefab from Resources and returns its PrizeDialogView. The caller does not need to
    /// set data, because Start does that.
    /// </summary>
    public static PrizeDialogView create()
    {
        var prefab = Resources.Load<GameObject>("ui/prize/PrizeDialogView");
        GameObject go = Instantiate(prefab) as GameObject;
        return go.GetComponent<PrizeDialogView>();
    }

    public data.DBReward data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
            // Same debounce as in PrizeBox: several sets within 0.015 s lead to one refreshView.
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }

    void Start()
    {
        data = LoginService.Instance.loginInfo.home_user_data.reward_info as data.DBReward;
    }

    private void refreshView()
    {
        // A ready time strictly later than now means the wait is still running. An equal time
        // counts as done, which matches okBtnOnClick.
        if (data.last_get_time + data.cost_time > LoginService.Instance.serverTime)
        {
            inTime();
        }
        else
        {
            outTime();
        }

    }

    public void inTime()
    {
        LM.setText(transform.Find("Dialog/title/titleTxt").GetComponent<Text>(), "com@mysterGift");
        LM.setText(transform.Find("Dialog/title/detailTxt").GetComponent<Text>(), "com@mysterGiftDetail");
        transform.Find("Dialog/ImageBig").GetComponent<Image>().sprite = boxSprite;
        transform.Find("Dialog/ImageSmall").gameObject.SetActive(false);
        
        LM.setText(transform.Find("Dialog/Button/Text").GetComponent<Text>(), "com@OK");
        // The countdown handle is kept in _cor; the coroutine ends itself by switching to outTime.
        _cor = StartCoroutine(updateProgress());
    }

    public void outTime()
    {
        LM.setText(transform.Find("Dialog/title/titleTxt").GetComponent<Text>(), "com@congratulation");
        LM.setText(transform.Find("Dialog/title/detailTxt").GetComponent<Text>(), "com@mysterGiftDetailTwo");
        transform.Find("Dialog/ImageBig").GetComponent<Image>().sprite = boxOpenSprite;
        transform.Find("Dialog/ImageSmall").gameObject.SetActive(true);
        // The reward's gift_id selects the item config that supplies the small icon here and the
        // name below.
        transform.Find("Dialog/ImageSmall").GetComponent<Image>().sprite = TResources.loadSprite(ItemConfProxy.GetInstance.GetItemVOByID(data.gift_id).strIcon, "png");
        
        LM.setText(transform.Find("Dialog/Button/Text").GetComponent<Text>(), "com@receive");
        transform.FindChild("Dialog/countdown/Text").GetComponent<Text>().text = ItemConfProxy.GetInstance.GetItemVOByID(data.gift_id).strName;
        transform.Find("Dialog/countdown/Image").gameObject.SetActive(false);
    }

    IEnumerator updateProgress()
    {
        while (true)
        {
            // Example: cost_time 60, last_get_time 1000 and serverTime 1045 give 15, shown as
            // 00:15. Past the deadline the value is clamped to 0.
            int leftTime = data.cost_time - (LoginService.Instance.serverTime - (int)data.last_get_time);

            if (leftTime < 0)
            {
                leftTime = 0;
            }

            transform.FindChild("Dialog/countdown/Text").GetComponent<Text>().text = getTimeStr(leftTime);

            if (leftTime <= 0)
            {
                transform.FindChild("Dialog/countdown/Text").GetComponent<Text>().text = getTimeStr(0);
                if (_cor != null)
                {
                    StopCoroutine(_cor);            
                }
                outTime();
                break;
            }
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Same mm:ss formatting as PrizeBox.getTimeStr, with the padding written as literals; hours
    /// are dropped.
    /// </summary>
    private string getTimeStr(int s)
    {
        string str = string.Empty;
        int m = (int)Mathf.Floor(s / 60);
        int sec = s - m * 60;
        int h = (int)Mathf.Floor(m / 60);
        int d = (int)Mathf.Floor(h / 24);
        h = h - d * 24;
        m = m - (h * 60) - (d * 24 * 60);

        if (m < 10)
        {
            str = str + "0";
        }
        str = str + m + ":";
        if (sec < 10)
        {
            str = str + "0";
        }
        str = str + sec;
        return str;
    }

    public void okBtnOnClick()
    {
        // Claims only once the wait has passed, and the dialog closes either way. The claim result
        // reaches PrizeBox through PrizeBoxService's PRIZE_BOX event.
        if (data.last_get_time + data.cost_time <= LoginService.Instance.serverTime)
        {
            PrizeBoxService.instance.reqPrizeBox();
        }
        Destroy(gameObject);
    }

    public void closeBtn()
    {
        Destroy(gameObject);
    }
}
