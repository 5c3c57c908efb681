// Replacement for DOTween (DG.Tweening): Ease, the easing curves the game names, plus OutQuad, DOTween's default.
namespace DG.Tweening {
	public enum Ease {
		Linear,
		OutQuad,
		InOutQuad,
		OutCirc,
		OutBack,
		OutQuart
	}
}
