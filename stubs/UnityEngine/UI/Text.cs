// Stand-in for the Unity engine (UnityEngine.UI): Text, a UI label holding its string and settings.
namespace UnityEngine.UI {
	public class Text : MaskableGraphic {
		private string m_Text = "";

		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public Font font { get; set; }
		public TextAnchor alignment { get; set; }
		public bool resizeTextForBestFit { get; set; }
		public int resizeTextMinSize { get; set; }
		public int resizeTextMaxSize { get; set; }
	}
}
