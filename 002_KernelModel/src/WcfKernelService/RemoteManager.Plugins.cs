using System;
using PluginInterface;
using WcfLauncher.RemoteManager;

namespace WcfKernelService
{
	/// <summary>
	/// The plug-ins' settings, the printers and the operations that reach outside the service
	/// (issue 8): not served yet.
	/// </summary>
	public partial class RemoteManager
	{
		public string AddCsPrinter(string printers, string model, string port)
		{
			throw new NotImplementedException();
		}

		public FenritorWebApiResultCode AddFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, FenritorWebServerConnectionSettings connectionSettings)
		{
			throw new NotImplementedException();
		}

		public string AddSentinelPrinter(string name)
		{
			throw new NotImplementedException();
		}

		public void ChangePort(string oldFullName, string port)
		{
			throw new NotImplementedException();
		}

		public System.CodeDom.Compiler.CompilerError[] Compile(string source)
		{
			throw new NotImplementedException();
		}

		public string GetAllTask(string tasksPath)
		{
			throw new NotImplementedException();
		}

		public string[] GetCertificateNames()
		{
			throw new NotImplementedException();
		}

		public System.Data.DataTable GetDataTable(string connString, string table, bool sqlMode, string query)
		{
			throw new NotImplementedException();
		}

		public FenritorDatabaseSettings GetDatabaseSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public DbWatchPluginSettings GetDbWatchSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public EmailReportSettings GetFenritorEmailReportSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public FileReportSettings GetFenritorFileReportSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public InputSettings GetFenritorInputSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public ModbusSettings GetFenritorModbusSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public OutputPluginSettings GetFenritorOutputSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public SFTPSettings GetFenritorSFTPSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public FenritorSpoolSettings GetFenritorSpoolSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public FenritorWebServerRestApiSettings GetFenritorWebServerRestApiSettings(string module, string sentinelIdentifier)
		{
			throw new NotImplementedException();
		}

		public PluginInterface.LasCategory[] GetLasCategories(string user, string password)
		{
			throw new NotImplementedException();
		}

		public string[] GetPorts()
		{
			throw new NotImplementedException();
		}

		public PrinterModel[] GetPrinterModels()
		{
			throw new NotImplementedException();
		}

		public string[] GetPrinterTrays(string printerName)
		{
			throw new NotImplementedException();
		}

		public SocketSettings GetPriviNixSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public string GetProgrammerSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public ReVersePluginSettings GetReVerseSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public SyvaTorSettings GetSyvaTorSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public string[] GetTables(string connString)
		{
			throw new NotImplementedException();
		}

		public FenritorWebServerSettings GetWebServerSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public FenritorWebServiceSettings GetWebServiceSettings(string module, string id)
		{
			throw new NotImplementedException();
		}

		public bool IsFolderPresent(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath)
		{
			throw new NotImplementedException();
		}

		public bool IsUserValid(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase)
		{
			throw new NotImplementedException();
		}

		public string MakeTestEmailReport(string sentinel, EmailReportSettings settings, string str1, string str2, string str3, string str4)
		{
			throw new NotImplementedException();
		}

		public FenritorWebApiResultCode ModifyFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, int previousPort, FenritorWebServerConnectionSettings connectionSettings)
		{
			throw new NotImplementedException();
		}

		public void PutDatabaseSettings(string module, string id, string tasksPath, string taskName)
		{
			throw new NotImplementedException();
		}

		public void PutDbWatchSettings(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy)
		{
			throw new NotImplementedException();
		}

		public void PutFenritorEmailReportSettings(string module, string sentinel, EmailReportSettings settings)
		{
			throw new NotImplementedException();
		}

		public void PutFenritorFileReportSettings(string module, string id, string logFormat, string fileName, int maxLogSize, bool optLicenseExp, bool optProcessed, bool optErrors, bool optDetails)
		{
			throw new NotImplementedException();
		}

		public void PutFenritorInputSettings(string module, string id, string folder, string filter, int period, bool signed, string publicKey, int keyType)
		{
			throw new NotImplementedException();
		}

		public void PutFenritorModbusSettings(string module, string id, string adapter, int port, int minLength, byte modbusErrorCode, bool synched)
		{
			throw new NotImplementedException();
		}

		public void PutFenritorOutputSettings(string module, string id, string pathOnOk, string pathOnFail, int days, bool isOkChecked, bool isFailChecked)
		{
			throw new NotImplementedException();
		}

		public void PutFenritorSFTPSettings(string module, string id, string serverName, int port, string user, string password, bool usePrivateKey, string privateKeyPath, string passphrase, string folder, string filter, int period, bool signed, string publicKey, int keyType)
		{
			throw new NotImplementedException();
		}

		public void PutFenritorSpoolSettings(string module, string id, string printer)
		{
			throw new NotImplementedException();
		}

		public void PutPriviNixSettings(string module, string id, int port, int maxUsers, string connectionString, string adapter, System.Collections.BitArray array)
		{
			throw new NotImplementedException();
		}

		public void PutProgrammerSettings(string module, string id, string sourcecode)
		{
			throw new NotImplementedException();
		}

		public void PutReVerseSettings(string module, string id, string folder, string fixpart, string varpart)
		{
			throw new NotImplementedException();
		}

		public void PutSyvaTorSettings(string module, string id, string label, string printer, int quantity, int labelCopy, int pageCopy, int intercut, bool clearOnLoad, string lasUser, string lasPassword, string lasPatLab, int lasHistoryMask, bool loadLabelPrinter, bool loadPrinterSetup, string pathLab, string pathPicture, string pathGlobVar, string pathIniFiles, string pathDll, string printers, bool openMergeDatabase, string specificLabelsPath, bool isSpecificLabelPath, string printerTrays, bool refreshTableLookupBeforePrinting)
		{
			throw new NotImplementedException();
		}

		public void PutWebServerSettings(string module, string id, string address, int port)
		{
			throw new NotImplementedException();
		}

		public void PutWebServiceSettings(string module, string id, string name, string xml)
		{
			throw new NotImplementedException();
		}

		public string RemoveCsPrinter(string printers, string printer)
		{
			throw new NotImplementedException();
		}

		public FenritorWebApiResultCode RemoveFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, System.Guid connectionIdentifier)
		{
			throw new NotImplementedException();
		}

		public FenritorWebApiResultCode RemoveFenritorWebServerRestApiConnectionSettingsByOwner(string module, string sentinelIdentifier, System.Guid connectionIdentifier)
		{
			throw new NotImplementedException();
		}

		public string RenamePrinter(string printers, string oldName, string newName)
		{
			throw new NotImplementedException();
		}

		public FenritorWebApiResultCode SetFenritorWebServerRestApiConnection(string module, string sentinelIdentifier, System.Guid connectionIdentifier)
		{
			throw new NotImplementedException();
		}

		public bool TestSFTPConnection(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase)
		{
			throw new NotImplementedException();
		}

		public void UpdatePrinterSettings()
		{
			throw new NotImplementedException();
		}

		public string UpdatePrinterTrayAlias(string printer, string trayName, string newAlias)
		{
			throw new NotImplementedException();
		}

		public string[] UpdateTcpIpPorts(string[] ports)
		{
			throw new NotImplementedException();
		}
	}
}
