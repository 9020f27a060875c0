/*
 * Contract for the diff's view side: it registers Differentiate callbacks and supplies file ids,
 * DPI and algorithm choice. It takes transformed documents, results, messages and errors to
 * display.
 */
using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using XPath = System.Xml.XPath;
using System.IO.Compression;
using System.Security.Cryptography;

namespace VALBEZA.XmcdDiff.DiffEngine {
	public interface IXmcdDiffView
	{
		void AddDifferentiateEvent(Differentiate diffEvent);
		bool UsePreciseAlgorithm { get; }
		void ShowTransforms(XmlDocument sourceDocument, XmlDocument changeDocument);
		
		Guid SourceFileId { get; }
		Guid DestinationFileId { get; }
		string ErrorMessage { set; }
		
		string DisplayMessage { set; }
		
	    void ShowMessage(string message);
		void ShowError(string message);
		
		int Dpi { get; }
		
		void SetResults(XmcdDiffResults xmcdDiffResults);
		
	}
	
}
