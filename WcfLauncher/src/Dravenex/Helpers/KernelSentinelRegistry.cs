namespace Dravenex.Helpers
{
    /// <summary>
    /// Registry key of the licence warnings the launcher has shown.
    /// </summary>
    internal static class KernelSentinelRegistry
    {
        /// <summary>
        /// Where RemoteLicenseInfoService records, per licence, the licence warning last shown.
        /// </summary>
        public const string DraveNexTDLicense = @"Software\DRAVENEX\Sentinel\";
    }
}
