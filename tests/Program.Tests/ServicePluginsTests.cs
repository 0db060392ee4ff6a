using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using KernelModel.KernelObjects;
using KernelModel.PluginInterface;
using QuaneTraEngine;
using SyvaTor.Interfaces.Services;
using SyvaTor.QuaneTra;
using WcfLauncher.RemoteManager;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// The running service (ServiceFixture) through the library's client: the plug-ins'
	/// settings, the printers through the print plug-in, the compiler and the certificate store.
	/// </summary>
	public class ServicePluginsTests : IDisposable
	{
		/// <summary>
		/// Settings are stored per sentinel: this name is written, and another name must read back
		/// nothing.
		/// </summary>
		private const string Sentinel = "Line1_Labels";
		private readonly ServiceFixture service = new ServiceFixture();
		private readonly Machine machine = new Machine();

		public void Dispose()
		{
			// The print plug-in's statics outlive the service, so it is quit as well; the next
			// test sets them again.
			service.Dispose();
			SyvaTor.Plugin.Quit();
		}

		/// <summary>Each Put with its Get: the Get's answer, as text, must be the expected one.</summary>
		private static readonly Tuple<Action<RemoteManagerClient>, Func<RemoteManagerClient, string>, string>[] Pairs =
		{
			Pair(c => c.PutFenritorInputSettings("tkxinput", Sentinel, "/in", "*.txt", 5, true, "Signer", 1),
				c => { var r = c.GetFenritorInputSettings("tkxinput", Sentinel); return Join(r.Folder, r.Filter, r.Period, r.Signed, r.PublicKey, r.KeyType); },
				"/in|*.txt|5|True|Signer|1"),
			Pair(c => c.PutFenritorSFTPSettings("tkxsftp", Sentinel, "localhost", 22, "bob", "pw", true, "/k", "pp", "/up", "*.csv", 7, false, "", 2),
				c => { var r = c.GetFenritorSFTPSettings("tkxsftp", Sentinel); return Join(r.Server, r.Port, r.User, r.Password, r.UsePrivateKey, r.PrivateKeyPath, r.Passphrase, r.Folder, r.Filter, r.Period, r.Signed, r.KeyType); },
				"localhost|22|bob|pw|True|/k|pp|/up|*.csv|7|False|2"),
			Pair(c => c.PutDbWatchSettings("tkxdbwatch", Sentinel, "Provider=X", true, "Jobs", "SELECT 1", "a;b;;;;", 3, "Id", "Done", "Poly", ";", "=", true, "Id"),
				c => { var r = c.GetDbWatchSettings("tkxdbwatch", Sentinel); return Join(r.Connection, r.SqlMode, r.Table, r.Query, r.Alias, r.Detection, r.Unique, r.Status, r.PolyField, r.Separator, r.Assignment, r.IsOrder, r.OrderBy); },
				"Provider=X|True|Jobs|SELECT 1|a;b;;;;|3|Id|Done|Poly|;|=|True|Id"),
			Pair(c => c.PutDatabaseSettings("tkxdatabase", Sentinel, "/tasks.xdb", "Daily"),
				c => { var r = c.GetDatabaseSettings("tkxdatabase", Sentinel); return Join(r.TasksPath, r.TaskName); },
				"/tasks.xdb|Daily"),
			Pair(c => c.PutWebServerSettings("tkxwebserver", Sentinel, "127.0.0.1", 8080),
				c => { var r = c.GetWebServerSettings("tkxwebserver", Sentinel); return Join(r.Address, r.Port); },
				"127.0.0.1|8080"),
			Pair(c => c.PutWebServiceSettings("tkxwebservice", Sentinel, "Print", "<methods/>"),
				c => { var r = c.GetWebServiceSettings("tkxwebservice", Sentinel); return Join(r.MethodName, r.Methods); },
				"Print|<methods/>"),
			Pair(c => c.PutFenritorModbusSettings("tkxmodbus", Sentinel, "127.0.0.1", 502, 4, 3, true),
				c => { var r = c.GetFenritorModbusSettings("tkxmodbus", Sentinel); return Join(r.Adapter, r.Port, r.MinLength, r.ModbusErrorCode, r.Synched, r.Adapters["*"]); },
				"127.0.0.1|502|4|3|True|0.0.0.0"),
			Pair(c => { c.PutFenritorSpoolSettings("tkxspool", Sentinel, "Spool A"); c.AddSentinelPrinter("Spool A"); },
				c => { var r = c.GetFenritorSpoolSettings("tkxspool", Sentinel); return Join(r.Printer, r.Printers.Split('|').Contains("Spool A")); },
				"Spool A|True"),
			Pair(c => c.PutReVerseSettings("tkxreverse", Sentinel, "/rev", "FIX", "VAR"),
				c => { var r = c.GetReVerseSettings("tkxreverse", Sentinel); return Join(r.Folder, r.FixPart, r.VarPart); },
				"/rev|FIX|VAR"),
			Pair(c => c.PutProgrammerSettings("tkxprogrammer", Sentinel, "class A { }"),
				c => c.GetProgrammerSettings("tkxprogrammer", Sentinel),
				"class A { }"),
			Pair(c => c.PutFenritorOutputSettings("tkxoutput", Sentinel, "/ok", "/ko", 9, true, false),
				c => { var r = c.GetFenritorOutputSettings("tkxoutput", Sentinel); return Join(r.PathOnSuccess, r.PathOnFail, r.Days, r.IsOnSuccessChecked, r.IsOnFailChecked); },
				"/ok|/ko|9|True|False"),
			Pair(c => c.PutFenritorFileReportSettings("tkxreport", Sentinel, "csv", "/logs", 64, true, false, true, false),
				c => { var r = c.GetFenritorFileReportSettings("tkxreport", Sentinel); return Join(r.LogFormat, r.Folder, r.MaxLogSize, r.OptLicenseExp, r.OptProcessed, r.OptErrors, r.OptDetails); },
				"csv|/logs|64|True|False|True|False"),
			Pair(c => c.PutFenritorEmailReportSettings("tkxemail", Sentinel, new EmailReportSettings
				{
					Server = "localhost", Port = 25, FromEmail = "a@b.c", UseServerAuthentification = true,
					ServerCredentinal = new EmailServerAuthentification { Login = "u", Password = "p" },
					OnErrors = new EmailEventSettings { IsEnabled = true, Email = "ops@b.c", Format = "f" }
				}),
				c => { var r = c.GetFenritorEmailReportSettings("tkxemail", Sentinel); return Join(r.Server, r.Port, r.FromEmail, r.ServerCredentinal.Login, r.OnErrors.Email, r.OnErrors.IsEnabled); },
				"localhost|25|a@b.c|u|ops@b.c|True"),
			Pair(c =>
				{
					// The same connection is added twice; the second add finds port 8181 taken and
					// must answer PortIsInUse.
					var connection = new FenritorWebServerConnectionSettings { Address = "127.0.0.1", Port = 8181, DatabaseClearingMethod = DatabaseClearingMethod.AfterProcessing };
					Assert.Equal(FenritorWebApiResultCode.Ok, c.AddFenritorWebServerRestApiConnectionSettings("tkxwebserverrestapi", Sentinel, connection));
					Assert.Equal(FenritorWebApiResultCode.PortIsInUse, c.AddFenritorWebServerRestApiConnectionSettings("tkxwebserverrestapi", Sentinel, connection));
					// Single throws if the refused add was kept as a second connection.
					var id = c.GetFenritorWebServerRestApiSettings("tkxwebserverrestapi", Sentinel).Connections.Single().Identifier;
					// The selected connection is in use, so removing it is refused and the Get
					// still finds it selected.
					Assert.Equal(FenritorWebApiResultCode.Ok, c.SetFenritorWebServerRestApiConnection("tkxwebserverrestapi", Sentinel, id));
					Assert.Equal(FenritorWebApiResultCode.ItemIsInUse, c.RemoveFenritorWebServerRestApiConnectionSettings("tkxwebserverrestapi", Sentinel, id));
				},
				c => { var r = c.GetFenritorWebServerRestApiSettings("tkxwebserverrestapi", Sentinel); var one = r.Connections.Single(); return Join(one.Address, one.Port, one.DatabaseClearingMethod, r.SelectedConnectionIdentifier == one.Identifier); },
				"127.0.0.1|8181|AfterProcessing|True"),
		};

		/// <summary>
		/// Lets the compiler infer the tuple's types from the lambdas, so the Pairs entries need no
		/// casts.
		/// </summary>
		private static Tuple<Action<RemoteManagerClient>, Func<RemoteManagerClient, string>, string> Pair(Action<RemoteManagerClient> put, Func<RemoteManagerClient, string> get, string expected)
		{
			return Tuple.Create(put, get, expected);
		}

		/// <summary>
		/// Bools come out as "True"/"False" and enums by name, as the expected strings are written.
		/// </summary>
		private static string Join(params object[] values)
		{
			return string.Join("|", values);
		}

		[Fact]
		public void Settings_PutThenGet_AlsoAfterTheServiceRestarts()
		{
			service.Start();
			UserInfo admin;
			var client = service.Connect(new ServiceCallback(), "admin", "", out admin);
			// Every put runs before any get, so each get also shows that the later puts to other
			// plug-ins left it unchanged.
			foreach (var pair in Pairs)
				pair.Item1(client);
			// Compared as sequences in the order of Pairs, so a failure shows which entry differs.
			Assert.Equal(Pairs.Select(p => p.Item3), Pairs.Select(p => p.Item2(client)));
			// Kept for that sentinel only.
			Assert.Null(client.GetFenritorInputSettings("tkxinput", "Line1_Other").Folder);

			service.Restart();
			// The earlier client belongs to the stopped service; a new one must read the same
			// answers.
			client = service.Connect(new ServiceCallback(), "admin", "", out admin);
			Assert.Equal(Pairs.Select(p => p.Item3), Pairs.Select(p => p.Item2(client)));
		}

		#region The plug-ins of the repo
		/// <summary>The engines of the print plug-in: stand-in engines on this machine (past the engine handshake).</summary>
		private class StandInEngines : IPrintEnginesHost
		{
			private readonly Machine machine;
			public StandInEngines(Machine machine) { this.machine = machine; }
			public bool IsSdpFeatureAvailable => false;
			public bool IsPdfFeatureAvailable => false;
			/// <summary>
			/// Only QuaneTra engines are made in these tests; reaching this throws.
			/// </summary>
			public PrintEngine CreateLppa(int attempts, SyvaTor.Enums.ApplicationType type, CancellationToken token) => throw new NotSupportedException();
			/// <summary>
			/// PrintEngine has no public constructor, so it is made by reflection over the
			/// application built on the test's Machine; the four flags go to that constructor as
			/// written.
			/// </summary>
			public PrintEngine CreateQuaneTra(int attempts, CancellationToken token) =>
				(PrintEngine)Activator.CreateInstance(typeof(PrintEngine), BindingFlags.NonPublic | BindingFlags.Instance, null,
					new object[] { new QuaneTraEngine.Application(machine), true, false, false, false }, null);
		}

		/// <summary>
		/// The service in this process with PriviNix and SyvaTor registered (behind the kernel's
		/// signature check) and the print plug-in's statics set as its Init() sets them before its
		/// licence gate; the engines are the stand-in's.
		/// </summary>
		private RemoteManagerClient StartWithPlugins()
		{
			// What the engine reports (printers, drivers, ports, trays) comes from this Machine;
			// the printer test asserts against it.
			machine.InternalPrinters.Add("ZT410,USB001");
			machine.Drivers["Zebra"] = new[] { "ZT410", "ZT230" };
			machine.Ports.AddRange(new[] { "USB001", "USB002" });
			machine.Trays["ZT410"] = new[] { "Upper", "Lower" };
			const BindingFlags statics = BindingFlags.NonPublic | BindingFlags.Static;
			SyvaTor.Plugin.MaxQuantity = int.MaxValue;
			SyvaTor.Plugin.ClientIds = string.Empty;
			SyvaTor.Plugin.LasUser = SyvaTor.Plugin.LasPassword = SyvaTor.Plugin.LasPathLab = string.Empty;
			SyvaTor.Plugin.CloseLabelsOnTimer = 300;
			SyvaTor.Plugin.EngineRebootInterval = 14400;
			string blank = Path.Combine(service.Root, "Blank.sdoc");
			File.WriteAllText(blank, string.Empty);
			typeof(SyvaTor.Plugin).GetProperty("BlankDoc").SetValue(null, blank);
			// The host is set before the pools are dropped, so new pools start their engines
			// through StandInEngines.
			typeof(SyvaTor.Plugin).GetField("printEnginesHost", statics).SetValue(null, new StandInEngines(machine));
			// Pools left by an earlier test are dropped here.
			typeof(SyvaTor.Plugin).GetField("primaryEnginesPool", statics).SetValue(null, null);
			typeof(SyvaTor.Plugin).GetField("secondaryEnginesPool", statics).SetValue(null, null);
			// Printers is a static list; cleared so printers from earlier tests do not show up.
			SyvaTor.Plugin.Printers.Clear();

			service.StartInProcess(app =>
			{
				// PriviNix registers as input and report, SyvaTor as process; file and type come
				// from the assemblies this test has loaded.
				foreach (var plugin in new[] { Tuple.Create(typeof(PriviNix.Plugin), "privinix", PurposeFlag.Input | PurposeFlag.Report), Tuple.Create(typeof(SyvaTor.Plugin), "syvator", PurposeFlag.Process) })
				{
					InfoPlugin item = ServiceFixture.RegisterPlugin(app, plugin.Item2, plugin.Item3, plugin.Item2);
					item.FileName = plugin.Item1.Assembly.Location;
					item.TypeName = plugin.Item1.FullName;
				}
			});
			UserInfo admin;
			return service.Connect(new ServiceCallback(), "admin", "", out admin);
		}

		[Fact]
		public void PriviNixAndSyvaTorSettings_AreTheOnesTheirPluginsRead()
		{
			var client = StartWithPlugins();
			// The three flags come back below as ReportFlags 0 to 2.
			client.PutPriviNixSettings("privinix", Sentinel, 9123, 4, "Data Source=x", "127.0.0.1", new BitArray(new[] { true, false, true }));
			client.PutSyvaTorSettings("syvator", Sentinel, "Box.lbl", "ZT410,USB001", 3, 1, 1, 0, true, "las", "secret", "/las", 2, false, false,
				"/labels", "/pictures", "/globals", "/ini", "/dll", "ZT410,USB001\u001e\u001e0\u001e0\u001e1", false, "/specific", true, "", true);

			var privinix = new PriviNix.Plugin();
			// The client names the sentinel "Line1_Labels" and Initialize takes "Line1/Labels";
			// the asserts show both reach the same stored settings.
			privinix.Initialize(service.Host.Kernel, "Line1/Labels");
			Assert.Equal("9123|4|Data Source=x|127.0.0.1|True|False|True", Join(privinix.Port, privinix.MaxUsers, privinix.ConnectionString, privinix.Address,
				privinix.ReportFlags[0], privinix.ReportFlags[1], privinix.ReportFlags[2]));
			var syvator = new SyvaTor.Plugin();
			syvator.Initialize(service.Host.Kernel, "Line1/Labels");
			Assert.Equal("Box.lbl|ZT410,USB001|3|True", Join(syvator.Label, syvator.Printer, syvator.Quantity, syvator.RefreshTableLookupBeforePrinting));

			var socket = client.GetPriviNixSettings("privinix", Sentinel);
			Assert.Equal("9123|Data Source=x|127.0.0.1", Join(socket.Port, socket.ConnectionString, socket.Adapter));
			var print = client.GetSyvaTorSettings("syvator", Sentinel);
			Assert.Equal("Box.lbl|3|las|/specific|True", Join(print.Label, print.Quantity, print.LasUser, print.SpecificLabelsPath, print.IsSpecificLabelsPath));
			// Only the start is checked; the rest of the row is what the plug-in answers for the
			// engine.
			Assert.StartsWith("ZT410,USB001\u001e", print.Printers);
		}

		[Fact]
		public void Printers_ThroughTheSentinelsPrintPlugin_ChangeAndListTheEnginePrinters()
		{
			var client = StartWithPlugins();
			client.GetSyvaTorSettings("syvator", Sentinel);

			// The current list is empty; the answer is the new list, holding the added printer.
			Assert.Contains("ZT230,USB002\u001e", client.AddCsPrinter(string.Empty, "ZT230", "USB002"));
			Assert.Equal(new[] { "ZT410,USB001", "ZT230,USB002" }, machine.InternalPrinters);
			// The Manager's current list: one row per printer joined by "\n".
			client.RenamePrinter("ZT410,USB001\u001e\u001e0\u001e0\u001e1\nZT230,USB002\u001e\u001e0\u001e0\u001e1", "ZT230", "Packing");
			// After the rename the printer is "Packing,USB002" and is removed by that full name.
			client.RemoveCsPrinter("ZT410,USB001\u001e\u001e0\u001e0\u001e1\nPacking,USB002\u001e\u001e0\u001e0\u001e1", "Packing,USB002");
			Assert.Equal(new[] { "ZT410,USB001" }, machine.InternalPrinters);
			client.ChangePort("ZT410,USB001", "USB002");
			Assert.Equal(new[] { "ZT410,USB002" }, machine.InternalPrinters);

			Assert.Equal(new[] { "Zebra/ZT410", "Zebra/ZT230" }, client.GetPrinterModels().Where(m => m.Family != "$").Select(m => m.Family + "/" + m.Model));
			Assert.Equal(new[] { "IP_127.0.0.2" }, client.UpdateTcpIpPorts(new[] { "IP_127.0.0.2" }));
			// TCP/IP ports come first, then the machine's other ports.
			Assert.Equal(new[] { "IP_127.0.0.2", "USB001", "USB002" }, client.GetPorts());
			Assert.Equal(new[] { "Upper", "Lower" }, client.GetPrinterTrays("ZT410,USB002"));
		}
		#endregion

		#region Outside the service
		[Fact]
		public void Compile_ReportsTheErrorsOfABadSourceAndNoneForAGoodOne()
		{
			// null registers no plug-ins; only the service's own calls are used.
			service.StartInProcess(null);
			UserInfo admin;
			var client = service.Connect(new ServiceCallback(), "admin", "", out admin);

			// The good source compiles clean; the bad one uses the undeclared y.
			Assert.Empty(client.Compile("using System;\nclass Job\n{\n\tstatic int Twice(int x) { return x * 2; }\n}\n"));
			var error = Assert.Single(client.Compile("using System;\nclass Job\n{\n\tstatic int Twice(int x) { return y * 2; }\n}\n"));
			// The line is 1-based: "static int Twice" is the third line of the source.
			Assert.Equal(3, error.Line);
			Assert.Contains("y", error.ErrorText);
		}

		/// <summary>A mail server on loopback that accepts one message and records its SMTP lines.</summary>
		private static System.Threading.Tasks.Task<string> OneMessageSmtpServer(out int port)
		{
			// Port 0 lets the system pick a free port, read back once listening.
			var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			listener.Start();
			port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
			return System.Threading.Tasks.Task.Run(() =>
			{
				var lines = new System.Text.StringBuilder();
				// The service first only tries the connection: the message comes on a later one.
				for (bool quit = false; !quit; )
					using (var client = listener.AcceptTcpClient())
					using (var reader = new StreamReader(client.GetStream()))
					using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
					{
						// A connection already closed before the greeting throws IOException; the
						// loop then waits for the next one.
						try { writer.WriteLine("220 test"); } catch (IOException) { continue; }
						string line;
						bool data = false;
						while (!quit && (line = reader.ReadLine()) != null)
						{
							lines.AppendLine(line);
							if (data)
							{
								// Inside DATA, lines are only recorded until the lone "." that
								// ends the message.
								if (line == ".") { data = false; writer.WriteLine("250 queued"); }
								continue;
							}
							string verb = line.Split(' ')[0].ToUpperInvariant();
							// DATA gets 354, QUIT 221, every other verb 250.
							writer.WriteLine(verb == "DATA" ? "354 go" : verb == "QUIT" ? "221 bye" : "250 ok");
							data = verb == "DATA";
							quit = verb == "QUIT";
						}
					}
				// The listener stops after QUIT, so later connections are refused.
				listener.Stop();
				return lines.ToString();
			});
		}

		[Fact]
		public void MakeTestEmailReport_SendsToTheEnabledEventsAddresses()
		{
			service.StartInProcess(null);
			UserInfo admin;
			var client = service.Connect(new ServiceCallback(), "admin", "", out admin);
			int port;
			var server = OneMessageSmtpServer(out port);
			var settings = new EmailReportSettings
			{
				Server = "127.0.0.1", Port = port, FromEmail = "service@example.com",
				OnErrors = new EmailEventSettings { IsEnabled = true, Email = "ops@example.com" },
				OnWarning = new EmailEventSettings { IsEnabled = false, Email = "nobody@example.com" }
			};

			// The last four arguments are the answers for each outcome; "sent" must come back.
			Assert.Equal("sent", client.MakeTestEmailReport(Sentinel, settings, "unreachable", "no recipients", "failed", "sent"));
			// Result blocks until the server has seen QUIT.
			string smtp = server.Result;
			Assert.Contains("RCPT TO:<ops@example.com>", smtp);
			Assert.DoesNotContain("nobody@example.com", smtp);
			// The server has stopped; with no event enabled the answer must be "no recipients"
			// without a connection.
			settings.OnErrors.IsEnabled = false;
			Assert.Equal("no recipients", client.MakeTestEmailReport(Sentinel, settings, "unreachable", "no recipients", "failed", "sent"));
		}

		[Fact]
		public void GetCertificateNames_ListsTheStoresCertificates()
		{
			service.StartInProcess(null);
			UserInfo admin;
			var client = service.Connect(new ServiceCallback(), "admin", "", out admin);
			// A certificate (public part only, DER) with the name "Program service test".
			using (var certificate = new X509Certificate2(Convert.FromBase64String(TestCertificate)))
			using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
			{
				// ReadWrite is needed to add; the removal sits in finally so the user's store
				// never keeps the certificate, even when the assert fails.
				store.Open(OpenFlags.ReadWrite);
				store.Add(certificate);
				try
				{
					Assert.Contains("Program service test", client.GetCertificateNames());
				}
				finally
				{
					store.Remove(certificate);
				}
			}
		}

		/// <summary>
		/// Base64 of the certificate's DER bytes.
		/// </summary>
		private const string TestCertificate = "MIICHDCCAYWgAwIBAgIUJOU2nCY02gOoDd0SAniaGrI5olEwDQYJKoZIhvcNAQELBQAwHzEdMBsGA1UEAwwUUHJvZ3JhbSBzZXJ2aWNlIHRlc3QwIBcNMjYxMjE0MTU1NDEzWhgPMjEyNjExMjAxNTU0MTNaMB8xHTAbBgNVBAMMFFByb2dyYW0gc2VydmljZSB0ZXN0MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDOdGL1cGhim3FxjyZPPSLrWkgp2M6l1d+4LLVWdYwypW1tdXQrEB/K6e34og/uUyYkFxX5wOcl/eNC1CFddoUZn+GynfHWYoxDoQ9MUxjhoFYrrohe+pLu8VQ/Mn85wIh7IBbaW2NhRDfKT72LxGgBZiom3fLEzSWa1QxAfTMQBwIDAQABo1MwUTAdBgNVHQ4EFgQUk1yAQV2wYUha2ZRFi6g8vTLBYIEwHwYDVR0jBBgwFoAUk1yAQV2wYUha2ZRFi6g8vTLBYIEwDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAAOBgQCJT8KkicbpUxKgGlTXFQD8n+XGdIBqlgl8/bYhQ2kk3b54J4Eqz1aepOXctALxdE2LCW2bqfrTR7zYhQARLSG1gquPYD0xfrC6WM7XIjf5rf+cNICkrv9oT0e16OP3KGzuSq1JAz+CbmoMDUuNTrEWAJsl0/kmpYOO9wFXJvV7Ug==";
		#endregion
	}
}
