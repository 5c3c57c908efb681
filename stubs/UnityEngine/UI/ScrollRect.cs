// Stand-in for the Unity engine (UnityEngine.UI): ScrollRect, a scroll view holding its content and position; nothing moves by itself.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class ScrollRect : UIBehaviour {
		private float m_Elasticity = 0.1f;
		private float m_VerticalNormalizedPosition;

		// Serialized, as in Unity, so a placeholder scroll view gets a placeholder content.
		[SerializeField]
		private RectTransform m_Content;

		public RectTransform content { get { return m_Content; } }
		public float elasticity { get { return m_Elasticity; } set { m_Elasticity = value; } }
		public Vector2 velocity { get; set; }
		public float verticalNormalizedPosition { get { return m_VerticalNormalizedPosition; } set { m_VerticalNormalizedPosition = value; } }

		public void StopMovement() {
			velocity = Vector2.zero;
		}
	}
}
