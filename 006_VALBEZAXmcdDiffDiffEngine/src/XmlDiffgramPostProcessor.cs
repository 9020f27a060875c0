using System;
using System.Xml;
using System.Text.RegularExpressions;

namespace VALBEZA.XmcdDiff.DiffEngine
{
	/// <summary>
	/// The methods in this class clean up the diffgram produced by the XMLDiff. The diffgram
	/// resulting from the XMLDiff is not very suitable for parsing since information such as 
	/// region id is not specified within the diffgram. This class does a post process on the 
	/// diffgram, normalizing the structure and adding extra information to specify the xmcd source 
	/// and target regions involved in the changes. 
	/// </summary>
	public class XmlDiffgramPostProcessor
	{
		private XmlDocument _diffgramDocument;
		private XmlDocument _sourceDocument;
		private XmlNamespaceManager _xmcdNamespaceManager = null;

		/// <summary>
		/// Gets the XMCD namespace manager.
		/// </summary>
		/// <value>The XMCD namespace manager.</value>
		private XmlNamespaceManager XmcdNamespaceManager
		{
			get
			{
				if (_xmcdNamespaceManager == null)
				{
					_xmcdNamespaceManager = new XmlNamespaceManager(_sourceDocument.NameTable);
					// Requires the source root to declare a default namespace; region lookups use
					// it as the ws prefix.
					_xmcdNamespaceManager.AddNamespace("ws", _sourceDocument.DocumentElement.Attributes["xmlns"].Value);
				}
				return _xmcdNamespaceManager;
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlDiffgramPostProcessor"/> class.
		/// </summary>
		/// <param name="xmlDiffgramDocument">The XML diffgram doc.</param>
		/// <param name="sourceDocument">The source doc.</param>
		public XmlDiffgramPostProcessor(XmlDocument xmlDiffgramDocument, XmlDocument sourceDocument)
		{
			_diffgramDocument = xmlDiffgramDocument;
			_sourceDocument = sourceDocument;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlDiffgramPostProcessor"/> class.
		/// </summary>
		/// <param name="xmlDiffgramDocument">The XML diffgram doc.</param>
		public XmlDiffgramPostProcessor(XmlDocument xmlDiffgramDocument)
		{
			_diffgramDocument = xmlDiffgramDocument;
		}
		
		/// <summary>
		/// Normalizes the diffgram.
		/// </summary>
		public XmlDocument NormalizeDiffgram()
		{
			// Modifies the given diffgram in place and returns that same document.
			return CleanupRegions(_diffgramDocument);
		}

		/// <summary>
		/// Cleanups the regions.
		/// </summary>
		/// <param name="diffgramDocument">The diffgram document.</param>
		private XmlDocument CleanupRegions(XmlDocument diffgramDocument)
		{
			const string XMLDIFF_NAMESPACE = "http://schemas.microsoft.com/xmltools/2002/xmldiff";

			XmlNamespaceManager manager = new XmlNamespaceManager(diffgramDocument.NameTable);
			manager.AddNamespace("xd", XMLDIFF_NAMESPACE);
			
			// Collapsed matches such as "2-4" are expanded first so that the later add and remove
			// split works on single-position nodes.
			string xpath = "/xd:xmldiff//*[contains(@match, '-')]";
			XmlNodeList nodes = diffgramDocument.SelectNodes(xpath, manager);
			foreach(XmlNode node in nodes)
			{
				ExpandCollapsedRegion(node);
			}

			xpath = "/xd:xmldiff//xd:remove|/xd:xmldiff//xd:add";
			nodes = diffgramDocument.SelectNodes(xpath, manager);
			XmlNode[] nodeArray = new XmlNode[nodes.Count];
			for (int i = 0; i < nodes.Count; i++)
				nodeArray[i] = nodes[i];
			foreach(XmlNode node in nodeArray)
			{
				// Examine the add and remove nodes to see if there's
				// more than one child of type "region", and if so
				// replicate the add/remove, with one region each.
				AddSubRegions(node, manager);
			}
			
			return diffgramDocument;
		}

		/// <summary>
		/// Adds the sub regions.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="namespaceManager">The namespace manager.</param>
		private void AddSubRegions(XmlNode node, XmlNamespaceManager namespaceManager)
		{
			XmlNodeList childNodes = node.SelectNodes("*[local-name()='region']", namespaceManager);
			if (childNodes.Count > 1)
			{
				XmlNode parent = node.ParentNode;
				foreach (XmlNode childNode in childNodes)
				{
					// A shallow clone keeps the attributes of the add or remove but no children,
					// so each copy receives exactly one region.
					XmlNode newNode = node.CloneNode(false);
					newNode.AppendChild(childNode.CloneNode(true));
					// Copies go at the end of the parent, so split nodes move after their siblings
					// in document order.
					parent.AppendChild(newNode);
				}

				// now remove the old one
				parent.RemoveChild(node);
			}
		}

		/// <summary>
		/// Expands the collapsed region.
		/// </summary>
		/// <param name="node">The node.</param>
		private void ExpandCollapsedRegion(XmlNode node)
		{
			string regionQueryString = node.Attributes["match"].Value;
			string[] range = regionQueryString.Split('-');
			// Matches that are not a plain numeric range, such as paths, are left untouched.
			if (!Regex.IsMatch (range[0], "^[0-9]+$") 
				|| !Regex.IsMatch (range[1], "^[0-9]+$") ) return;

			XmlDocument doc = node.OwnerDocument;
			// Convert.ToInt16 throws OverflowException for positions above 32767.
			int firstValue = Convert.ToInt16(range[0]); 
			int lastValue = Convert.ToInt16(range[1]);

			XmlNode insertAfterPosition = node;
			// For "2-4", sibling nodes with match "3" and "4" are inserted after this node in
			// order, and this node becomes "2". Other attributes are copied but children are not.
			for (int i = firstValue + 1; i <= lastValue; i++)
			{
				XmlElement newNode = doc.CreateElement (node.Name, "http://schemas.microsoft.com/xmltools/2002/xmldiff");
				XmlAttribute newAttribute = doc.CreateAttribute("match");
				newAttribute.Value = i.ToString();
				newNode.Attributes.Append (newAttribute);
				foreach( XmlAttribute attribute in node.Attributes)
					if (attribute.Name != "match")
						newNode.Attributes.Append((XmlAttribute) attribute.CloneNode(true));

				node.ParentNode.InsertAfter(newNode, insertAfterPosition);
				insertAfterPosition = newNode;
			}
			node.Attributes["match"].Value = range[0];
		}

		/// <summary>
		/// Processes the diffgram.
		/// </summary>
		public void ProcessDiffgram()
		{
			// Tags each diffgram node whose source-document path ends at a region that has a
			// region-id with that id.
			foreach (XmlNode node in _diffgramDocument.ChildNodes)
			{
				ProcessNode(node);
			}
		}

		/// <summary>
		/// Processes the node.
		/// </summary>
		/// <param name="node">The node.</param>
		private void ProcessNode(XmlNode node)
		{
			string regionId = GetRegionId(node);
			if (regionId != "")
			{
				XmlAttribute att = _diffgramDocument.CreateAttribute("region-id");
				att.Value = regionId;
				// Throws for nodes without attributes, such as text nodes, if a region-id is found
				// for them.
				node.Attributes.Append(att);
			}

			foreach(XmlNode childNode in node.ChildNodes)
				ProcessNode(childNode);
		}

		/// <summary>
		/// Gets the region id.
		/// </summary>
		/// <param name="node">The node.</param>
		private string GetRegionId(XmlNode node)
		{
			string regionsNodeQueryString = GetXmcdQueryString(node) + "[@region-id]";
			XmlNode regionNode = _sourceDocument.SelectSingleNode(regionsNodeQueryString, XmcdNamespaceManager);
			if (regionNode != null)
			{
				XmlAttribute att = regionNode.Attributes["region-id"];
				if (att != null)
				{
					return att.Value;
				}
			}
			return "";
		}

		/// <summary>
		/// Gets the XMCD query string.
		/// </summary>
		/// <param name="node">The node.</param>
		private string GetXmcdQueryString(XmlNode node)
		{
			// Builds a positional path from the diffgram hierarchy; a missing or path-like match
			// falls back to position 1. The xmldiff root maps to the worksheet element.
			if (node.NodeType == XmlNodeType.Element
				&& (node.ParentNode != null 
					&& node.ParentNode.LocalName != "xmldiff"))
			{
				string regionId = "1";
				XmlAttribute matchAttr = node.Attributes["match"];
				if (matchAttr != null && matchAttr.Value.IndexOf('/') == -1) 
					regionId = matchAttr.Value;
				return GetXmcdQueryString(node.ParentNode) + string.Format("/*[{0}]", regionId);
			}
			
			return "/ws:worksheet";
		}
	}
}
