using System;
using System.Diagnostics;
using System.ServiceProcess;
using Dravenex;
using FenritorLicenseManager;
using KernelModel.KernelObjects;

namespace WcfKernelService
{
	/// <summary>
	/// The Windows service (Product.ServiceName) that the launcher starts, stops and watches: the
	/// licence backend, the event log, the kernel, its sentinels, and the RemoteManager service on
	/// the two endpoints the clients use. Options (the start parameters): [-host name] [-port 4504]
	/// [-launcherPort 45677]; the Manager's endpoint listens on the address of host (by default this
	/// machine's name), the launcher's on 127.0.0.1. The console start (Program) runs the same Start/Stop.
	/// </summary>
	public class KernelService : ServiceBase
	{
		private NspLicenseService licence;
		private KernelServiceHost service;

		public KernelService()
		{
			ServiceName = Product.ServiceName;
		}

		protected override void OnStart(string[] args)
		{
			if (!Start(args))
				throw new ArgumentException("Unknown option");
		}

		protected override void OnStop()
		{
			Stop();
		}

		/// <summary>Starts the kernel and listens; false (nothing started) for an unknown option.</summary>
		public bool Start(string[] args)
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
					default: Console.Error.WriteLine("Unknown option {0}", args[i]); return false;
				}
			}

			// Le noyau : licence (clé ou serveur de licences), journal d'événements, application.
			licence = new NspLicenseService(false, 0, 0);
			var log = new EventLog("Application", ".", Product.ServiceName);
			var app = new Application(licence, log);

			service = new KernelServiceHost(app);
			// Le contrôle de licence arrête tout, puis termine lui-même le processus (code 1).
			app.SentinelStopAllGroupsAndCloseHost += service.Stop;

			app.StartAllSentinels();
			service.Open(host, port, launcherPort);
			Console.WriteLine("WcfKernelService listening on net.tcp://{0}:{1}/RemoteManager/ and net.tcp://127.0.0.1:{2}/RemoteManager", host, port, launcherPort);
			return true;
		}

		/// <summary>Tells the clients, stops the sentinels and the print engines, closes the host and the licence backend.</summary>
		public void Stop()
		{
			service.Stop();
			licence.Dispose();
		}
	}
}
