// Replacement for the lightweight XmlParser (XMLParser, XMLNode, XMLNodeList), written over System.Xml:
// XMLNode, one element, read by paths such as "Tab>0>Row" (a list), "col>0" (a node) or "col>0>_text"
// (its text). A path that leads nowhere gives null; an element without text has "" as its _text.
using System.Collections.Generic;

namespace XmlParser {
	public class XMLNode {
		readonly Dictionary<string, XMLNodeList> children = new Dictionary<string, XMLNodeList>();
		internal string text = string.Empty;

		internal void AddChild(string name, XMLNode child) {
			XMLNodeList list;
			if (!children.TryGetValue(name, out list)) {
				list = new XMLNodeList();
				children[name] = list;
			}
			list.Add(child);
		}

		public string GetValue(string path) {
			return GetObject(path) as string;
		}

		public XMLNodeList GetNodeList(string path) {
			return GetObject(path) as XMLNodeList;
		}

		public XMLNode GetNode(string path) {
			return GetObject(path) as XMLNode;
		}

		// Walks name>index>name>...; "_text" ends the walk with the text.
		object GetObject(string path) {
			string[] bits = path.Split('>');
			XMLNode node = this;
			XMLNodeList list = null;
			for (int i = 0; i < bits.Length; i++) {
				string bit = bits[i];
				if (list != null) {
					int index;
					if (!int.TryParse(bit, out index) || index < 0 || index >= list.Count) {
						return null;
					}
					node = (XMLNode)list[index];
					list = null;
				} else if (bit == "_text") {
					return i == bits.Length - 1 ? node.text : null;
				} else if (!node.children.TryGetValue(bit, out list)) {
					return null;
				}
			}
			return list != null ? (object)list : node;
		}
	}
}
