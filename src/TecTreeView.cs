/*
 * Shows one research branch. Start swaps the placeholder nodes in the prefab for copies of
 * renderPrefab with the same positions and types, then marks the view dirty. Update gives each
 * node a new TecVO built from the top research of its type whenever the view is dirty, and
 * ON_TEC_CHANGE events mark it dirty again. OnDestroy removes the listener only if the academy
 * service exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TecTreeView : MonoBehaviour
{
	public GameObject renderPrefab;
    private bool _invalidate = false;
    private int tecKind = 1;
	public static TecTreeView create(int kind)
	{
		// The prefab path ends in the kind number, so each branch needs its own prefab; for
		// example, kind 2 loads TecTreeView2.
		GameObject prefab = Resources.Load ("ui/building/academy/TecTreeView" + kind) as GameObject;
		GameObject go = Instantiate(prefab) as GameObject;
        // Set right after Instantiate and before Start runs, so the title lookup in Start sees the
        // chosen kind.
        go.GetComponent<TecTreeView>().tecKind = kind;
		return go.GetComponent<TecTreeView>() ;
	}
	
	// Use this for initialization
	void Start () {
		initRenders();
        _invalidate = true;
		if(TecKindProxy.instance.getVOByKind(tecKind) != null){
			transform.Find("ViewTopUI").GetComponent<ViewTopView>().setTitleName(TecKindProxy.instance.getVOByKind(tecKind).name);
		}else{
			transform.Find("ViewTopUI").GetComponent<ViewTopView>().setTitleName(string.Empty);
		}
		if(transform.Find("mask") != null && transform.Find("mask").GetComponent<Mask>() != null){
			transform.Find("mask").GetComponent<Mask>().enabled = true;
		}
		AcademyService.instance.addEventListener(AcademyService.ON_TEC_CHANGE,onTecChange);
    }

	void OnDestroy () {
		if(AcademyService.hasInsatnce()){
			AcademyService.instance.removeEventListener(AcademyService.ON_TEC_CHANGE,onTecChange);
		}
	}

	private void onTecChange(TEvent e){
		_invalidate = true;
	}


	private void initRenders(){
		TecTreeRender[] arr = transform.Find("mask/list/renders").GetComponentsInChildren<TecTreeRender>();
		List<TreeRenderDelegate> delegates = new List<TreeRenderDelegate>();
		for(int i = 0, len = arr.Length;i< len;i++){
			TecTreeRender r = arr[i];
			TreeRenderDelegate trd = new TreeRenderDelegate();
			trd.type = r.type;
			// Only the type and position of each placeholder are kept for the new node.
			trd.pos = r.GetComponent<RectTransform>().localPosition;
            delegates.Add(trd);
			GameObject.Destroy(r.gameObject);
		}


		for(int i = 0;i < delegates.Count; i++){
			GameObject go = GameObject.Instantiate(renderPrefab) as GameObject;
			go.transform.SetParent(transform.Find("mask/list/renders"), false);
			go.GetComponent<RectTransform>().localPosition = delegates[i].pos;
			go.GetComponent<TecTreeRender>().type = delegates[i].type;	
		}
	}
    
	// Update is called once per frame
	void Update () {
		if (_invalidate) {
			refreshView();
		}
    }

    private void refreshView()
    {
        // Cleared first, so an event raised during the refresh marks the view dirty again for the
        // next frame.
        _invalidate = false;
		TecTreeRender[] arr = transform.Find("mask/list/renders").GetComponentsInChildren<TecTreeRender>();
		for(int i = 0, len = arr.Length;i< len;i++){
			TecTreeRender r = arr[i];
			TecVO vo = new TecVO(AcademyService.instance.getTopTecOfType(r.type));
            r.data = vo;
		}
    }
}
