using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using XPath = System.Xml.XPath;
using System.IO.Compression;
using System.Security.Cryptography;

namespace VALBEZA.XmcdDiff.DiffEngine {
	public class XmcdDiffViewMock : IXmcdDiffView {
		private Guid _sourceFileId, _destinationFileId;
		/// <summary>
		/// Combined delegate of every registered callback; it stays null until the first
		/// registration.
		/// </summary>
		private Differentiate differentiateEvent;
		private string _errorMessage;
		private int _metadataNodeCount;
		private int _nodeCount;
		private string _viewText;

		public Guid SourceFileId {
			get { return _sourceFileId; }
			set { _sourceFileId = value; }
		}
		
		public Guid DestinationFileId {
			get { return _destinationFileId; }
			set { _destinationFileId = value; }
		}

        public string ErrorMessage {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        public string DisplayMessage {
            set { throw new NotImplementedException(); }
        }

        public void ShowMessage(string message) {
            throw new System.NotImplementedException();
        }

        public void ShowError(string message) {
            throw new System.NotImplementedException();
        }

        public int Dpi
        {
            get { throw new System.NotImplementedException(); }
        }

        public void SetResults(XmcdDiffResults results) {
			throw new System.NotImplementedException();
		}
		
		/// <summary>
		/// The field is copied to a local before the null check so the delegate tested is the one
		/// invoked; with no callbacks nothing happens.
		/// </summary>
		public void FireDifferentiateEvent() {
			Differentiate differentiateEvent = this.differentiateEvent;
			if (differentiateEvent != null ) {
				differentiateEvent();
			}
		}

		/// <summary>
		/// Delegates are combined, so registering the same handler twice makes it run twice, in
		/// registration order.
		/// </summary>
		public void AddDifferentiateEvent(Differentiate diffEvent) {
			differentiateEvent += diffEvent;
		}

		public bool UsePreciseAlgorithm {
			get { throw new System.NotImplementedException(); }
		}

		public void ShowTransforms(XmlDocument sourceDocument, XmlDocument changeDocument) {
			throw new System.NotImplementedException();
		}

		public int MetadataNodeCount {
			get { return _metadataNodeCount; }
		}

		public int NodeCount {
			get { return _nodeCount; }
		}
		
		public string ViewText {
			get { return _viewText; }
			set { _viewText = value; }
		}
	}
}
