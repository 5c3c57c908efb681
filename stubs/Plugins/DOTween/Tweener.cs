// Replacement for DOTween (DG.Tweening): Tweener, one running tween. It takes its start value when it
// starts (after its delay), moves by Time.deltaTime each frame along its ease, and calls OnComplete at its end.
using System;

namespace DG.Tweening {
	public class Tweener {
		readonly UnityEngine.Object target;
		readonly bool hasTarget;
		readonly float duration;
		readonly Func<Action<float>> startup;
		Action<float> apply;
		float elapsed;
		float delayElapsed;

		internal float delay;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete;
		internal bool active = true;
		internal bool playing = true;

		// startup runs when the tween starts and returns the setter for an eased fraction (0 to 1).
		internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> startup) {
			this.target = target;
			this.hasTarget = !ReferenceEquals(target, null);
			this.duration = duration;
			this.startup = startup;
			DOTween.Add(this);
		}

		// Advances the tween by dt seconds; returns false once it is over (completed, killed or its
		// target destroyed).
		internal bool Step(float dt) {
			if (!active) {
				return false;
			}
			if (hasTarget && target == null) {
				active = false;
				return false;
			}
			if (!playing) {
				return true;
			}
			if (delayElapsed < delay) {
				delayElapsed += dt;
				if (delayElapsed < delay) {
					return true;
				}
				dt = delayElapsed - delay;
			}
			if (apply == null) {
				apply = startup();
			}
			elapsed += dt;
			if (elapsed < duration) {
				apply(Evaluate(ease, elapsed / duration));
				return true;
			}
			Complete();
			return false;
		}

		// Sets the end value, ends the tween and calls OnComplete.
		internal void Complete() {
			if (!active) {
				return;
			}
			if (apply == null) {
				apply = startup();
			}
			apply(1f);
			active = false;
			if (onComplete != null) {
				onComplete();
			}
		}

		static float Evaluate(Ease ease, float t) {
			switch (ease) {
			case Ease.Linear:
				return t;
			case Ease.InOutQuad:
				return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case Ease.OutCirc:
				return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
			case Ease.OutBack: {
				const float s = 1.70158f;
				float u = t - 1f;
				return u * u * ((s + 1f) * u + s) + 1f;
			}
			case Ease.OutQuart: {
				float u = t - 1f;
				return 1f - u * u * u * u;
			}
			default:
				return -t * (t - 2f);
			}
		}
	}
}
