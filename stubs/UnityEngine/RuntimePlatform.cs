// Stand-in for the Unity engine (UnityEngine): RuntimePlatform, the platforms the game branches on
// (Application.platform reports LinuxPlayer, the machine the host runs on).
namespace UnityEngine {
	public enum RuntimePlatform {
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}
}
