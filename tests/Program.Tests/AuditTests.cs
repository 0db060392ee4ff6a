using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using FenritorLicenseManager;
using KernelModel.KernelObjects;
using Microsoft.Win32;
using Xunit;

namespace Program.Tests
{
	/// <summary>A print plug-in's statics as the kernel calls them at the service's stop.</summary>
	public class AuditQuitPlugin
	{
		public static int Quits;
		public static void Quit() { Quits++; }
	}

	/// <summary>
	/// Joins found by the gap audit: the kernel finds its plug-ins by the module names that
	/// InfoPlugins.LoadPlugins gives (file names, lower-cased).
	/// </summary>
	public class AuditTests : IDisposable
	{
		private readonly string _data = Path.Combine(Path.GetTempPath(), "audit-" + Guid.NewGuid().ToString("N"));

		public void Dispose() { try { Directory.Delete(_data, true); } catch { } }

		private Application NewKernel()
		{
			Directory.CreateDirectory(_data);
			using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Brimerel\LPMSettings"))
				key.SetValue("DataPath", _data);
			Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(Application).Assembly.Location), "PlugIns"));
			var app = new Application(new NspLicenseService(false, 0, 0), new EventLog("Application", ".", "AuditTests"));
			((Timer)typeof(Application).GetField("timerLicense", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Dispose();
			return app;
		}

		[Fact]
		public void QuitAllPrintEngines_CallsQuitOfThePrintEngineModuleAsLoadPluginsNamesIt()
		{
			var app = NewKernel();
			var type = typeof(AuditQuitPlugin);
			((List<InfoPlugin>)typeof(InfoPlugins).GetField("plugins", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app.InfoPlugins))
				.Add(new InfoPlugin { FileName = type.Assembly.Location, AssemblyName = type.Assembly.FullName, TypeName = type.FullName, Module = "printengine" });
			AuditQuitPlugin.Quits = 0;

			app.QuitAllPrintEngines();

			Assert.Equal(1, AuditQuitPlugin.Quits);
		}
	}
}
