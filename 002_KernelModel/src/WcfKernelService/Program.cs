using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Dravenex;
using FenritorLicenseManager;
using KernelModel.KernelObjects;

namespace WcfKernelService
{
	/// <summary>
	/// The service's start: the licence backend, the event log, the kernel, its sentinels, and the
	/// RemoteManager service on the two endpoints the clients use, until the service is stopped.
	/// Usage: WcfKernelService.exe [-host name] [-port 4504] [-launcherPort 45677]; the Manager's
	/// endpoint listens on the address of host (by default this machine's name), the launcher's on
	/// 127.0.0.1.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string host = System.Net.Dns.GetHostName();
			int port = KernelServiceHost.ManagerPort;
			int launcherPort = KernelServiceHost.LauncherPort;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i].TrimStart('-', '/').ToLowerInvariant())
				{
					case "host": host = args[i + 1]; break;
					case "port": port = int.Parse(args[i + 1]); break;
					case "launcherport": launcherPort = int.Parse(args[i + 1]); break;
					default: Console.Error.WriteLine("Unknown option {0}", args[i]); return 2;
				}
			}

			// Le noyau : licence (clé ou serveur de licences), journal d'événements, application.
			var licence = new NspLicenseService(false, 0, 0);
			var log = new EventLog("Application", ".", Product.ServiceName);
			var app = new Application(licence, log);

			var service = new KernelServiceHost(app);
			var stopped = new ManualResetEvent(false);
			// Le contrôle de licence arrête tout, puis termine lui-même le processus (code 1).
			app.SentinelStopAllGroupsAndCloseHost += service.Stop;

			app.StartAllSentinels();
			service.Open(host, port, launcherPort);
			Console.WriteLine("WcfKernelService listening on net.tcp://{0}:{1}/RemoteManager/ and net.tcp://127.0.0.1:{2}/RemoteManager", host, port, launcherPort);

			// Arrêt : fin de l'entrée standard, Ctrl+C ou SIGTERM.
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stopped.Set(); };
			WatchSigterm(stopped);
			new Thread(() => { while (Console.In.ReadLine() != null) { } stopped.Set(); }) { IsBackground = true }.Start();

			stopped.WaitOne();
			service.Stop();
			licence.Dispose();
			return 0;
		}

		/// <summary>
		/// Under Mono, SIGTERM reaches the program only through Mono.Posix's UnixSignal (loaded by
		/// name: it is not part of the framework the project builds against).
		/// </summary>
		private static void WatchSigterm(ManualResetEvent stopped)
		{
			try
			{
				Assembly posix = Assembly.Load("Mono.Posix, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
				Type signum = posix.GetType("Mono.Unix.Native.Signum");
				object signal = Activator.CreateInstance(posix.GetType("Mono.Unix.UnixSignal"), Enum.Parse(signum, "SIGTERM"));
				MethodInfo waitOne = signal.GetType().GetMethod("WaitOne", Type.EmptyTypes);
				new Thread(() => { waitOne.Invoke(signal, null); stopped.Set(); }) { IsBackground = true }.Start();
			}
			catch (Exception)
			{
				// Pas de Mono.Posix (Windows) : le service s'arrête par les autres moyens.
			}
		}
	}
}
