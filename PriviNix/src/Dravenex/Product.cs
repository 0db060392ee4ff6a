using PluginInterface;

namespace Dravenex
{
    /// <summary>
    /// Constants are copied into every assembly that reads them at compile time, so changing a
    /// value here needs a rebuild of those callers too. The Global\ prefix on MutexName puts the
    /// mutex in the machine-wide namespace, so one instance is seen across all sessions.
    /// </summary>
    internal class Product
    {
        /// <summary>
        /// Security version number for the .NET assembly
        /// </summary>
        /// <remarks>
        /// The assembly version is used for application binding and compatibility.
        /// Any change in the major or minor version will cause potential binding/compatibility problems.
        /// </remarks>
        public const string AssemblyVersion = "21.0.1.0";

        /// <summary>
        /// Same as AssemblyVersion, but some .NET tools support two different versions
        /// </summary>
        public const string AssemblyFileVersion = "21.0.1.0";

        /// <summary>
        /// Human friendly display version for the product
        /// </summary>
        public const string ProductVersion = "2021.00.01";

        /// <summary>
        /// Copyright notice
        /// </summary>
        public const string Copyright = "© 2021 DRAVENEX Corporation SAS";

        /// <summary>
        /// Windows service name
        /// </summary>
        public const string ServiceName = "Label Print Manager";

        /// <summary>
        /// Name of the global OS mutex for the kernel
        /// </summary>
        public const string MutexName = @"Global\" + "READYSentKernel.Application";

        /// <summary>
        /// Name of the service running the Sentinel backup Server
        /// </summary>
        public const string SbsServiceName = "SentinelBackupServer";
        
        /// <summary>
        /// Unicode value allowing CentralReady to identify this client
        /// </summary>
        public const string SpecialClientName = "EFBBBFD0A1D0BBD0B0D0B2D0B020D0A3D0BAD180D0B0D0B8D0BDD0B521";

        /// <summary>
        /// Specific preview printer name
        /// </summary>
        public const string TCPreviewPrinter = "DRAVENEX CENTRAL preview";

        /// <summary>
        /// Supported QuaneRel version to use the DNA module
        /// </summary>
        public const int SupportedQuaneRelVersion = 2100;

        /// <summary>
        /// Default number of PE in the install
        /// </summary>
        /// <remarks>
        /// This number is for infrastructure settings, not for license.
        /// </remarks>
        public const int DefaultPrintEnginesCount = 5;

        /// <summary>
        /// Product and application names for the mapper
        /// </summary>
        public const string MapperProductName = "SENTINEL 2021";
        /// <summary>
        /// Read together with MapperProductName; the two form one product and application pair.
        /// </summary>
        public const string MapperAppName = "Mapper";
    }
}
