/*
 * Finds a list item by id and moves it near the top of its list. setTargetItem stores the id in a
 * static field shared by every instance and restarts the search, and find polls the list's ARender
 * children each frame until one holds a PackItemVO with that nID, three seconds pass, or itemID
 * becomes 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScrollToSpecialItem : MonoBehaviour {

    public static int itemID = 0;

    private SimpleVList _list;
    private float _startTime;

    private Coroutine _cor;

    void Awake()
    {
        // The list is looked up once at this fixed child path, so find relies on Awake having run.
        _list = transform.Find("Panel/Panel/Mask/List").GetComponent<SimpleVList>();
    }

    public void setTargetItem(int id)
    {
        itemID = id;
        _startTime = Time.time;

        if (_cor != null)
        {
            StopCoroutine(_cor);
        }

        _cor = StartCoroutine(find());
    }

    private IEnumerator find()
    {
        while (true)
        {
            if(Time.time - _startTime >= 3f)
            {
                yield break;
            }

            if(itemID == 0)
            {
                yield break;
            }

            ARender targetRender = null;
            ARender[] renders = _list.GetComponentsInChildren<ARender>();
            int len = renders.Length;
            for (int i = 0; i < len; i++)
            {
                ARender r = renders[i];

                if(r.data is PackItemVO && (r.data as PackItemVO).pItemVO.nID == itemID)
                {
                    targetRender = r;
                    break;
                }
            }

            if(targetRender != null)
            {
                // Index 1, not 0, places the item second among its siblings.
                targetRender.transform.SetSiblingIndex(1);
                yield break;
            }

            yield return null;
        }
    }

    void OnDestroy()
    {
        // Clearing the static id ends any search still running, in this or another instance.
        itemID = 0;
    }
}
