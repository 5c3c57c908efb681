using UnityEngine;

/// <summary>
/// Tap mark on an empty building plot, placed over the plot's tile by BuildingArea; it fades out
/// over 0.3 s (the time BlockCanvas holds input) and then removes itself.
/// </summary>
public class BgClickEffect : MonoBehaviour
{
	private const float DURATION = 0.3f;

	private SpriteRenderer _render;
	private float _startTime;

	public static BgClickEffect create()
	{
		GameObject prefab = Resources.Load<GameObject>("city/BgClickEffect");
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		return obj.GetComponent<BgClickEffect>();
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
