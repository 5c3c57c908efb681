// Stand-in for the Facebook SDK (6.x API): HttpMethod of a graph API call.
namespace Facebook {
	public enum HttpMethod {
		GET
	}
}
