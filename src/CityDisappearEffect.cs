/*
 * Hides the sprite at once, calls hideCity after cityDisappearTime seconds and destroys the object
 * after destroyTime.
 */
using UnityEngine;

public class CityDisappearEffect : MonoBehaviour {
	public float destroyTime = 2;
	public float cityDisappearTime = 1;
	// Use this for initialization
	void Start () {
		Destroy(this.gameObject,destroyTime);
		Invoke("hideCity",cityDisappearTime);
		GetComponent<SpriteRenderer>().enabled = false;
	}
}
