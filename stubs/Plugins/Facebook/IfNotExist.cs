// Stand-in for the Facebook SDK (6.x API): IfNotExist, what FBComponentFactory does when the component is missing.
namespace Facebook {
	public enum IfNotExist {
		AddNew
	}
}
