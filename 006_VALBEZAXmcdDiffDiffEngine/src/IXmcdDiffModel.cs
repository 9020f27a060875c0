/*
 * Contract for a diff model: source and change XMCD streams and a DPI are written in,
 * DifferentiateFiles returns the results, and both transformed XHTML documents can be read.
 */
using System.IO;
using System.Xml;
using Microsoft.XmlDiffPatch;
using System.Xml.XPath;
using System.IO.Compression;
using System.Security.Cryptography;

namespace VALBEZA.XmcdDiff.DiffEngine {
    public interface IXmcdDiffModel
    {
        Stream SourceXmcdFile { set; }
        Stream ChangeXmcdFile { set; }
        XmlDocument SourceTransformedXhtml { get; }
        XmlDocument ChangeTransformedXhtml { get; }

        XmcdDiffResults DifferentiateFiles();
        int Dpi { set; }
    }
}
