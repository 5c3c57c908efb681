/*
 * Shows a loading marker under a Button or InputField while a socket transaction runs. show
 * disables the control, and Update polls SocketWrapper.getInTrans. Once the transaction ends,
 * Update re-enables the control, runs the callback once and destroys the marker.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ButtonLoading : MonoBehaviour {
	public uint transDex;
	public Button btn;
	public InputField txt;
	public Action callBack;
	
	// Update is called once per frame
	void Update () {
		if (transDex != 0 && !SocketWrapper.getInTrans(transDex)) {
			if (btn != null) {
				btn.interactable = true;
			}
			
			if (txt != null) {
				txt.interactable = true;
			}
			
			if (callBack != null) {
				// The callback is cleared before the call, so the OnDisable during destruction
				// does not run it again.
				Action cb = callBack;
				callBack = null;
				cb();
			}
			
			Destroy(this.gameObject);
		}
	}
	
	/**
	 * 如果lobby立刻转到froms，则onDisable的时候不update状态
	 */
	void OnDisable() {
		// A pending callback is checked once more on disable; it runs only if the transaction has
		// already ended.
		if (callBack != null)
			Update();
	}
	
	public static void show(uint transDex, Button btn, Action callBack=null) {
		// A transaction index of 0 shows nothing, just as Update ignores index 0.
		if (transDex == 0) {
			return;
		}
		
		GameObject instance = show(transDex, btn.transform);
		instance.GetComponent<ButtonLoading>().btn = btn;
		instance.GetComponent<ButtonLoading>().callBack = callBack;
		btn.interactable = false;
		
	}

	
	void OnDestroy() {
		callBack = null;
		btn = null;
	}
	

	public static void show(uint transDex, InputField t) {
		if (transDex == 0) {
			return;
		}
		
		GameObject instance = show(transDex, t.transform);
		instance.GetComponent<ButtonLoading>().txt = t;
		t.interactable = false;
		
	}
	
	
	public static GameObject show(uint transDex, Transform t) {
		GameObject prefeb = Resources.Load<GameObject>("ui/ButtonLoading");
		GameObject instance = Instantiate(prefeb) as GameObject;
		instance.transform.SetParent(t.transform, false);
		instance.GetComponent<ButtonLoading>().transDex = transDex;
		return instance;
	}
}
