// Example for 006_VALBEZAXmcdDiffDiffEngine: compares two worksheets, prints the differences and
// writes both sides as XHTML with the differences marked.
// Usage: XmcdDiff.exe [source.xmcd target.xmcd [output-folder]]
using System;
using System.IO;
using VALBEZA.XmcdDiff.DiffEngine;

class Program
{
	static int Main(string[] args)
	{
		string folder = AppDomain.CurrentDomain.BaseDirectory;
		string source = args.Length > 0 ? args[0] : Path.Combine(folder, "source.xmcd");
		string target = args.Length > 1 ? args[1] : Path.Combine(folder, "target.xmcd");
		// Output defaults to the current directory, while the inputs default to the program's
		// folder.
		string output = args.Length > 2 ? args[2] : ".";
		try
		{
			IXmcdDiffModel model = new XmcdDiffModel();
			// The whole file is read into memory, so the model does not keep the input file open.
			model.SourceXmcdFile = new MemoryStream(File.ReadAllBytes(source));
			model.ChangeXmcdFile = new MemoryStream(File.ReadAllBytes(target));
			XmcdDiffResults results = model.DifferentiateFiles();
			Console.WriteLine("{0} added, {1} removed, {2} changed", results.AddCount, results.RemoveCount, results.ChangeCount);
			foreach (XmcdRegionDiff diff in results)
				Console.WriteLine("{0,-7} source region '{1}' target region '{2}'", diff.ChangeType, diff.SourceRegionId, diff.TargetRegionId);
			// The transformed XHTML is read only after DifferentiateFiles has run.
			model.SourceTransformedXhtml.Save(Path.Combine(output, "source.xhtml"));
			model.ChangeTransformedXhtml.Save(Path.Combine(output, "target.xhtml"));
			Console.WriteLine("Wrote source.xhtml and target.xhtml to {0}", Path.GetFullPath(output));
			return 0;
		}
		catch (Exception ex)
		{
			// Any failure, a missing input file included, prints the exception type and returns 1.
			Console.WriteLine("{0}: {1}", ex.GetType().FullName, ex.Message);
			return 1;
		}
	}
}
