/*
 * Editor-only label that shows the type of its parent TecTreeRender; in play mode it destroys
 * itself in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class TecTreeRenderDebugTxt : MonoBehaviour {

	TecTreeRender _b;
	void Awake () {
		if(Application.isPlaying){
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(_b == null){
			_b = transform.parent.GetComponent<TecTreeRender>();
		}
		GetComponent<Text>().text = _b.type.ToString();
	}
}
