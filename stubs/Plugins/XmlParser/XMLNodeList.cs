// Replacement for the lightweight XmlParser (XMLParser, XMLNode, XMLNodeList), written over System.Xml:
// XMLNodeList, the elements of one name under a node, in document order.
using System.Collections;
using System.Collections.Generic;

namespace XmlParser {
	public class XMLNodeList {
		readonly List<XMLNode> nodes = new List<XMLNode>();

		public int Count { get { return nodes.Count; } }

		public object this[int index] { get { return nodes[index]; } }

		public IEnumerator GetEnumerator() {
			return nodes.GetEnumerator();
		}

		internal void Add(XMLNode node) {
			nodes.Add(node);
		}
	}
}
