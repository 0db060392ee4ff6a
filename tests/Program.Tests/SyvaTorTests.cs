using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DorvaRia;
using DorvaRia.Interfaces;
using KernelModel.KernelObjects;
using KernelModel.PluginInterface;
using PluginInterface;
using QuaneTraEngine;
using SyvaTor;
using Plugin = SyvaTor.Plugin;
using SyvaTor.Interfaces.Services;
using SyvaTor.QuaneTra;
using Xunit;
using EventType = KernelModel.PluginInterface.EventType;
using FunctionResult = KernelModel.PluginInterface.FunctionResult;

namespace Program.Tests
{
	/// <summary>
	/// The print plug-in (003) on the stand-in engine (stubs/QuaneTraEngine), driven by the kernel
	/// (002, with the refusing licence backend). Tests begin behind the licence gates: the engines
	/// are made on the stand-in past the engine handshake (the pools' engine host is set here), and
	/// the statics Init() sets before its licence and version gate are set as it sets them.
	/// </summary>
	public class SyvaTorTests : IDisposable
	{
		private const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;
		/// <summary>
		/// Each test gets its own folder for its labels and SyvaTor.xml.
		/// </summary>
		private readonly string _data = Path.Combine(Path.GetTempPath(), "syvator-" + Guid.NewGuid().ToString("N"));
		private readonly string _labels;
		private readonly Machine _machine = new Machine();

		public SyvaTorTests()
		{
			_labels = Path.Combine(_data, "Labels");
			Directory.CreateDirectory(_labels);
			// The label has REF and LOT; the job test expects REF filled and LOT sent empty.
			File.WriteAllLines(Path.Combine(_labels, "Box.lbl"), new[] { "REF=", "LOT=L-0" });
			File.WriteAllText(Path.Combine(_labels, "Blank.sdoc"), string.Empty);
			_machine.InternalPrinters.Add("ZT410,USB001");
			// A Windows printer beside the internal one; it is listed with the last flag false.
			_machine.WindowsPrinters.Add("Office,LPT1:");
			_machine.Drivers["Zebra"] = new[] { "ZT410", "ZT230" };
			_machine.Ports.AddRange(new[] { "USB001", "USB002", "LPT1:" });
			// GetPorts lists this first, while among the "$" models it comes last.
			_machine.TcpIpPorts.Add("IP_127.0.0.5");
			_machine.Trays["ZT410"] = new[] { "Upper", "Lower" };

			Plugin.MaxQuantity = int.MaxValue;
			Plugin.CloseLabelsOnTimer = 300;
			Plugin.EngineRebootInterval = 14400;
			Plugin.ClientIds = string.Empty;
			// Label names are looked up here: "Box" becomes Box.lbl in this folder.
			Plugin.PathLabel = _labels;
			typeof(Plugin).GetProperty("BlankDoc").SetValue(null, Path.Combine(_labels, "Blank.sdoc"));
			// The host is set before the pools are dropped, so new pools use StandInEngines.
			typeof(Plugin).GetField("printEnginesHost", Static).SetValue(null, new StandInEngines(_machine));
			typeof(Plugin).GetField("primaryEnginesPool", Static).SetValue(null, null);
			typeof(Plugin).GetField("secondaryEnginesPool", Static).SetValue(null, null);
			// Printers is static; cleared so each test starts with none.
			Plugin.Printers.Clear();
		}

		public void Dispose()
		{
			Plugin.Quit();
			// Errors from the delete are ignored so they cannot fail the test.
			try { Directory.Delete(_data, true); } catch { }
		}

		/// <summary>The engines a pool starts: each one a stand-in engine on this machine.</summary>
		private class StandInEngines : IPrintEnginesHost
		{
			private readonly Machine _machine;
			public StandInEngines(Machine machine) { _machine = machine; }
			public bool IsSdpFeatureAvailable => false;
			public bool IsPdfFeatureAvailable => false;
			public PrintEngine CreateLppa(int attempts, SyvaTor.Enums.ApplicationType type, CancellationToken token) => throw new NotSupportedException();
			public PrintEngine CreateQuaneTra(int attempts, CancellationToken token) =>
				(PrintEngine)Activator.CreateInstance(typeof(PrintEngine), BindingFlags.NonPublic | BindingFlags.Instance, null,
					new object[] { new QuaneTraEngine.Application(_machine), true, false, false, false }, null);
		}

		/// <summary>
		/// An input that feeds nothing; the tests push jobs through app.OnNewData.
		/// </summary>
		public class JobsInput : IPluginInput
		{
			public string Name => "jobs";
			public string LastError => string.Empty;
			public object Settings { get; set; }
			public int PriorityLevel { get; set; }
			public void Initialize(IKernel kernel, string sentinel) { }
			public FunctionResult Activation() => FunctionResult.Continue;
			public Task StartInput(CancellationTokenSource cancellation) => Task.FromResult(0);
			public void Stop() { }
		}

