/*
 * Editor-only label that shows the parent BuildingArea's placeID, in white for outside areas and
 * black otherwise. When the game is playing, Awake destroys the object and Update disables itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BuildingAreaTxt : MonoBehaviour {
    private BuildingArea _b;
    
	// Use this for initialization
	void Awake () {
        if (Application.isPlaying)
        {
            Destroy(gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (_b == null)
        {
            _b = transform.parent.GetComponent<BuildingArea>();
        }

        GetComponent<TextMesh>().text = _b.placeID.ToString();
        GetComponent<TextMesh>().color = _b.isOutside ? Color.white : Color.black;

        if (Application.isPlaying)
        {
            enabled = false;
        }
	}
}
