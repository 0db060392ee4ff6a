using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using KernelModel.KernelObjects;
using KernelModel.PluginInterface;
using Microsoft.Win32;
using WcfKernelService;
using WcfLauncher.RemoteManager;

namespace Program.Tests
{
	/// <summary>
	/// Starts the service (WcfKernelService) for a test, with its own temp data folder and
	/// registry value (DataPath), on free loopback ports:
	/// - Start(): as the README says, "mono WcfKernelService.exe -host 127.0.0.1 -port P -launcherPort L"
	///   in its own process (its own MONO_REGISTRY_PATH and event log). With the refusing licence
	///   stand-in the kernel's licence check ends that process about 10 s after it starts (demo
	///   mode): start it right before the calls, Restart() when a test needs more time.
	///   StartAsService(): the same with mono-service, as the Windows service (its pid in LockFile).
	///   Its first step (LimitedInit, kept in force) rewrites Sentinel.xml so that it can't be
	///   read again: once sentinels are saved, the process does not start again.
	/// - StartInProcess(register): the same host over a kernel made in this process, behind the
	///   licence timer, LimitedInit and the plug-ins' signature check: register adds plug-ins
	///   (RegisterPlugin) and the settings and sentinels saved in Sentinel.xml are read with them.
	/// Stop()/Restart() keep the data folder; Dispose() removes it.
	/// </summary>
	public sealed class ServiceFixture : IDisposable
	{
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
		private readonly List<RemoteManagerClient> clients = new List<RemoteManagerClient>();
		private Action<Application> inProcessRegister;

		public string Root { get; } = Path.Combine(Path.GetTempPath(), "service-" + Guid.NewGuid().ToString("N"));
		public string DataPath => Path.Combine(Root, "data");
		public string RegistryPath => Path.Combine(Root, "registry");
		public int Port { get; private set; }
		public int LauncherPort { get; private set; }
		/// <summary>005's endpoint (net.tcp://{server}:4504/RemoteManager/ on Windows).</summary>
		public string ManagerAddress => string.Format("net.tcp://127.0.0.1:{0}/RemoteManager/", Port);
		/// <summary>001's endpoint (net.tcp://127.0.0.1:45677/RemoteManager on Windows).</summary>
		public string LauncherAddress => string.Format("net.tcp://127.0.0.1:{0}/RemoteManager", LauncherPort);
		/// <summary>The service's process (Start), or null.</summary>
		public Process Process { get; private set; }
		/// <summary>The kernel and its host (StartInProcess), or null.</summary>
		public KernelServiceHost Host { get; private set; }

