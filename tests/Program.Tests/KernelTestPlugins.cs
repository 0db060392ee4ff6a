using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using FenritorLicenseManager;
using KernelModel.KernelObjects;
using Microsoft.Win32;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Application = KernelModel.KernelObjects.Application;
using KernelModel.PluginInterface;
using VarItem = PluginInterface.VarItem;

namespace Program.Tests
{
	/// <summary>
	/// Plug-ins the kernel creates by type name (Activator) in the kernel tests. What they are
	/// handed is kept in static lists, since the kernel makes the instances.
	/// </summary>
	public abstract class KernelTestPluginBase : IPlugin
	{
		public static readonly List<string> Calls = new List<string>();

		public IKernel Kernel { get; private set; }
		public string Sentinel { get; private set; }
		public abstract string Name { get; }
		public string LastError => string.Empty;
		public object Settings { get; set; }
		public int PriorityLevel { get; set; }

		public void Initialize(IKernel kernel, string sentinel)
		{
			Kernel = kernel;
			Sentinel = sentinel;
			lock (Calls) Calls.Add(Name + ".Initialize " + sentinel);
		}

		public FunctionResult Activation() => FunctionResult.Continue;
	}

	public class KernelTestInput : KernelTestPluginBase, IPluginInput
	{
		public override string Name => "testinput";
		public Task StartInput(CancellationTokenSource cancellation) => Task.FromResult(0);
		public void Stop() { }
	}

	public class KernelTestProcess : KernelTestPluginBase, IPluginProcess
	{
		public static readonly List<Dictionary<string, string>> Received = new List<Dictionary<string, string>>();

		public override string Name => "testprocess";
		public string TargetKey => "LABEL";
		public void Attach(CancellationToken token) { }
		public void Detach() { }
		public FunctionResult Prepare() => FunctionResult.Continue;
		public FunctionResult UnPrepare() => FunctionResult.Continue;
		public void StopProcess() { }

		public FunctionResult Process(Dictionary<string, VarItem> variables, string initialDocument)
		{
			lock (Received) Received.Add(variables.ToDictionary(v => v.Key, v => v.Value.Value));
			return FunctionResult.Continue;
		}
	}

	public class KernelTestReport : KernelTestPluginBase, IPluginReport
	{
		public static readonly List<string> Events = new List<string>();

		public override string Name => "testreport";
		public EventType EventFilter => EventType.All;

		public FunctionResult Report(EventType type, string module, string message)
		{
			lock (Events) Events.Add(type + ": " + message);
			return FunctionResult.Continue;
		}
	}

	/// <summary>A print plug-in's statics as the kernel calls them at the service's stop.</summary>
	public class KernelTestQuitPlugin
	{
		public static int Quits;
		public static void Quit() { Quits++; }
	}

	/// <summary>
	/// The kernel as its host creates it, over a data folder (Settings reads DataPath from the
	/// registry: Mono's, under MONO_REGISTRY_PATH), behind the refusing licence: its timer would end
	/// the process 10 s later (demonstration mode) and is stopped; plug-ins are registered into
	/// InfoPlugins' list behind the signature check.
	/// </summary>
	public static class KernelTestHost
	{
		public static Application NewKernel(string dataPath, string source)
		{
			using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Brimerel\LPMSettings"))
				key.SetValue("DataPath", dataPath);
			Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(Application).Assembly.Location), "PlugIns"));
			var app = new Application(new NspLicenseService(false, 0, 0), new EventLog("Application", ".", source));
			((Timer)typeof(Application).GetField("timerLicense", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Dispose();
			return app;
		}

		public static InfoPlugin Register(Application app, Type type, string module)
		{
			var item = new InfoPlugin { FileName = type.Assembly.Location, AssemblyName = type.Assembly.FullName, TypeName = type.FullName, Module = module };
			((List<InfoPlugin>)typeof(InfoPlugins).GetField("plugins", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app.InfoPlugins)).Add(item);
			return item;
		}
	}
}
