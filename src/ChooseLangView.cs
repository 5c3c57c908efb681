/*
 * A language picker used in two modes. In game mode (`needQuitGame`) the choice is saved to
 * PlayerPrefs "LANG" and the game quits. In alliance mode (`isChangeUnionLang`) a change request
 * is sent and the view closes when union data changes. `onClose` asks for confirmation when the
 * choice differs from the current language, and otherwise passes the id to `onChoosed` and closes.
 * `confirmChangeLang` is the alert's confirm callback.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

using System;
using data;

public class ChooseLangView : MonoBehaviour
{
    public bool needQuitGame;
    public Action<int> onChoosed;
    public bool isChangeUnionLang;
    public ChooseLangView()
    {
    }

    public static ChooseLangView create()
    {
        GameObject pre = Resources.Load<GameObject>("ui/alliance/ChooseLangView");
        GameObject vw = Instantiate(pre) as GameObject;
        return vw.GetComponent<ChooseLangView>();
    }

    public void onClose()
    {
        LangRenderVO dt = (LangRenderVO)transform.Find("mask/list").GetComponent<SimpleVList>().getSelectedRender().GetComponent<ARender>().data;
        int langID = dt.id;

        // The alliance check comes first; picking the alliance's current language falls through to
        // the game-language check.
        if(isChangeUnionLang && LoginService.Instance.loginInfo.union_data.word != langID)
        {
            Alert.Show(LM.getText("com@confirmChangeUnionLang"), confirmChangeLang, null, null, LM.getText("com@yes"), LM.getText("com@no"));
            return;
        }

        if (needQuitGame && LM.CURRENT_LANG != langID)
        {
            // On confirm, `confirmChangeLang` saves the choice and quits.
            Alert.Show(LM.getText("com@confirmSwitchLang"), confirmChangeLang, null, null, string.Empty, string.Empty);
        }
        else
        {
            if (onChoosed != null)
            {
                onChoosed(langID);
            }
            GetComponent<PreView>().isBack = true;
            Destroy(gameObject);
            onChoosed = null;
        }
    }

    private void confirmChangeLang(object p)
    {
        LangRenderVO dt = (LangRenderVO)transform.Find("mask/list").GetComponent<SimpleVList>().getSelectedRender().GetComponent<ARender>().data;
        int langID = dt.id;

        if(isChangeUnionLang)
        {
            reqChangeUnionLang();
        }
        else
        {
            // The chosen id is stored under "LANG" before the quit command runs.
            PlayerPrefs.SetInt("LANG", langID);
            QuitGameCommand quitCmd = new QuitGameCommand();
            quitCmd.excute(null);
            Destroy(gameObject);
        }
    }

    void Start()
    {
        List<object> dataProvider = new List<object>();
        // The last entry of `LANG_ARR` is never offered, e.g. 5 entries gives ids 0 to 3; in game
        // mode id 0 is skipped as well.
        for (int i = 0; i < LM.LANG_ARR.Length - 1; i++)
        {
            if(needQuitGame && i == 0)
            {
                continue;
            }

            LangRenderVO dt = new LangRenderVO();
            dt.id = i;
            dt.forAlliance = !needQuitGame;
            dataProvider.Add(dt);
        }    
        transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = dataProvider;
    }

    void reqChangeUnionLang()
    {
        // The listener is registered before the request so the reply cannot arrive unheard; it is
        // removed in `OnDestroy`.
        LoginService.Instance.addEventListener("ON_ALLIANCE_UNION_DATA_CHAGNE", changeUnionLang);
        ARender tagRender = transform.Find("mask/list").GetComponent<SimpleVList>().getSelectedRender().GetComponent<ARender>();
        LangRenderVO vo = tagRender.data as LangRenderVO;
        ALManageService.instance.reqChangeUnionSimpleData(5, vo.id);
    }

    void changeUnionLang(TEvent e)
    {
        // Any union-data change event closes the view with a success message.
        Alert.Show(null, LM.getText("com@changeSuccess"), null, string.Empty);
        GetComponent<PreView>().isBack = true;
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        LoginService.Instance.removeEventListener("ON_ALLIANCE_UNION_DATA_CHAGNE", changeUnionLang);
    }
}
