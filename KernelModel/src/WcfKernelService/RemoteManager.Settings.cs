using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using KernelModel.KernelObjects;
using KernelModel.PluginInterface;
using WcfLauncher.RemoteManager;

namespace WcfKernelService
{
	/// <summary>
	/// Les réglages des plug-ins d'une sentinelle. Un plug-in présent dans le noyau qui lit
	/// lui-même ses réglages (SyvaTor, PriviNix) est créé et initialisé pour la sentinelle comme au
	/// démarrage de celle-ci, et ses réglages passent par sa propriété Settings (sa propre
	/// disposition, qu'il enregistre dans le dossier de données). Les autres modules sont gardés par
	/// le service dans le dossier de données, un fichier par module (PluginSettings\module.xml), un
	/// élément par sentinelle ("Groupe/Nom"), sous la forme du contrat de données.
	/// </summary>
	public partial class RemoteManager
	{
		#region Réglages gardés par le service
		/// <summary>
		/// This guards every read-modify-write of the store files. C# locks are reentrant, so Read
		/// and Write may be called while it is already held on the same thread.
		/// </summary>
		private readonly object settingsLock = new object();

		private string SettingsStore(string module)
		{
			// The module name is lowercased, so names that differ only in case share one file. For
			// example, "Printer" and "printer" both give printer.xml.
			return Path.Combine(app.DataPath, "PluginSettings", module.ToLowerInvariant() + ".xml");
		}

		private static XmlElement SettingsNode(XmlDocument doc, string key)
		{
			// Write never adds a second element with the same key, so the first match is the only
			// one.
			return doc.DocumentElement.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.GetAttribute("id") == key);
		}

		/// <summary>Ce que Write a gardé pour le module et la sentinelle (id "Groupe_Nom"), ou null.</summary>
		private T Read<T>(string module, string id) where T : class
		{
			lock (settingsLock)
			{
				string file = SettingsStore(module);
				// Reading never creates the file. It appears on the first Write.
				if (!File.Exists(file))
					return null;
				var doc = new XmlDocument();
				doc.Load(file);
				XmlElement node = SettingsNode(doc, KernelId(id));
				// A missing element or an empty one gives null. ReadOrNew then turns this into an
				// object with default values.
				if (node == null || node.FirstChild == null)
					return null;
				// Only the first child is read, so each sentinel element must hold exactly one
				// serialized object. Write keeps it that way by emptying the element before
				// writing.
				using (var reader = new XmlNodeReader(node.FirstChild))
					return (T)new DataContractSerializer(typeof(T)).ReadObject(reader);
			}
		}

