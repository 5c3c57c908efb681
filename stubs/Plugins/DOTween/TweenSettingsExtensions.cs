// Replacement for DOTween (DG.Tweening): TweenSettingsExtensions, the chained settings of a tween.
namespace DG.Tweening {
	public static class TweenSettingsExtensions {
		public static Tweener OnComplete(this Tweener t, TweenCallback action) {
			t.onComplete = action;
			return t;
		}

		public static Tweener SetEase(this Tweener t, Ease ease) {
			t.ease = ease;
			return t;
		}

		public static Tweener SetDelay(this Tweener t, float delay) {
			t.delay = delay;
			return t;
		}
	}
}
