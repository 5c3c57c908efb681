// Stand-in for the Unity engine (UnityEngine): AssetBundle, a blank bundle asset.
namespace UnityEngine {
	public class AssetBundle : Object {
		internal AssetBundle() {
			name = "";
		}
	}
}
