// Stand-in for the Unity engine (UnityEngine): NetworkReachability, how the device reaches the network.
namespace UnityEngine {
	public enum NetworkReachability {
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}
}
