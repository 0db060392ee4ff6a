using KernelModel.KernelObjects;
using KernelModel.PluginInterface;
using PluginInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace PriviNix
{
    /// <summary>
    /// Plugin serwera TCP/IP: klienci logują się jako użytkownicy jądra, wysyłają zlecenia do sentinela
    /// i otrzymują odpowiedź oraz zdarzenia sentinela, które przechodzą przez filtr
    /// </summary>
    [Description("pnp")]
    public class Plugin : IPluginInput, IPluginTcpIp
    {
        // Komendy ramki Message: 0 logowanie, 1 zdarzenie, 2 zlecenie, 3 zamknięcie
        private const int LoginCommand = 0;
        private const int ReportCommand = 1;

        private IKernel kernel;
        private string sentinel = string.Empty;
        private FenritorServer server;

        #region Informacje dla jądra (InfoPlugins.LoadPlugins)

        /// <summary>
        /// Plugin jest dostępny, gdy licencja jądra, które go ładuje, nie jest pusta
        /// </summary>
        public static bool EnableLicence()
        {
            ILicenseService licence = TraceManager.Instance.Kernel?.LicenseService;
            return licence != null && !licence.IsNoLicense;
        }

        public static string Copyright => Dravenex.Product.Copyright;

        public static PurposeFlag Purpose => PurposeFlag.Input | PurposeFlag.Report;

        public static int Formats => 0;

        public static Dictionary<int, string> Languages => KernelModel.KernelObjects.Settings.Languages.Keys.ToDictionary(k => k, k => "TCP/IP server");

        public static Dictionary<int, string> Descriptions => KernelModel.KernelObjects.Settings.Languages.Keys.ToDictionary(k => k, k => "Receives jobs from TCP/IP clients and sends them the sentinel's events");

        public static Dictionary<int, string> Versions => KernelModel.KernelObjects.Settings.Languages.Keys.ToDictionary(k => k, k => Dravenex.Product.ProductVersion);

        #endregion

        #region Ustawienia

        public string Address { get; set; } = IPAddress.Any.ToString();

        public int Port { get; set; } = 9000;

        public int MaxUsers { get; set; } = 10;

        public string ConnectionString { get; set; } = string.Empty;

        /// <summary>
        /// 0 = wynik zlecenia, 1 = błędy, 2 = zdarzenia szczegółowe
        /// </summary>
        public BitArray ReportFlags { get; set; } = new BitArray(3, true);

        private string SettingsFile => Path.Combine(kernel.DataPath, "PriviNix.xml");

        /// <summary>
        /// Tablica: port, liczba klientów, connection string, adres karty, flagi raportu (BitArray)
        /// </summary>
        public object Settings
        {
            get
            {
                return new object[] { Port, MaxUsers, ConnectionString, Address, ReportFlags };
            }

            set
            {
                if (value is Array values)
                {
                    Port = (int)values.GetValue(0);
                    MaxUsers = (int)values.GetValue(1);
                    ConnectionString = values.GetValue(2) as string;
                    Address = values.GetValue(3) as string;
                    ReportFlags = values.GetValue(4) as BitArray ?? new BitArray(3);
                }

                SaveSettings();
            }
        }

        private void LoadSettings()
        {
            if (!File.Exists(SettingsFile))
            {
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(SettingsFile);
            XmlNode node = doc.SelectSingleNode(string.Format("/privinix/sentinel[@id='{0}']", sentinel));

            if (node != null)
            {
                Port = int.Parse(node["port"].InnerText);
                MaxUsers = int.Parse(node["clients"].InnerText);
                ConnectionString = node["connection"].InnerText;
                Address = node["adapter"].InnerText;
                ReportFlags = new BitArray(node["report"].InnerText.Select(c => c == '1').ToArray());
            }
        }

        private void SaveSettings()
        {
            XmlDocument doc = new XmlDocument();

            if (File.Exists(SettingsFile))
            {
                doc.Load(SettingsFile);
            }
            else
            {
                doc.AppendChild(doc.CreateElement("privinix"));
            }

            XmlElement node = doc.SelectSingleNode(string.Format("/privinix/sentinel[@id='{0}']", sentinel)) as XmlElement;

            if (node != null)
            {
                node.RemoveAll();
            }
            else
            {
                node = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("sentinel"));
            }

            node.SetAttribute("id", sentinel);
            node.AppendChild(doc.CreateElement("port")).InnerText = Port.ToString();
            node.AppendChild(doc.CreateElement("clients")).InnerText = MaxUsers.ToString();
            node.AppendChild(doc.CreateElement("connection")).InnerText = ConnectionString;
            node.AppendChild(doc.CreateElement("adapter")).InnerText = Address;
            node.AppendChild(doc.CreateElement("report")).InnerText = new string(ReportFlags.Cast<bool>().Select(b => b ? '1' : '0').ToArray());
            doc.Save(SettingsFile);
        }

        #endregion

        #region IPlugin

        public string Name => "PriviNix";

        public string LastError { get; private set; } = string.Empty;

        public int PriorityLevel { get; set; }

        public void Initialize(IKernel kernel, string sentinel)
        {
            this.kernel = kernel;
            this.sentinel = sentinel;
            LoadSettings();
        }

        public FunctionResult Activation()
        {
            TraceManager.Instance.WriteInfo(sentinel, TracingLevel.Normal, Name, "Activation {0}:{1}", Address, Port);
            return FunctionResult.Continue;
        }

        #endregion

        #region IPluginInput

        /// <summary>
        /// Uruchamia serwer; zatrzymanie tokenu zamyka połączenia i gniazdo nasłuchujące.
        /// Gdy gniazdo nie da się otworzyć, błąd trafia do LastError i do dziennika wartownika
        /// </summary>
        public Task StartInput(CancellationTokenSource cancellation)
        {
            server = new FenritorServer(IPAddress.Parse(Address), Port, cancellation.Token);
            server.OnNewClientLogins += OnClientLogins;
            server.OnNewJobReceived += OnJobReceived;
            try
            {
                server.StartServer();
            }
            catch (SocketException e)
            {
                LastError = e.Message;
                kernel.OnLogEvent(sentinel, Name, LastError, EventType.SentinelError);
            }

            cancellation.Token.Register(() => StopServer(sentinel));

            return null;
        }

        public void Stop()
        {
            StopServer(sentinel);
        }

        private void OnClientLogins(object sender, FenritorClientEvent args)
        {
            Message message = args.Client.ClientMessage;
            User user = ((Application)kernel).SentinelUserManager.GetUser(message.Info, message.Data);

            args.Client.IsLogined = user != null;
            args.Client.LoginName = message.Info;

            server.SendAnswer(args.Client, LoginCommand, Convert.ToInt32(args.Client.IsLogined), 0, message.Info, string.Empty);
        }

        /// <summary>
        /// Dane zlecenia trafiają do jądra jako bufor; odpowiedź niesie wynik (FunctionResult)
        /// </summary>
        private void OnJobReceived(object sender, FenritorClientEvent args)
        {
            Message message = args.Client.ClientMessage;
            FunctionResult result = FunctionResult.Failed;

            if (args.Client.IsLogined)
            {
                result = kernel.OnNewData(sentinel, message.Data, message.Info, DataType.Buffer);
            }

            server.SendAnswer(args.Client, message.Command, (int)result, 0, message.Info, string.Empty);
        }

        #endregion

        #region IPluginReport, IPluginTcpIp

        public bool ReportOnly { get; set; }

        public EventType EventFilter
        {
            get
            {
                EventType results = EventType.Verbose;
                EventType errors = EventType.Error | EventType.SentinelError | EventType.SystemError;
                EventType filter = EventType.None;

                if (ReportFlags[0])
                {
                    filter |= results;
                }

                if (ReportFlags[1])
                {
                    filter |= errors;
                }

                if (ReportFlags[2])
                {
                    filter |= EventType.All & ~(results | errors);
                }

                return filter;
            }
        }

        public FunctionResult Report(EventType type, string module, string message)
        {
            if (server != null)
            {
                lock (server.Connections)
                {
                    foreach (FenritorClientConnection client in server.Connections.Where(c => c.IsLogined).ToList())
                    {
                        server.SendAnswer(client, ReportCommand, (int)type, 0, module, message);
                    }
                }
            }

            return FunctionResult.Continue;
        }

        public void StopServer(string sentinel)
        {
            if (server != null)
            {
                server.StopServer(kernel, this.sentinel, Name);
                server = null;
            }
        }

        #endregion
    }
}