		public ServiceFixture()
		{
			Directory.CreateDirectory(DataPath);
			// Mono's registry: a values.xml per key under MONO_REGISTRY_PATH.
			string key = Path.Combine(RegistryPath, "LocalMachine", "software", "brimerel", "lpmsettings");
			Directory.CreateDirectory(key);
			File.WriteAllText(Path.Combine(key, "values.xml"),
				"<values>\n<value name=\"DataPath\"\ntype=\"string\">" + SecurityElement.Escape(DataPath) + "</value>\n</values>");
			Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(Application).Assembly.Location), "PlugIns"));
		}

		public static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		private void PickPorts(int port, int launcherPort)
		{
			Port = port != 0 ? port : FreePort();
			LauncherPort = launcherPort != 0 ? launcherPort : FreePort();
		}

		/// <summary>Starts the service's process; returns once it listens (ports 0: free ones).</summary>
		public void Start(int port = 0, int launcherPort = 0)
		{
			PickPorts(port, launcherPort);
			inProcessRegister = null;
			Process = Process.Start(StartInfo("mono", string.Format("\"{0}\" -host 127.0.0.1 -port {1} -launcherPort {2}",
				typeof(KernelServiceHost).Assembly.Location, Port, LauncherPort)));
			var listening = new ManualResetEventSlim();
			Process.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.Contains("listening")) listening.Set(); };
			Process.ErrorDataReceived += (s, e) => { };
			Process.BeginOutputReadLine();
			Process.BeginErrorReadLine();
			if (!listening.Wait(TimeSpan.FromSeconds(30)))
				throw new InvalidOperationException("The service did not start");
		}

		/// <summary>mono-service's lock file (StartAsService): the service's pid, removed by mono-service once the service has stopped.</summary>
		public string LockFile => Path.Combine(Root, "service.lock");

		/// <summary>Starts the service as the README says with mono-service (in the background); returns once it listens.</summary>
		public void StartAsService()
		{
			PickPorts(0, 0);
			Process.Start(StartInfo("mono-service", string.Format("-l:{0} -d:{1} WcfKernelService.exe -host 127.0.0.1 -port {2} -launcherPort {3}",
				LockFile, Path.GetDirectoryName(typeof(KernelServiceHost).Assembly.Location), Port, LauncherPort))).WaitForExit();
			for (int i = 0; ; i++)
			{
				try { using (new TcpClient("127.0.0.1", Port)) return; }
				catch (SocketException) when (i < 150) { Thread.Sleep(200); }
			}
		}

		private ProcessStartInfo StartInfo(string file, string arguments)
		{
			var info = new ProcessStartInfo(file, arguments)
			{
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true
			};
			info.EnvironmentVariables["MONO_REGISTRY_PATH"] = RegistryPath;
			info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(Root, "eventlog");
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			return info;
		}

		/// <summary>
		/// Hosts the service in this process over a kernel made as Main makes it, with the licence
		/// timer stopped (it would end this process); register adds the plug-ins.
		/// </summary>
		public void StartInProcess(Action<Application> register, int port = 0, int launcherPort = 0)
		{
			PickPorts(port, launcherPort);
			inProcessRegister = register;
			// Init's first step (LimitedInit, a licence step kept in force) rewrites Sentinel.xml:
			// the kernel starts without it and reads it once the plug-ins are registered.
			string file = Path.Combine(DataPath, "Sentinel.xml");
			XmlDocument saved = null;
			if (File.Exists(file))
			{
				saved = new XmlDocument();
				saved.Load(file);
				File.Delete(file);
			}
			var app = KernelTestHost.NewKernel(DataPath, "ServiceTests");
			if (register != null)
				register(app);
			if (saved != null)
			{
				typeof(Settings).GetMethod("LoadSettings", Private).Invoke(app.Settings, new object[] { saved });
				typeof(Groups).GetMethod("LoadFromXml", Private).Invoke(app.Groups, new object[] { saved });
				app.Write();
			}
			Host = new KernelServiceHost(app);
			Host.Open("127.0.0.1", Port, LauncherPort);
		}

		/// <summary>Adds a plug-in to the kernel's list, as InfoPlugins.LoadPlugins would once the file passed its checks.</summary>
		public static InfoPlugin RegisterPlugin(Application app, string module, PurposeFlag purpose, string name, int format = 0)
		{
			var item = new InfoPlugin
			{
				Module = module,
				Purpose = purpose,
				Format = format,
				FileName = typeof(ServiceFixture).Assembly.Location,
				TypeName = typeof(ServiceFixture).FullName,
				Names = new Dictionary<int, string> { { 0, name } }
			};
			((List<InfoPlugin>)typeof(InfoPlugins).GetField("plugins", Private).GetValue(app.InfoPlugins)).Add(item);
			return item;
		}

		/// <summary>Stops the service (its process: stdin closed; in process: the host's stop).</summary>
		public void Stop()
		{
			foreach (var client in clients)
				Close(client);
			clients.Clear();
			if (Process != null)
			{
				try
				{
					Process.StandardInput.Close();
					if (!Process.WaitForExit(15000))
						Process.Kill();
				}
				catch (Exception) { }
				Process.Dispose();
				Process = null;
			}
			if (Host != null)
			{
				Host.Stop();
				Host = null;
			}
		}

		/// <summary>Stops and starts the service again the way it was started, on new free ports.</summary>
		public void Restart()
		{
			bool inProcess = Host != null;
			var register = inProcessRegister;
			Stop();
			if (inProcess)
				StartInProcess(register);
			else
				Start();
		}

		/// <summary>A duplex client built as 005 builds it, connected as user; info is Connect's answer.</summary>
		public RemoteManagerClient Connect(ServiceCallback callback, string user, string password, out UserInfo info, bool launcher = false)
		{
			var client = new RemoteManagerClient(new InstanceContext(callback), KernelServiceHost.CreateBinding(),
				new EndpointAddress(launcher ? LauncherAddress : ManagerAddress));
			clients.Add(client);
			info = client.Connect(user, password);
			return client;
		}

		/// <summary>A duplex client's Close blocks under Mono: it is aborted.</summary>
		public static void Close(RemoteManagerClient client)
		{
			try { client.Abort(); } catch (Exception) { }
		}

		public void Dispose()
		{
			Stop();
			try { Directory.Delete(Root, true); } catch (Exception) { }
		}
	}

	/// <summary>Records what the service calls back (name and arguments, in order).</summary>
	public class ServiceCallback : IRemoteManagerCallback
	{
		public readonly BlockingCollection<object[]> Calls = new BlockingCollection<object[]>();

		/// <summary>Waits for a call named name (earlier other calls are dropped); null after timeout.</summary>
		public object[] WaitFor(string name, int seconds = 10)
		{
			object[] call;
			while (Calls.TryTake(out call, TimeSpan.FromSeconds(seconds)))
				if ((string)call[0] == name)
					return call;
			return null;
		}

		public void Notify(string titleID, string messageID, NotificationType notificationType, object[] messageArgs) { Calls.Add(new object[] { "Notify", titleID, messageID, notificationType, messageArgs }); }
		public void SentinelState(string id, DateTime time, int state, int processed, int errors) { Calls.Add(new object[] { "SentinelState", id, state, processed, errors }); }
		public void SentinelEnable(string id, bool enable) { Calls.Add(new object[] { "SentinelEnable", id, enable }); }
		public void SentinelRefresh(string id) { Calls.Add(new object[] { "SentinelRefresh", id }); }
		public void SentinelListChanged() { Calls.Add(new object[] { "SentinelListChanged" }); }
		public void SentinelLogChanged(string id, string logs) { Calls.Add(new object[] { "SentinelLogChanged", id, logs }); }
		public void JobList(string id, string list) { Calls.Add(new object[] { "JobList", id, list }); }
		public void ServiceStopped() { Calls.Add(new object[] { "ServiceStopped" }); }

		IAsyncResult IRemoteManagerCallback.BeginNotify(string titleID, string messageID, NotificationType notificationType, object[] messageArgs, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		void IRemoteManagerCallback.EndNotify(IAsyncResult result) { }
		IAsyncResult IRemoteManagerCallback.BeginSentinelState(string id, DateTime time, int state, int processed, int errors, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		void IRemoteManagerCallback.EndSentinelState(IAsyncResult result) { }
		IAsyncResult IRemoteManagerCallback.BeginSentinelEnable(string id, bool enable, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		void IRemoteManagerCallback.EndSentinelEnable(IAsyncResult result) { }
		IAsyncResult IRemoteManagerCallback.BeginSentinelRefresh(string id, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		void IRemoteManagerCallback.EndSentinelRefresh(IAsyncResult result) { }
		IAsyncResult IRemoteManagerCallback.BeginSentinelListChanged(AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		void IRemoteManagerCallback.EndSentinelListChanged(IAsyncResult result) { }
		IAsyncResult IRemoteManagerCallback.BeginSentinelLogChanged(string id, string logs, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		void IRemoteManagerCallback.EndSentinelLogChanged(IAsyncResult result) { }
		IAsyncResult IRemoteManagerCallback.BeginJobList(string id, string list, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		void IRemoteManagerCallback.EndJobList(IAsyncResult result) { }
		IAsyncResult IRemoteManagerCallback.BeginServiceStopped(AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		void IRemoteManagerCallback.EndServiceStopped(IAsyncResult result) { }
	}
}
