// Replacement for DOTween (DG.Tweening): the hidden component that advances the live tweens each frame.
using UnityEngine;

namespace DG.Tweening {
	internal class DOTweenComponent : MonoBehaviour {
		void Update() {
			DOTween.Update(Time.deltaTime);
		}
	}
}
