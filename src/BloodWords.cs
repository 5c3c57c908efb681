using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Floating damage number of a city-monster fight, with the icon of the unit that lost it. It
/// rises for a second after it appears and then destroys itself.
/// </summary>
public class BloodWords : MonoBehaviour
{
	public Image unitIcon;

	public string text
	{
		set {
			transform.Find("Text").GetComponent<Text>().text = value;
		}
	}

	void Start()
	{
		transform.DOLocalMove(transform.localPosition + new Vector3(0, 100, 0), 1f).OnComplete(() => {
			Destroy(gameObject);
		});
	}
}
