/*
 * Shows short toast hints one at a time. show instantiates the prefab with its text and optional
 * icon. Each hint joins the static queue in Start, and only the queue head starts in Update. go
 * reveals the panel and plays the sound when nothing else is playing; after 1.5 s, onHide removes
 * the hint from the queue so the next one can start. A scene load replaces the queue with an empty
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameHint : MonoBehaviour 
{
	
	public float delay;
	private bool _isGo = false;
	
	public bool playSound = true;
	
	static List<GameObject> _list = new List<GameObject>();
	
	public static void show(string desc, Sprite icon=null, float delay=0f, bool playSound = true) {

		var prefab = Resources.Load("ui/GameHint",typeof(GameObject)) as GameObject;
		GameObject obj = Instantiate(prefab) as GameObject;
		GameHint hint = obj.GetComponent<GameHint>();
		hint.delay = delay;
		hint.playSound = playSound;
		hint.transform.Find("Panel/Text").GetComponent<Text>().text = desc;
		if (icon!=null) {
			hint.transform.Find("Panel/Image").GetComponent<Image>().sprite = icon;
		} else {
			// With no icon, the Image child is removed rather than left empty.
			Destroy(hint.transform.Find("Panel/Image").gameObject);
		}
	}
	
	void Awake() {
		// The panel stays hidden and its animation paused until the hint reaches the head of the
		// queue.
		transform.Find("Panel").gameObject.SetActive(false);
		transform.Find("Panel").GetComponent<Animator>().speed = 0f;
	}
	
	// Use this for initialization
	void Start () {
		_list.Add(gameObject);
	}

	// Update is called once per frame
	void Update () {
		// _isGo makes go run only once per hint, even while the hint is still first in the queue.
		if (_isGo == false && _list.Count > 0 && _list[0] == gameObject) {
			go();
		}
	}
	
	void go() {
		_isGo = true;
		transform.Find("Panel").gameObject.SetActive(true);
		transform.Find("Panel").GetComponent<Animator>().speed = 1f;
		
		if(playSound && SoundManager.instance.playingSoundList.Count == 0)
		{
			SoundManager.playSound(GetComponent<TAudioSource>().clip);
		}
		
		Invoke("onHide",1.5f);
	}
	
	void onHide() {
		if (_list.IndexOf(gameObject) >= 0) {
			_list.Remove(gameObject);
		}
	}
	
	void OnDestroy() {
		if (_list.IndexOf(gameObject) >= 0) {
			_list.Remove(gameObject);
		}
	}
	
	void OnLevelWasLoaded(int level) {
		var newList = new List<GameObject>();
		_list = newList;
	}
}
