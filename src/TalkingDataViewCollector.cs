using UnityEngine;

public class TalkingDataViewCollector : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Reports the root object's name as the opened view.
		TInstance<TalkingDataManager>.GetInstance.OnViewOpen(this.transform.root.name);
	}
}
