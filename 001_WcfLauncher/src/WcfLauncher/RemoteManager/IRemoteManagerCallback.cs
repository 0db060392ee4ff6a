namespace Manager.RemoteManager
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System;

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
        void Notify(string titleID, string messageID, NotificationType notificationType, System.Collections.Generic.List<object> messageArgs);

        [OperationContract(IsOneWay = true, AsyncPattern = true, Action = "http://tempuri.org/IRemoteManager/Notify")]
        IAsyncResult BeginNotify(string titleID, string messageID, NotificationType notificationType, System.Collections.Generic.List<object> messageArgs, AsyncCallback callback, object asyncState);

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
    [DataContract(Name="KeyStatus", Namespace="http://schemas.datacontract.org/2004/07/KernelModel.PluginInterface")]
    public enum KeyStatus : int
    {
        [EnumMember]
        KeyStatusUnknown = 0,
        [EnumMember]
        KeyStatusFailed = 1,
        [EnumMember]
        KeyStatusTrial = 2,
        [EnumMember]
        KeyStatusActive = 3,
        [EnumMember]
        KeyStatusExpired = 4,
        [EnumMember]
        KeyStatusAbort = 5
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="KeyType", Namespace="http://schemas.datacontract.org/2004/07/KernelModel.PluginInterface")]
    public enum KeyType : int
    {
        [EnumMember]
        KeyUnknown = 0,
        [EnumMember]
        KeyLess = 1,
        [EnumMember]
        KeyFile = 2,
        [EnumMember]
        KeyHasp = 3,
        [EnumMember]
        KeyNet = 4,
        [EnumMember]
        KeySWKey = 5,
        [EnumMember]
        KeyUMSS = 6,
        [EnumMember]
        KeyTCSrv = 7,
        [EnumMember]
        KeyInternal = 8,
        [EnumMember]
        KeySDX = 9,
        [EnumMember]
        KeySD = 10
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="PurposeFlag", Namespace="http://schemas.datacontract.org/2004/07/KernelModel.PluginInterface")]
    [Flags()]
    public enum PurposeFlag : int
    {
        [EnumMember]
        Input = 1,
        [EnumMember]
        Output = 2,
        [EnumMember]
        Process = 4,
        [EnumMember]
        Report = 8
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
    [DataContract(Name="enumDongleKeyError", Namespace="http://schemas.datacontract.org/2004/07/KernelModel.PluginInterface")]
    public enum enumDongleKeyError : int
    {
        [EnumMember]
        DONGLE_ERROR_NOERROR = 0,
        [EnumMember]
        DONGLE_ERROR_CONTEXT = 101,
        [EnumMember]
        DONGLE_ERROR_NO_ACCESS = 102,
        [EnumMember]
        DONGLE_ERROR_ACCESS = 103,
        [EnumMember]
        DONGLE_ERROR_DATA = 104,
        [EnumMember]
        DONGLE_ERROR_WRITE = 105,
        [EnumMember]
        DONGLE_ERROR_REMOTE = 106,
        [EnumMember]
        DONGLE_ERROR_VERSION_MISMATCH = 107,
        [EnumMember]
        DONGLE_ERROR_CLOCK_TURNED_BACK = 108,
        [EnumMember]
        DONGLE_ERROR_NO_CONNECTION = 109,
        [EnumMember]
        DONGLE_ERROR_VIRTUAL_ENVIRONMENT = 110,
        [EnumMember]
        DONGLE_ERROR_SERVER_DOWN = 111,
        [EnumMember]
        DONGLE_ERROR_HARDWARE_BINDING = 112,
        [EnumMember]
        DONGLE_ERROR_OLD_DEMO = 113,
        [EnumMember]
        DONGLE_ERROR_VIRTUAL_IMAGE_COPY = 114,
        [EnumMember]
        DONGLE_ERROR_REMOTE_NSP = 115,
        [EnumMember]
        DONGLE_ERROR_INVALID_GEOLOCATION = 116,
        [EnumMember]
        DONGLE_ERROR_REGISTRY_ACCESS = 117,
        [EnumMember]
        DONGLE_ERROR_KEY_UNK = 900
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="enumLicenseKeyMode", Namespace="http://schemas.datacontract.org/2004/07/KernelModel.PluginInterface")]
    public enum enumLicenseKeyMode : int
    {
        [EnumMember]
        LICENSE_NO_ERROR = 0,
        [EnumMember]
        CANT_READ_KEY = 1,
        [EnumMember]
        NOT_SENTINEL_KEY = 2,
        [EnumMember]
        VERSION_MISMATCH_KEY = 3,
        [EnumMember]
        MODE_NOLICENSE = 4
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
        WarningLicenseNone = 7
    }
}