		public class EventsReport : IPluginReport
		{
			/// <summary>
			/// Static, so the report the kernel creates and the test share one list; locked in
			/// Report and in the test.
			/// </summary>
			public static readonly List<string> Events = new List<string>();
			public string Name => "events";
			public string LastError => string.Empty;
			public object Settings { get; set; }
			public int PriorityLevel { get; set; }
			public EventType EventFilter => EventType.All;
			public void Initialize(IKernel kernel, string sentinel) { }
			public FunctionResult Activation() => FunctionResult.Continue;
			public FunctionResult Report(EventType type, string module, string message)
			{
				lock (Events) Events.Add(type + ": " + message);
				return FunctionResult.Continue;
			}
		}

		private class NoCallback : IMinerCallback { public void OnDataReady(ref bool cancel) { } }

		private KernelModel.KernelObjects.Application NewKernel() => KernelTestHost.NewKernel(_data, "SyvaTorTests");

		private static InfoPlugin Register(KernelModel.KernelObjects.Application app, Type type, string module) => KernelTestHost.Register(app, type, module);

		/// <summary>
		/// A started sentinel "Line 1/Labels" printing with the plug-in: a dynamic map (each "#" ends
		/// a job of &lt;NAME=value&gt; variables) and the plug-in's saved printer list, one printer
		/// with the alias "Shipping".
		/// </summary>
		private Sentinel StartPrintingSentinel(KernelModel.KernelObjects.Application app)
		{
			// Dynamic map: each "<NAME=value>" is a variable and "#" ends a job.
			var design = new Miner(new NoCallback());
			design.MainDoc.IsDynamic = true;
			design.MainDoc.DynAStart = "<";
			design.MainDoc.DynAEnd = ">";
			design.MainDoc.DynASep = "=";
			design.MainDoc.DynBreak = "#";
			Directory.CreateDirectory(app.Settings.MapPath);
			Assert.True(design.SaveAs(Path.Combine(app.Settings.MapPath, "job.map")));
			// The list the plug-in loads at start: alias "Shipping" names ZT410,USB001.
			File.WriteAllText(Path.Combine(_data, "SyvaTor.xml"),
				"<QuaneTra><PrinterList><Printer Name=\"ZT410,USB001\" Alias=\"Shipping\" Enabled=\"1\" /></PrinterList></QuaneTra>");

			var sentinel = app.Groups.Add("Line 1").Add("Labels");
			sentinel.Add(Register(app, typeof(JobsInput), "jobs"), PurposeFlag.Input);
			sentinel.Add(Register(app, typeof(Plugin), "PrintEngine"), PurposeFlag.Process);
			sentinel.Add(Register(app, typeof(EventsReport), "events"), PurposeFlag.Report);
			sentinel.Map = "job.map";
			sentinel.Enable = true;
			// The sentinel is started by calling RunWorker directly, with kernelCancellation set
			// first.
			typeof(Sentinel).GetField("kernelCancellation", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sentinel, new CancellationTokenSource());
			typeof(Sentinel).GetMethod("RunWorker", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sentinel, null);
			// Cleared after the start, so only the job's own events are asserted.
			lock (EventsReport.Events) EventsReport.Events.Clear();
			return sentinel;
		}

		private Plugin NewPlugin()
		{
			var app = NewKernel();
			// A sentinel of its own, never started; Initialize reads SyvaTor.xml and its printers.
			app.Groups.Add("Line 1").Add("Printers");
			var plugin = new Plugin();
			plugin.Initialize(app, "Line 1/Printers");
			return plugin;
		}

		[Fact]
		public void Job_PrintsTheLabelWithItsValuesOnTheAliasedPrinter()
		{
			var app = NewKernel();
			var sentinel = StartPrintingSentinel(app);

			// Box becomes Box.lbl, "Shipping" the aliased printer, 3 the quantity; "Ref" fills the
			// label's REF.
			app.OnNewData(sentinel.Id, "<TKM_LABEL=Box><TKM_IMPRESSORA=Shipping><TKM_QUANTITY=3><Ref=A-17>#", "job 1", DataType.Buffer);

			var job = Assert.Single(_machine.Jobs);
			Assert.Equal(Path.Combine(_labels, "Box.lbl"), job.Label);
			Assert.Equal("ZT410,USB001", job.Printer);
			Assert.Equal(3, job.Quantity);
			Assert.Equal("A-17", job.Variables["REF"]);
			// LOT has no value in the job, so it is sent empty, not as "L-0".
			Assert.Equal(string.Empty, job.Variables["LOT"]);
			Assert.Contains(EventType.Information + ": Label '" + job.Label + "' printed on 'ZT410,USB001', REF='A-17'", EventsReport.Events);
		}

