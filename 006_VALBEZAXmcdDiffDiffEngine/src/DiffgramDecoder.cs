using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace VALBEZA.XmcdDiff.DiffEngine
{
	/// <summary>
	/// The decoder is its own enumerator, so it can be walked once only: Reset does nothing and a
	/// second foreach continues from where the first stopped.
	/// </summary>
	internal class DiffgramDecoder : IEnumerable<XmcdRegionDiff>, IEnumerator<XmcdRegionDiff>
	{
		private XmlDocument _diffgramDoc;
		private XmlDocument _sourceDoc;
		private XmlDocument _targetDoc;

		private XmlNode _currentDiffgramNode = null;
		private IEnumerator _diffgramNodeList = null;
		private bool _hasMore = false;

		private XmlNamespaceManager _xmlNamespaceManager = null;

		/// <summary>
		/// Gets the xml namespace manager.
		/// </summary>
		/// <value>The xml diffgram namespace manager.</value>
		private XmlNamespaceManager XmlDiffgramNamespaceManager
		{
			get
			{
				if (_xmlNamespaceManager == null)
				{
					_xmlNamespaceManager = 
						new XmlNamespaceManager(new XmlDocument().NameTable);
					// Diffgram elements live in this namespace; every xd: prefix in the queries
					// below resolves through this manager.
					_xmlNamespaceManager.AddNamespace("xd", "http://schemas.microsoft.com/xmltools/2002/xmldiff");
				}
				return _xmlNamespaceManager;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DiffgramDecoder"/> class.
		/// </summary>
		/// <param name="diffgramDoc">The diffgram doc.</param>
		/// <param name="sourceDoc">The source doc.</param>
		/// <param name="targetDoc">Target xmcd document.</param>
		public DiffgramDecoder(XmlDocument diffgramDoc, XmlDocument sourceDoc, XmlDocument targetDoc)
		{
			_sourceDoc = sourceDoc;
			_targetDoc = targetDoc;
			XmlDiffgramPostProcessor processor = new XmlDiffgramPostProcessor(diffgramDoc, _sourceDoc);
			// The post-processor edits the diffgram in place and returns the same document, so the
			// query below sees the expanded and split nodes even though it reads diffgramDoc.
			_diffgramDoc = processor.NormalizeDiffgram();

			// Adds without an opid that carry a region element, or a region element added by name,
			// count as region additions.
			string addNodeXPath = "xd:xmldiff/xd:node/xd:node/xd:add[(child::*[local-name()='region'] or (@type='1' and @name='region')) and not(@opid)]";
			string removeNodeXPath = "xd:xmldiff/xd:node/xd:node/xd:remove[not(@opid)]";
			// A node whose child is another diffgram element marks a change inside an existing
			// region.
			string changeNodeXPath = "xd:xmldiff/xd:node/xd:node/xd:node[child::*]";

			// The union is returned in document order, so the three kinds of change come out
			// interleaved as they appear in the diffgram.
			string xpath = "(" +  addNodeXPath + ")|("+ changeNodeXPath + ")|(" + removeNodeXPath + ")";
			XmlNodeList nodeList = diffgramDoc.SelectNodes(xpath, this.XmlDiffgramNamespaceManager);
			this._diffgramNodeList = nodeList.GetEnumerator();
		}

		/// <summary>
		/// Gets the type of the change.
		/// </summary>
		/// <value>The type of the change.</value>
		public string ChangeType
		{
			get
			{
				if (_currentDiffgramNode == null)
				{
					return null;
				}
				string localName = _currentDiffgramNode.LocalName;
				if (localName.Equals("add") || localName.Equals("remove"))
				{
					return localName;
				}
				return "change";
			}
		}

		/// <summary>
		/// Gets the target region id.
		/// </summary>
		/// <value>The current change target region id.</value>
		public string CurrentChangeTargetRegionId
		{
			get 
			{
				// Throws NullReferenceException if read before MoveNext or after the enumeration
				// ends, because ChangeType is then null.
				if (ChangeType.Equals("remove"))
				{
					return "";
				}
				if (ChangeType.Equals("add"))
				{
					// The region-id is read from the added region element first, then from an
					// attribute added by name, and is empty if neither is present.
					XmlNode child=_currentDiffgramNode.SelectSingleNode("./*[local-name()='region']/@region-id");
					if (child != null)
					{
						return ShortRegionId(child.Value);
					} 
					else 
					{
						child=_currentDiffgramNode.SelectSingleNode("./xd:add[@type=2 and @name='region-id']", XmlDiffgramNamespaceManager);
						if (child != null)
						{
							return ShortRegionId(child.InnerText);
						}
					}
					return "";
				}
				else
				{
					// A changed region-id attribute gives the new id directly; otherwise the
					// region is unchanged in position and its id is taken from the source
					// document.
					XmlNode changeNode = _currentDiffgramNode.SelectSingleNode(".//xd:change[@match='@region-id']", XmlDiffgramNamespaceManager);
					if (changeNode != null)
					{
						return ShortRegionId(changeNode.InnerText);
					}
					return GetCurrentChangeRegionIdFromSourceDocument();
				}
			}
		}

		/// <summary>
		/// Gets the source region id.
		/// </summary>
		/// <value>The current change source region id.</value>
		public string CurrentChangeSourceRegionId
		{
			get 
			{
				if (ChangeType.Equals("add"))
				{
					return "";
				}
				return GetCurrentChangeRegionIdFromSourceDocument();
			}
		}

		/// <summary>
		/// Gets the current change region id from source document.
		/// </summary>
		/// <returns>Region id.</returns>
		private string GetCurrentChangeRegionIdFromSourceDocument()
		{
			// We need to refer to the doc here and NOT rely on the id tags
			// This gets around the problems with "source" and "target" docs being swapped around
			string matchType=_currentDiffgramNode.Attributes["match"].Value;
			// NOTE: this xpath requires the "region-id' attribute to be added to all region elements
			// in the source file
			string xpath = string.Format("/*[local-name()='worksheet']/*[local-name()='regions']/*[local-name()='region' and position()={0}]/@region-id", matchType);
			// Throws if no region at that position carries a region-id attribute.
			string regionId=((XmlAttribute)_sourceDoc.SelectSingleNode(xpath)).Value;
			return ShortRegionId(regionId);
		}

		/// <summary>
		/// Keeps the text before the first '-', e.g. "12-4" becomes "12"; an id with no '-' is
		/// returned unchanged.
		/// </summary>
		public static string ShortRegionId(string regionId)
		{
			return regionId.Split('-')[0];
		}

		/// <summary>
		/// Gets the current.
		/// </summary>
		/// <value>The current.</value>
		private XmcdRegionDiff _Current
		{
			get 
			{
				if (_currentDiffgramNode == null)
				{
					return null;
				}
				XmcdRegionDiff regionDiff = new XmcdRegionDiff();
				regionDiff.ChangeType = ChangeType;
				regionDiff.SourceRegionId = CurrentChangeSourceRegionId;
				regionDiff.TargetRegionId = CurrentChangeTargetRegionId;
				return regionDiff;
			}
		}

		/// <summary>
		/// Moves the next.
		/// </summary>
		private bool _MoveNext()
		{
			if (_diffgramNodeList == null)
			{
				return false;
			}
			// Once the list is exhausted the current node becomes null, which makes Current return
			// null.
			_hasMore = _diffgramNodeList.MoveNext();
			if (_hasMore)
			{
				_currentDiffgramNode = (XmlNode) _diffgramNodeList.Current;
			}
			else
			{
				_currentDiffgramNode = null;
			}
			return _hasMore;
		}

		#region IEnumerable Members

		IEnumerator<XmcdRegionDiff> IEnumerable<XmcdRegionDiff>.GetEnumerator()
		{
			return this;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region IEnumerator Members

		XmcdRegionDiff IEnumerator<XmcdRegionDiff>.Current
		{
			get { return _Current; }
		}

		object System.Collections.IEnumerator.Current
		{
			get { return _Current; }
		}

		bool System.Collections.IEnumerator.MoveNext()
		{
			return _MoveNext();
		}

		void System.Collections.IEnumerator.Reset()
		{
		}

		#endregion

		#region IDisposable Members

		void IDisposable.Dispose()
		{
		}

		#endregion
	}
}
