using System.Xml;
using System.IO;


namespace VALBEZA.XmcdDiff.DiffEngine
{
	/// <summary>
	/// The main class to do the XmcdDiffMain diffing.
	/// </summary>
	public class XmcdDiffModel : IXmcdDiffModel
	{
		#region Private Variables
		/// <summary>
		/// Declared but not referenced by any member of this class.
		/// </summary>
		private const string XHTML_NAMESPACE = "http://worksheets.example/diffxhtml"; 
		
		private Stream _sourceDesFile;
		private Stream _changeDesFile;

		private XmlDocument _diffgramDoc;
		private XmlDocument _reverseDiffgramDoc;

		private XmlDocument _sourceTransformedXhtml;
		private XmlDocument _changeTransformedXhtml;

		/// <summary>
		/// Stored only; the other members of this class never read it.
		/// </summary>
		private int _dpi;
		public XmlDocument SourceTransformedXhtml
		{
			get
			{
				return _sourceTransformedXhtml;
			}
		}
		public XmlDocument ChangeTransformedXhtml
		{
			get
			{
				return _changeTransformedXhtml;
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// The names are passed as text to the stylesheet parameter "sourcedoctype", so renaming a
		/// member changes what the stylesheet receives.
		/// </summary>
		public enum XmcdDiffDocType 
		{
			source,
			target
		}

		#endregion Public Methods

		public XmcdDiffModel()
		{
		}

		public Stream SourceXmcdFile
		{
			set
			{
				_sourceDesFile = value;
			}
		}

		public Stream ChangeXmcdFile
		{
			set
			{
				_changeDesFile = value;
			}
		}
		
		/// <summary>
		/// Compares the two worksheets set on the model and renders both sides as XHTML with the
		/// differences marked.
		/// </summary>
		public XmcdDiffResults DifferentiateFiles()
		{
			XmcdDiffEngine xmcdDiffEngine = new XmcdDiffEngine();
			XmcdDiffResults xmcdDiffResults = xmcdDiffEngine.Compare(_sourceDesFile, _changeDesFile);
			DiffXhtmlGenerator generator = new DiffXhtmlGenerator(new TempImageCache());
			_sourceTransformedXhtml = generator.GetSourceXhtml(_sourceDesFile, xmcdDiffResults);
			_changeTransformedXhtml = generator.GetTargetXhtml(_changeDesFile, xmcdDiffResults);

			return xmcdDiffResults;
		}



		/// <summary>
		/// Sets the dpi.
		/// </summary>
		/// <value>The dpi.</value>
		public int Dpi
		{
			set
			{
				_dpi = value;
			}
		}
	}
}
