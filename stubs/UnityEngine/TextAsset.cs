// Stand-in for the Unity engine (UnityEngine): TextAsset, a data file loaded by Resources.Load.
using System.Text;

namespace UnityEngine {
	public class TextAsset : Object {
		private byte[] m_Bytes;

		internal TextAsset() {
			m_Bytes = new byte[0];
		}

		internal TextAsset(byte[] bytes) {
			m_Bytes = bytes;
		}

		public string text {
			get {
				string text = Encoding.UTF8.GetString(m_Bytes);
				return text.Length > 0 && text[0] == '\uFEFF' ? text.Substring(1) : text;
			}
		}
	}
}
