/*
 * Fades the SpriteRenderer from transparent white to opaque white over 30 frames, with alpha i/30
 * on frame i, then removes this component.
 */
using UnityEngine;
using System.Collections;

public class FadeIn : MonoBehaviour
{
	public FadeIn ()
	{
	}

	void Start ()
	{
		StartCoroutine (tick ());
	}

	IEnumerator tick ()
	{

		SpriteRenderer s = GetComponent<SpriteRenderer> ();
		s.color = new Color (1, 1, 1, 0);

		float frame = 30;
		for (int i = 1; i <= frame; i++) {
			s.color = new Color (1, 1, 1, (float)i / frame);
			yield return null;
		}

		Destroy (this);

	}
}
