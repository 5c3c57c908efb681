// Stand-in for the Facebook SDK (6.x API): IFacebook, the platform implementation a loader provides.
namespace Facebook {
	public interface IFacebook {
	}
}
