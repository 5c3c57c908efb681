// Stand-in for the Unity engine (UnityEngine): GUIUtility, the clipboard (the game sets it by reflection as a non-public static property).
namespace UnityEngine {
	public class GUIUtility {
		internal static string systemCopyBuffer { get; set; }
	}
}