		[Fact]
		public void Job_LabelMissing_FailsWithTheOpeningErrorAndLogsIt()
		{
			var app = NewKernel();
			var sentinel = StartPrintingSentinel(app);

			// There is no Crate.lbl, so nothing is printed.
			app.OnNewData(sentinel.Id, "<TKM_LABEL=Crate><TKM_IMPRESSORA=Shipping>#", "job 2", DataType.Buffer);

			Assert.Empty(_machine.Jobs);
			Assert.Contains("SentinelError: The label '" + Path.Combine(_labels, "Crate.lbl") + "' could not be opened.", EventsReport.Events);
		}

		[Fact]
		public void PrintersSetThroughThePlugin_LoadBackInAFreshPlugin()
		{
			var plugin = NewPlugin();
			// The printer row holds name, alias, selected 1, rotation 90 and 1; the tray row holds
			// model, tray and tray alias.
			object[] settings = { "Box", "Shipping", 1, 1, 1, 0, false, "", "", "", 0, Plugin.LoadLabelPrinter, Plugin.LoadPrinterSetup,
				Plugin.PathLabel, Plugin.PathPicture, Plugin.PathGlobalVar, Plugin.PathIniFiles, Plugin.PathDll,
				"ZT410,USB001\u001eShipping\u001e1\u001e90\u001e1", plugin.OpenMergeDatabase, "", false, "ZT410\u001eUpper\u001eTop", false };
			plugin.Settings = settings;
			// Set twice: the fresh plug-in must still find one printer, not one per set.
			plugin.Settings = settings;

			// Cleared so the printer can only come from what was saved.
			Plugin.Printers.Clear();
			NewPlugin();
			var printer = Assert.Single(Plugin.Printers);
			Assert.Equal(new[] { "ZT410,USB001", "Shipping", "90", "Upper", "Top" },
				new[] { printer.Name, printer.Alias, printer.Rotation.ToString(), Assert.Single(printer.Trays).Name, printer.Trays[0].Alias });
		}

		[Fact]
		public void OptionsSetThroughThePlugin_LoadBackInAFreshPlugin()
		{
			// The file starts with MaxQuantity 0, so 25 read back must be the saved value.
			File.WriteAllText(Path.Combine(_data, "SyvaTor.xml"), "<QuaneTra><MaxQuantity>0</MaxQuantity></QuaneTra>");
			var plugin = NewPlugin();
			Plugin.MaxQuantity = 25;
			plugin.Settings = new object[] { "Box", "", 1, 1, 1, 0, false, "ops", "s3cret", @"C:\Archive", 6, Plugin.LoadLabelPrinter, Plugin.LoadPrinterSetup,
				Plugin.PathLabel, Plugin.PathPicture, Plugin.PathGlobalVar, Plugin.PathIniFiles, Plugin.PathDll, null, false, "", false, "", false };

			// Cleared so the fresh plug-in must load these from what was saved.
			Plugin.LasUser = Plugin.LasPassword = Plugin.LasPathLab = null;
			Plugin.MaxQuantity = int.MaxValue;
			var fresh = NewPlugin();
			Assert.Equal(new object[] { "ops", "s3cret", @"C:\Archive", 6, 25 },
				new object[] { Plugin.LasUser, Plugin.LasPassword, Plugin.LasPathLab, fresh.LasHistoryMask, Plugin.MaxQuantity });
		}

		[Fact]
		public void AddRenameRemovePrinter_ChangeTheEnginePrinters()
		{
			IPrintPluginContract plugin = NewPlugin();
			// The Manager's reading of a printer list: name, port, alias, 0/1 selected, rotation, 0/1 IsTht.
			Func<string, IEnumerable<string>> read = answer => answer.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Split('\u001e'))
				.Select(f => string.Join("|", f[0].Split(',')[0], f[0].Substring(f[0].IndexOf(',') + 1), f[1].Trim().Trim(';'),
					Convert.ToBoolean(int.Parse(f[2])), int.Parse(f[3]), Convert.ToBoolean(int.Parse(f[4]))));

			// The list passed has ZT410 selected; the answer also lists the Windows printer
			// Office.
			string listed = plugin.AddPrinter("ZT410,USB001\u001eShipping\u001e1\u001e0\u001e1", "ZT230", "USB002");
			Assert.Contains("ZT230,USB002", _machine.InternalPrinters);
			Assert.Equal(new[] { "ZT410|USB001|Shipping|True|0|True", "ZT230|USB002||False|0|True", "Office|LPT1:||False|0|False" }, read(listed));

