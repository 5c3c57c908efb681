using UnityEngine;

/// <summary>
/// Script with empty Unity callbacks; adding it to an object has no effect.
/// </summary>
public class BuildRewardRender : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
