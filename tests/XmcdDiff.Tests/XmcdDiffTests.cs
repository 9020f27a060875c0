using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using VALBEZA.XmcdDiff.DiffEngine;
using Xunit;

public class XmcdDiffTests
{
	const string Beam = "<region region-id='1' left='10' top='10' width='200' height='20'><text>Beam load</text></region>";
	const string Length = "<region region-id='2' left='10' top='40' width='200' height='20'><math>L := 4 m</math></region>";
	const string NewLength = "<region region-id='2' left='10' top='40' width='200' height='20'><math>L := 5 m</math></region>";
	const string Force = "<region region-id='3' left='10' top='70' width='200' height='20'><math>F := 2 kN</math></region>";
	/// <summary>
	/// The results report this region as "4", while the rendered XHTML keeps the full id "4-2".
	/// </summary>
	const string Moment = "<region region-id='4-2' left='10' top='100' width='200' height='20'><math>M := F * L / 4</math></region>";

	static MemoryStream Worksheet(params string[] regions)
	{
		// The regions are separated by newlines, which the reformatted worksheet below leaves out.
		string xml = "<worksheet xmlns='http://worksheets.example/worksheet'>\n<regions>\n"
			+ string.Join("\n", regions) + "\n</regions>\n</worksheet>";
		return new MemoryStream(Encoding.UTF8.GetBytes(xml));
	}

	static List<string> Lines(XmcdDiffResults results)
	{
		List<string> lines = new List<string>();
		foreach (XmcdRegionDiff diff in results)
			lines.Add(diff.ChangeType + " " + diff.SourceRegionId + ">" + diff.TargetRegionId);
		return lines;
	}

	static string RegionClass(XmlDocument xhtml, string regionId)
	{
		// A missing region makes the cast yield null, and the test fails with a
		// NullReferenceException.
		return ((XmlElement)xhtml.SelectSingleNode("//*[@id='region-" + regionId + "']")).GetAttribute("class");
	}

	[Fact]
	public void Compare_ReportsRemovedChangedAndAddedRegions()
	{
		// Remove takes the source id by position, change the source id of the region it walks
		// into, add the short id of the added region element.
		XmcdDiffResults results = new XmcdDiffEngine().Compare(Worksheet(Beam, Length, Force), Worksheet(NewLength, Force, Moment));

		// Beam is removed, Length (id 2) changes from 4 m to 5 m, and Moment is added. Force is
		// unchanged and is not listed, so each count is 1.
		Assert.Equal(new[] { "remove 1>", "change 2>2", "add >4" }, Lines(results));
		Assert.Equal(1, results.AddCount);
		Assert.Equal(1, results.RemoveCount);
		Assert.Equal(1, results.ChangeCount);
	}

	[Fact]
	public void Compare_RegionReplacedInPlace_IsChangeToTheNewRegionId()
	{
		string other = "<region region-id='7' left='10' top='40' width='200' height='20'><text>Notes</text></region>";

		XmcdDiffResults results = new XmcdDiffEngine().Compare(Worksheet(Beam, Length), Worksheet(Beam, other));

		// Different content in the same position is reported as one change to the new id, not as a
		// remove plus an add.
		Assert.Equal(new[] { "change 2>7" }, Lines(results));
	}

	[Fact]
	public void Compare_EqualWorksheets_GiveNoDifferences()
	{
		Assert.Empty(Lines(new XmcdDiffEngine().Compare(Worksheet(Beam, Length), Worksheet(Beam, Length))));
		// Other layout, same content: goes through the diff, which ignores the whitespace.
		MemoryStream reformatted = new MemoryStream(Encoding.UTF8.GetBytes(
			"<worksheet xmlns='http://worksheets.example/worksheet'><regions>" + Beam + Length + "</regions></worksheet>"));
		Assert.Empty(Lines(new XmcdDiffEngine().Compare(Worksheet(Beam, Length), reformatted)));
	}

	[Fact]
	public void Compare_MalformedWorksheet_ThrowsXmlException()
	{
		MemoryStream malformed = new MemoryStream(Encoding.UTF8.GetBytes("<worksheet xmlns='http://worksheets.example/worksheet'><regions>"));

		// A truncated worksheet is not caught: the XmlException comes out of Compare.
		Assert.Throws<XmlException>(() => new XmcdDiffEngine().Compare(Worksheet(Beam), malformed));
	}

	[Fact]
	public void DiffXhtmlGenerator_MarksEachSideWithTheChangeTypes()
	{
		MemoryStream source = Worksheet(Beam, Length, Force), target = Worksheet(NewLength, Force, Moment);
		XmcdDiffResults results = new XmcdDiffEngine().Compare(source, target);
		DiffXhtmlGenerator generator = new DiffXhtmlGenerator(new TempImageCache());

		XmlDocument sourceXhtml = generator.GetSourceXhtml(source, results);
		XmlDocument targetXhtml = generator.GetTargetXhtml(target, results);

		Assert.Equal("remove", RegionClass(sourceXhtml, "1"));
		Assert.Equal("change", RegionClass(sourceXhtml, "2"));
		// Unchanged regions get the class "null".
		Assert.Equal("null", RegionClass(sourceXhtml, "3"));
		Assert.Equal("change", RegionClass(targetXhtml, "2"));
		Assert.Equal("add", RegionClass(targetXhtml, "4-2"));
	}

	[Fact]
	public void GetFileXhtml_RendersUnmarkedAndWritesImagesThroughTheCache()
	{
		string picture = "<region region-id='5' left='0' top='0' width='1' height='1'><image item-id='9'>iVBORw0KGgo=</image></region>";
		using (TempImageCache cache = new TempImageCache())
		{
			XmlDocument xhtml = new XmlDocument();
			// Without diff results, every region is rendered with class "null".
			string text = new DiffXhtmlGenerator(cache).GetFileXhtml(Worksheet(Beam, picture));
			// The text starts with the byte order mark the writer puts first.
			xhtml.LoadXml(text.TrimStart((char)0xFEFF));

			Assert.Equal("null", RegionClass(xhtml, "1"));
			string imagePath = xhtml.SelectSingleNode("//*[local-name()='img']/@src").Value;
			// The image element's text is decoded and written to a file; its path becomes the img
			// src.
			Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, File.ReadAllBytes(imagePath));
		}
	}

	[Fact]
	public void DifferentiateFiles_ComparesTheModelStreamsAndRendersBothSides()
	{
		IXmcdDiffModel model = new XmcdDiffModel();
		model.SourceXmcdFile = Worksheet(Beam, Length, Force);
		model.ChangeXmcdFile = Worksheet(NewLength, Force, Moment);

		// DifferentiateFiles compares the two streams and also fills both transformed XHTML
		// documents.
		XmcdDiffResults results = model.DifferentiateFiles();

		Assert.Equal(new[] { "remove 1>", "change 2>2", "add >4" }, Lines(results));
		Assert.Equal("remove", RegionClass(model.SourceTransformedXhtml, "1"));
		Assert.Equal("add", RegionClass(model.ChangeTransformedXhtml, "4-2"));
	}
}
