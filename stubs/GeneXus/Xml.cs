// Stand-in for the GeneXus runtime (not served here): only the members this program calls.
using System.IO;
using System.Text;
using System.Xml;

namespace GeneXus.XML
{
	public class GXXMLReader
	{
		XmlReader reader;
		bool pending;

		public GXXMLReader(string physicalPath) { }

		public short NodeType { get; private set; }
		public string Name { get; private set; } = "";
		public string Prefix { get; private set; } = "";
		public string Value { get; private set; } = "";

		public void OpenFromString(string xml)
		{
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, IgnoreComments = true, IgnoreProcessingInstructions = true, IgnoreWhitespace = true };
			reader = XmlReader.Create(new StringReader(xml ?? ""), settings);
			pending = false;
		}

		public short Read()
		{
			if (reader == null || (!pending && !reader.Read())) { NodeType = 0; return 0; }
			pending = false;
			var r = reader;
			NodeType = (short)(r.NodeType == XmlNodeType.Element ? 1 : r.NodeType == XmlNodeType.EndElement ? 2 : r.NodeType == XmlNodeType.Text || r.NodeType == XmlNodeType.CDATA ? 4 : 0);
			Name = r.Name;
			Prefix = r.Prefix;
			Value = r.Value;
			if (r.NodeType == XmlNodeType.Element && !r.IsEmptyElement)
			{
				var text = new StringBuilder();
				while (r.Read() && (r.NodeType == XmlNodeType.Text || r.NodeType == XmlNodeType.CDATA || r.NodeType == XmlNodeType.SignificantWhitespace))
					text.Append(r.Value);
				Value = r.NodeType == XmlNodeType.EndElement ? text.ToString() : "";
				pending = !r.EOF;
			}
			return 1;
		}
	}
}
