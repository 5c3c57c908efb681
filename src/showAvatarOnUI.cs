/*
 * 显示avatar的层的SpriteRanderer，因为layer是default，显示在UI的contronmar下，需要获取这些SpriteRanderer修改sortingLayerName，需要一直设置，因为activity的onpause会被设置回去
 * 并且用到这个脚本的uiPrefab需要继承ArabicSupport的ArabicTextCVS脚本，否则阿拉伯语的显示有问题
 */
using UnityEngine;

public class ShowAvatarOnUI : MonoBehaviour
{

    private GameObject _avater;

    public void setAvatar(GameObject a)
    {
        _avater = a;
        _avater.gameObject.SetActive(false);
        Invoke("realSet", 0.085f);
    }

    void realSet()
    {
        if (_avater == null)
        {
            return;
        }
        _avater.gameObject.SetActive(true);
        _avater.transform.localScale = new Vector3(100, 100, 100);
        _avater.transform.SetParent(this.transform, false);
        _avater.transform.localPosition = new Vector3();

#if UNITY_IPHONE || UNITY_ANDROID
        Transform[] ts = this.GetComponentsInChildren<Transform>(true);
        for (int i = 0, len = ts.Length; i < len; i++)
        {
            Transform t = ts[i];
            t.gameObject.layer = LayerMask.NameToLayer("UI");
        }
#endif
    }

    private void LateUpdate()
    {
        if (_avater == null)
        {
            return;
        }
#if UNITY_IPHONE || UNITY_ANDROID
        SpriteRenderer[] sprs = _avater.GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0, len = sprs.Length; i < len; i++)
        {
            SpriteRenderer c = sprs[i];
            c.sortingLayerName = "UI";
            c.sortingOrder = 9999;
        }
#endif
    }
}