		private void Write<T>(string module, string id, T value)
		{
			lock (settingsLock)
			{
				string file = SettingsStore(module);
				var doc = new XmlDocument();
				if (File.Exists(file))
					doc.Load(file);
				else
				{
					Directory.CreateDirectory(Path.GetDirectoryName(file));
					// The module attribute keeps the case of the first writer, unlike the file
					// name.
					doc.AppendChild(doc.CreateElement("settings")).Attributes.Append(doc.CreateAttribute("module")).Value = module;
				}
				string key = KernelId(id);
				XmlElement node = SettingsNode(doc, key);
				if (node == null)
				{
					node = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("sentinel"));
					node.SetAttribute("id", key);
				}
				// Emptying the element drops the value written last time. Without it the new
				// object would be appended after the old one, and Read, which takes only the first
				// child, would keep returning the old value.
				node.IsEmpty = true;
				// The serialized object lands in the element only when this writer is closed, so
				// doc.Save must stay after the using block.
				using (XmlWriter writer = node.CreateNavigator().AppendChild())
					new DataContractSerializer(typeof(T)).WriteObject(writer, value);
				doc.Save(file);
			}
		}

		private T ReadOrNew<T>(string module, string id) where T : class, new()
		{
			return Read<T>(module, id) ?? new T();
		}
		#endregion

		#region Cartes réseau
		private static IEnumerable<KeyValuePair<string, string>> LocalAddresses()
		{
			return NetworkInterface.GetAllNetworkInterfaces()
				.Where(n => n.OperationalStatus == OperationalStatus.Up)
				.SelectMany(n => n.GetIPProperties().UnicastAddresses
					.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
					.Select(a => new KeyValuePair<string, string>(n.Description + " (" + a.Address + ")", a.Address.ToString())));
		}

		/// <summary>Description -> adresse, "0.0.0.0" (toutes les cartes) en tête.</summary>
		private static Dictionary<string, string> Adapters()
		{
			// The indexer is used instead of Add, so a duplicate description-and-address key
			// overwrites instead of throwing.
			var adapters = new Dictionary<string, string> { { "*", IPAddress.Any.ToString() } };
			foreach (var one in LocalAddresses())
				adapters[one.Key] = one.Value;
			return adapters;
		}

		/// <summary>"(adresse) description", une carte par ligne, comme les lit le Manager.</summary>
		private static string AdapterLines()
		{
			return string.Join("\n", LocalAddresses().Select(a => "(" + a.Value + ") " + a.Key));
		}
		#endregion

		#region Plug-ins qui lisent leurs réglages
		/// <summary>
		/// Le plug-in du module pour la sentinelle : celui de la sentinelle démarrée, sinon une
		/// instance créée et initialisée comme le fait Sentinel.RunWorker. Un module que le noyau
		/// n'a pas chargé lève l'erreur du noyau (InfoPlugins).
		/// </summary>
		private IPlugin PluginOf(string module, string id)
		{
			string kernelId = KernelId(id);
			IPlugin plugin = null;
			lock (kernelLock)
			{
				// The id is split at the first '/'. "G/N" gives group "G" and name "N". "G/N/X"
				// gives name "N/X". With no '/', the whole id is the group and the name is empty.
				int i = kernelId.IndexOf('/');
				string group = i < 0 ? kernelId : kernelId.Substring(0, i), name = i < 0 ? string.Empty : kernelId.Substring(i + 1);
				if (app.Groups.Exists(group) && app.Groups[group].Exists(name))
					plugin = app.Groups[group][name]
						.Where(p => string.Compare(p.Item.Module, module, StringComparison.OrdinalIgnoreCase) == 0 && p.PluginObject != null)
						.Select(p => p.PluginObject.Cast<IPlugin>()).FirstOrDefault(p => p != null);
				// When no started sentinel has the module, a fresh instance is created and
				// initialized on every call, still under kernelLock.
				if (plugin == null)
				{
					plugin = app.CreatePlugin(module).Cast<IPlugin>();
					plugin.Initialize(app, kernelId);
				}
			}
			// This is a side effect: the last print-contract plugin looked up here becomes
			// printPlugin, set outside kernelLock.
			var print = plugin as global::PluginInterface.IPrintPluginContract;
			if (print != null)
				printPlugin = print;
			return plugin;
		}

		/// <summary>PriviNix : port, clients, connection string, adresse, flags du rapport.</summary>
		public SocketSettings GetPriviNixSettings(string module, string id)
		{
			// Slots 0 to 4 must stay in the same order as the array written by
			// PutPriviNixSettings.
			var values = (Array)PluginOf(module, id).Settings;
			return new SocketSettings
			{
				Port = (int)values.GetValue(0),
				MaxUsers = (int)values.GetValue(1),
				ConnectionString = values.GetValue(2) as string,
				Adapter = values.GetValue(3) as string,
				ReportFlags = values.GetValue(4) as BitArray,
				Adapters = Adapters()
			};
		}

		public void PutPriviNixSettings(string module, string id, int port, int maxUsers, string connectionString, string adapter, BitArray array)
		{
			PluginOf(module, id).Settings = new object[] { port, maxUsers, connectionString, adapter, array };
		}

		/// <summary>SyvaTor : la disposition de son getter (0 à 29).</summary>
		public SyvaTorSettings GetSyvaTorSettings(string module, string id)
		{
			// The getter's layout has 30 slots. An (int) or (bool) cast throws if the slot holds
			// null or another type, while "as string" just yields null.
			var v = (Array)PluginOf(module, id).Settings;
			return new SyvaTorSettings
			{
				Label = v.GetValue(0) as string,
				Printer = v.GetValue(1) as string,
				Quantity = (int)v.GetValue(2),
				LabelCopy = (int)v.GetValue(3),
				PageCopy = (int)v.GetValue(4),
				Intercut = (int)v.GetValue(5),
				ClearOnLoad = (bool)v.GetValue(6),
				LasActive = (bool)v.GetValue(7),
				LasUser = v.GetValue(8) as string,
				LasPassword = v.GetValue(9) as string,
				LasPathLab = v.GetValue(10) as string,
				LasHistoryMask = (int)v.GetValue(11),
				LoadLabelPrinter = (bool)v.GetValue(12),
				LoadPrinterSetup = (bool)v.GetValue(13),
				PathLabel = v.GetValue(14) as string,
				PathPicture = v.GetValue(15) as string,
				PathGlobalVar = v.GetValue(16) as string,
				PathIniFiles = v.GetValue(17) as string,
				PathDll = v.GetValue(18) as string,
				MaxPrinters = (int)v.GetValue(19),
				DefaultExt = v.GetValue(20) as string,
				Printers = v.GetValue(21) as string,
				HasActivePrinting = (bool)v.GetValue(22),
				ClientCount = (int)v.GetValue(23),
				OpenMergeDatabase = (bool)v.GetValue(24),
				SpecificLabelsPath = v.GetValue(25) as string,
				IsSpecificLabelsPath = (bool)v.GetValue(26),
				PrinterTrays = v.GetValue(27) as string,
				IsSpecificDriverPack = (bool)v.GetValue(28),
				RefreshTableLookupBeforePrinting = (bool)v.GetValue(29)
			};
		}

		/// <summary>SyvaTor : la disposition de son setter (0 à 23, sans LasActive).</summary>
		public void PutSyvaTorSettings(string module, string id, string label, string printer, int quantity, int labelCopy, int pageCopy, int intercut, bool clearOnLoad, string lasUser, string lasPassword, string lasPatLab, int lasHistoryMask, bool loadLabelPrinter, bool loadPrinterSetup, string pathLab, string pathPicture, string pathGlobVar, string pathIniFiles, string pathDll, string printers, bool openMergeDatabase, string specificLabelsPath, bool isSpecificLabelPath, string printerTrays, bool refreshTableLookupBeforePrinting)
		{
			// The setter's layout has 24 slots and leaves out LasActive, MaxPrinters, DefaultExt,
			// HasActivePrinting, ClientCount and IsSpecificDriverPack. From lasUser onward the
			// positions differ from the getter's (lasUser is 7 here, 8 there). The order must
			// match what the plugin's setter expects.
			PluginOf(module, id).Settings = new object[]
			{
				label, printer, quantity, labelCopy, pageCopy, intercut, clearOnLoad, lasUser, lasPassword, lasPatLab, lasHistoryMask,
				loadLabelPrinter, loadPrinterSetup, pathLab, pathPicture, pathGlobVar, pathIniFiles, pathDll, printers,
				openMergeDatabase, specificLabelsPath, isSpecificLabelPath, printerTrays, refreshTableLookupBeforePrinting
			};
		}
		#endregion

		#region Entrées
		public InputSettings GetFenritorInputSettings(string module, string id)
		{
			return ReadOrNew<InputSettings>(module, id);
		}

		public void PutFenritorInputSettings(string module, string id, string folder, string filter, int period, bool signed, string publicKey, int keyType)
		{
			Write(module, id, new InputSettings { Folder = folder, Filter = filter, Period = period, Signed = signed, PublicKey = publicKey, KeyType = keyType });
		}

		public SFTPSettings GetFenritorSFTPSettings(string module, string id)
		{
			return ReadOrNew<SFTPSettings>(module, id);
		}

		public void PutFenritorSFTPSettings(string module, string id, string serverName, int port, string user, string password, bool usePrivateKey, string privateKeyPath, string passphrase, string folder, string filter, int period, bool signed, string publicKey, int keyType)
		{
			Write(module, id, new SFTPSettings
			{
				Server = serverName, Port = port, User = user, Password = password, UsePrivateKey = usePrivateKey, PrivateKeyPath = privateKeyPath,
				Passphrase = passphrase, Folder = folder, Filter = filter, Period = period, Signed = signed, PublicKey = publicKey, KeyType = keyType
			});
		}

		public DbWatchPluginSettings GetDbWatchSettings(string module, string id)
		{
			return ReadOrNew<DbWatchPluginSettings>(module, id);
		}

		public void PutDbWatchSettings(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy)
		{
			Write(module, id, new DbWatchPluginSettings
			{
				Connection = connection, SqlMode = sqlMode, Table = table, Query = query, Alias = alias, Detection = detection, Unique = unique,
				Status = status, PolyField = polyfield, Separator = separator, Assignment = assignment, IsOrder = isOrder, OrderBy = orderBy
			});
		}

		/// <summary>Les tâches du fichier de tâches gardé (une par ligne) accompagnent ses réglages.</summary>
		public FenritorDatabaseSettings GetDatabaseSettings(string module, string id)
		{
			var settings = ReadOrNew<FenritorDatabaseSettings>(module, id);
			// Tasks is read from the file on each Get and is never passed to Write. A missing path
			// or file gives an empty string.
			settings.Tasks = !string.IsNullOrEmpty(settings.TasksPath) && File.Exists(settings.TasksPath) ? GetAllTask(settings.TasksPath) : string.Empty;
			return settings;
		}

		public void PutDatabaseSettings(string module, string id, string tasksPath, string taskName)
		{
			Write(module, id, new FenritorDatabaseSettings { TasksPath = tasksPath, TaskName = taskName });
		}

		public FenritorWebServerSettings GetWebServerSettings(string module, string id)
		{
			var settings = ReadOrNew<FenritorWebServerSettings>(module, id);
			// Adapters, like Printers and StandardLogFolder below, is recomputed on each Get and
			// is not part of what Put stores.
			settings.Adapters = AdapterLines();
			return settings;
		}

		public void PutWebServerSettings(string module, string id, string address, int port)
		{
			Write(module, id, new FenritorWebServerSettings { Address = address, Port = port });
		}

		public FenritorWebServiceSettings GetWebServiceSettings(string module, string id)
		{
			return ReadOrNew<FenritorWebServiceSettings>(module, id);
		}

		public void PutWebServiceSettings(string module, string id, string name, string xml)
		{
			Write(module, id, new FenritorWebServiceSettings { MethodName = name, Methods = xml });
		}

		public ModbusSettings GetFenritorModbusSettings(string module, string id)
		{
			var settings = ReadOrNew<ModbusSettings>(module, id);
			settings.Adapters = Adapters();
			return settings;
		}

		public void PutFenritorModbusSettings(string module, string id, string adapter, int port, int minLength, byte modbusErrorCode, bool synched)
		{
			Write(module, id, new ModbusSettings { Adapter = adapter, Port = port, MinLength = minLength, ModbusErrorCode = modbusErrorCode, Synched = synched });
		}

		/// <summary>Printers : les imprimantes de la machine et celles ajoutées aux sentinelles, séparées par '|'.</summary>
		public FenritorSpoolSettings GetFenritorSpoolSettings(string module, string id)
		{
			var settings = ReadOrNew<FenritorSpoolSettings>(module, id);
			settings.Printers = SpoolPrinters();
			return settings;
		}

		public void PutFenritorSpoolSettings(string module, string id, string printer)
		{
			Write(module, id, new FenritorSpoolSettings { Printer = printer });
		}

		private const string SentinelPrintersStore = "SentinelPrinters";

		private string SpoolPrinters()
		{
			IEnumerable<string> installed;
			try
			{
				// Listing the installed printers can throw when there is no print service; that
				// case is caught below.
				installed = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<string>();
			}
			catch (Exception)
			{
				// Pas de service d'impression sur la machine : seules les imprimantes des sentinelles.
				installed = new string[0];
			}
			// There is a single list for all sentinels, stored under an empty id in its own store
			// file.
			var added = Read<string[]>(SentinelPrintersStore, string.Empty) ?? new string[0];
			// Distinct ignores case and keeps the first occurrence, so installed names win.
			// Installed "Lab1" plus added "lab1" gives just "Lab1".
			return string.Join("|", installed.Concat(added).Distinct(StringComparer.OrdinalIgnoreCase));
		}

		/// <summary>Ajoute une imprimante de sentinelle (gardée par le service) ; renvoie la liste.</summary>
		public string AddSentinelPrinter(string name)
		{
			// Read and Write are both inside one lock, so two concurrent adds cannot each miss the
			// other's name.
			lock (settingsLock)
			{
				var added = Read<string[]>(SentinelPrintersStore, string.Empty) ?? new string[0];
				// Null, empty and case-insensitive duplicate names are ignored, and the list is
				// returned unchanged.
				if (!string.IsNullOrEmpty(name) && !added.Contains(name, StringComparer.OrdinalIgnoreCase))
					Write(SentinelPrintersStore, string.Empty, added.Concat(new[] { name }).ToArray());
			}
			return SpoolPrinters();
		}

		public ReVersePluginSettings GetReVerseSettings(string module, string id)
		{
			return ReadOrNew<ReVersePluginSettings>(module, id);
		}

		public void PutReVerseSettings(string module, string id, string folder, string fixpart, string varpart)
		{
			Write(module, id, new ReVersePluginSettings { Folder = folder, FixPart = fixpart, VarPart = varpart });
		}

		public string GetProgrammerSettings(string module, string id)
		{
			return Read<string>(module, id) ?? string.Empty;
		}

		public void PutProgrammerSettings(string module, string id, string sourcecode)
		{
			// Null is stored as an empty string, matching what GetProgrammerSettings returns when
			// nothing is stored.
			Write(module, id, sourcecode ?? string.Empty);
		}
		#endregion

		#region Sorties et rapports
		public OutputPluginSettings GetFenritorOutputSettings(string module, string id)
		{
			return ReadOrNew<OutputPluginSettings>(module, id);
		}

		public void PutFenritorOutputSettings(string module, string id, string pathOnOk, string pathOnFail, int days, bool isOkChecked, bool isFailChecked)
		{
			Write(module, id, new OutputPluginSettings { PathOnSuccess = pathOnOk, PathOnFail = pathOnFail, Days = days, IsOnSuccessChecked = isOkChecked, IsOnFailChecked = isFailChecked });
		}

		/// <summary>StandardLogFolder : le dossier Logs du dossier de données (le Manager le prend quand aucun n'est gardé).</summary>
		public FileReportSettings GetFenritorFileReportSettings(string module, string id)
		{
			var settings = ReadOrNew<FileReportSettings>(module, id);
			settings.StandardLogFolder = Path.Combine(app.DataPath, "Logs");
			return settings;
		}

		public void PutFenritorFileReportSettings(string module, string id, string logFormat, string fileName, int maxLogSize, bool optLicenseExp, bool optProcessed, bool optErrors, bool optDetails)
		{
			Write(module, id, new FileReportSettings
			{
				LogFormat = logFormat, Folder = fileName, MaxLogSize = maxLogSize,
				OptLicenseExp = optLicenseExp, OptProcessed = optProcessed, OptErrors = optErrors, OptDetails = optDetails
			});
		}

		public EmailReportSettings GetFenritorEmailReportSettings(string module, string id)
		{
			return ReadOrNew<EmailReportSettings>(module, id);
		}

		public void PutFenritorEmailReportSettings(string module, string sentinel, EmailReportSettings settings)
		{
			Write(module, sentinel, settings);
		}
		#endregion

		#region Serveur REST
		// Les connexions du module sont communes à ses sentinelles (clé vide) ; chaque sentinelle
		// garde celle qu'elle a choisie.
		private const string AllConnections = "";

		private List<FenritorWebServerConnectionSettings> Connections(string module)
		{
			return (Read<FenritorWebServerConnectionSettings[]>(module, AllConnections) ?? new FenritorWebServerConnectionSettings[0]).ToList();
		}

		private Guid SelectedConnection(string module, string id)
		{
			var selected = Read<FenritorWebServerRestApiSettings>(module, id);
			return selected != null ? selected.SelectedConnectionIdentifier : Guid.Empty;
		}

		private List<Sentinel> AllSentinels()
		{
			// This is a snapshot taken under kernelLock. Callers go through it after the lock is
			// released.
			lock (kernelLock)
				return app.Groups.SelectMany(g => g).ToList();
		}

		/// <summary>Les sentinelles (hors id) qui ont choisi la connexion.</summary>
		private IEnumerable<string> ConnectionUsers(string module, Guid connection, string id)
		{
			// The caller is excluded. SelectedConnection loads the store file once for each
			// sentinel.
			return AllSentinels().Select(s => WireId(s.Id)).Where(s => s != id && SelectedConnection(module, s) == connection).ToList();
		}

		/// <summary>Une connexion est verrouillée quand une sentinelle démarrée l'utilise.</summary>
		private bool IsLocked(string module, Guid connection)
		{
			// Any state with the Started flag set counts, whatever other flags it has.
			return AllSentinels().Any(s => (s.State & SentinelStates.Started) == SentinelStates.Started && SelectedConnection(module, WireId(s.Id)) == connection);
		}

		public FenritorWebServerRestApiSettings GetFenritorWebServerRestApiSettings(string module, string sentinelIdentifier)
		{
			var connections = Connections(module);
			foreach (var connection in connections)
				connection.IsLocked = IsLocked(module, connection.Identifier);
			// Ports of this module's own connections are left out of BusyPorts, so their own
			// listeners are not reported as taken by another program.
			var ours = new HashSet<int>(connections.Select(c => c.Port));
			return new FenritorWebServerRestApiSettings
			{
				Adapters = new[] { "(" + IPAddress.Any + ") *" }.Concat(AdapterLines().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)).ToArray(),
				Connections = connections.ToArray(),
				// Les ports déjà écoutés sur la machine par un autre programme.
				BusyPorts = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Select(e => e.Port).Where(p => !ours.Contains(p)).Distinct().ToArray(),
				SelectedConnectionIdentifier = SelectedConnection(module, sentinelIdentifier)
			};
		}

		private static FenritorWebApiResultCode Check(FenritorWebServerConnectionSettings connection, IEnumerable<FenritorWebServerConnectionSettings> others)
		{
			IPAddress address;
			// Valid ports are 1 to 65535.
			if (connection.Port <= 0 || connection.Port > 65535)
				return FenritorWebApiResultCode.InvalidPort;
			// Only literal IP addresses pass; host names are rejected.
			if (string.IsNullOrEmpty(connection.Address) || !IPAddress.TryParse(connection.Address, out address))
				return FenritorWebApiResultCode.InvalidAddress;
			if (connection.IsApiKeyAuthActivated && !File.Exists(connection.ApiKeyFilePath ?? string.Empty))
				return FenritorWebApiResultCode.InvalidApiKeyFilePath;
			if (connection.DatabaseClearingMethod == DatabaseClearingMethod.FixedInterval && (connection.JobsClearingInterval == null || connection.JobsClearingInterval <= TimeSpan.Zero))
				return FenritorWebApiResultCode.InvalidClearingInterval;
			if (connection.IsHttpsActivated)
			{
				if (!File.Exists(connection.HttpsCertificatePath ?? string.Empty))
					return FenritorWebApiResultCode.InvalidCertificatePath;
				// Any failure to load the certificate, not only a wrong password, is reported as
				// InvalidCertificatePassword.
				try
				{
					new X509Certificate2(connection.HttpsCertificatePath, connection.HttpsCertificatePassword).Dispose();
				}
				catch (Exception)
				{
					return FenritorWebApiResultCode.InvalidCertificatePassword;
				}
			}
			// The clash test is run last and compares the port only, not the address. Modify
			// leaves the edited connection out of others, so keeping its own port passes.
			if (others.Any(c => c.Port == connection.Port))
				return FenritorWebApiResultCode.PortIsInUse;
			return FenritorWebApiResultCode.Ok;
		}

		public FenritorWebApiResultCode AddFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, FenritorWebServerConnectionSettings connectionSettings)
		{
			lock (settingsLock)
			{
				var connections = Connections(module);
				var result = Check(connectionSettings, connections);
				if (result != FenritorWebApiResultCode.Ok)
					return result;
				// Guid.Empty means "no connection selected" for SelectedConnection, so a stored
				// connection must never carry it.
				if (connectionSettings.Identifier == Guid.Empty)
					connectionSettings.Identifier = Guid.NewGuid();
				// IsLocked is worked out on every Get from the started sentinels, so the stored
				// copy is always false.
				connectionSettings.IsLocked = false;
				connections.Add(connectionSettings);
				Write(module, AllConnections, connections.ToArray());
				return FenritorWebApiResultCode.Ok;
			}
		}

		public FenritorWebApiResultCode ModifyFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, int previousPort, FenritorWebServerConnectionSettings connectionSettings)
		{
			lock (settingsLock)
			{
				var connections = Connections(module);
				int index = connections.FindIndex(c => c.Identifier == connectionSettings.Identifier);
				if (index < 0)
					return FenritorWebApiResultCode.ItemNotFound;
				// Taking kernelLock (through AllSentinels) while settingsLock is held sets the
				// order settingsLock then kernelLock. Code taking them the other way round could
				// deadlock.
				if (IsLocked(module, connectionSettings.Identifier))
					return FenritorWebApiResultCode.ItemIsLocked;
				var result = Check(connectionSettings, connections.Where((c, i) => i != index));
				if (result != FenritorWebApiResultCode.Ok)
					return result;
				connectionSettings.IsLocked = false;
				connections[index] = connectionSettings;
				Write(module, AllConnections, connections.ToArray());
				return FenritorWebApiResultCode.Ok;
			}
		}

		private FenritorWebApiResultCode RemoveConnection(string module, string sentinelIdentifier, Guid connectionIdentifier, bool byOwner)
		{
			lock (settingsLock)
			{
				var connections = Connections(module);
				if (!connections.Any(c => c.Identifier == connectionIdentifier))
					return FenritorWebApiResultCode.ItemNotFound;
				// The checks run in this order: the connection must exist, no started sentinel may
				// use it, and no other sentinel may have chosen it. The caller's own choice blocks
				// removal only when byOwner is false.
				if (IsLocked(module, connectionIdentifier))
					return FenritorWebApiResultCode.ItemIsLocked;
				// La sentinelle qui l'a choisie ne la retire que "par son propriétaire".
				if (ConnectionUsers(module, connectionIdentifier, sentinelIdentifier).Any()
					|| (!byOwner && SelectedConnection(module, sentinelIdentifier) == connectionIdentifier))
					return FenritorWebApiResultCode.ItemIsInUse;
				connections.RemoveAll(c => c.Identifier == connectionIdentifier);
				Write(module, AllConnections, connections.ToArray());
				// The owner's selection is reset so it does not point at a connection that no
				// longer exists. This Write replaces the sentinel's whole entry.
				if (byOwner && SelectedConnection(module, sentinelIdentifier) == connectionIdentifier)
					Write(module, sentinelIdentifier, new FenritorWebServerRestApiSettings { SelectedConnectionIdentifier = Guid.Empty });
				return FenritorWebApiResultCode.Ok;
			}
		}

		public FenritorWebApiResultCode RemoveFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, Guid connectionIdentifier)
		{
			return RemoveConnection(module, sentinelIdentifier, connectionIdentifier, false);
		}

		public FenritorWebApiResultCode RemoveFenritorWebServerRestApiConnectionSettingsByOwner(string module, string sentinelIdentifier, Guid connectionIdentifier)
		{
			return RemoveConnection(module, sentinelIdentifier, connectionIdentifier, true);
		}

		public FenritorWebApiResultCode SetFenritorWebServerRestApiConnection(string module, string sentinelIdentifier, Guid connectionIdentifier)
		{
			lock (settingsLock)
			{
				// Guid.Empty is accepted without a lookup and clears the selection.
				if (connectionIdentifier != Guid.Empty && !Connections(module).Any(c => c.Identifier == connectionIdentifier))
					return FenritorWebApiResultCode.ItemNotFound;
				// This replaces the sentinel's whole entry.
				Write(module, sentinelIdentifier, new FenritorWebServerRestApiSettings { SelectedConnectionIdentifier = connectionIdentifier });
				return FenritorWebApiResultCode.Ok;
			}
		}
		#endregion
	}
}
