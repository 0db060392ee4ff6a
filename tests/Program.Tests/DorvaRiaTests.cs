using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DorvaRia;
using DorvaRia.Enums;
using DorvaRia.Interfaces;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// DorvaRia: maps built with the miner's own classes, saved, loaded again and run on data
	/// files written here. Connect/Login is not called: the analysis runs behind it.
	/// </summary>
	public class DorvaRiaTests : IDisposable
	{
		/// <summary>
		/// Each test instance gets its own folder, and xUnit creates a new instance for every test,
		/// so the maps and data files of one test never meet those of another.
		/// </summary>
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "dorvaria-" + Guid.NewGuid().ToString("N"));

		public DorvaRiaTests() { Directory.CreateDirectory(_dir); }

		/// <summary>
		/// Errors from the delete are swallowed so that a file still held open cannot fail a test
		/// that already passed.
		/// </summary>
		public void Dispose() { try { Directory.Delete(_dir, true); } catch { } }

		/// <summary>Records the variables the miner holds at each OnDataReady.</summary>
		private class Recorder : IMinerCallback
		{
			/// <summary>
			/// Set after construction, because the Miner itself takes the recorder in its
			/// constructor; NewMiner closes the loop.
			/// </summary>
			public Miner Miner;
			public readonly List<Dictionary<string, string>> Outputs = new List<Dictionary<string, string>>();

			public void OnDataReady(ref bool cancel)
			{
				// A snapshot is taken at each call, so a later block cannot overwrite an earlier
				// block's values. ToDictionary throws if two variables share a name.
				Outputs.Add(Miner.Variables.Objects.ToDictionary(v => v.Name, v => v.Value));
			}
		}

		private static Miner NewMiner(Recorder rec)
		{
			var m = new Miner(rec, 0);
			rec.Miner = m;
			return m;
		}

		private string Write(string name, string content)
		{
			var path = Path.Combine(_dir, name);
			File.WriteAllText(path, content);
			return path;
		}

		[Fact]
		public void TextMap_SavedLoadedAndRun_ReportsEachBlocksVariables()
		{
			var design = NewMiner(new Recorder());
			design.MapType = MapTypes.Flux;
			var doc = design.MainDoc;
			// The mark "END\r\n" closes each block, so the two orders in the data give two
			// OnDataReady calls.
			doc.Break.ChangeStyle(SeekCode.Mark, 0, "END\r\n");
			var block = doc.AnyBlock;

			// Columns count from 0: in "ORD12345", column 3 is '1', and 5 characters give "12345".
			var code = block.CreateZone("Code");				// fixed position: 5 chars at column 3
			code.Start.ChangeStyle(SeekCode.Fixed, 3);
			code.End.ChangeStyle(SeekCode.Fixed, 5);

			var customer = block.CreateZone("Customer");		// by mark, up to the end of line
			customer.Start.ChangeStyle(SeekCode.Mark, 0, "CUSTOMER:");
			customer.End.ChangeStyle(SeekCode.Mark, 0, "\r\n");
			// Trim turns "  Smith " into "Smith".
			customer.SetTransforms(Transformation.Trim);

			var items = block.CreatePolyzone("Items");			// repeated lines NAME=VALUE
			items.Start.ChangeStyle(SeekCode.Mark, 0, "ITEM ");
			items.End.ChangeStyle(SeekCode.Mark, 0, "\r\n");
			// Each polyzone line splits at "=" into a variable name and its value, so "QTY=5"
			// gives QTY = "5".
			items.Separator = "=";

			var urgent = block.CreateAction("Urgent");			// sets a variable where its mark stands
			urgent.Start.ChangeStyle(SeekCode.Mark, 0, "URGENT");
			urgent.Proc = FxCode.SetValue;
			// Args[1] is the variable's name and Args[2] its value.
			urgent.Args[1] = "Priority";
			urgent.Args[2] = "high";

			var map = Path.Combine(_dir, "orders");
			Assert.True(design.SaveAs(map));

			var rec = new Recorder();
			var miner = NewMiner(rec);
			// SaveAs got the name without extension and wrote "orders.map".
			miner.SetMap(map + ".map");
			Assert.Equal(Miner.NoError, miner.LastError);
			Assert.Contains("Customer", miner.Summary());

			var data = Write("orders.txt",
				"ORD12345\r\nCUSTOMER:  Smith \r\nITEM QTY=5\r\nITEM REF=AB-7\r\nEND\r\n" +
				"ORD67890\r\nCUSTOMER: Jones\r\nURGENT\r\nITEM QTY=2\r\nEND\r\n");
			Assert.True(miner.SetData(data));
			Assert.Equal(Miner.NoError, miner.Start(null));

			Assert.Equal(2, rec.Outputs.Count);
			Assert.Equal("12345", rec.Outputs[0]["Code"]);
			Assert.Equal("Smith", rec.Outputs[0]["Customer"]);
			Assert.Equal("5", rec.Outputs[0]["QTY"]);
			Assert.Equal("AB-7", rec.Outputs[0]["REF"]);
			Assert.Equal("orders", rec.Outputs[0]["@JOB_NAME"]);
			Assert.Equal("67890", rec.Outputs[1]["Code"]);
			Assert.Equal("Jones", rec.Outputs[1]["Customer"]);
			Assert.Equal("2", rec.Outputs[1]["QTY"]);
			// The first order has no URGENT line, so its action never ran there.
			Assert.False(rec.Outputs[0].ContainsKey("Priority"));
			Assert.Equal("high", rec.Outputs[1]["Priority"]);
		}

		[Fact]
		public void DynamicMap_SavedLoadedAndRun_SkipsHeaderAndReportsAssignmentsPerBlock()
		{
			var design = NewMiner(new Recorder());
			design.MapType = MapTypes.Flux;
			var doc = design.MainDoc;
			doc.IsDynamic = true;
			doc.DynAStart = "<";
			doc.DynAEnd = ">";
			doc.DynASep = "=";
			doc.DynBreak = "#";
			// Everything before "HDR" is skipped, so <Z=0> is never reported.
			doc.Header.ChangeStyle(SeekCode.Mark, 0, "HDR");
			var map = Path.Combine(_dir, "dyn.map");
			Assert.True(design.SaveAs(map));

			var rec = new Recorder();
			var miner = NewMiner(rec);
			miner.SetMap(map);
			Assert.Equal(Miner.NoError, miner.LastError);
			// The quotes around " two " are dropped and its inner spaces are kept.
			Assert.True(miner.SetData(Write("dyn.txt", "<Z=0>HDR<A=1><B=\" two \">#<A=3>#")));
			Assert.Equal(Miner.NoError, miner.Start(null));

			Assert.Equal(2, rec.Outputs.Count);
			Assert.False(rec.Outputs[0].ContainsKey("Z"));
			Assert.Equal("1", rec.Outputs[0]["A"]);
			Assert.Equal(" two ", rec.Outputs[0]["B"]);
			Assert.Equal("3", rec.Outputs[1]["A"]);
		}

		[Fact]
		public void DynamicMap_NoEndMarker_EachStartMarkerOpensASection()
		{
			var design = NewMiner(new Recorder());
			design.MapType = MapTypes.Flux;
			var doc = design.MainDoc;
			doc.IsDynamic = true;
			// No DynAEnd is set, so each "@" ends the assignment before it. The values keep their
			// trailing space, hence the Trim below.
			doc.DynAStart = "@";
			doc.DynASep = "=";
			doc.DynBreak = "#";
			var map = Path.Combine(_dir, "starts.map");
			Assert.True(design.SaveAs(map));

			var rec = new Recorder();
			var miner = NewMiner(rec);
			miner.SetMap(map);
			Assert.True(miner.SetData(Write("starts.txt", "@A=1 @B=2 @C=3 @D=4 #")));
			Assert.Equal(Miner.NoError, miner.Start(null));

			var output = Assert.Single(rec.Outputs);
			Assert.Equal(new[] { "1", "2", "3" }, new[] { "A", "B", "C" }.Select(n => output[n].Trim()));
		}

		/// <summary>
		/// A transformation list that holds None beside another one loads back, for a zone and a
		/// polyzone.
		/// </summary>
		[Fact]
		public void TextMap_TransformationsWithNone_LoadBack()
		{
			var design = NewMiner(new Recorder());
			design.MapType = MapTypes.Flux;
			var block = design.MainDoc.AnyBlock;
			block.CreateZone("Customer").SetTransforms(Transformation.None, Transformation.Trim);
			var items = block.CreatePolyzone("Items");
			items.NTrans.Add(Transformation.None);
			items.NTrans.Add(Transformation.Trim);
			var map = Path.Combine(_dir, "none.map");
			Assert.True(design.SaveAs(map));

			var miner = NewMiner(new Recorder());
			miner.SetMap(map);
			Assert.Equal(Miner.NoError, miner.LastError);
		}

		/// <summary>A buffer handed in by a job (as PriviNix's) keeps its non-ASCII text.</summary>
		[Fact]
		public void SetBuffer_KeepsNonAsciiText()
		{
			var miner = NewMiner(new Recorder());
			Assert.True(miner.SetBuffer("CUSTOMER: Zo\u00e9 M\u00fcller END\r\n"));
			Assert.Contains("Zo\u00e9 M\u00fcller", miner.SData);
		}

		[Fact]
		public void XmlMap_SavedLoadedAndRun_FindsZonesByXPath()
		{
			var design = NewMiner(new Recorder());
			design.MapType = MapTypes.Xml;
			var doc = design.MainDoc;
			// In an XML map the break names the block element, and each zone's mark is an XPath
			// taken from that element.
			doc.Break.ChangeStyle(SeekCode.Mark, 0, "order");
			doc.Targets.Add(new Target("LABEL", "order.lbl"));
			var block = doc.AnyBlock;
			block.CreateZone("Id").Start.ChangeStyle(SeekCode.Mark, 0, "@id");
			block.CreateZone("Customer").Start.ChangeStyle(SeekCode.Mark, 0, "customer");
			var items = block.CreatePolyzone("Items");
			items.Start.ChangeStyle(SeekCode.Mark, 0, "item/@name");
			// The Start path gives the variable's name and the End path its value: name="pen",
			// qty="3" give pen = "3".
			items.End.ChangeStyle(SeekCode.Mark, 0, "item/@qty");
			var map = Path.Combine(_dir, "orders.map");
			Assert.True(design.SaveAs(map));

			var rec = new Recorder();
			var miner = NewMiner(rec);
			miner.SetMap(map);
			Assert.Equal(Miner.NoError, miner.LastError);
			// Throws unless SummaryXml returns well-formed XML.
			XDocument.Parse(miner.SummaryXml());

			var data = Write("orders.xml",
				"<?xml version=\"1.0\" encoding=\"utf-8\"?><orders>" +
				"<order id=\"A1\"><customer>\n  Smith\n</customer><item name=\"pen\" qty=\"3\"/><item name=\"ink\" qty=\"7\"/></order>" +
				"<order id=\"B2\"><customer>Jones</customer></order></orders>");
			Assert.True(miner.SetData(data));
			Assert.Equal(Miner.NoError, miner.Start(null));

			Assert.Equal(2, rec.Outputs.Count);
			Assert.Equal("A1", rec.Outputs[0]["Id"]);
			// The whitespace around the customer text does not reach the variable, though no Trim
			// is set.
			Assert.Equal("Smith", rec.Outputs[0]["Customer"]);
			Assert.Equal("3", rec.Outputs[0]["pen"]);
			Assert.Equal("7", rec.Outputs[0]["ink"]);
			Assert.Equal("B2", rec.Outputs[1]["Id"]);
			Assert.Equal("Jones", rec.Outputs[1]["Customer"]);
			Assert.Equal("order.lbl", miner.CurrentTargets.Find("LABEL", null).Document);
		}

		[Fact]
		public void XmlMap_DefaultNamespace_FindsPolyzonesByPrefixedXPath()
		{
			var design = NewMiner(new Recorder());
			design.MapType = MapTypes.Xml;
			var doc = design.MainDoc;
			// An XPath name without a prefix never matches an element in a default namespace, so
			// the map uses the DEFAULT prefix.
			doc.Break.ChangeStyle(SeekCode.Mark, 0, "DEFAULT:order");
			var items = doc.AnyBlock.CreatePolyzone("Items");
			items.Start.ChangeStyle(SeekCode.Mark, 0, "DEFAULT:item/@name");
			items.End.ChangeStyle(SeekCode.Mark, 0, "DEFAULT:item/@qty");
			var map = Path.Combine(_dir, "ns.map");
			Assert.True(design.SaveAs(map));

			var rec = new Recorder();
			var miner = NewMiner(rec);
			miner.SetMap(map);
			Assert.True(miner.SetData(Write("ns.xml", "<orders xmlns=\"urn:o\"><order id=\"A1\"><item name=\"pen\" qty=\"3\"/></order></orders>")));
			Assert.Equal(Miner.NoError, miner.Start(null));

			Assert.Equal("3", Assert.Single(rec.Outputs)["pen"]);
		}

		[Fact]
		public void MapFilters_TabsToSpacesAndReplace_ChangeTheData()
		{
			var design = NewMiner(new Recorder());
			design.MapType = MapTypes.Flux;
			var tabs = design.MainMap.Filtrations[FiltrationIndex.TabToSpaces.ToString()];
			tabs.Active = true;
			tabs.Params[0].Value = 4;
			var replace = design.MainMap.Filtrations[FiltrationIndex.StringToString.ToString()];
			replace.Active = true;
			replace.Params[0].Value = "foo";
			replace.Params[1].Value = "bar";
			var map = Path.Combine(_dir, "filters.map");
			Assert.True(design.SaveAs(map));

			var miner = NewMiner(new Recorder());
			miner.SetMap(map);
			Assert.Equal(Miner.NoError, miner.LastError);
			// SetData applies the map's filters as it loads, so SData is checked without calling
			// Start.
			Assert.True(miner.SetData(Write("f.txt", "ab\tfoo\nabcde\tx\n")));
			// Tabs stop at multiples of 4 counted from each line's start; "foo" becomes "bar".
			Assert.Equal("ab  bar\nabcde   x\n", miner.SData);
		}

		[Fact]
		public void SetMap_MissingFile_SetsLastError()
		{
			var miner = NewMiner(new Recorder());
			miner.SetMap(Path.Combine(_dir, "none.map"));
			// A missing map does not throw; it only sets LastError.
			Assert.Equal(Miner.FileNotFound, miner.LastError);
		}
	}
}
