namespace Dravenex
{
    public class Product
    {
        public const string AssemblyVersion = "21.0.1.0";
        public const string AssemblyFileVersion = "21.0.1.0";
        public const string ProductVersion = "2021.00.01";
        public const string Copyright = "© 2021 DRAVENEX Corporation SAS";

        #region Service and process names
        public const string ServiceName = "Label Print Manager";
        /// <summary>
        /// The Global\ prefix puts this named mutex in the machine-wide namespace, so it is visible
        /// across all user sessions, not only the caller's.
        /// </summary>
        public const string MutexName = @"Global\READYSentKernel.Application";
        #endregion

        /// <summary>
        /// Language ids of the Manager's menu (its language table keys, Settings.LastLanguage).
        /// </summary>
        public static class Language
        {
            /// <summary>
            /// The ids are not contiguous (0, 1, 4), so code must not treat them as a dense 0..n
            /// index range.
            /// </summary>
            public const int US = 0;
            public const int FR = 1;
            public const int ES = 4;
        }

        public const string SbsServiceName = "SentinelBackupServer";
        public const string SpecialClientName = @"EFBBBFD0A1D0BBD0B0D0B2D0B020D0A3D0BAD180D0B0D0B8D0BDD0B521";

        #region Printer names
        public const string TCPreviewPrinter = "DRAVENEX CENTRAL preview";
        #endregion

        public const int SupportedQuaneRelVersion = 2100;
        public const int DefaultPrintEnginesCount = 5;

        #region Mapper constants
        public const string MapperProductName = "SENTINEL 2021";
        public const string MapperAppName = "Mapper";
        #endregion
    }
}
