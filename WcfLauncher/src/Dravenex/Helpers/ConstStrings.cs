namespace Dravenex.Helpers
{
    /// <summary>
    /// Queries, property names and formats of the system information shown in the About dialog.
    /// </summary>
    internal static class ConstStrings
    {
        /// <summary>
        /// With WMI, only the columns named in SELECT are filled in, so any property read from the
        /// result must appear in this list.
        /// </summary>
        public const string SysInfoEditionQuery = "SELECT Caption, Version FROM Win32_OperatingSystem";
        public const string SysInfoEditionProperty = "Caption";
        public const string SysInfoVersionProperty = "Version";
        public const string SysInfoMicrosoftStr = "Microsoft";
        public const string SysInfoFormatVersion = ", version ";
        public const string OSVersionRegistryPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
        public const string OSVersionFormat = "{0}, build {1}";
        public const string OSVersionProductName = "ProductName";
        public const string OSVersionCurrentBuild = "CurrentBuild";
        public const string SysInfoProcessorQuery = "SELECT Name FROM Win32_Processor";
        public const string SysInfoNameProperty = "Name";
        /// <summary>
        /// The service name is joined into the query at compile time, so Product.ServiceName must
        /// be a constant; a single quote in it would break the WQL string.
        /// </summary>
        public const string ServiceStartUpTypeSearcherQuery = "SELECT StartMode FROM Win32_Service WHERE Name = '" + Product.ServiceName + "'";
        public const string ServiceStartUpTypeProperty = "StartMode";
        public const string UnknownStr = "Unknown";
    }
}
