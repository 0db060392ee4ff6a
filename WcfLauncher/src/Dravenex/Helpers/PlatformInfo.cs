namespace Dravenex.Helpers
{
    /// <summary>
    /// Where the label designer (Quanerel) and its print engine (QuaneTra) are registered.
    /// </summary>
    internal static class PlatformInfo
    {
        public const string RegistryRoot = "Dravenex";
        public const int QuanerelVersion = Product.SupportedQuaneRelVersion;
        public const string QuaneRelProductPathValue = "ProductPath";
        public const string QUANETRAEventSourceName = "QuaneTra";
        public const string QuanerelEventSourceName = "Quanerel";
    }

    /// <summary>
    /// Registration of the label designer's automation server: its tool and the registry keys
    /// that name the server of an event source.
    /// </summary>
    internal static class eXact
    {
        public const string CmdNetFWRegistration = "RegisterProduct.exe";
        public const string CmdNetFWRegistrationArgs = "/silent";
        public const string EVENT_SOURCE_ROOT_REGISTRY_KEY = @"SOFTWARE\Classes\";
        public const string EVENT_SOURCE_ROOT_REGISTRY_KEY_NM = @"\CLSID";
        public const string FenritorServiceEventSourceRegistrationRootKey = @"SOFTWARE\Classes\CLSID\";
    }
}
