// Stand-in for the Unity engine (UnityEngine.UI): ContentSizeFitter, holding how it would size its object to the content.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class ContentSizeFitter : UIBehaviour {
		public enum FitMode {
			PreferredSize = 2
		}

		public FitMode horizontalFit { get; set; }
		public FitMode verticalFit { get; set; }
	}
}
