using System;
using PluginInterface;
using WcfLauncher.RemoteManager;

namespace WcfKernelService
{
	/// <summary>
	/// The Begin/End form of each operation is the client's way of calling it; the service
	/// answers every operation in its blocking form (RemoteManager.cs, RemoteManager.Plugins.cs).
	/// </summary>
	public partial class RemoteManager
	{
		/// <summary>
		/// These are explicit implementations, reachable only through an IRemoteManager reference.
		/// Each Begin throws before it touches callback or asyncState, so the callback never runs
		/// and no IAsyncResult is ever returned. Types and order must match the IRemoteManager
		/// declaration or the build fails. Parameter names need not match, though, so two
		/// neighbouring parameters of the same type can be swapped unnoticed.
		/// </summary>
		IAsyncResult IRemoteManager.BeginAddCsPrinter(string printers, string model, string port, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// The web-server REST API operations take sentinelIdentifier where the others take id.
		/// Their End forms return FenritorWebApiResultCode instead of void.
		/// </summary>
		IAsyncResult IRemoteManager.BeginAddFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, FenritorWebServerConnectionSettings connectionSettings, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginAddSentinelPrinter(string name, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginAddUser(string name, string password, int level, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginChangePort(string oldFullName, string port, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginCompile(string source, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// user and pwd are never read here.
		/// </summary>
		IAsyncResult IRemoteManager.BeginConnect(string user, string pwd, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginDeleteJob(string id, string path, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginDeleteLog(string sentinelId, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginDeleteSentinel(string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// id is a uint here, as it is in RegisterJobListener and RegisterLogListener, rather than
		/// a string like the sentinel operations.
		/// </summary>
		IAsyncResult IRemoteManager.BeginDisconnect(uint id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginDuplicateSentinel(string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// There are fourteen values before callback: oldgroup and oldname, then the same twelve
		/// that NewSentinel takes, in the same order. Because strings sit next to strings, a
		/// reordering still compiles.
		/// </summary>
		IAsyncResult IRemoteManager.BeginEditSentinel(string oldgroup, string oldname, string group, string name, string input, string process, string output, string report, string map, string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginEnableSentinel(string id, bool bEnable, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetActiveSentinels(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetAllTask(string tasksPath, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetCertificateNames(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetDataTable(string connString, string table, bool sqlMode, string query, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetDatabaseSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetDbWatchSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetDirectoryList(string path, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetFenritorEmailReportSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetFenritorFileReportSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetFenritorInputSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetFenritorModbusSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetFenritorOutputSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetFenritorSFTPSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetFenritorSpoolSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetFenritorWebServerRestApiSettings(string module, string sentinelIdentifier, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetFileList(string path, string searchPattern, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetFixedDrivesList(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetGroupList(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetHostName(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// All four plug-in lists take a language number, as do GetSentinelInfo and SetLanguage.
		/// </summary>
		IAsyncResult IRemoteManager.BeginGetInputPlugins(int language, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetInstalledProducts(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetLasCategories(string user, string password, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetLogsList(string sentinelId, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetOutputPlugins(int language, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetPorts(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetPrinterModels(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetPrinterTrays(string printerName, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetPriviNixSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetProcessPlugins(int language, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetProgrammerSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetReVerseSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetReportPlugins(int language, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetSentinelInfo(string id, int language, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetSentinelList(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetSentinelState(string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetSyvaTorSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetTables(string connString, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetTracingInfo(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetUsers(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetWebServerSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginGetWebServiceSettings(string module, string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginIsAdminHasNotPassword(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// This takes the seven connection values of IsUserValid, in the same order, plus dirPath.
		/// TestSFTPConnection takes the same seven.
		/// </summary>
		IAsyncResult IRemoteManager.BeginIsFolderPresent(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginIsFolderValid(string path, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginIsServerResponding(string serverName, int serverPort, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginIsUserValid(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginIsValidFile(string name, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginIsValidMapFile(string name, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginMakeFolder(string path, string name, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginMakeFolderFromWeb(string path, string name, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// str1 to str4 are four strings with nothing else telling them apart, so only the
		/// interface fixes their order.
		/// </summary>
		IAsyncResult IRemoteManager.BeginMakeTestEmailReport(string sentinel, EmailReportSettings settings, string str1, string str2, string str3, string str4, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginMapFileFolder(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginMapFileFullPath(string name, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// Unlike the Add form, this one also takes previousPort before connectionSettings.
		/// </summary>
		IAsyncResult IRemoteManager.BeginModifyFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, int previousPort, FenritorWebServerConnectionSettings connectionSettings, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginNewSentinel(string group, string name, string input, string process, string output, string report, string map, string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPing(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPutDatabaseSettings(string module, string id, string tasksPath, string taskName, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// There are fifteen values before callback, mostly strings, so a reordering between
		/// strings still compiles.
		/// </summary>
		IAsyncResult IRemoteManager.BeginPutDbWatchSettings(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPutFenritorEmailReportSettings(string module, string sentinel, EmailReportSettings settings, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// The four opt flags are all bool, so only the interface fixes their order.
		/// </summary>
		IAsyncResult IRemoteManager.BeginPutFenritorFileReportSettings(string module, string id, string logFormat, string fileName, int maxLogSize, bool optLicenseExp, bool optProcessed, bool optErrors, bool optDetails, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// The tail from folder to keyType is the same as the tail of PutFenritorSFTPSettings.
		/// </summary>
		IAsyncResult IRemoteManager.BeginPutFenritorInputSettings(string module, string id, string folder, string filter, int period, bool signed, string publicKey, int keyType, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPutFenritorModbusSettings(string module, string id, string adapter, int port, int minLength, byte modbusErrorCode, bool synched, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPutFenritorOutputSettings(string module, string id, string pathOnOk, string pathOnFail, int days, bool isOkChecked, bool isFailChecked, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPutFenritorSFTPSettings(string module, string id, string serverName, int port, string user, string password, bool usePrivateKey, string privateKeyPath, string passphrase, string folder, string filter, int period, bool signed, string publicKey, int keyType, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPutFenritorSpoolSettings(string module, string id, string printer, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPutPriviNixSettings(string module, string id, int port, int maxUsers, string connectionString, string adapter, System.Collections.BitArray array, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPutProgrammerSettings(string module, string id, string sourcecode, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPutReVerseSettings(string module, string id, string folder, string fixpart, string varpart, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// This is the longest list here, with twenty-six values before callback. It has runs of
		/// strings, ints and bools where a swap still compiles.
		/// </summary>
		IAsyncResult IRemoteManager.BeginPutSyvaTorSettings(string module, string id, string label, string printer, int quantity, int labelCopy, int pageCopy, int intercut, bool clearOnLoad, string lasUser, string lasPassword, string lasPatLab, int lasHistoryMask, bool loadLabelPrinter, bool loadPrinterSetup, string pathLab, string pathPicture, string pathGlobVar, string pathIniFiles, string pathDll, string printers, bool openMergeDatabase, string specificLabelsPath, bool isSpecificLabelPath, string printerTrays, bool refreshTableLookupBeforePrinting, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPutTracingInfo(int traceLevel, int maxTraceSize, string tracePath, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPutWebServerSettings(string module, string id, string address, int port, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginPutWebServiceSettings(string module, string id, string name, string xml, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginRefreshJobs(string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginRegisterJobListener(uint id, string name, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginRegisterLogListener(uint id, string name, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginRemoveCsPrinter(string printers, string printer, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// Remove and RemoveByOwner take identical parameters. They are separate operations, not
		/// overloads.
		/// </summary>
		IAsyncResult IRemoteManager.BeginRemoveFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, System.Guid connectionIdentifier, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginRemoveFenritorWebServerRestApiConnectionSettingsByOwner(string module, string sentinelIdentifier, System.Guid connectionIdentifier, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginRemoveUser(string name, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginRenameFolder(string from, string to, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginRenamePrinter(string printers, string oldName, string newName, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginResetSentinel(string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginSetDefaultMapPath(string path, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginSetEmergencyMode(bool bEmergencyMode, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginSetFenritorWebServerRestApiConnection(string module, string sentinelIdentifier, System.Guid connectionIdentifier, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginSetLanguage(int language, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginSetUserLevel(string name, int level, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginSetUserPassword(string name, string password, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginStartSentinel(string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginStopSentinel(string id, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginTestSFTPConnection(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginUpdateLicenseInfo(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginUpdatePrinterSettings(System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginUpdatePrinterTrayAlias(string printer, string trayName, string newAlias, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		IAsyncResult IRemoteManager.BeginUpdateTcpIpPorts(string[] ports, System.AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
		/// <summary>
		/// Each End throws whatever result is passed, null included. No Begin ever returns an
		/// IAsyncResult, so a caller has nothing valid to hand in. Each return type must match the
		/// End declaration in IRemoteManager.
		/// </summary>
		string IRemoteManager.EndAddCsPrinter(System.IAsyncResult result) { throw new NotSupportedException(); }
		FenritorWebApiResultCode IRemoteManager.EndAddFenritorWebServerRestApiConnectionSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndAddSentinelPrinter(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndAddUser(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndChangePort(System.IAsyncResult result) { throw new NotSupportedException(); }
		System.CodeDom.Compiler.CompilerError[] IRemoteManager.EndCompile(System.IAsyncResult result) { throw new NotSupportedException(); }
		UserInfo IRemoteManager.EndConnect(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndDeleteJob(System.IAsyncResult result) { throw new NotSupportedException(); }
		string[] IRemoteManager.EndDeleteLog(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndDeleteSentinel(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndDisconnect(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndDuplicateSentinel(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndEditSentinel(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndEnableSentinel(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndGetActiveSentinels(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndGetAllTask(System.IAsyncResult result) { throw new NotSupportedException(); }
		string[] IRemoteManager.EndGetCertificateNames(System.IAsyncResult result) { throw new NotSupportedException(); }
		System.Data.DataTable IRemoteManager.EndGetDataTable(System.IAsyncResult result) { throw new NotSupportedException(); }
		FenritorDatabaseSettings IRemoteManager.EndGetDatabaseSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		DbWatchPluginSettings IRemoteManager.EndGetDbWatchSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		string[] IRemoteManager.EndGetDirectoryList(System.IAsyncResult result) { throw new NotSupportedException(); }
		EmailReportSettings IRemoteManager.EndGetFenritorEmailReportSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		FileReportSettings IRemoteManager.EndGetFenritorFileReportSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		InputSettings IRemoteManager.EndGetFenritorInputSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		ModbusSettings IRemoteManager.EndGetFenritorModbusSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		OutputPluginSettings IRemoteManager.EndGetFenritorOutputSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		SFTPSettings IRemoteManager.EndGetFenritorSFTPSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		FenritorSpoolSettings IRemoteManager.EndGetFenritorSpoolSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		FenritorWebServerRestApiSettings IRemoteManager.EndGetFenritorWebServerRestApiSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		string[] IRemoteManager.EndGetFileList(System.IAsyncResult result) { throw new NotSupportedException(); }
		string[] IRemoteManager.EndGetFixedDrivesList(System.IAsyncResult result) { throw new NotSupportedException(); }
		string[] IRemoteManager.EndGetGroupList(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndGetHostName(System.IAsyncResult result) { throw new NotSupportedException(); }
		PluginInfo[] IRemoteManager.EndGetInputPlugins(System.IAsyncResult result) { throw new NotSupportedException(); }
		/// <summary>
		/// GetInstalledProducts and UpdateLicenseInfo both end with LicenseProductInfo[].
		/// </summary>
		LicenseProductInfo[] IRemoteManager.EndGetInstalledProducts(System.IAsyncResult result) { throw new NotSupportedException(); }
		PluginInterface.LasCategory[] IRemoteManager.EndGetLasCategories(System.IAsyncResult result) { throw new NotSupportedException(); }
		string[] IRemoteManager.EndGetLogsList(System.IAsyncResult result) { throw new NotSupportedException(); }
		PluginInfo[] IRemoteManager.EndGetOutputPlugins(System.IAsyncResult result) { throw new NotSupportedException(); }
		string[] IRemoteManager.EndGetPorts(System.IAsyncResult result) { throw new NotSupportedException(); }
		PrinterModel[] IRemoteManager.EndGetPrinterModels(System.IAsyncResult result) { throw new NotSupportedException(); }
		string[] IRemoteManager.EndGetPrinterTrays(System.IAsyncResult result) { throw new NotSupportedException(); }
		SocketSettings IRemoteManager.EndGetPriviNixSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		PluginInfo[] IRemoteManager.EndGetProcessPlugins(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndGetProgrammerSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		ReVersePluginSettings IRemoteManager.EndGetReVerseSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		PluginInfo[] IRemoteManager.EndGetReportPlugins(System.IAsyncResult result) { throw new NotSupportedException(); }
		SentinelInfo IRemoteManager.EndGetSentinelInfo(System.IAsyncResult result) { throw new NotSupportedException(); }
		SentinelItem[] IRemoteManager.EndGetSentinelList(System.IAsyncResult result) { throw new NotSupportedException(); }
		/// <summary>
		/// The sentinel state comes back as a plain int.
		/// </summary>
		int IRemoteManager.EndGetSentinelState(System.IAsyncResult result) { throw new NotSupportedException(); }
		SyvaTorSettings IRemoteManager.EndGetSyvaTorSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		string[] IRemoteManager.EndGetTables(System.IAsyncResult result) { throw new NotSupportedException(); }
		TracingInfo IRemoteManager.EndGetTracingInfo(System.IAsyncResult result) { throw new NotSupportedException(); }
		UserListItem[] IRemoteManager.EndGetUsers(System.IAsyncResult result) { throw new NotSupportedException(); }
		FenritorWebServerSettings IRemoteManager.EndGetWebServerSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		FenritorWebServiceSettings IRemoteManager.EndGetWebServiceSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		bool IRemoteManager.EndIsAdminHasNotPassword(System.IAsyncResult result) { throw new NotSupportedException(); }
		bool IRemoteManager.EndIsFolderPresent(System.IAsyncResult result) { throw new NotSupportedException(); }
		bool IRemoteManager.EndIsFolderValid(System.IAsyncResult result) { throw new NotSupportedException(); }
		bool IRemoteManager.EndIsServerResponding(System.IAsyncResult result) { throw new NotSupportedException(); }
		bool IRemoteManager.EndIsUserValid(System.IAsyncResult result) { throw new NotSupportedException(); }
		bool IRemoteManager.EndIsValidFile(System.IAsyncResult result) { throw new NotSupportedException(); }
		bool IRemoteManager.EndIsValidMapFile(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndMakeFolder(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndMakeFolderFromWeb(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndMakeTestEmailReport(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndMapFileFolder(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndMapFileFullPath(System.IAsyncResult result) { throw new NotSupportedException(); }
		FenritorWebApiResultCode IRemoteManager.EndModifyFenritorWebServerRestApiConnectionSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndNewSentinel(System.IAsyncResult result) { throw new NotSupportedException(); }
		/// <summary>
		/// This throws as well, so a Ping made through the Begin/End form fails rather than
		/// returning false.
		/// </summary>
		bool IRemoteManager.EndPing(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutDatabaseSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutDbWatchSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutFenritorEmailReportSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutFenritorFileReportSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutFenritorInputSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutFenritorModbusSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutFenritorOutputSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutFenritorSFTPSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutFenritorSpoolSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutPriviNixSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutProgrammerSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutReVerseSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutSyvaTorSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutTracingInfo(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutWebServerSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndPutWebServiceSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndRefreshJobs(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndRegisterJobListener(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndRegisterLogListener(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndRemoveCsPrinter(System.IAsyncResult result) { throw new NotSupportedException(); }
		FenritorWebApiResultCode IRemoteManager.EndRemoveFenritorWebServerRestApiConnectionSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		FenritorWebApiResultCode IRemoteManager.EndRemoveFenritorWebServerRestApiConnectionSettingsByOwner(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndRemoveUser(System.IAsyncResult result) { throw new NotSupportedException(); }
		/// <summary>
		/// RenameFolder ends in bool, while MakeFolder and MakeFolderFromWeb end in string.
		/// </summary>
		bool IRemoteManager.EndRenameFolder(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndRenamePrinter(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndResetSentinel(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndSetDefaultMapPath(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndSetEmergencyMode(System.IAsyncResult result) { throw new NotSupportedException(); }
		FenritorWebApiResultCode IRemoteManager.EndSetFenritorWebServerRestApiConnection(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndSetLanguage(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndSetUserLevel(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndSetUserPassword(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndStartSentinel(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndStopSentinel(System.IAsyncResult result) { throw new NotSupportedException(); }
		bool IRemoteManager.EndTestSFTPConnection(System.IAsyncResult result) { throw new NotSupportedException(); }
		LicenseProductInfo[] IRemoteManager.EndUpdateLicenseInfo(System.IAsyncResult result) { throw new NotSupportedException(); }
		void IRemoteManager.EndUpdatePrinterSettings(System.IAsyncResult result) { throw new NotSupportedException(); }
		string IRemoteManager.EndUpdatePrinterTrayAlias(System.IAsyncResult result) { throw new NotSupportedException(); }
		string[] IRemoteManager.EndUpdateTcpIpPorts(System.IAsyncResult result) { throw new NotSupportedException(); }
	}
}
