/*
 * Shows a fully researched tech's tree node, name and description. Refreshing in both OnEnable and
 * Start matters: with an active prefab, OnEnable first runs during Instantiate, before create's
 * caller sets data. The null guard skips that first run, and Start then fills the view.
 */
using UnityEngine;
using UnityEngine.UI;
using data;
using DG.Tweening;

public class AllTecFinishedView : MonoBehaviour {
	public TecVO data;

	public void close() {
		GetComponent<PreView>().isBack = true;
		Destroy (gameObject);
	}

	public static AllTecFinishedView create() {
		GameObject prefab = Resources.Load<GameObject> ("ui/building/academy/AllTecFinishedView");
		GameObject go = (GameObject)Instantiate (prefab);
		return go.GetComponent<AllTecFinishedView> ();
	}

	void Start() {
		refreshView();
	}

	void OnEnable() {
		refreshView();
	}

	private void refreshView() {
		if(data == null) {
			return;
		}
		transform.Find("Panel/TecTreeRender").GetComponent<TecTreeRender>().data = data;
		transform.Find("Panel/nameTxt").GetComponent<Text>().text = data.advancedVO.name;
		transform.Find("Panel/descTxt").GetComponent<Text>().text = data.advancedVO.desc;
	}
}
