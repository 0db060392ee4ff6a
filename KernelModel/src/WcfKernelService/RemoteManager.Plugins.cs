using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using KernelModel.KernelObjects;
using Renci.SshNet;
using WcfLauncher.RemoteManager;
using IPrintPluginContract = PluginInterface.IPrintPluginContract;

namespace WcfKernelService
{
	/// <summary>
	/// Les imprimantes, par le plug-in d'impression de la sentinelle (IPrintPluginContract), et les
	/// opérations qui sortent du service : certificats, SFTP, compilateur C#, courriel de test, bases
	/// de données. Les réglages des plug-ins sont dans RemoteManager.Settings.cs.
	/// </summary>
	public partial class RemoteManager
	{
		#region Imprimantes
		// Le plug-in d'impression de la dernière sentinelle dont le Manager a ouvert les réglages.
		private IPrintPluginContract printPlugin;

		private static bool IsPrintPlugin(InfoPlugin item)
		{
			try
			{
				Type type = Assembly.LoadFrom(item.FileName).GetType(item.TypeName);
				return type != null && typeof(IPrintPluginContract).IsAssignableFrom(type);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Celui de la sentinelle dont les réglages SyvaTor ont été lus ou écrits ; sinon celui de la
		/// première sentinelle qui en a un ; sinon le plug-in d'impression chargé par le noyau.
		/// </summary>
		private IPrintPluginContract PrintPlugin()
		{
			IPrintPluginContract plugin = printPlugin;
			if (plugin != null)
				return plugin;
			string module = null, sentinel = string.Empty;
			lock (kernelLock)
			{
				foreach (var one in app.Groups.SelectMany(g => g))
				{
					Plugin print = one.FirstOrDefault(p => IsPrintPlugin(p.Item));
					if (print != null)
					{
						module = print.Item.Module;
						sentinel = WireId(one.Id);
						break;
					}
				}
				if (module == null)
				{
					InfoPlugin item = app.InfoPlugins.FirstOrDefault(IsPrintPlugin);
					if (item == null)
						throw new InvalidOperationException("No print plug-in is loaded");
					module = item.Module;
				}
			}
			return PluginOf(module, sentinel) as IPrintPluginContract;
		}

		public global::PluginInterface.PrinterModel[] GetPrinterModels()
		{
			return PrintPlugin().GetPrinterModels().ToArray();
		}

		public string[] GetPorts()
		{
			return PrintPlugin().GetPorts().ToArray();
		}

		public string[] GetPrinterTrays(string printerName)
		{
			return PrintPlugin().GetPrinterTrays(printerName).ToArray();
		}

		public string AddCsPrinter(string printers, string model, string port)
		{
			return PrintPlugin().AddPrinter(printers, model, port);
		}

		public string RemoveCsPrinter(string printers, string printer)
		{
			return PrintPlugin().RemovePrinter(printers, printer);
		}

		public string RenamePrinter(string printers, string oldName, string newName)
		{
			return PrintPlugin().RenamePrinter(printers, oldName, newName);
		}

		public void ChangePort(string oldFullName, string port)
		{
			PrintPlugin().ChangePort(oldFullName, port);
		}

		public string[] UpdateTcpIpPorts(string[] ports)
		{
			return PrintPlugin().UpdateTcpIpPorts(ports).ToArray();
		}

		/// <summary>Le Manager envoie le nom de l'imprimante, son port et ses bacs ("id\x1ealias" par ligne).</summary>
		public string UpdatePrinterTrayAlias(string printer, string trayName, string newAlias)
		{
			return PrintPlugin().UpdatePrinterTrayAlias(printer, trayName, newAlias);
		}

		public void UpdatePrinterSettings()
		{
			PrintPlugin().UpdatePrinterSettings();
		}

		/// <summary>Les catégories de l'archive d'étiquettes (le Manager envoie l'utilisateur et le mot de passe LAS).</summary>
		public global::PluginInterface.LasCategory[] GetLasCategories(string user, string password)
		{
			return PrintPlugin().GetCategories(user, password);
		}
		#endregion

		#region Certificats
		/// <summary>Les certificats personnels (My) de la machine et de l'utilisateur du service.</summary>
		public string[] GetCertificateNames()
		{
			var names = new List<string>();
			foreach (StoreLocation location in new[] { StoreLocation.LocalMachine, StoreLocation.CurrentUser })
			{
				var store = new X509Store(StoreName.My, location);
				try
				{
					store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
					names.AddRange(store.Certificates.Cast<X509Certificate2>().Select(c => c.GetNameInfo(X509NameType.SimpleName, false)));
				}
				catch (Exception)
				{
					// Un magasin qui n'existe pas n'a pas de certificat.
				}
				finally
				{
					store.Close();
				}
			}
			return names.Distinct().ToArray();
		}
		#endregion

		#region SFTP
		private static SftpClient Sftp(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase)
		{
			AuthenticationMethod method = usePrivateKey
				? (AuthenticationMethod)new PrivateKeyAuthenticationMethod(userLogin, string.IsNullOrEmpty(passphrase) ? new PrivateKeyFile(privateKeyPath) : new PrivateKeyFile(privateKeyPath, passphrase))
				: new PasswordAuthenticationMethod(userLogin, userPassword ?? string.Empty);
			var client = new SftpClient(new ConnectionInfo(serverName, serverPort, userLogin, method) { Timeout = TimeSpan.FromSeconds(15) });
			client.Connect();
			return client;
		}

		/// <summary>Le serveur répond et accepte l'utilisateur.</summary>
		public bool TestSFTPConnection(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase)
		{
			try
			{
				using (var client = Sftp(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase))
					return client.IsConnected;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool IsUserValid(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase)
		{
			return TestSFTPConnection(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase);
		}

		public bool IsFolderPresent(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath)
		{
			try
			{
				using (var client = Sftp(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase))
					return client.Exists(dirPath) && client.Get(dirPath).IsDirectory;
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion

		#region Programmeur
		/// <summary>
		/// Compile le source des réglages Programmer avec le compilateur C# du framework (CodeDom ;
		/// sous Mono, mcs) contre les assemblies du noyau. Seules les erreurs sont rendues, leur ligne
		/// comptée depuis 0 comme le Manager les lit (il affiche Line + 1 et place le curseur par elle).
		/// </summary>
		public CompilerError[] Compile(string source)
		{
			using (CodeDomProvider provider = new Microsoft.CSharp.CSharpCodeProvider(new Dictionary<string, string> { { "CompilerVersion", "v4.0" } }))
			{
				var parameters = new CompilerParameters { GenerateInMemory = true, GenerateExecutable = false, TreatWarningsAsErrors = false };
				parameters.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Core.dll", "System.Data.dll", "System.Xml.dll", typeof(Application).Assembly.Location });
				CompilerResults results = provider.CompileAssemblyFromSource(parameters, source ?? string.Empty);
				return results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning)
					.Select(e => new CompilerError(string.Empty, e.Line - 1, e.Column, e.ErrorNumber, e.ErrorText)).ToArray();
			}
		}
		#endregion

		#region Courriel de test
		/// <summary>
		/// Envoie un message de test aux adresses des événements activés, par le serveur des réglages.
		/// Rend l'un des textes du Manager : connectionFailed (serveur injoignable), noRecipients,
		/// mailingFailed (suivi de la raison), success.
		/// </summary>
		public string MakeTestEmailReport(string sentinel, EmailReportSettings settings, string connectionFailed, string noRecipients, string mailingFailed, string success)
		{
			var recipients = new[] { settings.OnErrors, settings.OnWarning, settings.OnStartStop, settings.OnLicenseExpire }
				.Where(e => e != null && e.IsEnabled && !string.IsNullOrEmpty(e.Email))
				.SelectMany(e => e.Email.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
				.Select(e => e.Trim()).Where(e => e.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
			if (recipients.Count == 0)
				return noRecipients;
			try
			{
				using (var client = new TcpClient())
					if (!client.ConnectAsync(settings.Server, settings.Port).Wait(TimeSpan.FromSeconds(10)))
						return connectionFailed;
			}
			catch (Exception)
			{
				return connectionFailed;
			}
			try
			{
				using (var smtp = new SmtpClient(settings.Server, settings.Port) { EnableSsl = settings.UseSecureConnection, Timeout = 30000 })
				using (var message = new MailMessage { From = new MailAddress(settings.FromEmail), Subject = Dravenex.Product.ServiceName + " - " + sentinel, Body = success })
				{
					if (settings.UseServerAuthentification && settings.ServerCredentinal != null)
						smtp.Credentials = new NetworkCredential(settings.ServerCredentinal.Login, settings.ServerCredentinal.Password);
					else if (settings.UseGoogleAuthentification && settings.GoogleCredentinal != null)
						smtp.Credentials = new NetworkCredential(settings.GoogleCredentinal.Email, settings.GoogleCredentinal.Token);
					foreach (var one in recipients)
						message.To.Add(one);
					smtp.Send(message);
				}
				return success;
			}
			catch (Exception ex)
			{
				return mailingFailed + Environment.NewLine + ex.Message;
			}
		}
		#endregion

		#region Bases de données
		/// <summary>La chaîne de connexion nomme son fournisseur OLE DB ("Provider=...") ; sans lui, SQL Server.</summary>
		private static DbConnection OpenDatabase(string connString)
		{
			DbConnection connection = connString.IndexOf("Provider=", StringComparison.OrdinalIgnoreCase) >= 0
				? (DbConnection)new OleDbConnection(connString)
				: new SqlConnection(connString);
			connection.Open();
			return connection;
		}

		public string[] GetTables(string connString)
		{
			using (DbConnection connection = OpenDatabase(connString))
				return connection.GetSchema("Tables").Rows.Cast<DataRow>()
					.Where(r => { string type = Convert.ToString(r["TABLE_TYPE"]); return type == "TABLE" || type == "BASE TABLE"; })
					.Select(r => Convert.ToString(r["TABLE_NAME"])).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();
		}

		/// <summary>La requête de l'utilisateur (sqlMode) telle quelle, sinon toute la table (son nom entre crochets).</summary>
		public DataTable GetDataTable(string connString, string table, bool sqlMode, string query)
		{
			using (DbConnection connection = OpenDatabase(connString))
			using (DbCommand command = connection.CreateCommand())
			{
				command.CommandText = sqlMode ? query : "SELECT * FROM [" + (table ?? string.Empty).Replace("]", "]]") + "]";
				var result = new DataTable(string.IsNullOrEmpty(table) ? "Query" : table);
				using (DbDataReader reader = command.ExecuteReader())
					result.Load(reader);
				return result;
			}
		}

		/// <summary>Les tâches d'un fichier de tâches (XML lu par System.Data) : ses tables, une par ligne.</summary>
		public string GetAllTask(string tasksPath)
		{
			using (var tasks = new DataSet())
			{
				tasks.ReadXml(tasksPath);
				return string.Join("\n", tasks.Tables.Cast<DataTable>().Select(t => t.TableName));
			}
		}
		#endregion
	}
}
