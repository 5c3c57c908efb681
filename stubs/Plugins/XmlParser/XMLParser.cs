// Replacement for the lightweight XmlParser (XMLParser, XMLNode, XMLNodeList), written over System.Xml:
// XMLParser reads a document into XMLNodes.
using System.Xml;

namespace XmlParser {
	public class XMLParser {
		// Returns a root wrapper whose one child is the document element, so paths start with its
		// name: "Tab>0>Row".
		public XMLNode Parse(string content) {
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(content.TrimStart('\uFEFF'));
			XMLNode root = new XMLNode();
			root.AddChild(doc.DocumentElement.Name, Read(doc.DocumentElement));
			return root;
		}

		static XMLNode Read(XmlElement element) {
			XMLNode node = new XMLNode();
			string text = string.Empty;
			foreach (XmlNode child in element.ChildNodes) {
				switch (child.NodeType) {
				case XmlNodeType.Element:
					node.AddChild(child.Name, Read((XmlElement)child));
					break;
				case XmlNodeType.Text:
				case XmlNodeType.CDATA:
				case XmlNodeType.SignificantWhitespace:
					text += child.Value;
					break;
				}
			}
			node.text = text;
			return node;
		}
	}
}
