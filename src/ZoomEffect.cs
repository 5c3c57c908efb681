using UnityEngine;

public class ZoomEffect : MonoBehaviour {
    float _startTime;
	// Use this for initialization
	void Start () {
        _startTime=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
        float d=Time.time-_startTime;
        // Scale moves between 1.0 and 1.1 and back, one way every half second.
        float s=Mathf.PingPong(d/5f,0.1f)+1f;
        transform.localScale=new Vector3(s,s,1f);
	}
    void OnDestroy() {
        // Puts scale back to 1 so the object does not keep a partly scaled size.
        transform.localScale=Vector3.one;
    }
}
