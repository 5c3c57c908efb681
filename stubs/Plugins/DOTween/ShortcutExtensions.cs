// Replacement for DOTween (DG.Tweening): ShortcutExtensions, the Transform tweens the game starts.
using System;
using UnityEngine;

namespace DG.Tweening {
	public static class ShortcutExtensions {
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) {
			return new Tweener(target, duration, () => {
				Vector3 from = target.position;
				return t => target.position = Lerp(from, endValue, t, snapping);
			});
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) {
			return new Tweener(target, duration, () => {
				float from = target.position.x;
				return t => {
					Vector3 p = target.position;
					p.x = Lerp(from, endValue, t, snapping);
					target.position = p;
				};
			});
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) {
			return new Tweener(target, duration, () => {
				Vector3 from = target.localPosition;
				return t => target.localPosition = Lerp(from, endValue, t, snapping);
			});
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) {
			return new Tweener(target, duration, () => {
				float from = target.localPosition.x;
				return t => {
					Vector3 p = target.localPosition;
					p.x = Lerp(from, endValue, t, snapping);
					target.localPosition = p;
				};
			});
		}

		// Turns by the shortest way on each axis, as DOTween's RotateMode.Fast.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) {
			// Takes no RotateMode argument, unlike DOTween's DORotate, which accepts one, so only
			// the shortest-way turn is available here.
			return new Tweener(target, duration, () => {
				Vector3 from = target.rotation.eulerAngles;
				Vector3 change = new Vector3(Shortest(endValue.x - from.x), Shortest(endValue.y - from.y), Shortest(endValue.z - from.z));
				return t => target.rotation = Quaternion.Euler(from.x + change.x * t, from.y + change.y * t, from.z + change.z * t);
			});
		}

		static float Shortest(float degrees) {
			float d = degrees % 360f;
			if (d > 180f) {
				d -= 360f;
			} else if (d < -180f) {
				d += 360f;
			}
			return d;
		}

		static Vector3 Lerp(Vector3 from, Vector3 to, float t, bool snapping) {
			return new Vector3(Lerp(from.x, to.x, t, snapping), Lerp(from.y, to.y, t, snapping), Lerp(from.z, to.z, t, snapping));
		}

		static float Lerp(float from, float to, float t, bool snapping) {
			float v = from + (to - from) * t;
			return snapping ? (float)Math.Round(v) : v;
		}
	}
}
