// Stand-in for the Facebook SDK (6.x API): HideUnityDelegate, called when Facebook's UI hides or shows the game.
namespace Facebook {
	public delegate void HideUnityDelegate(bool isUnityShown);
}
