// Out of every build: these licence enums of 005's generated client are the kernel's own
// (their data contract namespace is KernelModel.PluginInterface); the one definition is
// KernelModel.PluginInterface in KernelModel, which the RemoteManager library references.
namespace Manager.RemoteManager
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System;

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
}
