/*
 * Shows one system gift in a popup instantiated from a Resources prefab. Setting data fills the
 * title and description from ServerGiftProxy and restarts a 1-second loop that updates the hint,
 * button label and countdown. The dialog destroys itself when a timed gift expires, when it is
 * closed, or after a claim.
 */
using data;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GiftDialogView : MonoBehaviour
{
    public Sprite boxSprite;
    public Sprite boxOpenSprite;
    private DBSysRewardInfo _data;
    private Coroutine _cor;
    public DBSysRewardInfo data
    {
        get
        {
            return this._data;
        }
        set
        {
            this._data = value;
            // Requires a non-null value; the name and description are looked up by the gift id.
            this.GetTText("Dialog/titleTxt").text = ServerGiftProxy.instance.getDescVOByID(this._data.id).name;
            this.GetTText("Dialog/detailTxt").text = ServerGiftProxy.instance.getDescVOByID(this._data.id).desc;
            // Stops any earlier loop so that reassigning data leaves only one loop running.
            if (this._cor != null)
            {
                base.StopCoroutine(this._cor);
            }
            this._cor = base.StartCoroutine(this.updateProgress());
        }
    }

    public static GiftDialogView create()
    {
        // Callers must set data on the returned component; until they do, no countdown runs.
        GameObject original = Resources.Load<GameObject>("ui/prize/GiftDialogView");
        GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
        return gameObject.GetComponent<GiftDialogView>();
    }

    private void OnDisable()
    {
        if (this._cor != null)
        {
            base.StopCoroutine(this._cor);
            this._cor = null;
        }
    }

    private IEnumerator updateProgress()
    {
        while (true)
        {
            // A timed gift past gift_time + last_time closes the dialog, while never-ending gifts
            // (last_time 0) stay open.
            if ((long)LoginService.Instance.serverTime >= (long)((ulong)this.data.gift_time) + this.data.last_time && this.data.last_time != 0L)
            {
                UnityEngine.Object.Destroy(base.gameObject);
                yield break;
            }
            bool lastForever = this.data.last_time == 0L;
            bool canGet = false;
            int leftTime = 0;
            // Before the gift opens, the dialog counts down to gift_time with an OK button; after
            // that it counts down to the end with a receive button.
            if ((long)LoginService.Instance.serverTime < (long)((ulong)this.data.gift_time))
            {
                canGet = false;
                leftTime = (int)this.data.gift_time - LoginService.Instance.serverTime;
                this.GetTText("Dialog/hintTxt").text = LM.getText("com@mysterGiftDetail");
                this.GetTText("Dialog/Button/Text").text = LM.getText("com@OK");
            }
            else
            {
                canGet = true;
                leftTime = (int)(this.data.gift_time + this.data.last_time) - LoginService.Instance.serverTime;
                this.GetTText("Dialog/hintTxt").text = LM.getText("com@getGiftInTime");
                this.GetTText("Dialog/Button/Text").text = LM.getText("com@receive");
            }
            // For a never-ending gift the end equals gift_time, so leftTime goes negative once the
            // gift opens and is clamped to 0.
            if (leftTime < 0)
            {
                leftTime = 0;
            }
            // An open never-ending gift shows the lasting label instead of a time and hides the
            // hint.
            if (canGet && lastForever)
            {
                base.transform.FindChild("Dialog/countdown/Text").GetComponent<Text>().text = LM.getText("com@lastForever");
                this.GetTText("Dialog/hintTxt").gameObject.SetActive(false);
            }
            else
            {
                base.transform.FindChild("Dialog/countdown/Text").GetComponent<Text>().text = this.getTimeStr(leftTime);
                this.GetTText("Dialog/hintTxt").gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(1f);
        }
    }

    private string getTimeStr(int s)
    {
        return DateUtil.getTimeStr(s);
    }

    public void okBtnOnClick()
    {
        if (this.data == null)
        {
            return;
        }
        // Before the gift opens the button only closes the dialog. Afterwards it requests the gift
        // by id and closes without waiting for a reply.
        if ((long)LoginService.Instance.serverTime < (long)((ulong)this.data.gift_time))
        {
            this.closeBtn();
            return;
        }
        ServerGiftService.Instance.reqGetGift(this.data.id);
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public void closeBtn()
    {
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
