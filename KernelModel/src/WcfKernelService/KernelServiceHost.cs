using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using KernelModel.KernelObjects;
using WcfLauncher.RemoteManager;

namespace WcfKernelService
{
	/// <summary>
	/// Hosts one RemoteManager service over the kernel on the Manager's endpoint
	/// (net.tcp://{host}:4504/RemoteManager/) and the launcher's (net.tcp://127.0.0.1:45677/RemoteManager),
	/// with the binding both clients build: binary messages over TCP, duplex.
	/// </summary>
	public class KernelServiceHost
	{
		public const int ManagerPort = 4504;
		public const int LauncherPort = 45677;

		private readonly object syncRoot = new object();
		private ServiceHost host;
		private bool stopped;

		public Application Kernel { get; private set; }
		public RemoteManager Service { get; private set; }

		public KernelServiceHost(Application kernel)
		{
			Kernel = kernel;
			Service = new RemoteManager(kernel);
		}

		/// <summary>The binding of the clients (005's MainViewModel, 001's RemoteLicenseInfoService).</summary>
		public static Binding CreateBinding()
		{
			var encoding = new BinaryMessageEncodingBindingElement
			{
				ReaderQuotas = new XmlDictionaryReaderQuotas
				{
					MaxBytesPerRead = int.MaxValue,
					MaxArrayLength = int.MaxValue,
					MaxDepth = int.MaxValue,
					MaxNameTableCharCount = int.MaxValue,
					MaxStringContentLength = int.MaxValue
				}
			};
			var transport = new TcpTransportBindingElement
			{
				MaxBufferPoolSize = int.MaxValue,
				MaxBufferSize = int.MaxValue,
				MaxReceivedMessageSize = int.MaxValue
			};
			return new CustomBinding(encoding, transport);
		}

		public void Open(string hostName, int port, int launcherPort)
		{
			host = new ServiceHost(Service);
			host.AddServiceEndpoint(typeof(IRemoteManager), CreateBinding(), string.Format("net.tcp://{0}:{1}/RemoteManager/", hostName, port));
			host.AddServiceEndpoint(typeof(IRemoteManager), CreateBinding(), string.Format("net.tcp://127.0.0.1:{0}/RemoteManager", launcherPort));
			host.Open();
		}

		/// <summary>
		/// Tells the clients, stops the sentinels and the print engines, then closes the host.
		/// Called once, by the service's end or by the kernel's stop event.
		/// </summary>
		public void Stop()
		{
			lock (syncRoot)
			{
				if (stopped)
					return;
				stopped = true;
			}
			Service.NotifyServiceStopped();
			Kernel.Groups.Stop();
			// Les sentinelles s'arrêtent sur le pool : on les attend un peu avant les moteurs d'impression.
			for (int i = 0; i < 50 && Kernel.Groups.HasActiveSentinel(); i++)
				System.Threading.Thread.Sleep(100);
			Kernel.QuitAllPrintEngines();
			if (host != null)
			{
				try { host.Close(TimeSpan.FromSeconds(2)); }
				catch (Exception) { host.Abort(); }
			}
		}
	}
}
