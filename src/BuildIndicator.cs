using UnityEngine;

/// <summary>
/// Arrow shown over the building or plot the camera was just moved to (GoTargetBuildingCommand
/// and its siblings). There is at most one; it rides on its target and goes away at the next tap.
/// Tuto17 waits for it by its name "BuildIndicator(Clone)".
/// </summary>
public class BuildIndicator : MonoBehaviour
{
	private static BuildIndicator _instance;

	public static BuildIndicator create()
	{
		if (_instance != null)
		{
			Destroy(_instance.gameObject);
		}
		GameObject prefab = Resources.Load<GameObject>("city/BuildIndicator");
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		_instance = obj.GetComponent<BuildIndicator>();
		return _instance;
	}

	public GameObject target
	{
		set
		{
			transform.SetParent(value.transform, false);
			transform.localPosition = Vector3.zero;
		}
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Destroy(gameObject);
		}
	}

	void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}
}
