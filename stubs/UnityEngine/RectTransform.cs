// Stand-in for the Unity engine (UnityEngine): RectTransform, a Transform with a rectangle for UI layout.
// It holds anchors, pivot and sizeDelta; anchoredPosition is the pivot's place relative to the anchors in
// the parent's rect (stored in localPosition), and rect is derived from sizeDelta, anchors and pivot.
namespace UnityEngine {
	public sealed class RectTransform : Transform {
		private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
		private Vector2 m_SizeDelta = new Vector2(100f, 100f);

		internal RectTransform() {
		}

		public Vector2 anchorMin {
			get { return m_AnchorMin; }
			set { m_AnchorMin = value; }
		}

		public Vector2 anchorMax {
			get { return m_AnchorMax; }
			set { m_AnchorMax = value; }
		}

		public Vector2 pivot {
			get { return m_Pivot; }
			set { m_Pivot = value; }
		}

		public Vector2 sizeDelta {
			get { return m_SizeDelta; }
			set { m_SizeDelta = value; }
		}

		public Vector2 anchoredPosition {
			get {
				Vector2 reference = anchorReference;
				return new Vector2(m_LocalPosition.x - reference.x, m_LocalPosition.y - reference.y);
			}
			set {
				Vector2 reference = anchorReference;
				m_LocalPosition = new Vector3(value.x + reference.x, value.y + reference.y, m_LocalPosition.z);
			}
		}

		public Vector2 offsetMin {
			get { return anchoredPosition - Scale(m_SizeDelta, m_Pivot); }
			set {
				Vector2 offset = value - offsetMin;
				m_SizeDelta -= offset;
				anchoredPosition += Scale(offset, new Vector2(1f - m_Pivot.x, 1f - m_Pivot.y));
			}
		}

		public Rect rect {
			get {
				Vector2 size = this.size;
				return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
			}
		}

		// The rectangle's corners in world space: bottom left, top left, top right, bottom right.
		public void GetWorldCorners(Vector3[] fourCornersArray) {
			Rect r = rect;
			fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
			fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0f));
			fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
			fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0f));
		}

		private Vector2 size {
			get {
				RectTransform p = m_Parent as RectTransform;
				if (p == null) {
					return m_SizeDelta;
				}
				Vector2 parentSize = p.size;
				return m_SizeDelta + Scale(parentSize, m_AnchorMax - m_AnchorMin);
			}
		}

		// Where the anchors put the pivot in the parent's local space (the parent's pivot is its origin).
		private Vector2 anchorReference {
			get {
				RectTransform p = m_Parent as RectTransform;
				if (p == null) {
					return Vector2.zero;
				}
				Rect parentRect = p.rect;
				Vector2 anchor = new Vector2(
					m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x,
					m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y);
				return new Vector2(parentRect.x + parentRect.width * anchor.x, parentRect.y + parentRect.height * anchor.y);
			}
		}

		static Vector2 Scale(Vector2 a, Vector2 b) {
			return new Vector2(a.x * b.x, a.y * b.y);
		}
	}
}
