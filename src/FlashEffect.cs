/*
 * Makes every Image and SpriteRenderer found under this object pulse between white and destColor
 * each frame, then paints them back to white when the component is destroyed. The renderer lists
 * are gathered once in Start, so children added later are not tinted.
 */
using UnityEngine;
using UnityEngine.UI;
public class FlashEffect : MonoBehaviour 
{
	Image[] _imgs;
	SpriteRenderer[] _renders;
	/// <summary>
	/// Phase of the sine pulse. Update advances it by 0.05 × spdRatio per frame, and OnEnable
	/// resets it to zero so each activation starts at white.
	/// </summary>
	float _num = 0f;
	Color _orgColor = new Color(1f,1f,1f);
	public Color destColor = new Color(0.8f,0.8f,0.8f);
	Color _c;

	public float spdRatio = 1f;
	public bool keepAlpha = true;

	// Use this for initialization
	void Start () {
		_imgs = GetComponentsInChildren<Image>();
		_renders = GetComponentsInChildren<SpriteRenderer>();
	}
	void OnEnable(){
		_num = 0f;
	}
	
	void Update () {
		_num += 0.05f*spdRatio;
		// Abs(sin) keeps the blend factor in 0..1. At spdRatio 1, a full
		// white-to-destColor-to-white cycle takes about 63 frames (π / 0.05).
		float r = Mathf.Abs(Mathf.Sin(_num));
		if (r<0) {
			r*=-1;
		}
		_c = Color.Lerp(_orgColor,destColor,r);
		if (keepAlpha) {
			_c.a = 225f;
		}
		// A zero speed freezes the phase at white, so this override pins the color to destColor
		// instead.
		if (spdRatio == 0) {
			_c = destColor;
		}

			int l = _imgs.Length;
		for (int i=0; i<l; i++) {
			if (_imgs[i]!=null) {
				_imgs[i].color = _c;
			}
			}
		l = _renders.Length;
		for (int i=0; i<l; i++) {
			if (_renders[i]!=null) {
				_renders[i].color = _c;
			}
		}
	}

	/// <summary>
	/// The null checks cover destruction before Start has filled the arrays.
	/// </summary>
	void OnDestroy(){
		if(_imgs!=null){
			int l = _imgs.Length;
			for (int i=0; i<l; i++) {
				if (_imgs[i]!=null) {
					_imgs[i].color = _orgColor;
				}
			}
		}
		if(_renders!=null){
			int l =_renders.Length;
			for (int i=0; i<l; i++) {
				if (_renders[i]!=null) {
					_renders[i].color = _orgColor;
				}
			}
		}
	}
}
