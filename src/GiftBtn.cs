/*
 * Drives the system-gift button. On each heartbeat or claimed award it picks one reward from the
 * login data and shows or hides itself; while the button is enabled, a 1-second coroutine updates
 * the countdown text and animation for that reward. refresh reads the reward that onHeart picked
 * through the shared data field. When a timed reward has expired, refresh calls onHeart again so
 * the next reward replaces it. The button is active only in BuildingScene.
 */
using data;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GiftBtn : MonoBehaviour
{
    private Text _txt;
    private Animator _ani;
    private GameObject txtObj;
    private int _h;
    private Coroutine _cor;
    [HideInInspector]
    public DBSysRewardInfo data;
    private void Start()
    {
        LoginService.Instance.addEventListener("ON_HEART", new Action<TEvent>(this.onHeart));
        ServerGiftService.Instance.addEventListener("ON_GET_SYS_AWARD", new Action<TEvent>(this.onGotAward));
        this.onHeart(null);
    }

    private void Awake()
    {
        this._ani = base.transform.Find("Image").GetComponent<Animator>();
        // Stores the hash of the image animator's starting state so refresh can rewind to its
        // first frame while a gift is pending.
        this._h = this._ani.GetCurrentAnimatorStateInfo(0).nameHash;
        this._txt = this.GetTText("Txt/Text");
        this.txtObj = base.transform.Find("Txt").gameObject;
    }

    private void onGotAward(TEvent e)
    {
        this.onHeart(null);
    }

    private void onHeart(TEvent e)
    {
        // Dereferences loginInfo directly, so login data must exist before Start runs; with no
        // sys_reward the button hides.
        if (LoginService.Instance.loginInfo.home_user_data.sys_reward == null)
        {
            this.setVisible(false);
            return;
        }
        List<DBSysRewardInfo> reward_list = LoginService.Instance.loginInfo.home_user_data.sys_reward.reward_list;
        int count = reward_list.Count;
        List<DBSysRewardInfo> list = new List<DBSysRewardInfo>();
        for (int i = 0; i < count; i++)
        {
            DBSysRewardInfo dBSysRewardInfo = reward_list[i];
            // Keeps rewards whose end (gift_time + last_time) is still ahead, plus those with
            // last_time 0, which never end.
            if ((long)dBSysRewardInfo.gift_time + dBSysRewardInfo.last_time > LoginService.Instance.serverTime || dBSysRewardInfo.last_time == 0L)
            {
                list.Add(dBSysRewardInfo);
            }
        }
        // Higher score sorts first: not yet started adds 100, never-ending subtracts 50, and the
        // one ending later adds 10. With serverTime 1000, a reward at gift_time 2000, last_time
        // 500 scores 110, and one at 500, 1000 scores 0, so the upcoming reward comes first.
        list.Sort(delegate (DBSysRewardInfo p1, DBSysRewardInfo p2)
        {
            int num = 0;
            int num2 = 0;
            if (p1.gift_time >= LoginService.Instance.serverTime)
            {
                num += 100;
            }
            if (p2.gift_time >= LoginService.Instance.serverTime)
            {
                num2 += 100;
            }
            if (p1.last_time == 0L)
            {
                num -= 50;
            }
            if (p2.last_time == 0L)
            {
                num2 -= 50;
            }
            int num3 = LoginService.Instance.serverTime - (int)(p1.gift_time + p1.last_time);
            int num4 = LoginService.Instance.serverTime - (int)(p2.gift_time + p2.last_time);
            if (num3 < num4)
            {
                num += 10;
            }
            if (num3 > num4)
            {
                num2 += 10;
            }
            if (num > num2)
            {
                return -1;
            }
            if (num < num2)
            {
                return 1;
            }
            return 0;
        });
        // The top-ranked reward becomes data, which refresh, onClick and the dialog read.
        if (list.Count > 0)
        {
            this.setVisible(true);
            this.data = list[0];
            return;
        }
        this.setVisible(false);
        this.data = null;
    }

    private void OnEnable()
    {
        // Stops any earlier coroutine first so only one countdown runs after each enable.
        if (this._cor != null)
        {
            base.StopCoroutine(this._cor);
        }
        this._cor = base.StartCoroutine(this.tick());
    }

    private void OnDisable()
    {
        if (this._cor != null)
        {
            base.StopCoroutine(this._cor);
        }
    }

    private IEnumerator tick()
    {
        while (true)
        {
            if (this.data != null)
            {
                this.refresh();
            }
            yield return new WaitForSeconds(1f);
        }
    }

    private void refresh()
    {
        if (this.data == null)
        {
            return;
        }
        this.txtObj.gameObject.SetActive(true);
        // Before the gift opens, the text shows a red countdown to gift_time. It shows whole days
        // when at least 86400 seconds remain (for example, 90000 s shows 1 day), and the animation
        // is held at frame 0.
        if ((long)LoginService.Instance.serverTime < (long)((ulong)this.data.gift_time))
        {
            this._txt.color = Color.red;
            int num = (int)this.data.gift_time - LoginService.Instance.serverTime;
            if (num >= 86400)
            {
                this._txt.text = LM.getText("com@day:", num / 86400);
            }
            else
            {
                this._txt.text = DateUtil.getTimeStr(num);
            }
            this._ani.Play(this._h, 0, 0f);
            this._ani.speed = 0f;
            return;
        }
        // For an open timed gift, the text shows a white countdown to gift_time + last_time and
        // the animation plays.
        if (LoginService.Instance.serverTime >= (long)((ulong)this.data.gift_time) && LoginService.Instance.serverTime < this.data.gift_time + this.data.last_time)
        {
            this._txt.color = Color.white;
            if (this.data.last_time != 0L)
            {
                int num2 = (int)(this.data.gift_time + this.data.last_time) - LoginService.Instance.serverTime;
                if (num2 >= 86400)
                {
                    this._txt.text = LM.getText("com@day:", num2 / 86400);
                }
                else
                {
                    this._txt.text = DateUtil.getTimeStr(num2);
                }
            }
            else
            {
                this._txt.text = string.Empty;
                this.txtObj.gameObject.SetActive(false);
            }
            this._ani.speed = 1f;
            return;
        }
        // Open never-ending gifts end up here: the text is hidden and the animation plays.
        if (this.data.last_time == 0L && LoginService.Instance.serverTime >= this.data.gift_time + this.data.last_time)
        {
            this._txt.text = string.Empty;
            this.txtObj.gameObject.SetActive(false);
            this._ani.speed = 1f;
            return;
        }
        // An expired timed gift triggers a fresh pick so the next reward, if any, replaces it.
        if (LoginService.Instance.serverTime >= this.data.gift_time + this.data.last_time && this.data.last_time != 0L)
        {
            this.onHeart(null);
        }
    }

    public void onClick()
    {
        if (this.data == null)
        {
            return;
        }
        // The dialog's data setter fills its texts and starts its own countdown.
        GiftDialogView.create().data = this.data;
    }

    /// <summary>
    /// Besides showing or hiding, toggles CanvasGroup interactivity and raycast blocking so a
    /// hidden button takes no clicks.
    /// </summary>
    private void setVisible(bool value)
    {
        base.GetComponent<SwitchVisible>().setVisible(value);
        base.GetComponent<CanvasGroup>().interactable = value;
        base.GetComponent<CanvasGroup>().blocksRaycasts = value;
    }

    private void OnLevelWasLoaded(int level)
    {
        // Leaving BuildingScene disables the object, which also stops the tick through OnDisable.
        base.gameObject.SetActive(Application.loadedLevelName == "BuildingScene");
    }

    private void OnDestroy()
    {
        // Unsubscribes only from services that still exist.
        if (LoginService.hasInstance)
        {
            LoginService.Instance.removeEventListener("ON_HEART", new Action<TEvent>(this.onHeart));
        }
        if (ServerGiftService.hasInstance)
        {
            ServerGiftService.Instance.removeEventListener("ON_GET_SYS_AWARD", new Action<TEvent>(this.onGotAward));
        }
    }
}
