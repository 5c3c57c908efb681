// Stand-in for the Facebook SDK (6.x API): FacebookDelegate, the callback of Login and API.
namespace Facebook {
	public delegate void FacebookDelegate(FBResult result);
}
