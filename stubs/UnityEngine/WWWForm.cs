// Stand-in for the Unity engine (UnityEngine): WWWForm, form fields a WWW posts.
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class WWWForm {
		internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) {
			m_Fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}
}
