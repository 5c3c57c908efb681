/*
 * Scrolls a list so a chosen item sits at its top, then removes itself; it destroys itself at once
 * if the target, a SimpleVList here or a ScrollRect on the parent is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollToRender : MonoBehaviour {

    public GameObject targetRender;

	// Use this for initialization
	void Start () {
	    if(targetRender == null)
        {
            Destroy(this);
            return;
        }

        if(GetComponent<SimpleVList>() == null)
        {
            Destroy(this);
            return;
        }

        ScrollRect sc = transform.parent.GetComponent<ScrollRect>();
        if(sc == null)
        {
            Destroy(this);
            return;
        }

        float el = sc.elasticity;

        Vector3 pos = GetComponent<RectTransform>().anchoredPosition;
        // The content's y becomes the negation of the target's y, shifting the content by the
        // target's offset.
        pos.y = -1f * targetRender.GetComponent<RectTransform>().anchoredPosition.y;

        // With elasticity at 0 the ScrollRect does not ease the jump; the callback restores the
        // saved value after 0.03 seconds, then destroys this component.
        sc.elasticity = 0;

        GetComponent<RectTransform>().anchoredPosition = pos;

        var obj = this;

        DelayCall.call((p) =>
        {
            sc.elasticity = el;

            Destroy(obj);
        }, 0.03f);
	}
}
