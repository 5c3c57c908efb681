using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level badge over a building, city or resource tile: draws the level as a row of digit
/// sprites, one child SpriteRenderer per digit, centred on the badge and drawn just above its own
/// SpriteRenderer.
/// </summary>
public class BuildingLV : MonoBehaviour
{
	/// <summary>
	/// The digit sprites, named "0" to "9"; SortLVByName keeps them in name order, so digit d is at
	/// index d.
	/// </summary>
	public List<Sprite> spriteArr = new List<Sprite>();

	private List<SpriteRenderer> _digits = new List<SpriteRenderer>();

	public void setLevel(int level)
	{
		string str = level.ToString();
		while (_digits.Count < str.Length)
		{
			GameObject go = new GameObject("digit" + _digits.Count);
			go.transform.SetParent(transform, false);
			_digits.Add(go.AddComponent<SpriteRenderer>());
		}

		SpriteRenderer badge = GetComponent<SpriteRenderer>();
		float[] widths = new float[str.Length];
		float total = 0f;
		for (int i = 0; i < _digits.Count; i++)
		{
			SpriteRenderer r = _digits[i];
			r.gameObject.SetActive(i < str.Length);
			if (i >= str.Length)
			{
				continue;
			}
			int d = str[i] - '0';
			r.sprite = d >= 0 && d < spriteArr.Count ? spriteArr[d] : null;
			if (badge != null)
			{
				r.sortingLayerName = badge.sortingLayerName;
				r.sortingOrder = badge.sortingOrder + 1;
			}
			// The drawn width, taken back into this badge's space.
			Bounds b = r.bounds;
			widths[i] = transform.InverseTransformPoint(b.max).x - transform.InverseTransformPoint(b.min).x;
			total += widths[i];
		}

		float x = -total / 2f;
		for (int i = 0; i < str.Length; i++)
		{
			_digits[i].transform.localPosition = new Vector3(x + widths[i] / 2f, 0f, 0f);
			x += widths[i];
		}
	}
}
