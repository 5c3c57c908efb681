/*
 * Shows a quest hint that starts hidden at alpha 0. It becomes visible only when a guide has been
 * set and no tutorial is running, and deactivates the whole object once the player's level reaches
 * maxLevel (3). While enabled, the tick coroutine keeps re-checking these conditions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SuggestQuestHint : MonoBehaviour {

    private CanvasGroup _cg;

    private bool _haveGuide = false;
    private Coroutine _cor;

    private int maxLevel = 3;

    void Awake()
    {
        _cg = GetComponent<CanvasGroup>();
        _cg.alpha = 0;
    }

    public void setHaveGuide(bool haveGuide)
    {
        // Calls made while the object is inactive are dropped, so _haveGuide keeps its old value.
        if(!gameObject.activeSelf)
        {
            return;
        }

        _haveGuide = haveGuide;


        if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.base_info.level >= maxLevel)
        {
            gameObject.SetActive(false);
        }
        else
        {
            refresh();
            // OnEnable is called by hand to restart the tick coroutine.
            OnEnable();
        }
    }

    public void onClick()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        if (_cor != null)
        {
            StopCoroutine(_cor);
        }

        // Clicking hides the hint and stops re-checking until setHaveGuide or re-enabling starts
        // tick again.
        _cg.alpha = 0;
    }

    void OnEnable()
    {
        if (_cor != null)
        {
            StopCoroutine(_cor);
        }
        _cor = StartCoroutine(tick());
    }

    void OnDisable()
    {
        if (_cor != null)
        {
            StopCoroutine(_cor);
        }
    }

    private IEnumerator tick()
    {
        for (; ; )
        {
            // Unity treats a yielded float like null, so refresh runs once per frame.
            yield return 1f;

            refresh();
        }
    }

    private void refresh()
    {

        if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.base_info.level >= maxLevel)
        {
            gameObject.SetActive(false);
            return;
        }

        if (!_haveGuide || TutoManager.currentTutoID != 0)
        {
            _cg.alpha = 0;
        }
        else
        {
            _cg.alpha = 1;
        }
    }

}
