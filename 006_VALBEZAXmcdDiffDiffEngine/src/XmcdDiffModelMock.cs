using System;
using System.IO;
using System.Xml;

namespace VALBEZA.XmcdDiff.DiffEngine
{
	/// <summary>
	/// Summary description for XmcdDiffModelMock.
	/// </summary>
	public class XmcdDiffModelMock : IXmcdDiffModel
	{
		private Stream _sourceFile;
		private Stream _changeFile;

		public XmcdDiffModelMock()
		{
		}

		public Stream SourceXmcdFile
		{
			set
			{
				_sourceFile = value;
			}
		}

		public Stream ChangeXmcdFile
		{
			set
			{
				_changeFile = value;
			}
		}

		public XmlDocument SourceTransformedXhtml
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public XmlDocument ChangeTransformedXhtml
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		#region IXmcdDiffModel Members


		public XmcdDiffResults DifferentiateFiles()
		{
			throw new NotSupportedException();
		}


		public int Dpi
		{
			set
			{
				throw new NotSupportedException();
			}
		}


		/// <summary>
		/// A setter beyond those of XmcdDiffModel, also unsupported here.
		/// </summary>
		public bool UsePreciseAlgorithm {set {throw new NotSupportedException();}}
		#endregion
	}
}
