using UnityEngine;

/// <summary>
/// Life bar over a world-map monster, made of sprites: the "bar" child is scaled along x to the
/// share of life left. visible shows or hides the sprites without deactivating the object.
/// </summary>
public class MonsterLifeBar : MonoBehaviour
{
	public bool visible
	{
		set {
			foreach (SpriteRenderer pSpriteRenderer in GetComponentsInChildren<SpriteRenderer>())
			{
				pSpriteRenderer.enabled = value;
			}
		}
	}

	/// <summary>
	/// e.g. 30 of 120 gives a bar a quarter long; a max of 0 or less shows it full.
	/// </summary>
	public void setLife(int cur, int max)
	{
		float fRate = max > 0 ? Mathf.Clamp01((float)cur / max) : 1f;
		Transform pBar = transform.Find("bar");
		pBar.localScale = new Vector3(fRate, pBar.localScale.y, pBar.localScale.z);
	}
}
