namespace WcfLauncher.RemoteManager
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using PluginInterface;

    /// <summary>
    /// The RemoteManager contract, as the client calls it through base.Channel: each operation in its
    /// blocking form and its Begin/End form. A service implements the blocking form.
    /// </summary>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "RemoteManager.IRemoteManager", CallbackContract = typeof(IRemoteManagerCallback))]
    public interface IRemoteManager
    {
        [OperationContract(Action = "http://tempuri.org/IRemoteManager/AddCsPrinter", ReplyAction = "http://tempuri.org/IRemoteManager/AddCsPrinterResponse")]
        string AddCsPrinter(string printers, string model, string port);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/AddCsPrinter", ReplyAction = "http://tempuri.org/IRemoteManager/AddCsPrinterResponse")]
        System.IAsyncResult BeginAddCsPrinter(string printers, string model, string port, System.AsyncCallback callback, object asyncState);

        string EndAddCsPrinter(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/AddFenritorWebServerRestApiConnectionSettings", ReplyAction = "http://tempuri.org/IRemoteManager/AddFenritorWebServerRestApiConnectionSettingsResponse")]
        FenritorWebApiResultCode AddFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, FenritorWebServerConnectionSettings connectionSettings);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/AddFenritorWebServerRestApiConnectionSettings", ReplyAction = "http://tempuri.org/IRemoteManager/AddFenritorWebServerRestApiConnectionSettingsResponse")]
        System.IAsyncResult BeginAddFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, FenritorWebServerConnectionSettings connectionSettings, System.AsyncCallback callback, object asyncState);

        FenritorWebApiResultCode EndAddFenritorWebServerRestApiConnectionSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/AddSentinelPrinter", ReplyAction = "http://tempuri.org/IRemoteManager/AddSentinelPrinterResponse")]
        string AddSentinelPrinter(string name);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/AddSentinelPrinter", ReplyAction = "http://tempuri.org/IRemoteManager/AddSentinelPrinterResponse")]
        System.IAsyncResult BeginAddSentinelPrinter(string name, System.AsyncCallback callback, object asyncState);

        string EndAddSentinelPrinter(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/AddUser", ReplyAction = "http://tempuri.org/IRemoteManager/AddUserResponse")]
        void AddUser(string name, string password, int level);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/AddUser", ReplyAction = "http://tempuri.org/IRemoteManager/AddUserResponse")]
        System.IAsyncResult BeginAddUser(string name, string password, int level, System.AsyncCallback callback, object asyncState);

        void EndAddUser(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/ChangePort", ReplyAction = "http://tempuri.org/IRemoteManager/ChangePortResponse")]
        void ChangePort(string oldFullName, string port);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/ChangePort", ReplyAction = "http://tempuri.org/IRemoteManager/ChangePortResponse")]
        System.IAsyncResult BeginChangePort(string oldFullName, string port, System.AsyncCallback callback, object asyncState);

        void EndChangePort(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/Compile", ReplyAction = "http://tempuri.org/IRemoteManager/CompileResponse")]
        System.CodeDom.Compiler.CompilerError[] Compile(string source);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/Compile", ReplyAction = "http://tempuri.org/IRemoteManager/CompileResponse")]
        System.IAsyncResult BeginCompile(string source, System.AsyncCallback callback, object asyncState);

        System.CodeDom.Compiler.CompilerError[] EndCompile(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/Connect", ReplyAction = "http://tempuri.org/IRemoteManager/ConnectResponse")]
        UserInfo Connect(string user, string pwd);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/Connect", ReplyAction = "http://tempuri.org/IRemoteManager/ConnectResponse")]
        System.IAsyncResult BeginConnect(string user, string pwd, System.AsyncCallback callback, object asyncState);

        UserInfo EndConnect(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/DeleteJob", ReplyAction = "http://tempuri.org/IRemoteManager/DeleteJobResponse")]
        void DeleteJob(string id, string path);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/DeleteJob", ReplyAction = "http://tempuri.org/IRemoteManager/DeleteJobResponse")]
        System.IAsyncResult BeginDeleteJob(string id, string path, System.AsyncCallback callback, object asyncState);

        void EndDeleteJob(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/DeleteLog", ReplyAction = "http://tempuri.org/IRemoteManager/DeleteLogResponse")]
        string[] DeleteLog(string sentinelId);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/DeleteLog", ReplyAction = "http://tempuri.org/IRemoteManager/DeleteLogResponse")]
        System.IAsyncResult BeginDeleteLog(string sentinelId, System.AsyncCallback callback, object asyncState);

        string[] EndDeleteLog(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/DeleteSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/DeleteSentinelResponse")]
        void DeleteSentinel(string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/DeleteSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/DeleteSentinelResponse")]
        System.IAsyncResult BeginDeleteSentinel(string id, System.AsyncCallback callback, object asyncState);

        void EndDeleteSentinel(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/Disconnect", ReplyAction = "http://tempuri.org/IRemoteManager/DisconnectResponse")]
        void Disconnect(uint id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/Disconnect", ReplyAction = "http://tempuri.org/IRemoteManager/DisconnectResponse")]
        System.IAsyncResult BeginDisconnect(uint id, System.AsyncCallback callback, object asyncState);

        void EndDisconnect(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/DuplicateSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/DuplicateSentinelResponse")]
        string DuplicateSentinel(string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/DuplicateSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/DuplicateSentinelResponse")]
        System.IAsyncResult BeginDuplicateSentinel(string id, System.AsyncCallback callback, object asyncState);

        string EndDuplicateSentinel(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/EditSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/EditSentinelResponse")]
        string EditSentinel(string oldgroup, string oldname, string group, string name, string input, string process, string output, string report, string map, string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/EditSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/EditSentinelResponse")]
        System.IAsyncResult BeginEditSentinel(string oldgroup, string oldname, string group, string name, string input, string process, string output, string report, string map, string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath, System.AsyncCallback callback, object asyncState);

        string EndEditSentinel(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/EnableSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/EnableSentinelResponse")]
        void EnableSentinel(string id, bool bEnable);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/EnableSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/EnableSentinelResponse")]
        System.IAsyncResult BeginEnableSentinel(string id, bool bEnable, System.AsyncCallback callback, object asyncState);

        void EndEnableSentinel(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetActiveSentinels", ReplyAction = "http://tempuri.org/IRemoteManager/GetActiveSentinelsResponse")]
        string GetActiveSentinels();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetActiveSentinels", ReplyAction = "http://tempuri.org/IRemoteManager/GetActiveSentinelsResponse")]
        System.IAsyncResult BeginGetActiveSentinels(System.AsyncCallback callback, object asyncState);

        string EndGetActiveSentinels(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetAllTask", ReplyAction = "http://tempuri.org/IRemoteManager/GetAllTaskResponse")]
        string GetAllTask(string tasksPath);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetAllTask", ReplyAction = "http://tempuri.org/IRemoteManager/GetAllTaskResponse")]
        System.IAsyncResult BeginGetAllTask(string tasksPath, System.AsyncCallback callback, object asyncState);

        string EndGetAllTask(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetCertificateNames", ReplyAction = "http://tempuri.org/IRemoteManager/GetCertificateNamesResponse")]
        string[] GetCertificateNames();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetCertificateNames", ReplyAction = "http://tempuri.org/IRemoteManager/GetCertificateNamesResponse")]
        System.IAsyncResult BeginGetCertificateNames(System.AsyncCallback callback, object asyncState);

        string[] EndGetCertificateNames(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetDataTable", ReplyAction = "http://tempuri.org/IRemoteManager/GetDataTableResponse")]
        System.Data.DataTable GetDataTable(string connString, string table, bool sqlMode, string query);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetDataTable", ReplyAction = "http://tempuri.org/IRemoteManager/GetDataTableResponse")]
        System.IAsyncResult BeginGetDataTable(string connString, string table, bool sqlMode, string query, System.AsyncCallback callback, object asyncState);

        System.Data.DataTable EndGetDataTable(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetDatabaseSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetDatabaseSettingsResponse")]
        FenritorDatabaseSettings GetDatabaseSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetDatabaseSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetDatabaseSettingsResponse")]
        System.IAsyncResult BeginGetDatabaseSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        FenritorDatabaseSettings EndGetDatabaseSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetDbWatchSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetDbWatchSettingsResponse")]
        DbWatchPluginSettings GetDbWatchSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetDbWatchSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetDbWatchSettingsResponse")]
        System.IAsyncResult BeginGetDbWatchSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        DbWatchPluginSettings EndGetDbWatchSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetDirectoryList", ReplyAction = "http://tempuri.org/IRemoteManager/GetDirectoryListResponse")]
        string[] GetDirectoryList(string path);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetDirectoryList", ReplyAction = "http://tempuri.org/IRemoteManager/GetDirectoryListResponse")]
        System.IAsyncResult BeginGetDirectoryList(string path, System.AsyncCallback callback, object asyncState);

        string[] EndGetDirectoryList(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetFenritorEmailReportSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorEmailReportSettingsResponse")]
        EmailReportSettings GetFenritorEmailReportSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetFenritorEmailReportSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorEmailReportSettingsResponse")]
        System.IAsyncResult BeginGetFenritorEmailReportSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        EmailReportSettings EndGetFenritorEmailReportSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetFenritorFileReportSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorFileReportSettingsResponse")]
        FileReportSettings GetFenritorFileReportSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetFenritorFileReportSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorFileReportSettingsResponse")]
        System.IAsyncResult BeginGetFenritorFileReportSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        FileReportSettings EndGetFenritorFileReportSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetFenritorInputSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorInputSettingsResponse")]
        InputSettings GetFenritorInputSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetFenritorInputSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorInputSettingsResponse")]
        System.IAsyncResult BeginGetFenritorInputSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        InputSettings EndGetFenritorInputSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetFenritorModbusSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorModbusSettingsResponse")]
        ModbusSettings GetFenritorModbusSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetFenritorModbusSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorModbusSettingsResponse")]
        System.IAsyncResult BeginGetFenritorModbusSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        ModbusSettings EndGetFenritorModbusSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetFenritorOutputSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorOutputSettingsResponse")]
        OutputPluginSettings GetFenritorOutputSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetFenritorOutputSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorOutputSettingsResponse")]
        System.IAsyncResult BeginGetFenritorOutputSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        OutputPluginSettings EndGetFenritorOutputSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetFenritorSFTPSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorSFTPSettingsResponse")]
        SFTPSettings GetFenritorSFTPSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetFenritorSFTPSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorSFTPSettingsResponse")]
        System.IAsyncResult BeginGetFenritorSFTPSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        SFTPSettings EndGetFenritorSFTPSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetFenritorSpoolSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorSpoolSettingsResponse")]
        FenritorSpoolSettings GetFenritorSpoolSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetFenritorSpoolSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorSpoolSettingsResponse")]
        System.IAsyncResult BeginGetFenritorSpoolSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        FenritorSpoolSettings EndGetFenritorSpoolSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetFenritorWebServerRestApiSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorWebServerRestApiSettingsResponse")]
        FenritorWebServerRestApiSettings GetFenritorWebServerRestApiSettings(string module, string sentinelIdentifier);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetFenritorWebServerRestApiSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetFenritorWebServerRestApiSettingsResponse")]
        System.IAsyncResult BeginGetFenritorWebServerRestApiSettings(string module, string sentinelIdentifier, System.AsyncCallback callback, object asyncState);

        FenritorWebServerRestApiSettings EndGetFenritorWebServerRestApiSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetFileList", ReplyAction = "http://tempuri.org/IRemoteManager/GetFileListResponse")]
        string[] GetFileList(string path, string searchPattern);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetFileList", ReplyAction = "http://tempuri.org/IRemoteManager/GetFileListResponse")]
        System.IAsyncResult BeginGetFileList(string path, string searchPattern, System.AsyncCallback callback, object asyncState);

        string[] EndGetFileList(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetFixedDrivesList", ReplyAction = "http://tempuri.org/IRemoteManager/GetFixedDrivesListResponse")]
        string[] GetFixedDrivesList();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetFixedDrivesList", ReplyAction = "http://tempuri.org/IRemoteManager/GetFixedDrivesListResponse")]
        System.IAsyncResult BeginGetFixedDrivesList(System.AsyncCallback callback, object asyncState);

        string[] EndGetFixedDrivesList(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetGroupList", ReplyAction = "http://tempuri.org/IRemoteManager/GetGroupListResponse")]
        string[] GetGroupList();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetGroupList", ReplyAction = "http://tempuri.org/IRemoteManager/GetGroupListResponse")]
        System.IAsyncResult BeginGetGroupList(System.AsyncCallback callback, object asyncState);

        string[] EndGetGroupList(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetHostName", ReplyAction = "http://tempuri.org/IRemoteManager/GetHostNameResponse")]
        string GetHostName();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetHostName", ReplyAction = "http://tempuri.org/IRemoteManager/GetHostNameResponse")]
        System.IAsyncResult BeginGetHostName(System.AsyncCallback callback, object asyncState);

        string EndGetHostName(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetInputPlugins", ReplyAction = "http://tempuri.org/IRemoteManager/GetInputPluginsResponse")]
        PluginInfo[] GetInputPlugins(int language);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetInputPlugins", ReplyAction = "http://tempuri.org/IRemoteManager/GetInputPluginsResponse")]
        System.IAsyncResult BeginGetInputPlugins(int language, System.AsyncCallback callback, object asyncState);

        PluginInfo[] EndGetInputPlugins(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetInstalledProducts", ReplyAction = "http://tempuri.org/IRemoteManager/GetInstalledProductsResponse")]
        LicenseProductInfo[] GetInstalledProducts();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetInstalledProducts", ReplyAction = "http://tempuri.org/IRemoteManager/GetInstalledProductsResponse")]
        System.IAsyncResult BeginGetInstalledProducts(System.AsyncCallback callback, object asyncState);

        LicenseProductInfo[] EndGetInstalledProducts(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetLasCategories", ReplyAction = "http://tempuri.org/IRemoteManager/GetLasCategoriesResponse")]
        PluginInterface.LasCategory[] GetLasCategories(string user, string password);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetLasCategories", ReplyAction = "http://tempuri.org/IRemoteManager/GetLasCategoriesResponse")]
        System.IAsyncResult BeginGetLasCategories(string user, string password, System.AsyncCallback callback, object asyncState);

        PluginInterface.LasCategory[] EndGetLasCategories(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetLogsList", ReplyAction = "http://tempuri.org/IRemoteManager/GetLogsListResponse")]
        string[] GetLogsList(string sentinelId);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetLogsList", ReplyAction = "http://tempuri.org/IRemoteManager/GetLogsListResponse")]
        System.IAsyncResult BeginGetLogsList(string sentinelId, System.AsyncCallback callback, object asyncState);

        string[] EndGetLogsList(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetOutputPlugins", ReplyAction = "http://tempuri.org/IRemoteManager/GetOutputPluginsResponse")]
        PluginInfo[] GetOutputPlugins(int language);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetOutputPlugins", ReplyAction = "http://tempuri.org/IRemoteManager/GetOutputPluginsResponse")]
        System.IAsyncResult BeginGetOutputPlugins(int language, System.AsyncCallback callback, object asyncState);

        PluginInfo[] EndGetOutputPlugins(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetPorts", ReplyAction = "http://tempuri.org/IRemoteManager/GetPortsResponse")]
        string[] GetPorts();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetPorts", ReplyAction = "http://tempuri.org/IRemoteManager/GetPortsResponse")]
        System.IAsyncResult BeginGetPorts(System.AsyncCallback callback, object asyncState);

        string[] EndGetPorts(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetPrinterModels", ReplyAction = "http://tempuri.org/IRemoteManager/GetPrinterModelsResponse")]
        PrinterModel[] GetPrinterModels();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetPrinterModels", ReplyAction = "http://tempuri.org/IRemoteManager/GetPrinterModelsResponse")]
        System.IAsyncResult BeginGetPrinterModels(System.AsyncCallback callback, object asyncState);

        PrinterModel[] EndGetPrinterModels(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetPrinterTrays", ReplyAction = "http://tempuri.org/IRemoteManager/GetPrinterTraysResponse")]
        string[] GetPrinterTrays(string printerName);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetPrinterTrays", ReplyAction = "http://tempuri.org/IRemoteManager/GetPrinterTraysResponse")]
        System.IAsyncResult BeginGetPrinterTrays(string printerName, System.AsyncCallback callback, object asyncState);

        string[] EndGetPrinterTrays(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetPriviNixSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetPriviNixSettingsResponse")]
        SocketSettings GetPriviNixSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetPriviNixSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetPriviNixSettingsResponse")]
        System.IAsyncResult BeginGetPriviNixSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        SocketSettings EndGetPriviNixSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetProcessPlugins", ReplyAction = "http://tempuri.org/IRemoteManager/GetProcessPluginsResponse")]
        PluginInfo[] GetProcessPlugins(int language);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetProcessPlugins", ReplyAction = "http://tempuri.org/IRemoteManager/GetProcessPluginsResponse")]
        System.IAsyncResult BeginGetProcessPlugins(int language, System.AsyncCallback callback, object asyncState);

        PluginInfo[] EndGetProcessPlugins(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetProgrammerSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetProgrammerSettingsResponse")]
        string GetProgrammerSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetProgrammerSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetProgrammerSettingsResponse")]
        System.IAsyncResult BeginGetProgrammerSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        string EndGetProgrammerSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetReVerseSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetReVerseSettingsResponse")]
        ReVersePluginSettings GetReVerseSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetReVerseSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetReVerseSettingsResponse")]
        System.IAsyncResult BeginGetReVerseSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        ReVersePluginSettings EndGetReVerseSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetReportPlugins", ReplyAction = "http://tempuri.org/IRemoteManager/GetReportPluginsResponse")]
        PluginInfo[] GetReportPlugins(int language);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetReportPlugins", ReplyAction = "http://tempuri.org/IRemoteManager/GetReportPluginsResponse")]
        System.IAsyncResult BeginGetReportPlugins(int language, System.AsyncCallback callback, object asyncState);

        PluginInfo[] EndGetReportPlugins(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetSentinelInfo", ReplyAction = "http://tempuri.org/IRemoteManager/GetSentinelInfoResponse")]
        SentinelInfo GetSentinelInfo(string id, int language);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetSentinelInfo", ReplyAction = "http://tempuri.org/IRemoteManager/GetSentinelInfoResponse")]
        System.IAsyncResult BeginGetSentinelInfo(string id, int language, System.AsyncCallback callback, object asyncState);

        SentinelInfo EndGetSentinelInfo(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetSentinelList", ReplyAction = "http://tempuri.org/IRemoteManager/GetSentinelListResponse")]
        SentinelItem[] GetSentinelList();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetSentinelList", ReplyAction = "http://tempuri.org/IRemoteManager/GetSentinelListResponse")]
        System.IAsyncResult BeginGetSentinelList(System.AsyncCallback callback, object asyncState);

        SentinelItem[] EndGetSentinelList(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetSentinelState", ReplyAction = "http://tempuri.org/IRemoteManager/GetSentinelStateResponse")]
        int GetSentinelState(string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetSentinelState", ReplyAction = "http://tempuri.org/IRemoteManager/GetSentinelStateResponse")]
        System.IAsyncResult BeginGetSentinelState(string id, System.AsyncCallback callback, object asyncState);

        int EndGetSentinelState(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetSyvaTorSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetSyvaTorSettingsResponse")]
        SyvaTorSettings GetSyvaTorSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetSyvaTorSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetSyvaTorSettingsResponse")]
        System.IAsyncResult BeginGetSyvaTorSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        SyvaTorSettings EndGetSyvaTorSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetTables", ReplyAction = "http://tempuri.org/IRemoteManager/GetTablesResponse")]
        string[] GetTables(string connString);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetTables", ReplyAction = "http://tempuri.org/IRemoteManager/GetTablesResponse")]
        System.IAsyncResult BeginGetTables(string connString, System.AsyncCallback callback, object asyncState);

        string[] EndGetTables(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetTracingInfo", ReplyAction = "http://tempuri.org/IRemoteManager/GetTracingInfoResponse")]
        TracingInfo GetTracingInfo();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetTracingInfo", ReplyAction = "http://tempuri.org/IRemoteManager/GetTracingInfoResponse")]
        System.IAsyncResult BeginGetTracingInfo(System.AsyncCallback callback, object asyncState);

        TracingInfo EndGetTracingInfo(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetUsers", ReplyAction = "http://tempuri.org/IRemoteManager/GetUsersResponse")]
        UserListItem[] GetUsers();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetUsers", ReplyAction = "http://tempuri.org/IRemoteManager/GetUsersResponse")]
        System.IAsyncResult BeginGetUsers(System.AsyncCallback callback, object asyncState);

        UserListItem[] EndGetUsers(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetWebServerSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetWebServerSettingsResponse")]
        FenritorWebServerSettings GetWebServerSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetWebServerSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetWebServerSettingsResponse")]
        System.IAsyncResult BeginGetWebServerSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        FenritorWebServerSettings EndGetWebServerSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/GetWebServiceSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetWebServiceSettingsResponse")]
        FenritorWebServiceSettings GetWebServiceSettings(string module, string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/GetWebServiceSettings", ReplyAction = "http://tempuri.org/IRemoteManager/GetWebServiceSettingsResponse")]
        System.IAsyncResult BeginGetWebServiceSettings(string module, string id, System.AsyncCallback callback, object asyncState);

        FenritorWebServiceSettings EndGetWebServiceSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/IsAdminHasNotPassword", ReplyAction = "http://tempuri.org/IRemoteManager/IsAdminHasNotPasswordResponse")]
        bool IsAdminHasNotPassword();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/IsAdminHasNotPassword", ReplyAction = "http://tempuri.org/IRemoteManager/IsAdminHasNotPasswordResponse")]
        System.IAsyncResult BeginIsAdminHasNotPassword(System.AsyncCallback callback, object asyncState);

        bool EndIsAdminHasNotPassword(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/IsFolderPresent", ReplyAction = "http://tempuri.org/IRemoteManager/IsFolderPresentResponse")]
        bool IsFolderPresent(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/IsFolderPresent", ReplyAction = "http://tempuri.org/IRemoteManager/IsFolderPresentResponse")]
        System.IAsyncResult BeginIsFolderPresent(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath, System.AsyncCallback callback, object asyncState);

        bool EndIsFolderPresent(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/IsFolderValid", ReplyAction = "http://tempuri.org/IRemoteManager/IsFolderValidResponse")]
        bool IsFolderValid(string path);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/IsFolderValid", ReplyAction = "http://tempuri.org/IRemoteManager/IsFolderValidResponse")]
        System.IAsyncResult BeginIsFolderValid(string path, System.AsyncCallback callback, object asyncState);

        bool EndIsFolderValid(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/IsServerResponding", ReplyAction = "http://tempuri.org/IRemoteManager/IsServerRespondingResponse")]
        bool IsServerResponding(string serverName, int serverPort);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/IsServerResponding", ReplyAction = "http://tempuri.org/IRemoteManager/IsServerRespondingResponse")]
        System.IAsyncResult BeginIsServerResponding(string serverName, int serverPort, System.AsyncCallback callback, object asyncState);

        bool EndIsServerResponding(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/IsUserValid", ReplyAction = "http://tempuri.org/IRemoteManager/IsUserValidResponse")]
        bool IsUserValid(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/IsUserValid", ReplyAction = "http://tempuri.org/IRemoteManager/IsUserValidResponse")]
        System.IAsyncResult BeginIsUserValid(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, System.AsyncCallback callback, object asyncState);

        bool EndIsUserValid(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/IsValidFile", ReplyAction = "http://tempuri.org/IRemoteManager/IsValidFileResponse")]
        bool IsValidFile(string name);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/IsValidFile", ReplyAction = "http://tempuri.org/IRemoteManager/IsValidFileResponse")]
        System.IAsyncResult BeginIsValidFile(string name, System.AsyncCallback callback, object asyncState);

        bool EndIsValidFile(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/IsValidMapFile", ReplyAction = "http://tempuri.org/IRemoteManager/IsValidMapFileResponse")]
        bool IsValidMapFile(string name);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/IsValidMapFile", ReplyAction = "http://tempuri.org/IRemoteManager/IsValidMapFileResponse")]
        System.IAsyncResult BeginIsValidMapFile(string name, System.AsyncCallback callback, object asyncState);

        bool EndIsValidMapFile(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/MakeFolder", ReplyAction = "http://tempuri.org/IRemoteManager/MakeFolderResponse")]
        string MakeFolder(string path, string name);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/MakeFolder", ReplyAction = "http://tempuri.org/IRemoteManager/MakeFolderResponse")]
        System.IAsyncResult BeginMakeFolder(string path, string name, System.AsyncCallback callback, object asyncState);

        string EndMakeFolder(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/MakeFolderFromWeb", ReplyAction = "http://tempuri.org/IRemoteManager/MakeFolderFromWebResponse")]
        string MakeFolderFromWeb(string path, string name);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/MakeFolderFromWeb", ReplyAction = "http://tempuri.org/IRemoteManager/MakeFolderFromWebResponse")]
        System.IAsyncResult BeginMakeFolderFromWeb(string path, string name, System.AsyncCallback callback, object asyncState);

        string EndMakeFolderFromWeb(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/MakeTestEmailReport", ReplyAction = "http://tempuri.org/IRemoteManager/MakeTestEmailReportResponse")]
        string MakeTestEmailReport(string sentinel, EmailReportSettings settings, string str1, string str2, string str3, string str4);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/MakeTestEmailReport", ReplyAction = "http://tempuri.org/IRemoteManager/MakeTestEmailReportResponse")]
        System.IAsyncResult BeginMakeTestEmailReport(string sentinel, EmailReportSettings settings, string str1, string str2, string str3, string str4, System.AsyncCallback callback, object asyncState);

        string EndMakeTestEmailReport(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/MapFileFolder", ReplyAction = "http://tempuri.org/IRemoteManager/MapFileFolderResponse")]
        string MapFileFolder();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/MapFileFolder", ReplyAction = "http://tempuri.org/IRemoteManager/MapFileFolderResponse")]
        System.IAsyncResult BeginMapFileFolder(System.AsyncCallback callback, object asyncState);

        string EndMapFileFolder(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/MapFileFullPath", ReplyAction = "http://tempuri.org/IRemoteManager/MapFileFullPathResponse")]
        string MapFileFullPath(string name);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/MapFileFullPath", ReplyAction = "http://tempuri.org/IRemoteManager/MapFileFullPathResponse")]
        System.IAsyncResult BeginMapFileFullPath(string name, System.AsyncCallback callback, object asyncState);

        string EndMapFileFullPath(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/ModifyFenritorWebServerRestApiConnectionSettings", ReplyAction = "http://tempuri.org/IRemoteManager/ModifyFenritorWebServerRestApiConnectionSettingsResponse")]
        FenritorWebApiResultCode ModifyFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, int previousPort, FenritorWebServerConnectionSettings connectionSettings);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/ModifyFenritorWebServerRestApiConnectionSettings", ReplyAction = "http://tempuri.org/IRemoteManager/ModifyFenritorWebServerRestApiConnectionSettingsResponse")]
        System.IAsyncResult BeginModifyFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, int previousPort, FenritorWebServerConnectionSettings connectionSettings, System.AsyncCallback callback, object asyncState);

        FenritorWebApiResultCode EndModifyFenritorWebServerRestApiConnectionSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/NewSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/NewSentinelResponse")]
        string NewSentinel(string group, string name, string input, string process, string output, string report, string map, string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/NewSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/NewSentinelResponse")]
        System.IAsyncResult BeginNewSentinel(string group, string name, string input, string process, string output, string report, string map, string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath, System.AsyncCallback callback, object asyncState);

        string EndNewSentinel(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/Ping", ReplyAction = "http://tempuri.org/IRemoteManager/PingResponse")]
        bool Ping();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/Ping", ReplyAction = "http://tempuri.org/IRemoteManager/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);

        bool EndPing(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutDatabaseSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutDatabaseSettingsResponse")]
        void PutDatabaseSettings(string module, string id, string tasksPath, string taskName);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutDatabaseSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutDatabaseSettingsResponse")]
        System.IAsyncResult BeginPutDatabaseSettings(string module, string id, string tasksPath, string taskName, System.AsyncCallback callback, object asyncState);

        void EndPutDatabaseSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutDbWatchSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutDbWatchSettingsResponse")]
        void PutDbWatchSettings(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutDbWatchSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutDbWatchSettingsResponse")]
        System.IAsyncResult BeginPutDbWatchSettings(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy, System.AsyncCallback callback, object asyncState);

        void EndPutDbWatchSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutFenritorEmailReportSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorEmailReportSettingsResponse")]
        void PutFenritorEmailReportSettings(string module, string sentinel, EmailReportSettings settings);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutFenritorEmailReportSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorEmailReportSettingsResponse")]
        System.IAsyncResult BeginPutFenritorEmailReportSettings(string module, string sentinel, EmailReportSettings settings, System.AsyncCallback callback, object asyncState);

        void EndPutFenritorEmailReportSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutFenritorFileReportSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorFileReportSettingsResponse")]
        void PutFenritorFileReportSettings(string module, string id, string logFormat, string fileName, int maxLogSize, bool optLicenseExp, bool optProcessed, bool optErrors, bool optDetails);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutFenritorFileReportSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorFileReportSettingsResponse")]
        System.IAsyncResult BeginPutFenritorFileReportSettings(string module, string id, string logFormat, string fileName, int maxLogSize, bool optLicenseExp, bool optProcessed, bool optErrors, bool optDetails, System.AsyncCallback callback, object asyncState);

        void EndPutFenritorFileReportSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutFenritorInputSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorInputSettingsResponse")]
        void PutFenritorInputSettings(string module, string id, string folder, string filter, int period, bool signed, string publicKey, int keyType);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutFenritorInputSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorInputSettingsResponse")]
        System.IAsyncResult BeginPutFenritorInputSettings(string module, string id, string folder, string filter, int period, bool signed, string publicKey, int keyType, System.AsyncCallback callback, object asyncState);

        void EndPutFenritorInputSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutFenritorModbusSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorModbusSettingsResponse")]
        void PutFenritorModbusSettings(string module, string id, string adapter, int port, int minLength, byte modbusErrorCode, bool synched);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutFenritorModbusSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorModbusSettingsResponse")]
        System.IAsyncResult BeginPutFenritorModbusSettings(string module, string id, string adapter, int port, int minLength, byte modbusErrorCode, bool synched, System.AsyncCallback callback, object asyncState);

        void EndPutFenritorModbusSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutFenritorOutputSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorOutputSettingsResponse")]
        void PutFenritorOutputSettings(string module, string id, string pathOnOk, string pathOnFail, int days, bool isOkChecked, bool isFailChecked);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutFenritorOutputSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorOutputSettingsResponse")]
        System.IAsyncResult BeginPutFenritorOutputSettings(string module, string id, string pathOnOk, string pathOnFail, int days, bool isOkChecked, bool isFailChecked, System.AsyncCallback callback, object asyncState);

        void EndPutFenritorOutputSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutFenritorSFTPSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorSFTPSettingsResponse")]
        void PutFenritorSFTPSettings(string module, string id, string serverName, int port, string user, string password, bool usePrivateKey, string privateKeyPath, string passphrase, string folder, string filter, int period, bool signed, string publicKey, int keyType);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutFenritorSFTPSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorSFTPSettingsResponse")]
        System.IAsyncResult BeginPutFenritorSFTPSettings(string module, string id, string serverName, int port, string user, string password, bool usePrivateKey, string privateKeyPath, string passphrase, string folder, string filter, int period, bool signed, string publicKey, int keyType, System.AsyncCallback callback, object asyncState);

        void EndPutFenritorSFTPSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutFenritorSpoolSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorSpoolSettingsResponse")]
        void PutFenritorSpoolSettings(string module, string id, string printer);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutFenritorSpoolSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutFenritorSpoolSettingsResponse")]
        System.IAsyncResult BeginPutFenritorSpoolSettings(string module, string id, string printer, System.AsyncCallback callback, object asyncState);

        void EndPutFenritorSpoolSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutPriviNixSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutPriviNixSettingsResponse")]
        void PutPriviNixSettings(string module, string id, int port, int maxUsers, string connectionString, string adapter, System.Collections.BitArray array);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutPriviNixSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutPriviNixSettingsResponse")]
        System.IAsyncResult BeginPutPriviNixSettings(string module, string id, int port, int maxUsers, string connectionString, string adapter, System.Collections.BitArray array, System.AsyncCallback callback, object asyncState);

        void EndPutPriviNixSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutProgrammerSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutProgrammerSettingsResponse")]
        void PutProgrammerSettings(string module, string id, string sourcecode);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutProgrammerSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutProgrammerSettingsResponse")]
        System.IAsyncResult BeginPutProgrammerSettings(string module, string id, string sourcecode, System.AsyncCallback callback, object asyncState);

        void EndPutProgrammerSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutReVerseSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutReVerseSettingsResponse")]
        void PutReVerseSettings(string module, string id, string folder, string fixpart, string varpart);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutReVerseSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutReVerseSettingsResponse")]
        System.IAsyncResult BeginPutReVerseSettings(string module, string id, string folder, string fixpart, string varpart, System.AsyncCallback callback, object asyncState);

        void EndPutReVerseSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutSyvaTorSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutSyvaTorSettingsResponse")]
        void PutSyvaTorSettings(string module, string id, string label, string printer, int quantity, int labelCopy, int pageCopy, int intercut, bool clearOnLoad, string lasUser, string lasPassword, string lasPatLab, int lasHistoryMask, bool loadLabelPrinter, bool loadPrinterSetup, string pathLab, string pathPicture, string pathGlobVar, string pathIniFiles, string pathDll, string printers, bool openMergeDatabase, string specificLabelsPath, bool isSpecificLabelPath, string printerTrays, bool refreshTableLookupBeforePrinting);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutSyvaTorSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutSyvaTorSettingsResponse")]
        System.IAsyncResult BeginPutSyvaTorSettings(string module, string id, string label, string printer, int quantity, int labelCopy, int pageCopy, int intercut, bool clearOnLoad, string lasUser, string lasPassword, string lasPatLab, int lasHistoryMask, bool loadLabelPrinter, bool loadPrinterSetup, string pathLab, string pathPicture, string pathGlobVar, string pathIniFiles, string pathDll, string printers, bool openMergeDatabase, string specificLabelsPath, bool isSpecificLabelPath, string printerTrays, bool refreshTableLookupBeforePrinting, System.AsyncCallback callback, object asyncState);

        void EndPutSyvaTorSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutTracingInfo", ReplyAction = "http://tempuri.org/IRemoteManager/PutTracingInfoResponse")]
        void PutTracingInfo(int traceLevel, int maxTraceSize, string tracePath);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutTracingInfo", ReplyAction = "http://tempuri.org/IRemoteManager/PutTracingInfoResponse")]
        System.IAsyncResult BeginPutTracingInfo(int traceLevel, int maxTraceSize, string tracePath, System.AsyncCallback callback, object asyncState);

        void EndPutTracingInfo(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutWebServerSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutWebServerSettingsResponse")]
        void PutWebServerSettings(string module, string id, string address, int port);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutWebServerSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutWebServerSettingsResponse")]
        System.IAsyncResult BeginPutWebServerSettings(string module, string id, string address, int port, System.AsyncCallback callback, object asyncState);

        void EndPutWebServerSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/PutWebServiceSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutWebServiceSettingsResponse")]
        void PutWebServiceSettings(string module, string id, string name, string xml);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/PutWebServiceSettings", ReplyAction = "http://tempuri.org/IRemoteManager/PutWebServiceSettingsResponse")]
        System.IAsyncResult BeginPutWebServiceSettings(string module, string id, string name, string xml, System.AsyncCallback callback, object asyncState);

        void EndPutWebServiceSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/RefreshJobs", ReplyAction = "http://tempuri.org/IRemoteManager/RefreshJobsResponse")]
        void RefreshJobs(string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/RefreshJobs", ReplyAction = "http://tempuri.org/IRemoteManager/RefreshJobsResponse")]
        System.IAsyncResult BeginRefreshJobs(string id, System.AsyncCallback callback, object asyncState);

        void EndRefreshJobs(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/RegisterJobListener", ReplyAction = "http://tempuri.org/IRemoteManager/RegisterJobListenerResponse")]
        void RegisterJobListener(uint id, string name);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/RegisterJobListener", ReplyAction = "http://tempuri.org/IRemoteManager/RegisterJobListenerResponse")]
        System.IAsyncResult BeginRegisterJobListener(uint id, string name, System.AsyncCallback callback, object asyncState);

        void EndRegisterJobListener(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/RegisterLogListener", ReplyAction = "http://tempuri.org/IRemoteManager/RegisterLogListenerResponse")]
        void RegisterLogListener(uint id, string name);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/RegisterLogListener", ReplyAction = "http://tempuri.org/IRemoteManager/RegisterLogListenerResponse")]
        System.IAsyncResult BeginRegisterLogListener(uint id, string name, System.AsyncCallback callback, object asyncState);

        void EndRegisterLogListener(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/RemoveCsPrinter", ReplyAction = "http://tempuri.org/IRemoteManager/RemoveCsPrinterResponse")]
        string RemoveCsPrinter(string printers, string printer);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/RemoveCsPrinter", ReplyAction = "http://tempuri.org/IRemoteManager/RemoveCsPrinterResponse")]
        System.IAsyncResult BeginRemoveCsPrinter(string printers, string printer, System.AsyncCallback callback, object asyncState);

        string EndRemoveCsPrinter(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/RemoveFenritorWebServerRestApiConnectionSettings", ReplyAction = "http://tempuri.org/IRemoteManager/RemoveFenritorWebServerRestApiConnectionSettingsResponse")]
        FenritorWebApiResultCode RemoveFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, System.Guid connectionIdentifier);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/RemoveFenritorWebServerRestApiConnectionSettings", ReplyAction = "http://tempuri.org/IRemoteManager/RemoveFenritorWebServerRestApiConnectionSettingsResponse")]
        System.IAsyncResult BeginRemoveFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, System.Guid connectionIdentifier, System.AsyncCallback callback, object asyncState);

        FenritorWebApiResultCode EndRemoveFenritorWebServerRestApiConnectionSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/RemoveFenritorWebServerRestApiConnectionSettingsByOwner", ReplyAction = "http://tempuri.org/IRemoteManager/RemoveFenritorWebServerRestApiConnectionSettingsByOwnerResponse")]
        FenritorWebApiResultCode RemoveFenritorWebServerRestApiConnectionSettingsByOwner(string module, string sentinelIdentifier, System.Guid connectionIdentifier);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/RemoveFenritorWebServerRestApiConnectionSettingsByOwner", ReplyAction = "http://tempuri.org/IRemoteManager/RemoveFenritorWebServerRestApiConnectionSettingsByOwnerResponse")]
        System.IAsyncResult BeginRemoveFenritorWebServerRestApiConnectionSettingsByOwner(string module, string sentinelIdentifier, System.Guid connectionIdentifier, System.AsyncCallback callback, object asyncState);

        FenritorWebApiResultCode EndRemoveFenritorWebServerRestApiConnectionSettingsByOwner(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/RemoveUser", ReplyAction = "http://tempuri.org/IRemoteManager/RemoveUserResponse")]
        void RemoveUser(string name);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/RemoveUser", ReplyAction = "http://tempuri.org/IRemoteManager/RemoveUserResponse")]
        System.IAsyncResult BeginRemoveUser(string name, System.AsyncCallback callback, object asyncState);

        void EndRemoveUser(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/RenameFolder", ReplyAction = "http://tempuri.org/IRemoteManager/RenameFolderResponse")]
        bool RenameFolder(string from, string to);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/RenameFolder", ReplyAction = "http://tempuri.org/IRemoteManager/RenameFolderResponse")]
        System.IAsyncResult BeginRenameFolder(string from, string to, System.AsyncCallback callback, object asyncState);

        bool EndRenameFolder(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/RenamePrinter", ReplyAction = "http://tempuri.org/IRemoteManager/RenamePrinterResponse")]
        string RenamePrinter(string printers, string oldName, string newName);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/RenamePrinter", ReplyAction = "http://tempuri.org/IRemoteManager/RenamePrinterResponse")]
        System.IAsyncResult BeginRenamePrinter(string printers, string oldName, string newName, System.AsyncCallback callback, object asyncState);

        string EndRenamePrinter(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/ResetSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/ResetSentinelResponse")]
        void ResetSentinel(string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/ResetSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/ResetSentinelResponse")]
        System.IAsyncResult BeginResetSentinel(string id, System.AsyncCallback callback, object asyncState);

        void EndResetSentinel(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/SetDefaultMapPath", ReplyAction = "http://tempuri.org/IRemoteManager/SetDefaultMapPathResponse")]
        void SetDefaultMapPath(string path);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/SetDefaultMapPath", ReplyAction = "http://tempuri.org/IRemoteManager/SetDefaultMapPathResponse")]
        System.IAsyncResult BeginSetDefaultMapPath(string path, System.AsyncCallback callback, object asyncState);

        void EndSetDefaultMapPath(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/SetEmergencyMode", ReplyAction = "http://tempuri.org/IRemoteManager/SetEmergencyModeResponse")]
        void SetEmergencyMode(bool bEmergencyMode);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/SetEmergencyMode", ReplyAction = "http://tempuri.org/IRemoteManager/SetEmergencyModeResponse")]
        System.IAsyncResult BeginSetEmergencyMode(bool bEmergencyMode, System.AsyncCallback callback, object asyncState);

        void EndSetEmergencyMode(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/SetFenritorWebServerRestApiConnection", ReplyAction = "http://tempuri.org/IRemoteManager/SetFenritorWebServerRestApiConnectionResponse")]
        FenritorWebApiResultCode SetFenritorWebServerRestApiConnection(string module, string sentinelIdentifier, System.Guid connectionIdentifier);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/SetFenritorWebServerRestApiConnection", ReplyAction = "http://tempuri.org/IRemoteManager/SetFenritorWebServerRestApiConnectionResponse")]
        System.IAsyncResult BeginSetFenritorWebServerRestApiConnection(string module, string sentinelIdentifier, System.Guid connectionIdentifier, System.AsyncCallback callback, object asyncState);

        FenritorWebApiResultCode EndSetFenritorWebServerRestApiConnection(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/SetLanguage", ReplyAction = "http://tempuri.org/IRemoteManager/SetLanguageResponse")]
        void SetLanguage(int language);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/SetLanguage", ReplyAction = "http://tempuri.org/IRemoteManager/SetLanguageResponse")]
        System.IAsyncResult BeginSetLanguage(int language, System.AsyncCallback callback, object asyncState);

        void EndSetLanguage(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/SetUserLevel", ReplyAction = "http://tempuri.org/IRemoteManager/SetUserLevelResponse")]
        void SetUserLevel(string name, int level);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/SetUserLevel", ReplyAction = "http://tempuri.org/IRemoteManager/SetUserLevelResponse")]
        System.IAsyncResult BeginSetUserLevel(string name, int level, System.AsyncCallback callback, object asyncState);

        void EndSetUserLevel(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/SetUserPassword", ReplyAction = "http://tempuri.org/IRemoteManager/SetUserPasswordResponse")]
        void SetUserPassword(string name, string password);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/SetUserPassword", ReplyAction = "http://tempuri.org/IRemoteManager/SetUserPasswordResponse")]
        System.IAsyncResult BeginSetUserPassword(string name, string password, System.AsyncCallback callback, object asyncState);

        void EndSetUserPassword(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/StartSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/StartSentinelResponse")]
        void StartSentinel(string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/StartSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/StartSentinelResponse")]
        System.IAsyncResult BeginStartSentinel(string id, System.AsyncCallback callback, object asyncState);

        void EndStartSentinel(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/StopSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/StopSentinelResponse")]
        void StopSentinel(string id);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/StopSentinel", ReplyAction = "http://tempuri.org/IRemoteManager/StopSentinelResponse")]
        System.IAsyncResult BeginStopSentinel(string id, System.AsyncCallback callback, object asyncState);

        void EndStopSentinel(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/TestSFTPConnection", ReplyAction = "http://tempuri.org/IRemoteManager/TestSFTPConnectionResponse")]
        bool TestSFTPConnection(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/TestSFTPConnection", ReplyAction = "http://tempuri.org/IRemoteManager/TestSFTPConnectionResponse")]
        System.IAsyncResult BeginTestSFTPConnection(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, System.AsyncCallback callback, object asyncState);

        bool EndTestSFTPConnection(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/UpdateLicenseInfo", ReplyAction = "http://tempuri.org/IRemoteManager/UpdateLicenseInfoResponse")]
        LicenseProductInfo[] UpdateLicenseInfo();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/UpdateLicenseInfo", ReplyAction = "http://tempuri.org/IRemoteManager/UpdateLicenseInfoResponse")]
        System.IAsyncResult BeginUpdateLicenseInfo(System.AsyncCallback callback, object asyncState);

        LicenseProductInfo[] EndUpdateLicenseInfo(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/UpdatePrinterSettings", ReplyAction = "http://tempuri.org/IRemoteManager/UpdatePrinterSettingsResponse")]
        void UpdatePrinterSettings();

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/UpdatePrinterSettings", ReplyAction = "http://tempuri.org/IRemoteManager/UpdatePrinterSettingsResponse")]
        System.IAsyncResult BeginUpdatePrinterSettings(System.AsyncCallback callback, object asyncState);

        void EndUpdatePrinterSettings(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/UpdatePrinterTrayAlias", ReplyAction = "http://tempuri.org/IRemoteManager/UpdatePrinterTrayAliasResponse")]
        string UpdatePrinterTrayAlias(string printer, string trayName, string newAlias);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/UpdatePrinterTrayAlias", ReplyAction = "http://tempuri.org/IRemoteManager/UpdatePrinterTrayAliasResponse")]
        System.IAsyncResult BeginUpdatePrinterTrayAlias(string printer, string trayName, string newAlias, System.AsyncCallback callback, object asyncState);

        string EndUpdatePrinterTrayAlias(System.IAsyncResult result);

        [OperationContract(Action = "http://tempuri.org/IRemoteManager/UpdateTcpIpPorts", ReplyAction = "http://tempuri.org/IRemoteManager/UpdateTcpIpPortsResponse")]
        string[] UpdateTcpIpPorts(string[] ports);

        [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/UpdateTcpIpPorts", ReplyAction = "http://tempuri.org/IRemoteManager/UpdateTcpIpPortsResponse")]
        System.IAsyncResult BeginUpdateTcpIpPorts(string[] ports, System.AsyncCallback callback, object asyncState);

        string[] EndUpdateTcpIpPorts(System.IAsyncResult result);
    }
}
