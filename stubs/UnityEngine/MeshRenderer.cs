// Stand-in for the Unity engine (UnityEngine): MeshRenderer, a Renderer of a MeshFilter's mesh.
namespace UnityEngine {
	public class MeshRenderer : Renderer {
	}
}
