/*
 * Compares two XMCD XML streams and returns per-region differences. Streams that are
 * byte-identical by length and MD5 short-circuit to empty results. Otherwise each is run through a
 * cleanup XSLT into memory, the cleaned copies are diffed with XmlDiff into a diffgram, and a
 * DiffgramDecoder walks that diffgram against DOMs of both cleaned documents. The cleaned streams
 * are kept in fields, so PerformDiff relies on Compare having set them first.
 */
using System;
using System.Xml;
using System.Xml.Xsl;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using Microsoft.XmlDiffPatch;
using System.Xml.XPath;
using System.Text;

namespace VALBEZA.XmcdDiff.DiffEngine {
	public class XmcdDiffEngine {
		public const string XmlNamespaceUri = "http://schemas.microsoft.com/xmltools/2002/xmldiff";
		public const string XmcdNamespaceUri = "http://schemas.mathsoft.com/schemas/xmcddiff";
        public const string Prefix = "xd";
        private Stream _sourceStream;
        private Stream _targetStream;

        private DiffPreprocessor _diffPreprocessor;

        public XmcdDiffEngine() {
            _diffPreprocessor = new DiffPreprocessor();
        }

		/// <summary>
		/// The caller's streams must be seekable and are rewound before returning, so they can be
		/// read again.
		/// </summary>
		public XmcdDiffResults Compare(Stream sourceStream, Stream targetStream) {
		    if (AreIdenticalStreams(sourceStream, targetStream)) {
                return new XmcdDiffResults();
            }
            // Perform transform
            _sourceStream = ApplyCleanupTransform(sourceStream);
            _targetStream = ApplyCleanupTransform(targetStream);

            XmcdDiffResults results = PerformDiff();
            sourceStream.Seek(0, SeekOrigin.Begin);
            targetStream.Seek(0, SeekOrigin.Begin);
            return results;
        }

        /// <summary>
        /// The XSLT is reloaded on every call; the output is UTF-8 in a new memory stream rewound
        /// to its start.
        /// </summary>
        private Stream ApplyCleanupTransform(Stream xmcdStream) {
            MemoryStream memStream = new MemoryStream();
            XmlTextWriter textWriter = new XmlTextWriter(memStream, System.Text.Encoding.UTF8);

            XslCompiledTransform _cleanupTransform = new XslCompiledTransform();
            Stream resourceStream = TransformLoader.GetTransform("Resources.CleanupMCXmlForDiff.xslt", xmcdStream);
            XmlTextReader textReader = new XmlTextReader(resourceStream);
            _cleanupTransform.Load(textReader, null, null);
            XmlTextReader txtReader = new XmlTextReader(xmcdStream);
            // With no resolver, external DTDs and entities in the input are not fetched.
            txtReader.XmlResolver = null;
            _cleanupTransform.Transform(txtReader, null, textWriter, null);
            memStream.Seek(0, SeekOrigin.Begin);
            return memStream;
        }

        /// <summary>
        /// The diffgram is built first; the cleaned streams are then rewound because loading them
        /// into DOMs needs them read from the start.
        /// </summary>
        private XmcdDiffResults PerformDiff() {
            XmcdDiffResults results = new XmcdDiffResults();
            XmlDocument xmlDiffgramDoc = GetXmlDiffgramDoc();

	        _sourceStream.Seek(0, SeekOrigin.Begin);
	        XmlDocument orgDoc = new XmlDocument();
	        orgDoc.Load(_sourceStream);

	        _targetStream.Seek(0, SeekOrigin.Begin);
	        XmlDocument newDoc = new XmlDocument();
	        newDoc.Load(_targetStream);
	        
	        DiffgramDecoder dgd = new DiffgramDecoder(xmlDiffgramDoc, orgDoc, newDoc);
			// Each region diff the decoder enumerates is added in enumeration order.
			foreach(XmcdRegionDiff rd in dgd)
				results.Add(rd);
					
            return results;
        }

		/// <summary>
		/// Matches on shortened ids and returns the zero-based position among all region-id
		/// attributes in document order, or -1 when none matches.
		/// </summary>
		int regionIndexOf(XmlDocument document, string regionId) {
		    regionId = DiffgramDecoder.ShortRegionId(regionId);
		    XmlNodeList list = document.SelectNodes("//*[local-name()='region']/@region-id");
		    int index = 0;
		    foreach(XmlAttribute att in list) {
		        string thisId = att.Value;
		        if (regionId.Equals(DiffgramDecoder.ShortRegionId(thisId))) {
		            return index;
		        }
		        index++;
		    }
		    return -1;
		}
		
