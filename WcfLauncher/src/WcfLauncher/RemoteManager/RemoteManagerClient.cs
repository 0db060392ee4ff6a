namespace WcfLauncher.RemoteManager {
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSentinelListChangedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSentinelListChangedDelegate;

        private System.Threading.SendOrPostCallback onSentinelListChangedCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetProgrammerSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetProgrammerSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetProgrammerSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetProgrammerSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetProgrammerSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetProgrammerSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginCompileDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndCompileDelegate;

        private System.Threading.SendOrPostCallback onCompileCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetAllTaskDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetAllTaskDelegate;

        private System.Threading.SendOrPostCallback onGetAllTaskCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetWebServerSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetWebServerSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetWebServerSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetWebServeSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetWebServeSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetWebServeSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetLogsListDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetLogsListDelegate;

        private System.Threading.SendOrPostCallback onGetLogsListCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginDeleteLogDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndDeleteLogDelegate;

        private System.Threading.SendOrPostCallback onDeleteLogCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetWebServiceSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetWebServiceSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetWebServiceSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetWebServiceSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetWebServiceSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetWebServiceSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetTracingSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetTracingSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetTracingSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetTracingInfoDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetTracingInfoDelegate;

        private System.Threading.SendOrPostCallback onGetTracingInfoCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetReVerseSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetReVerseSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetReVerseSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetReVerseSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetReVerseSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetReVerseSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetWebServerRestApiConnectionDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetWebServerRestApiConnectionDelegate;

        private System.Threading.SendOrPostCallback onSetWebServerRestApiConnectionCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginStopRestApiReporterConnectionDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndStopRestApiReporterConnectionDelegate;

        private System.Threading.SendOrPostCallback onStopRestApiReporterConnectionCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginStartRestApiReporterConnectionDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndStartRestApiReporterConnectionDelegate;

        private System.Threading.SendOrPostCallback onStartRestApiReporterConnectionCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetFenritorWebServerRestApiSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetFenritorWebServerRestApiSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetFenritorWebServerRestApiSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetFenritorWebServerRestApiConnectionDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetFenritorWebServerRestApiConnectionDelegate;

        private System.Threading.SendOrPostCallback onSetFenritorWebServerRestApiConnectionCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginAddFenritorWebServerRestApiConnectionSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndAddFenritorWebServerRestApiConnectionSettingsDelegate;

        private System.Threading.SendOrPostCallback onAddFenritorWebServerRestApiConnectionSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginModifyFenritorWebServerRestApiConnectionSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndModifyFenritorWebServerRestApiConnectionSettingsDelegate;

        private System.Threading.SendOrPostCallback onModifyFenritorWebServerRestApiConnectionSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginRemoveFenritorWebServerRestApiConnectionSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndRemoveFenritorWebServerRestApiConnectionSettingsDelegate;

        private System.Threading.SendOrPostCallback onRemoveFenritorWebServerRestApiConnectionSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginRemoveFenritorWebServerRestApiConnectionSettingsByOwnerDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndRemoveFenritorWebServerRestApiConnectionSettingsByOwnerDelegate;

        private System.Threading.SendOrPostCallback onRemoveFenritorWebServerRestApiConnectionSettingsByOwnerCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPingDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPingDelegate;

        private System.Threading.SendOrPostCallback onPingCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginConnectDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndConnectDelegate;

        private System.Threading.SendOrPostCallback onConnectCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginDisconnectDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndDisconnectDelegate;

        private System.Threading.SendOrPostCallback onDisconnectCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetResultDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetResultDelegate;

        private System.Threading.SendOrPostCallback onSetResultCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginStopConnectionDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndStopConnectionDelegate;

        private System.Threading.SendOrPostCallback onStopConnectionCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetSentinelListDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetSentinelListDelegate;

        private System.Threading.SendOrPostCallback onGetSentinelListCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetGroupListDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetGroupListDelegate;

        private System.Threading.SendOrPostCallback onGetGroupListCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginUpdateGroupDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndUpdateGroupDelegate;

        private System.Threading.SendOrPostCallback onUpdateGroupCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetSentinelInfoDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetSentinelInfoDelegate;

        private System.Threading.SendOrPostCallback onGetSentinelInfoCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetSentinelGroupDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetSentinelGroupDelegate;

        private System.Threading.SendOrPostCallback onSetSentinelGroupCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginResetSentinelDebugInfoDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndResetSentinelDebugInfoDelegate;

        private System.Threading.SendOrPostCallback onResetSentinelDebugInfoCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetSentinelMetaInfoDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetSentinelMetaInfoDelegate;

        private System.Threading.SendOrPostCallback onGetSentinelMetaInfoCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginDuplicateSentinelDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndDuplicateSentinelDelegate;

        private System.Threading.SendOrPostCallback onDuplicateSentinelCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginNewSentinelDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndNewSentinelDelegate;

        private System.Threading.SendOrPostCallback onNewSentinelCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginEditSentinelDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndEditSentinelDelegate;

        private System.Threading.SendOrPostCallback onEditSentinelCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginRemoveSentinelDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndRemoveSentinelDelegate;

        private System.Threading.SendOrPostCallback onRemoveSentinelCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginDuplicateSentinelOtherPathDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndDuplicateSentinelOtherPathDelegate;

        private System.Threading.SendOrPostCallback onDuplicateSentinelOtherPathCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetSentinelStateDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetSentinelStateDelegate;

        private System.Threading.SendOrPostCallback onGetSentinelStateCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetActiveSentinelsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetActiveSentinelsDelegate;

        private System.Threading.SendOrPostCallback onGetActiveSentinelsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginCreateCloneSentinelDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndCreateCloneSentinelDelegate;

        private System.Threading.SendOrPostCallback onCreateCloneSentinelCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetInputPluginsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetInputPluginsDelegate;

        private System.Threading.SendOrPostCallback onGetInputPluginsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetProcessPluginsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetProcessPluginsDelegate;

        private System.Threading.SendOrPostCallback onGetProcessPluginsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetOutputPluginsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetOutputPluginsDelegate;

        private System.Threading.SendOrPostCallback onGetOutputPluginsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetReportPluginsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetReportPluginsDelegate;

        private System.Threading.SendOrPostCallback onGetReportPluginsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetFixedDrivesListDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetFixedDrivesListDelegate;

        private System.Threading.SendOrPostCallback onGetFixedDrivesListCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetDirectoryListDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetDirectoryListDelegate;

        private System.Threading.SendOrPostCallback onGetDirectoryListCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetFileListDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetFileListDelegate;

        private System.Threading.SendOrPostCallback onGetFileListCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginIsValidMapFileDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndIsValidMapFileDelegate;

        private System.Threading.SendOrPostCallback onIsValidMapFileCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginIsValidFileDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndIsValidFileDelegate;

        private System.Threading.SendOrPostCallback onIsValidFileCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetHostNameDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetHostNameDelegate;

        private System.Threading.SendOrPostCallback onGetHostNameCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginMapFileFullPathDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndMapFileFullPathDelegate;

        private System.Threading.SendOrPostCallback onMapFileFullPathCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginMapFileFolderDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndMapFileFolderDelegate;

        private System.Threading.SendOrPostCallback onMapFileFolderCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginCopyToClipboardDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndCopyToClipboardDelegate;

        private System.Threading.SendOrPostCallback onCopyToClipboardCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginMakeFolderDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndMakeFolderDelegate;

        private System.Threading.SendOrPostCallback onMakeFolderCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginRenameFolderDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndRenameFolderDelegate;

        private System.Threading.SendOrPostCallback onRenameFolderCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginMakeFolderFromWebDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndMakeFolderFromWebDelegate;

        private System.Threading.SendOrPostCallback onMakeFolderFromWebCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginIsFolderValidDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndIsFolderValidDelegate;

        private System.Threading.SendOrPostCallback onIsFolderValidCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginIsFolderPresentDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndIsFolderPresentDelegate;

        private System.Threading.SendOrPostCallback onIsFolderPresentCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginIsUserValidDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndIsUserValidDelegate;

        private System.Threading.SendOrPostCallback onIsUserValidCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginIsServerRespondingDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndIsServerRespondingDelegate;

        private System.Threading.SendOrPostCallback onIsServerRespondingCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetFenritorInputSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetFenritorInputSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetFenritorInputSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetFenritorInputSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetFenritorInputSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetFenritorInputSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetFenritorSFTPSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetFenritorSFTPSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetFenritorSFTPSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetFenritorSFTPSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetFenritorSFTPSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetFenritorSFTPSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginTestSFTPConnectionDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndTestSFTPConnectionDelegate;

        private System.Threading.SendOrPostCallback onTestSFTPConnectionCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetFenritorOutputSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetFenritorOutputSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetFenritorOutputSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetFenritorOutputSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetFenritorOutputSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetFenritorOutputSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetFenritorFileReportSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetFenritorFileReportSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetFenritorFileReportSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetFenritorFileReportSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetFenritorFileReportSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetFenritorFileReportSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetSyvaTorSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetSyvaTorSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetSyvaTorSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetSyvaTorSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetSyvaTorSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetSyvaTorSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetFenritorEmailReportSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetFenritorEmailReportSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetFenritorEmailReportSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetFenritorEmailReportSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetFenritorEmailReportSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetFenritorEmailReportSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetPriviNixSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetPriviNixSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetPriviNixSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetPriviNixSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetPriviNixSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetPriviNixSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetFenritorModbusSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetFenritorModbusSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetFenritorModbusSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetFenritorModbusSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetFenritorModbusSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetFenritorModbusSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetLasCategoriesDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetLasCategoriesDelegate;

        private System.Threading.SendOrPostCallback onGetLasCategoriesCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginMakeTestEmailReportDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndMakeTestEmailReportDelegate;

        private System.Threading.SendOrPostCallback onMakeTestEmailReportCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginRemoveCsPrinterDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndRemoveCsPrinterDelegate;

        private System.Threading.SendOrPostCallback onRemoveCsPrinterCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginAddCsPrinterDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndAddCsPrinterDelegate;

        private System.Threading.SendOrPostCallback onAddCsPrinterCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginRenamePrinterDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndRenamePrinterDelegate;

        private System.Threading.SendOrPostCallback onRenamePrinterCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetPrinterTraysDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetPrinterTraysDelegate;

        private System.Threading.SendOrPostCallback onGetPrinterTraysCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginUpdatePrinterTrayAliasDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndUpdatePrinterTrayAliasDelegate;

        private System.Threading.SendOrPostCallback onUpdatePrinterTrayAliasCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetPrinterModelsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetPrinterModelsDelegate;

        private System.Threading.SendOrPostCallback onGetPrinterModelsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetPortsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetPortsDelegate;

        private System.Threading.SendOrPostCallback onGetPortsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginUpdateTcpIpPortsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndUpdateTcpIpPortsDelegate;

        private System.Threading.SendOrPostCallback onUpdateTcpIpPortsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetCertificateNameDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetCertificateNameDelegate;

        private System.Threading.SendOrPostCallback onSetCertificateNameCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetCertificateNamesDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetCertificateNamesDelegate;

        private System.Threading.SendOrPostCallback onGetCertificateNamesCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetInstalledProductsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetInstalledProductsDelegate;

        private System.Threading.SendOrPostCallback onGetInstalledProductsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginUpdateLicenseInfoDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndUpdateLicenseInfoDelegate;

        private System.Threading.SendOrPostCallback onUpdateLicenseInfoCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetUsersDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetUsersDelegate;

        private System.Threading.SendOrPostCallback onGetUsersCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginRemoveUserDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndRemoveUserDelegate;

        private System.Threading.SendOrPostCallback onRemoveUserCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginUpdateUserDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndUpdateUserDelegate;

        private System.Threading.SendOrPostCallback onUpdateUserCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginResetServerDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndResetServerDelegate;

        private System.Threading.SendOrPostCallback onResetServerCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginWakeUpServerDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndWakeUpServerDelegate;

        private System.Threading.SendOrPostCallback onWakeUpServerCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetFenritorSpoolSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetFenritorSpoolSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetFenritorSpoolSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetFenritorSpoolSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetFenritorSpoolSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetFenritorSpoolSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginAddSentinelPrinterDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndAddSentinelPrinterDelegate;

        private System.Threading.SendOrPostCallback onAddSentinelPrinterCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginIsAdminHasNotPasswordDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndIsAdminHasNotPasswordDelegate;

        private System.Threading.SendOrPostCallback onIsAdminHasNotPasswordCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetDbWatchSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetDbWatchSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetDbWatchSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetDbWatchSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetDbWatchSettingsDelegate;

        private System.Threading.SendOrPostCallback onSetDbWatchSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetTablesDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetTablesDelegate;

        private System.Threading.SendOrPostCallback onGetTablesCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetDataTableDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetDataTableDelegate;

        private System.Threading.SendOrPostCallback onGetDataTableCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetDatabaseSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetDatabaseSettingsDelegate;

        private System.Threading.SendOrPostCallback onGetDatabaseSettingsCompletedDelegate;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SentinelListChangedCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetProgrammerSettingsCompleted;

        public event System.EventHandler<GetAllTaskCompletedEventArgs> GetAllTaskCompleted;

        public event System.EventHandler<GetWebServerSettingsCompletedEventArgs> GetWebServerSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetWebServeSettingsCompleted;

        public event System.EventHandler<GetLogsListCompletedEventArgs> GetLogsListCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetWebServiceSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetTracingSettingsCompleted;

        public event System.EventHandler<GetTracingInfoCompletedEventArgs> GetTracingInfoCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetReVerseSettingsCompleted;

        public event System.EventHandler<GetReVerseSettingsCompletedEventArgs> GetReVerseSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetWebServerRestApiConnectionCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> StopRestApiReporterConnectionCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> StartRestApiReporterConnectionCompleted;

        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;

        public event System.EventHandler<ConnectCompletedEventArgs> ConnectCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DisconnectCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetResultCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> StopConnectionCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateGroupCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetSentinelGroupCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetSentinelDebugInfoCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> GetSentinelMetaInfoCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RemoveSentinelCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DuplicateSentinelOtherPathCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CreateCloneSentinelCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CopyToClipboardCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetFenritorInputSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetFenritorSFTPSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetFenritorOutputSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetFenritorFileReportSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetSyvaTorSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetFenritorEmailReportSettingsCompleted;

        public event System.EventHandler<GetPriviNixSettingsCompletedEventArgs> GetPriviNixSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetPriviNixSettingsCompleted;

        public event System.EventHandler<GetFenritorModbusSettingsCompletedEventArgs> GetFenritorModbusSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetFenritorModbusSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetCertificateNameCompleted;

        public event System.EventHandler<GetCertificateNamesCompletedEventArgs> GetCertificateNamesCompleted;

        public event System.EventHandler<GetInstalledProductsCompletedEventArgs> GetInstalledProductsCompleted;

        public event System.EventHandler<UpdateLicenseInfoCompletedEventArgs> UpdateLicenseInfoCompleted;

        public event System.EventHandler<GetUsersCompletedEventArgs> GetUsersCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateUserCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetServerCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> WakeUpServerCompleted;

        public event System.EventHandler<GetFenritorSpoolSettingsCompletedEventArgs> GetFenritorSpoolSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetFenritorSpoolSettingsCompleted;

        public event System.EventHandler<AddSentinelPrinterCompletedEventArgs> AddSentinelPrinterCompleted;

        public event System.EventHandler<IsAdminHasNotPasswordCompletedEventArgs> IsAdminHasNotPasswordCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetDbWatchSettingsCompleted;

    }
}
