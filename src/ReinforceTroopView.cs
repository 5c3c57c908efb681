/*
 * Popup listing reinforcement troops and the optional hero; setting list marks it dirty, and the
 * next Update fills the list, shows the hero and removes the loading spinner.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using data;

public class ReinforceTroopView : MonoBehaviour
{
    private List<ArmyDesc> _list;
    private GameObject _loading;
    private bool _invalidate = false;
	public string heroName;
	public int heroID;
	
    public List<ArmyDesc> list
    {
        set
        {
            _list = value;
            // The draw waits for Update, so heroID and heroName set in the same frame after list
            // still appear.
            _invalidate = true;
        }
        get
        {
            return _list;
        }
    }

    public static ReinforceTroopView create()
    {
        GameObject go = Resources.Load<GameObject>("ui/alliance/ReinforceTroopView");
        GameObject o = Instantiate(go) as GameObject;
        return o.GetComponent<ReinforceTroopView>();
    }

    void Awake()
    {
        // The hero row stays hidden until a refresh finds a nonzero heroID.
        transform.Find("Panel/mask/list/hero").gameObject.SetActive(false);
        _loading = ViewLoadingView.show(transform.Find("Panel/mask"));
    }

    private void refreshView()
    {
        _invalidate = false;
        transform.Find("Panel/mask/list/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(list);

		// A heroID of 0 means no hero.
		transform.Find ("Panel/mask/list/hero").gameObject.SetActive (heroID != 0);
		if (heroID != 0) {
			this.GetTText ("Panel/mask/list/hero/nameTxt").text = heroName;
			this.GetTImage ("Panel/mask/list/hero/icon").sprite = TResources.loadSprite ("icon/hero/head/" + heroID, "png");
		}

        if (_loading != null) {
            Destroy(_loading);
            _loading = null;
        }
    }


    void Update()
    {
        if (_invalidate)
            refreshView();
    }

    public void close()
    {
        Destroy(gameObject);
    }
}
