/*
 * Shows a loading view under its own transform when the object wakes up, and destroys it after a
 * short delay. The flags are read in Awake, so they must be set on the prefab or in the inspector.
 */
using UnityEngine;
using System.Collections;

public class LoadingHolder : MonoBehaviour 
{
	public float autoRemoveTime = 0.015f;
    public bool autoCreate = true;
	public bool autoRemove = true;
	private GameObject _loadingView;
    void Awake()
	{                
        if (autoCreate)
        {
            _loadingView = ViewLoadingView.show(transform);
        }
        if (autoRemove)
        {
            StartCoroutine(this.removeLoading());
        }
    }
	
	private IEnumerator removeLoading()
	{
		// The delay is in scaled seconds. If autoCreate is off, _loadingView stays null and the
		// coroutine destroys nothing.
		yield return new WaitForSeconds(autoRemoveTime);
		if (_loadingView != null)
		{
			UnityEngine.Object.Destroy(_loadingView);
		}
	}

}
