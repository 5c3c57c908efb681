// Stand-in for the Unity engine (UnityEngine): Canvas, the root of a UI tree; holds its camera, draws nothing.
namespace UnityEngine {
	public class Canvas : Behaviour {
		public Camera worldCamera { get; set; }
		// Nothing scales the canvas here.
		public float scaleFactor { get { return 1f; } }
	}
}
