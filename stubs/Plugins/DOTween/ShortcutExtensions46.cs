// Replacement for DOTween (DG.Tweening): ShortcutExtensions46, the fades of UI parts the game starts.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
	/// <summary>
	/// Fades alpha to endValue over duration: CanvasGroup directly, Image and Text through
	/// DOTween.ToAlpha.
	/// </summary>
	public static class ShortcutExtensions46 {
		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) {
			return new Tweener(target, duration, () => {
				float from = target.alpha;
				return t => target.alpha = from + (endValue - from) * t;
			});
		}

		public static Tweener DOFade(this Image target, float endValue, float duration) {
			return DOTween.ToAlpha(target, () => target.color, c => target.color = c, endValue, duration);
		}

		public static Tweener DOFade(this Text target, float endValue, float duration) {
			return DOTween.ToAlpha(target, () => target.color, c => target.color = c, endValue, duration);
		}
	}
}
