using UnityEngine;

/// <summary>
/// Start is empty, so this component adds no behaviour.
/// </summary>
public class InGameTuto : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
}
