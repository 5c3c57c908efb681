// Replacement for DOTween (DG.Tweening): TweenCallback, the delegate OnComplete takes.
namespace DG.Tweening {
	public delegate void TweenCallback();
}
