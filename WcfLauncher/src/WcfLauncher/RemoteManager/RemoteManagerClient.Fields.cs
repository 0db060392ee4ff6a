namespace WcfLauncher.RemoteManager
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The delegate fields, event backing fields and events that the other pieces of this client
    /// use and none of them declares.
    /// </summary>
    public partial class RemoteManagerClient
    {
        /// <summary>
        /// Each operation owns three cached delegates: a begin delegate that unpacks the argument
        /// array and starts the call, an end delegate that finishes the call and packs any result
        /// into an object array, and a SendOrPostCallback that raises the completion event. All
        /// three stay null until the operation's first asynchronous call and are reused after that,
        /// so later calls allocate no new delegates.
        /// </summary>
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginAddUserDelegate;

        /// <summary>
        /// The end delegate runs inside ClientBase.InvokeAsync. An exception it throws does not
        /// reach the caller of the Async method; it arrives as Error on the completion event
        /// instead.
        /// </summary>
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndAddUserDelegate;

        /// <summary>
        /// This callback is posted through the SynchronizationContext that was current when
        /// InvokeAsync was called. On a UI thread the completion event is therefore raised on that
        /// thread. With no context it runs on a thread-pool thread.
        /// </summary>
        private System.Threading.SendOrPostCallback onAddUserCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginChangePortDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndChangePortDelegate;

        private System.Threading.SendOrPostCallback onChangePortCompletedDelegate;

        /// <summary>
        /// Naming is not uniform. Some operations use onBeginX and onEndX, others use
        /// onXBeginOperation and onXEndOperation. Code that assigns or reads these fields must use
        /// the exact spelling, because a near miss names an undeclared field and fails to compile.
        /// </summary>
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onDeleteJobBeginOperationDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onDeleteJobEndOperationDelegate;

        private System.Threading.SendOrPostCallback onDeleteJobCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onDeleteSentinelBeginOperationDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onDeleteSentinelEndOperationDelegate;

        private System.Threading.SendOrPostCallback onDeleteSentinelCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onEnableSentinelBeginOperationDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEnableSentinelEndOperationDelegate;

        private System.Threading.SendOrPostCallback onEnableSentinelCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutDatabaseSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutDatabaseSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutDatabaseSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutDbWatchSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutDbWatchSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutDbWatchSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutFenritorEmailReportSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutFenritorEmailReportSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutFenritorEmailReportSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutFenritorFileReportSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutFenritorFileReportSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutFenritorFileReportSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutFenritorInputSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutFenritorInputSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutFenritorInputSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutFenritorModbusSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutFenritorModbusSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutFenritorModbusSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutFenritorOutputSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutFenritorOutputSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutFenritorOutputSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutFenritorSFTPSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutFenritorSFTPSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutFenritorSFTPSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutFenritorSpoolSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutFenritorSpoolSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutFenritorSpoolSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutPriviNixSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutPriviNixSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutPriviNixSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutProgrammerSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutProgrammerSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutProgrammerSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutReVerseSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutReVerseSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutReVerseSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutSyvaTorSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutSyvaTorSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutSyvaTorSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutTracingInfoDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutTracingInfoDelegate;

        private System.Threading.SendOrPostCallback onPutTracingInfoCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutWebServerSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutWebServerSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutWebServerSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPutWebServiceSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPutWebServiceSettingsDelegate;

        private System.Threading.SendOrPostCallback onPutWebServiceSettingsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onRefreshJobsBeginOperationDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onRefreshJobsEndOperationDelegate;

        private System.Threading.SendOrPostCallback onRefreshJobsCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginRegisterJobListenerDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndRegisterJobListenerDelegate;

        private System.Threading.SendOrPostCallback onRegisterJobListenerCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onRegisterLogListenerBeginOperationDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onRegisterLogListenerEndOperationDelegate;

        private System.Threading.SendOrPostCallback onRegisterLogListenerCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginResetSentinelDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndResetSentinelDelegate;

        private System.Threading.SendOrPostCallback onResetSentinelCompletedDelegate;

        /// <summary>
        /// These three lack the Delegate suffix the others carry. They still hold the begin, end
        /// and completion delegates for SetDefaultMapPath, in the same order.
        /// </summary>
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetDefaultMapPath;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetDefaultMapPath;

        private System.Threading.SendOrPostCallback onSetDefaultMapPathCompleted;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetEmergencyModeDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetEmergencyModeDelegate;

        private System.Threading.SendOrPostCallback onSetEmergencyModeCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetLanguageDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetLanguageDelegate;

        private System.Threading.SendOrPostCallback onSetLanguageCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetUserLevelDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetUserLevelDelegate;

        private System.Threading.SendOrPostCallback onSetUserLevelCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetUserPasswordDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetUserPasswordDelegate;

        private System.Threading.SendOrPostCallback onSetUserPasswordCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginStartSentinelDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndStartSentinelDelegate;

        private System.Threading.SendOrPostCallback onStartSentinelCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginStopSentinelDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndStopSentinelDelegate;

        private System.Threading.SendOrPostCallback onStopSentinelCompletedDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginUpdatePrinterSettingsDelegate;

        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndUpdatePrinterSettingsDelegate;

        private System.Threading.SendOrPostCallback onUpdatePrinterSettingsCompletedDelegate;

        /// <summary>
        /// These are event backing fields. A null value means no handler is attached, and a
        /// completion callback that finds null raises nothing. Operations with no return value use
        /// plain AsyncCompletedEventArgs, which carries only the error, the cancelled flag and the
        /// user state. Operations that return data use an args type specific to that operation.
        /// </summary>
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> addUserCompleted;

        /// <summary>
        /// EventHandler&lt;AsyncCompletedEventArgs&gt; and
        /// System.EventHandler&lt;System.ComponentModel.AsyncCompletedEventArgs&gt; are the same
        /// type. The usings at the top of this file make both spellings valid, so the mixed forms
        /// here carry no meaning.
        /// </summary>
        private System.EventHandler<AsyncCompletedEventArgs> changePortCompleted;

        private System.EventHandler<CompileCompletedEventArgs> compileCompleted;

        private EventHandler<System.ComponentModel.AsyncCompletedEventArgs> deleteJobCompleted;

        private EventHandler<System.ComponentModel.AsyncCompletedEventArgs> deleteSentinelCompleted;

        private EventHandler<AsyncCompletedEventArgs> enableSentinelCompleted;

        private EventHandler<GetActiveSentinelsCompletedEventArgs> getActiveSentinelsCompleted;

        private System.EventHandler<GetDatabaseSettingsCompletedEventArgs> getDatabaseSettingsCompleted;

        private System.EventHandler<GetDirectoryListCompletedEventArgs> getDirectoryListCompleted;

        private EventHandler<GetFenritorWebServerRestApiSettingsCompletedEventArgs> getFenritorWebServerRestApiSettingsCompleted;

        private System.EventHandler<GetFileListCompletedEventArgs> getFileListCompleted;

        private System.EventHandler<GetFixedDrivesListCompletedEventArgs> getFixedDrivesListCompleted;

        private EventHandler<GetGroupListCompletedEventArgs> getGroupListCompleted;

        private System.EventHandler<GetInputPluginsCompletedEventArgs> getInputPluginsCompleted;

        private System.EventHandler<GetOutputPluginsCompletedEventArgs> getOutputPluginsCompleted;

        private System.EventHandler<GetPortsCompletedEventArgs> getPortsCompleted;

        private System.EventHandler<GetPrinterModelsCompletedEventArgs> getPrinterModelsCompleted;

        private System.EventHandler<GetProcessPluginsCompletedEventArgs> getProcessPluginsCompleted;

        private System.EventHandler<GetProgrammerSettingsCompletedEventArgs> getProgrammerSettingsCompleted;

        private System.EventHandler<GetReportPluginsCompletedEventArgs> getReportPluginsCompleted;

        private EventHandler<GetSentinelInfoCompletedEventArgs> getSentinelInfoCompleted;

        private EventHandler<GetSentinelListCompletedEventArgs> getSentinelListCompleted;

        private EventHandler<GetSentinelStateCompletedEventArgs> getSentinelStateCompleted;

        private System.EventHandler<IsFolderPresentCompletedEventArgs> isFolderPresentCompleted;

        private System.EventHandler<IsFolderValidCompletedEventArgs> isFolderValidCompleted;

        private System.EventHandler<IsServerRespondingCompletedEventArgs> isServerRespondingCompleted;

        private System.EventHandler<IsUserValidCompletedEventArgs> isUserValidCompleted;

        private System.EventHandler<IsValidMapFileCompletedEventArgs> isValidMapFileCompleted;

        private System.EventHandler<MakeFolderCompletedEventArgs> makeFolderCompleted;

        private System.EventHandler<MakeFolderFromWebCompletedEventArgs> makeFolderFromWebCompleted;

        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> putDatabaseSettingsCompleted;

        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> putProgrammerSettingsCompleted;

        private EventHandler<System.ComponentModel.AsyncCompletedEventArgs> refreshJobsCompleted;

        private EventHandler<AsyncCompletedEventArgs> registerLogListenerCompleted;

        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> removeUserCompleted;

        private System.EventHandler<RenameFolderCompletedEventArgs> renameFolderCompleted;

        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> setDefaultMapPathCompleted;

        private EventHandler<AsyncCompletedEventArgs> setEmergencyModeCompleted;

        private EventHandler<SetFenritorWebServerRestApiConnectionCompletedEventArgs> setFenritorWebServerRestApiConnectionCompleted;

        private EventHandler<AsyncCompletedEventArgs> setLanguageCompleted;

        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> setUserLevelCompleted;

        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> setUserPasswordCompleted;

        private EventHandler<AsyncCompletedEventArgs> startSentinelCompleted;

        private EventHandler<AsyncCompletedEventArgs> stopSentinelCompleted;

        private System.EventHandler<UpdateTcpIpPortsCompletedEventArgs> updateTcpIpPortsCompleted;

        /// <summary>
        /// These are field-like events. The compiler generates their add and remove accessors.
        /// Inside the class, the event name reads the current delegate, which is null while nobody
        /// is subscribed, so raising one needs the null check that the completion callbacks
        /// perform.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutFenritorEmailReportSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutFenritorSpoolSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutPriviNixSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutReVerseSettingsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutTracingInfoCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutWebServerSettingsCompleted;

        /// <summary>
        /// A handler of this event gets AsyncCompletedEventArgs, so it sees only the error,
        /// cancellation and userState, never a result value.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RegisterJobListenerCompleted;
    }
}
