using System;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;

namespace WcfKernelService
{
	/// <summary>
	/// The service's start: as the Windows service (KernelService) under the control manager or
	/// mono-service; else on the console, until stdin ends, Ctrl+C or SIGTERM.
	/// Usage: WcfKernelService.exe [-host name] [-port 4504] [-launcherPort 45677] (KernelService).
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			// Sous le gestionnaire de services (Windows) ou mono-service, qui exécute Main dans un
			// domaine d'application à lui (Environment.UserInteractive est toujours faux sous Mono).
			if (Type.GetType("Mono.Runtime") != null ? !AppDomain.CurrentDomain.IsDefaultAppDomain() : !Environment.UserInteractive)
			{
				ServiceBase.Run(new KernelService());
				return 0;
			}

			var service = new KernelService();
			if (!service.Start(args))
				return 2;

			// Arrêt : fin de l'entrée standard, Ctrl+C ou SIGTERM.
			var stopped = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stopped.Set(); };
			WatchSigterm(stopped);
			new Thread(() => { while (Console.In.ReadLine() != null) { } stopped.Set(); }) { IsBackground = true }.Start();

			stopped.WaitOne();
			service.Stop();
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
