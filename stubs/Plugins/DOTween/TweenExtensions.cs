// Replacement for DOTween (DG.Tweening): TweenExtensions, control of a running tween.
namespace DG.Tweening {
	public static class TweenExtensions {
		// Stops the tween; with complete it first jumps to its end and calls OnComplete.
		public static void Kill(this Tweener t, bool complete = false) {
			if (complete) {
				t.Complete();
			}
			t.active = false;
		}

		public static bool IsActive(this Tweener t) {
			return t.active;
		}

		public static bool IsPlaying(this Tweener t) {
			return t.active && t.playing;
		}

		public static Tweener Pause(this Tweener t) {
			t.playing = false;
			return t;
		}

		public static Tweener Play(this Tweener t) {
			t.playing = true;
			return t;
		}
	}
}
