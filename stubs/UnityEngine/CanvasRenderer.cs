// Stand-in for the Unity engine (UnityEngine): CanvasRenderer, the part that draws a UI element (here nothing).
namespace UnityEngine {
	public class CanvasRenderer : Component {
	}
}
