namespace WcfLauncher.RemoteManager
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System;
    using KernelModel.PluginInterface;
    using PluginInterface;

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface IRemoteManagerCallback
    {
        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IRemoteManager/Notify")]
        [ServiceKnownType(typeof(System.Collections.Generic.List<CompilerError>))]
        [ServiceKnownType(typeof(CompilerError))]
        [ServiceKnownType(typeof(FenritorWebServerSettings))]
        [ServiceKnownType(typeof(FenritorWebServiceSettings))]
        [ServiceKnownType(typeof(TracingInfo))]
        [ServiceKnownType(typeof(ReVersePluginSettings))]
        [ServiceKnownType(typeof(FenritorWebServerRestApiSettings))]
        [ServiceKnownType(typeof(System.Collections.Generic.List<FenritorWebServerConnectionSettings>))]
        [ServiceKnownType(typeof(FenritorWebServerConnectionSettings))]
        [ServiceKnownType(typeof(DatabaseClearingMethod))]
        [ServiceKnownType(typeof(FenritorWebApiResultCode))]
        [ServiceKnownType(typeof(UserInfo))]
        [ServiceKnownType(typeof(System.Collections.Generic.List<SentinelItem>))]
        [ServiceKnownType(typeof(SentinelItem))]
        [ServiceKnownType(typeof(SentinelInfo))]
        [ServiceKnownType(typeof(System.Collections.Generic.List<PluginInfo>))]
        [ServiceKnownType(typeof(PluginInfo))]
        [ServiceKnownType(typeof(InputSettings))]
        [ServiceKnownType(typeof(SFTPSettings))]
        [ServiceKnownType(typeof(SFTPConnectionFault))]
        [ServiceKnownType(typeof(OutputPluginSettings))]
        [ServiceKnownType(typeof(FileReportSettings))]
        [ServiceKnownType(typeof(SyvaTorSettings))]
        [ServiceKnownType(typeof(EmailReportSettings))]
        [ServiceKnownType(typeof(EmailGoogleAuthentification))]
        [ServiceKnownType(typeof(EmailEventSettings))]
        [ServiceKnownType(typeof(EmailServerAuthentification))]
        [ServiceKnownType(typeof(SocketSettings))]
        [ServiceKnownType(typeof(ModbusSettings))]
        [ServiceKnownType(typeof(System.Collections.Generic.List<LicenseProductInfo>))]
        [ServiceKnownType(typeof(LicenseProductInfo))]
        [ServiceKnownType(typeof(System.Collections.Generic.List<UserListItem>))]
        [ServiceKnownType(typeof(UserListItem))]
        [ServiceKnownType(typeof(FenritorSpoolSettings))]
        [ServiceKnownType(typeof(DbWatchPluginSettings))]
        [ServiceKnownType(typeof(FenritorDatabaseSettings))]
        [ServiceKnownType(typeof(System.Collections.Generic.List<string>))]
        [ServiceKnownType(typeof(System.Collections.Generic.List<int>))]
        [ServiceKnownType(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [ServiceKnownType(typeof(System.Collections.Generic.List<object>))]
        [ServiceKnownType(typeof(PurposeFlag))]
        [ServiceKnownType(typeof(enumDongleKeyError))]
        [ServiceKnownType(typeof(enumLicenseKeyMode))]
        [ServiceKnownType(typeof(KeyStatus))]
        [ServiceKnownType(typeof(KeyType))]
        [ServiceKnownType(typeof(System.Collections.BitArray))]
        [ServiceKnownType(typeof(System.Collections.Generic.List<LasCategory>))]
        [ServiceKnownType(typeof(LasCategory))]
        [ServiceKnownType(typeof(System.Collections.Generic.List<PrinterModel>))]
        [ServiceKnownType(typeof(PrinterModel))]
        [ServiceKnownType(typeof(NotificationType))]
        void Notify(string titleID, string messageID, NotificationType notificationType, object[] messageArgs);

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/Notify")]
        IAsyncResult BeginNotify(string titleID, string messageID, NotificationType notificationType, object[] messageArgs, AsyncCallback callback, object asyncState);

        void EndNotify(IAsyncResult result);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IRemoteManager/SentinelState")]
        void SentinelState(string id, System.DateTime time, int state, int processed, int errors);

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/SentinelState")]
        IAsyncResult BeginSentinelState(string id, System.DateTime time, int state, int processed, int errors, AsyncCallback callback, object asyncState);

        void EndSentinelState(IAsyncResult result);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IRemoteManager/SentinelEnable")]
        void SentinelEnable(string id, bool enable);

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/SentinelEnable")]
        IAsyncResult BeginSentinelEnable(string id, bool enable, AsyncCallback callback, object asyncState);

        void EndSentinelEnable(IAsyncResult result);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IRemoteManager/SentinelRefresh")]
        void SentinelRefresh(string id);

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/SentinelRefresh")]
        IAsyncResult BeginSentinelRefresh(string id, AsyncCallback callback, object asyncState);

        void EndSentinelRefresh(IAsyncResult result);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IRemoteManager/SentinelListChanged")]
        void SentinelListChanged();

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/SentinelListChanged")]
        IAsyncResult BeginSentinelListChanged(AsyncCallback callback, object asyncState);

        void EndSentinelListChanged(IAsyncResult result);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IRemoteManager/SentinelLogChanged")]
        void SentinelLogChanged(string id, string logs);

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/SentinelLogChanged")]
        IAsyncResult BeginSentinelLogChanged(string id, string logs, AsyncCallback callback, object asyncState);

        void EndSentinelLogChanged(IAsyncResult result);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IRemoteManager/JobList")]
        void JobList(string id, string list);

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/JobList")]
        IAsyncResult BeginJobList(string id, string list, AsyncCallback callback, object asyncState);

        void EndJobList(IAsyncResult result);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IRemoteManager/ServiceStopped")]
        void ServiceStopped();

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/ServiceStopped")]
        IAsyncResult BeginServiceStopped(AsyncCallback callback, object asyncState);

        void EndServiceStopped(IAsyncResult result);
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="FenritorWebApiResultCode", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    public enum FenritorWebApiResultCode : int
    {
        [EnumMember]
        Ok = 0,
        [EnumMember]
        InvalidIdentifier = 1,
        [EnumMember]
        InvalidPort = 2,
        [EnumMember]
        InvalidDelay = 3,
        [EnumMember]
        InvalidAddress = 4,
        [EnumMember]
        InvalidApiKeyFilePath = 5,
        [EnumMember]
        PortIsBusy = 6,
        [EnumMember]
        PortIsInUse = 7,
        [EnumMember]
        ItemIsLocked = 8,
        [EnumMember]
        ItemIsInUse = 9,
        [EnumMember]
        ItemNotFound = 10,
        [EnumMember]
        Fail = 11,
        [EnumMember]
        InvalidDatabasePath = 12,
        [EnumMember]
        InvalidClearingInterval = 13,
        [EnumMember]
        InvalidExpiringInterval = 14,
        [EnumMember]
        InvalidCertificatePath = 15,
        [EnumMember]
        InvalidCertificatePassword = 16
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="NotificationType", Namespace="http://schemas.datacontract.org/2004/07/KernelModel.KernelEvents")]
    public enum NotificationType : int
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        LicenseLostConnection = 1,
        [EnumMember]
        LicenseExpiring = 2,
        [EnumMember]
        LicenseMaxSentinel = 3,
        [EnumMember]
        WarningLicenseLostConnection = 4,
        [EnumMember]
        WarningLicenseLicenseExpiring = 5,
        [EnumMember]
        WarningLicenseSBS = 6,
        [EnumMember]
        WarningLicenseNone = 7,
        [EnumMember]
        Information = 8,
        [EnumMember]
        Success = 9
    }
}
