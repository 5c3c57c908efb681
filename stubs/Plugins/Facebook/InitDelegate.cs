// Stand-in for the Facebook SDK (6.x API): InitDelegate, called when FB.Init has finished.
namespace Facebook {
	public delegate void InitDelegate();
}
