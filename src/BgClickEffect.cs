using UnityEngine;

/// <summary>
/// Tap mark on an empty building plot, placed over the plot's tile by BuildingArea; it fades out and
/// removes itself as BuildingClickEffect does.
/// </summary>
public class BgClickEffect : BuildingClickEffect
{
	public static new BgClickEffect create()
	{
		GameObject prefab = Resources.Load<GameObject>("city/BgClickEffect");
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		return obj.GetComponent<BgClickEffect>();
	}
}