			// A tray added by hand, to show the rename keeps the printer's trays.
			Plugin.Printers.First(p => p.Name == "ZT230,USB002").Trays.Add(new PrinterTrayItem("ZT230", "Upper", "Top"));
			string printers = "ZT410,USB001\u001e\u001e0\u001e0\u001e1\nZT230,USB002\u001eDock\u001e1\u001e90\u001e1";
			listed = plugin.RenamePrinter(printers, "ZT230", "Packing");
			Assert.Equal("Top", Assert.Single(Plugin.Printers.First(p => p.Name == "Packing,USB002").Trays).Alias);
			Assert.Equal(new[] { "ZT410,USB001", "Packing,USB002" }, _machine.InternalPrinters);
			Assert.Equal(new[] { "ZT410|USB001||False|0|True", "Packing|USB002|Dock|True|90|True", "Office|LPT1:||False|0|False" }, read(listed));

			plugin.RemovePrinter("ZT410,USB001\u001e\u001e0\u001e0\u001e1\nPacking,USB002\u001eDock\u001e1\u001e90\u001e1", "Packing,USB002");
			Assert.Equal(new[] { "ZT410,USB001" }, _machine.InternalPrinters);
			Assert.DoesNotContain(Plugin.Printers, p => p.Name.StartsWith("Packing"));
		}

		[Fact]
		public void AliasByControlVariable_RefusesOnlyAnAliasAnotherPrinterHolds()
		{
			var plugin = NewPlugin();
			Plugin.Printers.Clear();
			// "ab;y" holds the two aliases ab and y.
			Plugin.Printers.Add(new PrinterItem("A|127.0.0.1", "ab;y", true, 0, true));
			Plugin.Printers.Add(new PrinterItem("B|127.0.0.2", "", true, 0, true));

			// "ab" is held by printer A, so the alias is refused; "b" is only part of "ab" and is
			// accepted.
			Assert.False(plugin.AddAliasByControlVariable("127.0.0.2,x;ab"));
			Assert.True(plugin.AddAliasByControlVariable("127.0.0.2,b"));
		}

		[Fact]
		public void PrinterModelsPortsAndTrays_AreTheEngines()
		{
			IPrintPluginContract plugin = NewPlugin();

			// The Manager takes the entries of family "$" as ports (the port in Model), the others as models.
			var models = plugin.GetPrinterModels();
			Assert.Equal(new[] { "Zebra/ZT410", "Zebra/ZT230" }, models.Where(m => m.Family != "$").Select(m => m.Family + "/" + m.Model));
			Assert.Equal(new[] { "USB001", "USB002", "LPT1:", "IP_127.0.0.5" }, models.Where(m => m.Family == "$").Select(m => m.Model));
			Assert.Equal(new[] { "IP_127.0.0.5", "USB001", "USB002", "LPT1:" }, plugin.GetPorts());
			Assert.Equal(new[] { "Upper", "Lower" }, plugin.GetPrinterTrays("ZT410,USB001"));
		}

		[Fact]
		public void TrayAliases_AreSetAnsweredAndListedAsTheManagerReadsThem()
		{
			File.WriteAllText(Path.Combine(_data, "SyvaTor.xml"), "<QuaneTra><PrinterList><Printer Name=\"ZT410,USB001\" /></PrinterList></QuaneTra>");
			var plugin = NewPlugin();

			// The Manager sends the printer's name and port apart, and its trays as "tray\u001ealias" lines.
			string answer = plugin.UpdatePrinterTrayAlias("ZT410", "USB001", "Upper\u001eTop;Head\nLower\u001eBottom");
			var trays = answer.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Split('\u001e'));
			Assert.Equal(new[] { "ZT410|Upper|Top;Head", "ZT410|Lower|Bottom" }, trays.Select(t => t[0] + "|" + t[1] + "|" + t[2]));
			// The answer is also kept in the settings array at index 27.
			Assert.Equal(answer, ((object[])plugin.Settings)[27]);
		}

		[Fact]
		public void ChangePortAndTcpIpPorts_ChangeTheEngines()
		{
			IPrintPluginContract plugin = NewPlugin();

			plugin.ChangePort("ZT410,USB001", @"\\127.0.0.9");
			Assert.Equal(new[] { @"ZT410,\\127.0.0.9" }, _machine.InternalPrinters);

			Assert.Equal(new[] { "IP_127.0.0.7", "IP_127.0.0.8" }, plugin.UpdateTcpIpPorts(new[] { "IP_127.0.0.7", "IP_127.0.0.8" }));
			Assert.Equal(new[] { "IP_127.0.0.7", "IP_127.0.0.8" }, _machine.TcpIpPorts);
		}
	}
}
