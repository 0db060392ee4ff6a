namespace WcfLauncher
{
    /// <summary>
    /// The launcher's name towards the service (the user it connects as).
    /// </summary>
    internal static class SentinelSettings
    {
        public const string AppName = "WcfLauncher";
    }
}
