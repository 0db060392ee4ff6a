namespace WcfLauncher
{
    /// <summary>
    /// Names used by NotificationTrayIcon: files beside the launcher, the label designer's ini
    /// files and automation members (the same as Launcher writes in place), and log texts.
    /// </summary>
    internal static class Constants
    {
        internal static class Resource
        {
            public const string sProductUpdater = "ProductUpdater.exe";
            public const string sLaunchProductFailed = "Error during product updater start ";
            public const string sEditionGuide = "Manager.exe";
            public const string sHelpFilePath = "Manager path";
            public const string sStartManagerExe = "Manager.exe";
            public const string sQuanerelIniFile = "lppa.ini";
            public const string sIniPathSection = "CONFIG_FILES";
            public const string sIniPathKey = "cs.ini";
            /// <summary>
            /// Must match, character for character, the token written in the ini file.
            /// </summary>
            public const string sCommonAppDataToken = "%COMMON_APPDATA%";
            /// <summary>
            /// The leading backslash is part of the value, so the folder path it is joined to needs
            /// no trailing separator.
            /// </summary>
            public const string sUserIniFile = @"\cs.ini";
            public const string sPrintManSection = "general";
            public const string sPrintManKey = "Reference";
            /// <summary>
            /// Ini values are text, so the number is kept as a string.
            /// </summary>
            public const string sPrintManValue = "2";
            /// <summary>
            /// ProgID of the automation object; the members below are bound by name, so each must
            /// match that object's member names exactly.
            /// </summary>
            public const string sQuanerelProgId = "Secure.Application";
            public const string sComModeProperty = "AppProg";
            public const string sComKeyMethod = "_pfn1";
            public const string sComLaunchMethod = "_pfn2";
            public const string sComOptionsProperty = "ProductInfos";
            public const string sComFlagsProperty = "Addon";
            public const string sComCaptionProperty = "Caption";
            public const string sComSwitchProperty1 = "UserControl";
            public const string sComSwitchProperty2 = "QuitKernelProcessOnUIClosing";
            public const string sComSwitchProperty3 = "Visible";
            public const string sFailedToStartApp = "Erros during CS start ";
            public const string sFailedToStartService = "Starting service error";
        }
    }
}
