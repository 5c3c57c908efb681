// Replacement for DOTween (DG.Tweening): DOTween, ToAlpha and the list of live tweens, which a hidden
// persistent object updates each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	public static class DOTween {
		static readonly List<Tweener> tweens = new List<Tweener>();
		static DOTweenComponent component;

		public static Tweener ToAlpha(Func<Color> getter, Action<Color> setter, float endValue, float duration) {
			return ToAlpha(null, getter, setter, endValue, duration);
		}

		// A fade of the colour's alpha only; with a target, the tween stops when the target is destroyed.
		internal static Tweener ToAlpha(UnityEngine.Object target, Func<Color> getter, Action<Color> setter, float endValue, float duration) {
			return new Tweener(target, duration, () => {
				float from = getter().a;
				return t => {
					Color c = getter();
					c.a = from + (endValue - from) * t;
					setter(c);
				};
			});
		}

		internal static void Add(Tweener tween) {
			tweens.Add(tween);
			if (component == null) {
				GameObject go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				component = go.AddComponent<DOTweenComponent>();
			}
		}

		// Steps every live tween once; tweens made meanwhile (in a callback) start on the next call.
		internal static void Update(float dt) {
			Tweener[] live = tweens.ToArray();
			foreach (Tweener tween in live) {
				bool alive;
				try {
					alive = tween.Step(dt);
				} catch (Exception e) {
					// As DOTween's safe mode: a failing setter or callback ends that tween only.
					Debug.LogError("DOTween: a tween failed and was killed: " + e);
					tween.active = false;
					alive = false;
				}
				if (!alive) {
					tweens.Remove(tween);
				}
			}
		}
	}
}
