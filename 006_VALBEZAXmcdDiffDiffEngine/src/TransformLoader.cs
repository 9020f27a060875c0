/*
 * Supplies embedded XSLT stylesheets, optionally rewritten so their "ws" prefix targets the same
 * namespace as a given worksheet.
 */
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace VALBEZA.XmcdDiff.DiffEngine
{
	public class TransformLoader
	{
		public static Stream GetTransform(string resourceFileName)
		{
			// XmcdDiffEngine's type scopes the resource name, so resources live under that
			// namespace.
			return ResourceFileLoader.LoadResourceFile(typeof(XmcdDiffEngine), resourceFileName);
		}

		/// <summary>
		/// The stylesheet's xmlns:ws is compared with the worksheet's xmlns:ws, or its default
		/// xmlns if absent. On a mismatch, a rewritten copy is returned from memory. Both streams
		/// are rewound before returning.
		/// </summary>
		public static Stream GetTransform(string resourceFileName, Stream xmcdStream)
		{
			Stream transformStream = GetTransform(resourceFileName);
			XmlDocument doc = new XmlDocument();
			doc.Load(transformStream);
			XmlDocument xmcdDoc = new XmlDocument();
			xmcdDoc.XmlResolver = null;
			xmcdDoc.Load(xmcdStream);
			XmlAttribute styleXsltWorksheetNamespace = doc.DocumentElement.Attributes["xmlns:ws"];
			XmlAttribute xmcdWorksheetNamespace = xmcdDoc.DocumentElement.Attributes["xmlns:ws"];
			if (xmcdWorksheetNamespace == null) 
				xmcdWorksheetNamespace = xmcdDoc.DocumentElement.Attributes["xmlns"];
			if (styleXsltWorksheetNamespace.Value != xmcdWorksheetNamespace.Value)
			{
				styleXsltWorksheetNamespace.Value = xmcdWorksheetNamespace.Value;
				MemoryStream stream = new MemoryStream();
				doc.Save(stream);
				transformStream = stream;
			}
			transformStream.Seek(0, System.IO.SeekOrigin.Begin);
			// The worksheet was just read to the end; rewinding lets the caller parse it again.
			xmcdStream.Seek(0, System.IO.SeekOrigin.Begin);
			return transformStream;
		}
	}
}
