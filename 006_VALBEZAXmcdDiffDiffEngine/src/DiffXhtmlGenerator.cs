/*
 * Renders an XMCD worksheet stream as XHTML by running an embedded XSLT stylesheet, after
 * TransformLoader has matched the stylesheet's worksheet namespace to the input. The public
 * methods differ only in which diff results and which side they pass in. GetFileXhtml uses empty
 * results and returns a string, while the source and target methods return a parsed XmlDocument.
 * Each run gives the stylesheet the diff results, a "sourcedoctype" parameter and an image-writing
 * extension object wired to the supplied cache. Each run also rewinds the input stream so the same
 * stream can be transformed again.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;

namespace VALBEZA.XmcdDiff.DiffEngine
{
	public class DiffXhtmlGenerator
	{
		/// <summary>
		/// Destination for images produced during a transform; GetArguments subscribes its
		/// WriteImage to each new extension object.
		/// </summary>
		IImageCache _imageCache;
		XmcdDiffResults _diffResults;

		public XmcdDiffResults DiffResults
		{
			get { return _diffResults; }
		}

		public DiffXhtmlGenerator(IImageCache cache)
		{
			_imageCache = cache;
		}

		/// <summary>
		/// A fresh, empty XmcdDiffResults makes every region lookup made through it return "null",
		/// so the worksheet renders without diff markings.
		/// </summary>
		public string GetFileXhtml(Stream fileStream)
		{
			MemoryStream xhtmlMemoryStream = new MemoryStream();
			XmlTextWriter xhtmlWriter = new XmlTextWriter(xhtmlMemoryStream, Encoding.UTF8);
			TransformXmcdDocument(fileStream, XmcdDiffModel.XmcdDiffDocType.source, 
				new XmcdDiffResults(), xhtmlWriter);
			xhtmlWriter.BaseStream.Seek(0, SeekOrigin.Begin);
			// GetBuffer can be longer than the written content, so only the first Length bytes are
			// decoded as UTF-8.
			return new string(System.Text.Encoding.UTF8.GetChars(xhtmlMemoryStream.GetBuffer(), 0, (int)xhtmlMemoryStream.Length));
		}

		public XmlDocument GetSourceXhtml(Stream sourceFile, XmcdDiffResults xmcdDiffResults)
		{
			return GetDiffXhtml(sourceFile, xmcdDiffResults, XmcdDiffModel.XmcdDiffDocType.source);
		}

		public XmlDocument GetTargetXhtml(Stream targetFile, XmcdDiffResults xmcdDiffResults)
		{
			return GetDiffXhtml(targetFile, xmcdDiffResults, XmcdDiffModel.XmcdDiffDocType.target);
		}

		private XmlDocument GetDiffXhtml(Stream xmcdStream, XmcdDiffResults xmcdDiffResults, 
			XmcdDiffModel.XmcdDiffDocType docType)
		{
			MemoryStream xhtmlMemoryStream = new MemoryStream();
			XmlTextWriter xhtmlWriter = new XmlTextWriter(xhtmlMemoryStream, Encoding.UTF8);
			TransformXmcdDocument(xmcdStream, docType, 
				xmcdDiffResults, xhtmlWriter);

			XmlDocument xhtmlDoc = new XmlDocument();
			// The transform output is rewound so XmlDocument.Load reads it from the start.
			xhtmlWriter.BaseStream.Seek(0, SeekOrigin.Begin);
			xhtmlDoc.Load(xhtmlWriter.BaseStream);

			return xhtmlDoc;
		}
		
		/// <summary>
		/// Transforms the XMCD document.
		/// </summary>
		/// <param name="xmcdStream">The XMCD stream.</param>
		/// <param name="docType">Type of the doc.</param>
		/// <param name="xmcdDiffResults">The xmcd diff results.</param>
		/// <param name="writer">The writer.</param>
		private void TransformXmcdDocument(Stream xmcdStream, 
			XmcdDiffModel.XmcdDiffDocType docType, XmcdDiffResults xmcdDiffResults, XmlWriter writer)
		{
			// The true argument turns on XSLT debugging support.
			XslCompiledTransform transform = new XslCompiledTransform(true);
			// GetTransform reads xmcdStream fully to compare namespaces and rewinds it, which lets
			// the reader below parse it again.
			using (Stream transformStream = 
					   TransformLoader.GetTransform ("Resources.XmcdToDiffXhtml.xslt", xmcdStream))
			{
				using (XmlTextReader xmlTransformReader = new XmlTextReader(transformStream))
				{
					// XsltSettings(true, false) allows the document() function and disallows
					// embedded script blocks.
					transform.Load(xmlTransformReader, new XsltSettings(true, false), null);
					XmlTextReader xmlReader = new XmlTextReader(xmcdStream);
					// A null resolver stops the reader from fetching external DTDs or entities
					// referenced by the worksheet.
					xmlReader.XmlResolver = null;
					transform.Transform(xmlReader, GetArguments(docType, xmcdDiffResults), writer);
					// Rewinding lets callers such as DifferentiateFiles reuse the same stream
					// after comparing or rendering it.
					xmcdStream.Seek(0, SeekOrigin.Begin);
				}
			}
		}

		private Stream GetXmcdDiffToXhtmlTransform(Stream xmcdStream)
		{
			// Performs the same namespace rewrite as TransformLoader.GetTransform.
			Stream transformStream = ResourceFileLoader.LoadResourceFile(typeof(XmcdDiffEngine), "Resources.XmcdToDiffXhtml.xslt");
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
			xmcdStream.Seek(0, System.IO.SeekOrigin.Begin);
			return transformStream;
		}

		/// <summary>
		/// Gets the arguments to pass to the xml transform
		/// </summary>
		/// <param name="docType">Type of the doc.</param>
		/// <param name="xmcdDiffResults">The xmcd diff results.</param>
		private XsltArgumentList GetArguments(XmcdDiffModel.XmcdDiffDocType docType, XmcdDiffResults xmcdDiffResults)
		{
			XsltArgumentList argumentList = new XsltArgumentList();
			LocalTransformFunctions localTransformFunctions = new LocalTransformFunctions();
			// Images the stylesheet asks to write are routed to the cache, which returns the file
			// path it used.
			localTransformFunctions.ImageWriter += 
				new WriteImageHandler(_imageCache.WriteImage);
			// "local-functions" and "diff-results" are the namespace URIs the stylesheet binds to
			// reach these objects.
			argumentList.AddExtensionObject("local-functions", localTransformFunctions);
			argumentList.AddExtensionObject("diff-results", xmcdDiffResults);
			// docType.ToString() yields "source" or "target", telling the stylesheet which side of
			// the diff it renders.
			argumentList.AddParam("sourcedoctype", "", docType.ToString());
			return argumentList;
		}
	}
}
