// Stands in for the Microsoft.XmlDiffPatch library (XmlDiff), which no package registry serves.
// Only the members that 006_VALBEZAXmcdDiffDiffEngine calls; it compares the two documents and
// writes a diffgram in the form DiffgramDecoder and XmlDiffgramPostProcessor read.
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Microsoft.XmlDiffPatch
{
	public enum XmlDiffOptions
	{
		IgnoreWhitespace = 1,
		IgnoreNamespaces = 2
	}

	public enum XmlDiffAlgorithm
	{
		Precise
	}

	/// <summary>
	/// Writes the changes from the source to the target document as a diffgram: xd:node walks
	/// into a node kept on both sides, xd:remove and xd:change name a source node or attribute
	/// by its match path (child position or "@name"), xd:add carries a copy of a new node or, by
	/// type and name, a new attribute.
	/// </summary>
	public class XmlDiff
	{
		private const string NamespaceUri = "http://schemas.microsoft.com/xmltools/2002/xmldiff";

		private XmlDiffOptions _options;
		private XmlDiffAlgorithm _algorithm;

		public XmlDiff(XmlDiffOptions options)
		{
			_options = options;
		}

		/// <summary>
		/// Precise is the only algorithm here; the setting is kept.
		/// </summary>
		public XmlDiffAlgorithm Algorithm
		{
			set { _algorithm = value; }
		}

		private bool IgnoreNamespaces
		{
			get { return (_options & XmlDiffOptions.IgnoreNamespaces) != 0; }
		}

		/// <summary>
		/// Returns true when the documents are equal; the diffgram is written and flushed either way.
		/// </summary>
		public bool Compare(XmlReader sourceReader, XmlReader targetReader, XmlWriter diffgramWriter)
		{
			XmlDocument source = Load(sourceReader);
			XmlDocument target = Load(targetReader);
			diffgramWriter.WriteStartElement("xd", "xmldiff", NamespaceUri);
			WriteChildChanges(source, target, diffgramWriter);
			diffgramWriter.WriteEndElement();
			diffgramWriter.Flush();
			return Key(source, 0) == Key(target, 0);
		}

		private XmlDocument Load(XmlReader reader)
		{
			XmlDocument document = new XmlDocument();
			document.PreserveWhitespace = (_options & XmlDiffOptions.IgnoreWhitespace) == 0;
			document.Load(reader);
			return document;
		}

		private static List<XmlNode> Children(XmlNode node)
		{
			List<XmlNode> children = new List<XmlNode>();
			foreach (XmlNode child in node.ChildNodes)
				if (child.NodeType != XmlNodeType.XmlDeclaration)
					children.Add(child);
			return children;
		}

		private List<XmlAttribute> Attributes(XmlNode node)
		{
			List<XmlAttribute> attributes = new List<XmlAttribute>();
			if (node.Attributes != null)
				foreach (XmlAttribute attribute in node.Attributes)
					if (!(IgnoreNamespaces && (attribute.Prefix == "xmlns" || attribute.Name == "xmlns")))
						attributes.Add(attribute);
			attributes.Sort((a, b) => string.CompareOrdinal(Name(a), Name(b)));
			return attributes;
		}

		private string Name(XmlNode node)
		{
			return IgnoreNamespaces ? node.LocalName : node.NamespaceURI + ":" + node.LocalName;
		}

		/// <summary>
		/// Level 0 keys the whole subtree, level 1 the node with its attributes or value, level 2
		/// its kind and name only.
		/// </summary>
		private string Key(XmlNode node, int level)
		{
			StringBuilder key = new StringBuilder();
			key.Append((int)node.NodeType).Append(' ').Append(Name(node));
			if (level == 2)
				return key.ToString();
			if (node.NodeType != XmlNodeType.Element && node.NodeType != XmlNodeType.Document)
				return key.Append('=').Append(node.Value).ToString();
			foreach (XmlAttribute attribute in Attributes(node))
				key.Append(' ').Append(Name(attribute)).Append("=\"").Append(attribute.Value).Append('"');
			if (level == 0)
			{
				key.Append('(');
				foreach (XmlNode child in Children(node))
					key.Append(Key(child, 0)).Append(',');
				key.Append(')');
			}
			return key.ToString();
		}

		/// <summary>
		/// Pairs the children in order: equal subtrees first, then, between those, nodes with the
		/// same name and attributes, then nodes with the same name.
		/// </summary>
		private void Pair(List<XmlNode> source, int sourceStart, int sourceEnd,
			List<XmlNode> target, int targetStart, int targetEnd, int level, List<int[]> pairs)
		{
			if (level > 2 || sourceStart == sourceEnd || targetStart == targetEnd)
				return;
			int n = sourceEnd - sourceStart, m = targetEnd - targetStart;
			string[] sourceKeys = new string[n], targetKeys = new string[m];
			for (int i = 0; i < n; i++) sourceKeys[i] = Key(source[sourceStart + i], level);
			for (int j = 0; j < m; j++) targetKeys[j] = Key(target[targetStart + j], level);
			// Longest common subsequence of the keys, filled from the end.
			int[,] length = new int[n + 1, m + 1];
			for (int i = n - 1; i >= 0; i--)
				for (int j = m - 1; j >= 0; j--)
					length[i, j] = sourceKeys[i] == targetKeys[j] ? length[i + 1, j + 1] + 1
						: System.Math.Max(length[i + 1, j], length[i, j + 1]);
			int si = 0, ti = 0, lastSource = 0, lastTarget = 0;
			while (si < n && ti < m)
			{
				if (sourceKeys[si] == targetKeys[ti])
				{
					Pair(source, sourceStart + lastSource, sourceStart + si,
						target, targetStart + lastTarget, targetStart + ti, level + 1, pairs);
					pairs.Add(new int[] { sourceStart + si, targetStart + ti });
					lastSource = ++si;
					lastTarget = ++ti;
				}
				else if (length[si + 1, ti] >= length[si, ti + 1]) si++;
				else ti++;
			}
			Pair(source, sourceStart + lastSource, sourceEnd,
				target, targetStart + lastTarget, targetEnd, level + 1, pairs);
		}

		private void WriteChildChanges(XmlNode sourceNode, XmlNode targetNode, XmlWriter writer)
		{
			List<XmlNode> source = Children(sourceNode), target = Children(targetNode);
			List<int[]> pairs = new List<int[]>();
			Pair(source, 0, source.Count, target, 0, target.Count, 0, pairs);
			pairs.Add(new int[] { source.Count, target.Count });
			int s = 0, t = 0;
			foreach (int[] pair in pairs)
			{
				for (; s < pair[0]; s++)
				{
					writer.WriteStartElement("xd", "remove", NamespaceUri);
					writer.WriteAttributeString("match", (s + 1).ToString());
					writer.WriteEndElement();
				}
				for (; t < pair[1]; t++)
				{
					writer.WriteStartElement("xd", "add", NamespaceUri);
					target[t].WriteTo(writer);
					writer.WriteEndElement();
				}
				if (s < source.Count)
				{
					WriteNodeChanges(source[s], target[t], s + 1, writer);
					s++;
					t++;
				}
			}
		}

		private void WriteNodeChanges(XmlNode source, XmlNode target, int position, XmlWriter writer)
		{
			if (Key(source, 0) == Key(target, 0))
				return;
			if (source.NodeType != XmlNodeType.Element)
			{
				WriteChange(position.ToString(), target.Value, writer);
				return;
			}
			writer.WriteStartElement("xd", "node", NamespaceUri);
			writer.WriteAttributeString("match", position.ToString());
			List<XmlAttribute> targetAttributes = Attributes(target);
			foreach (XmlAttribute attribute in Attributes(source))
			{
				XmlAttribute targetAttribute = targetAttributes.Find(a => Name(a) == Name(attribute));
				if (targetAttribute == null)
				{
					writer.WriteStartElement("xd", "remove", NamespaceUri);
					writer.WriteAttributeString("match", "@" + attribute.Name);
					writer.WriteEndElement();
				}
				else if (targetAttribute.Value != attribute.Value)
					WriteChange("@" + attribute.Name, targetAttribute.Value, writer);
				targetAttributes.Remove(targetAttribute);
			}
			foreach (XmlAttribute attribute in targetAttributes)
			{
				writer.WriteStartElement("xd", "add", NamespaceUri);
				writer.WriteAttributeString("type", ((int)XmlNodeType.Attribute).ToString());
				writer.WriteAttributeString("name", attribute.Name);
				writer.WriteString(attribute.Value);
				writer.WriteEndElement();
			}
			WriteChildChanges(source, target, writer);
			writer.WriteEndElement();
		}

		private static void WriteChange(string match, string value, XmlWriter writer)
		{
			writer.WriteStartElement("xd", "change", NamespaceUri);
			writer.WriteAttributeString("match", match);
			writer.WriteString(value);
			writer.WriteEndElement();
		}
	}
}
