// Stand-in for the Unity engine (UnityEngine): Camera, holding its values; draws nothing, maps points orthographically.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Maps points as if the camera were orthographic and unrotated, using only the transform's
	/// position; Unity also applies rotation and perspective.
	/// </summary>
	public class Camera : Behaviour {
		private static readonly List<Camera> s_Cameras = new List<Camera>();

		public Camera() {
			s_Cameras.Add(this);
			orthographicSize = 5f;
			fieldOfView = 60f;
		}

		// The first enabled camera on an active object tagged "MainCamera", or null.
		public static Camera main {
			get {
				s_Cameras.RemoveAll(c => c == null);
				foreach (Camera c in s_Cameras) {
					if (c.enabled && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera")) {
						return c;
					}
				}
				return null;
			}
		}

		public float orthographicSize { get; set; }
		public float fieldOfView { get; set; }
		public RenderTexture targetTexture { get; set; }

		// Legacy name of orthographic; this stand-in maps every camera orthographically.
		public bool isOrthoGraphic { get { return true; } }

		public float aspect { get { return pixelWidth / pixelHeight; } }

		private float pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		private float pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

		/// <summary>
		/// Draws nothing here, unlike Unity's Render.
		/// </summary>
		public void Render() {
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 o = transform.position;
			float halfW = orthographicSize * aspect;
			float halfH = orthographicSize;
			return new Vector3(
				((position.x - o.x) / halfW + 1f) * 0.5f * pixelWidth,
				((position.y - o.y) / halfH + 1f) * 0.5f * pixelHeight,
				position.z - o.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 o = transform.position;
			float halfW = orthographicSize * aspect;
			float halfH = orthographicSize;
			return new Vector3(
				o.x + (position.x / pixelWidth * 2f - 1f) * halfW,
				o.y + (position.y / pixelHeight * 2f - 1f) * halfH,
				o.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), new Vector3(0f, 0f, 1f));
		}
	}
}