		/// <summary>
		/// Whitespace and namespace differences are ignored and the Precise algorithm is always
		/// used. Both inputs are copied into memory first, and the copying rewinds the cleaned
		/// streams afterwards.
		/// </summary>
		XmlDocument GetXmlDiffgramDoc() {
	        MemoryStream memoryStream = new MemoryStream();
	        XmlTextWriter xml_writer = new XmlTextWriter(new StreamWriter(memoryStream));
	        XmlDiff xmlDiff = new XmlDiff(
	            XmlDiffOptions.IgnoreWhitespace 
	            | XmlDiffOptions.IgnoreNamespaces);
	        xmlDiff.Algorithm = XmlDiffAlgorithm.Precise;

	        XmlTextReader reader1 = new XmlTextReader(DiffUtils.GetMemoryStreamFromStream(_sourceStream));
	        XmlTextReader reader2 = new XmlTextReader(DiffUtils.GetMemoryStreamFromStream(_targetStream));

	        xmlDiff.Compare(reader1, reader2, xml_writer);
	        // The writer's output is rewound and parsed so the diffgram can be queried as a DOM.
	        memoryStream.Seek(0, SeekOrigin.Begin);
            XmlDocument document = new XmlDocument();
            document.Load(memoryStream);

	        return document;
		}
		
		/// <summary>
		/// Unequal lengths return false without hashing; otherwise both streams are hashed from
		/// their current position, rewound, and their MD5 digests compared as hex strings.
		/// </summary>
		private bool AreIdenticalStreams(Stream sourceStream, Stream targetStream) {
            if (sourceStream.Length != targetStream.Length)
                return false;

            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] sourceBytes = md5.ComputeHash(sourceStream);
            byte[] targetBytes = md5.ComputeHash(targetStream);
            sourceStream.Seek(0, SeekOrigin.Begin);
            targetStream.Seek(0, SeekOrigin.Begin);

            return BitConverter.ToString(sourceBytes) == BitConverter.ToString(targetBytes);
        }

        /// <summary>
        /// Loads the cleanup XSLT once in its constructor so ApplyCleanupTransform can reuse the
        /// compiled transform across calls.
        /// </summary>
        internal class DiffPreprocessor {
            private XslCompiledTransform _cleanupTransform;

            public DiffPreprocessor() {
                _cleanupTransform = new XslCompiledTransform();
                Stream stream = ResourceFileLoader.LoadResourceFile(
                    this.GetType(),
                    "Resources.CleanupMCXmlForDiff.xslt");
                XmlTextReader cleanupTxtReader = new XmlTextReader(stream);
                _cleanupTransform.Load(cleanupTxtReader, null, null);
            }

            public Stream ApplyCleanupTransform(Stream xmcdStream) {
                XmlTextReader txtReader = new XmlTextReader(xmcdStream);
                txtReader.XmlResolver = null;
                MemoryStream memStream = new MemoryStream();
                XmlTextWriter textWriter = new XmlTextWriter(memStream, System.Text.Encoding.UTF8);
                _cleanupTransform.Transform(txtReader, null, textWriter, null);
                memStream.Seek(0, SeekOrigin.Begin);
                return memStream;
            }
        }

        internal class DiffUtils {
        
            /// <summary>
            /// Copies from the stream's current position in 32 KB chunks; the source is rewound
            /// only if it can seek, and the copy is returned positioned at 0.
            /// </summary>
            public static MemoryStream GetMemoryStreamFromStream(Stream stream) {
			    MemoryStream theMemoryStream = new MemoryStream();
 		        byte[] buffer = new byte[32768];
		        int lastCount = 0;
			    while ( (lastCount = stream.Read(buffer, 0, buffer.Length)) > 0)
				    theMemoryStream.Write(buffer, 0, lastCount);
			    if(stream.CanSeek)
			        stream.Seek(0, SeekOrigin.Begin);
			    theMemoryStream.Seek(0, SeekOrigin.Begin);
			    return theMemoryStream;
		    }
	    }
    }
}
