using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using DorvaRia;
using DorvaRia.Interfaces;
using KernelModel.KernelEvents;
using KernelModel.KernelObjects;
using KernelModel.PluginInterface;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// The kernel (002), created as its host creates it, over a data folder made here (Settings
	/// reads DataPath from the registry: Mono's, under MONO_REGISTRY_PATH). The licence backend is
	/// the refusing stand-in: no plug-in passes the signature check and no sentinel starts, so
	/// the tests register their plug-ins into InfoPlugins' list and run the sentinel's start work
	/// (RunWorker) behind those checks.
	/// </summary>
	public class KernelTests : IDisposable
	{
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
		private readonly string _data = Path.Combine(Path.GetTempPath(), "kernel-" + Guid.NewGuid().ToString("N"));

		public KernelTests()
		{
			Directory.CreateDirectory(_data);
			// These recorders are static and outlive a test, so each test starts them empty.
			KernelTestPluginBase.Calls.Clear();
			KernelTestProcess.Received.Clear();
			KernelTestReport.Events.Clear();
		}

		public void Dispose() { try { Directory.Delete(_data, true); } catch { } }

		private Application NewKernel() => KernelTestHost.NewKernel(_data, "KernelTests");

		private static InfoPlugin Register(Application app, Type type, string module) => KernelTestHost.Register(app, type, module);

		private static Sentinel AddSentinel(Application app, string group, string name)
		{
			var sentinel = app.Groups.Add(group).Add(name);
			sentinel.Add(Register(app, typeof(KernelTestInput), "testinput"), PurposeFlag.Input);
			sentinel.Add(Register(app, typeof(KernelTestProcess), "testprocess"), PurposeFlag.Process);
			sentinel.Add(Register(app, typeof(KernelTestReport), "testreport"), PurposeFlag.Report);
			// The name is relative: WriteMap saves job.map under Settings.MapPath.
			sentinel.Map = "job.map";
			sentinel.Enable = true;
			return sentinel;
		}

		private class NoCallback : IMinerCallback { public void OnDataReady(ref bool cancel) { } }

		/// <summary>A dynamic map: each "#" ends a block of &lt;NAME=value&gt; assignments.</summary>
		private void WriteMap(Application app)
		{
			var design = new Miner(new NoCallback());
			design.MainDoc.IsDynamic = true;
			design.MainDoc.DynAStart = "<";
			design.MainDoc.DynAEnd = ">";
			design.MainDoc.DynASep = "=";
			design.MainDoc.DynBreak = "#";
			// A fresh data folder has no map folder yet.
			Directory.CreateDirectory(app.Settings.MapPath);
			Assert.True(design.SaveAs(Path.Combine(app.Settings.MapPath, "job.map")));
		}

		private static void RunStartWork(Sentinel sentinel)
		{
			// RunWorker runs here without Start, so its cancellation source has to be set first.
			typeof(Sentinel).GetField("kernelCancellation", Private).SetValue(sentinel, new CancellationTokenSource());
			typeof(Sentinel).GetMethod("RunWorker", Private).Invoke(sentinel, null);
		}

		[Fact]
		public void Write_SentinelXml_LoadsBackSettingsGroupsSentinelsAndPlugins()
		{
			var app = NewKernel();
			app.Settings.WarnPeriodShort = 7;
			app.Settings.TraceLevel = 2;
			var sentinel = AddSentinel(app, "Line 1", "Labels");
			sentinel.Comment = "night shift";
			app.Groups.Add("Line 2").Add("Spare");
			app.Write();

			// Init's first step (LimitedInit, a licence step kept in force) rewrites Sentinel.xml:
			// the new kernel starts without it and loads it with Init's next steps, once the
			// plug-ins are registered (behind the signature check).
			var file = Path.Combine(_data, app.SettingsFileName);
			var doc = new XmlDocument();
			doc.Load(file);
			// The content is kept in memory, and the file is deleted so that the new kernel's Init
			// cannot rewrite it.
			File.Delete(file);
			var again = NewKernel();
			// The plug-ins are registered before LoadFromXml, so that each sentinel's plug-in
			// entries can be resolved.
			Register(again, typeof(KernelTestInput), "testinput");
			Register(again, typeof(KernelTestProcess), "testprocess");
			Register(again, typeof(KernelTestReport), "testreport");
			typeof(Settings).GetMethod("LoadSettings", Private).Invoke(again.Settings, new object[] { doc });
			typeof(Groups).GetMethod("LoadFromXml", Private).Invoke(again.Groups, new object[] { doc });

			Assert.Equal(7, again.Settings.WarnPeriodShort);
			Assert.Equal(2, again.Settings.TraceLevel);
			Assert.Equal(new[] { "Line 1", "Line 2" }, again.Groups.Select(g => g.Name));
			Assert.Equal("Spare", again.Groups["Line 2"][0].Name);
			var loaded = again.Groups["Line 1"]["Labels"];
			Assert.Equal(new[] { ("testinput", PurposeFlag.Input), ("testprocess", PurposeFlag.Process), ("testreport", PurposeFlag.Report) },
				loaded.Select(p => (p.Item.Module, p.Role)));
			Assert.Equal("job.map", loaded.Map);
			Assert.Equal("night shift", loaded.Comment);
			Assert.True(loaded.Enable);
			// A sentinel that is loaded with Enable set is still not started.
			Assert.Equal(SentinelStates.Stopped, loaded.State);
		}

		[Fact]
		public void LoadSettings_UnknownLanguage_FallsBackToTheFirst()
		{
			var app = NewKernel();
			var doc = new XmlDocument();
			// Language 2 is out of range and falls back to 0.
			doc.LoadXml("<DanMaperSettings><Language>2</Language></DanMaperSettings>");
			typeof(Settings).GetMethod("LoadSettings", Private).Invoke(app.Settings, new object[] { doc });

			Assert.Equal(0, app.Settings.Language);
			Assert.NotNull(app.Settings.CurrentCulture);
		}

		[Fact]
		public void OnNewData_SentinelWithMap_ProcessPluginGetsTheMappedVariables()
		{
			var app = NewKernel();
			WriteMap(app);
			var sentinel = AddSentinel(app, "Line 1", "Labels");
			var states = new List<SentinelStates>();
			// A sentinel's Id is "group/name".
			app.SentinelState += e => { if (e.Id == "Line 1/Labels") lock (states) states.Add(e.State); };

			RunStartWork(sentinel);
			Assert.Equal(SentinelStates.Started | SentinelStates.Waiting, sentinel.State);
			Assert.Contains("testprocess.Initialize Line 1/Labels", KernelTestPluginBase.Calls);

			// The buffer holds two blocks, so the process plug-in gets two variable sets. Names
			// arrive upper-cased ("Ref" becomes "REF"), while Processed counts the job once.
			var result = app.OnNewData(sentinel.Id, "<Ref=A-17><Qty=5>#<Ref=B-2>#", "job 1", DataType.Buffer);

			Assert.Equal(FunctionResult.Continue, result);
			Assert.Equal(2, KernelTestProcess.Received.Count);
			Assert.Equal("A-17", KernelTestProcess.Received[0]["REF"]);
			Assert.Equal("5", KernelTestProcess.Received[0]["QTY"]);
			Assert.Equal("B-2", KernelTestProcess.Received[1]["REF"]);
			// The kernel adds the sentinel's name and its group's name to every variable set.
			Assert.Equal("Labels", KernelTestProcess.Received[1]["_KERNEL_SENTINEL_"]);
			Assert.Equal("Line 1", KernelTestProcess.Received[1]["_KERNEL_NETWORK_"]);
			Assert.Equal(1, sentinel.Processed);
			Assert.Contains(SentinelStates.Started | SentinelStates.Analysing, states);
			Assert.Equal(SentinelStates.Started | SentinelStates.Waiting, states.Last());
			Assert.Contains(KernelTestReport.Events, e => e.StartsWith("Verbose: ") && e.Contains("job 1"));
		}

		[Fact]
		public void Start_MapFileMissing_StopsWithErrorAndReportsIt()
		{
			var app = NewKernel();
			// No WriteMap call, so job.map is missing when the start work runs.
			var sentinel = AddSentinel(app, "Line 1", "Labels");

			RunStartWork(sentinel);

			Assert.Equal(SentinelStates.Stopped | SentinelStates.Error, sentinel.State);
			Assert.Contains(KernelTestReport.Events, e => e.StartsWith("SentinelError: "));
			Assert.Empty(KernelTestProcess.Received);
		}

		[Fact]
		public void UserManager_AddedUser_SavedProtectedAndLoadsBack()
		{
			var app = NewKernel();
			// AddUser writes usersettings.xml straight away.
			app.SentinelUserManager.AddUser("anna", "s3cret!", 2);

			var file = File.ReadAllText(Path.Combine(_data, "usersettings.xml"));
			Assert.DoesNotContain("s3cret!", file);

			// A new manager reads the file back, so this checks the stored copy rather than
			// memory.
			var users = new UserManager(app);
			var anna = users.GetUser("anna", "s3cret!");
			Assert.NotNull(anna);
			Assert.Equal(2, anna.Level);
			Assert.Null(users.GetUser("anna", "wrong"));
		}

		[Fact]
		public void QuitAllPrintEngines_CallsQuitOfThePrintEngineModuleAsLoadPluginsNamesIt()
		{
			var app = NewKernel();
			Register(app, typeof(KernelTestQuitPlugin), "printengine");	// LoadPlugins: the file name, lower-cased
			// The counter is static and persists between tests.
			KernelTestQuitPlugin.Quits = 0;

			app.QuitAllPrintEngines();

			Assert.Equal(1, KernelTestQuitPlugin.Quits);
		}
	}
}
