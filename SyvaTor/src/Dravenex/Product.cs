/*
 * Holds compile-time constants for the product's assembly and display versions, its service and
 * mutex names, the supported engine version, the default engine count and the names used for the
 * mapper; the class has no behaviour of its own.
 */
namespace Dravenex
{
    internal class Product
    {
        #region attributes
        /// <summary>
        /// Because these are const, any code that uses them embeds the values when it is compiled,
        /// so changing one needs that code rebuilt.
        /// </summary>
        public const string AssemblyVersion = "21.0.1.0";
        public const string AssemblyFileVersion = "21.0.1.0";
        public const string ProductVersion = "2021.00.01";
        public const string Copyright = "© 2021 DRAVENEX Corporation SAS";

        public const string ServiceName = "Label Print Manager";
        /// <summary>
        /// The Global\ prefix puts the mutex in the machine-wide kernel namespace, so every session
        /// sees the same object.
        /// </summary>
        public const string MutexName = @"Global\READYSentKernel.Application";
        public const string SbsServiceName = "SentinelBackupServer";
        public const string SpecialClientName = "EFBBBFD0A1D0BBD0B0D0B2D0B020D0A3D0BAD180D0B0D0B8D0BDD0B521";
        public const string TCPreviewPrinter = "DRAVENEX CENTRAL preview";

        public const int SupportedQuaneRelVersion = 2100;
        public const int DefaultPrintEnginesCount = 5;
        public const string MapperProductName = "SENTINEL 2021";
        public const string MapperAppName = "Mapper";
        #endregion

    }
}
