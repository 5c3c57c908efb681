using UnityEngine;

/// <summary>
/// Tap highlight on a city building: a copy of one of the building's sprites, laid over it by
/// BaseBuilding, that fades out over 0.3 s (the time BlockCanvas holds input) and then removes
/// itself.
/// </summary>
public class BuildingClickEffect : MonoBehaviour
{
	private const float DURATION = 0.3f;

	private SpriteRenderer _render;
	private float _startTime;

	public static BuildingClickEffect create()
	{
		GameObject prefab = Resources.Load<GameObject>("city/BuildingClickEffect");
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		return obj.GetComponent<BuildingClickEffect>();
	}

	void Start()
	{
		_render = GetComponent<SpriteRenderer>();
		_startTime = Time.time;
		Destroy(gameObject, DURATION);
	}

	void Update()
	{
		Color c = _render.color;
		c.a = 1f - Mathf.Clamp01((Time.time - _startTime) / DURATION);
		_render.color = c;
	}
}
