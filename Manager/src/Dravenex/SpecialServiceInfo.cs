using System.Reflection;
using Fenritor.MSBuild.Sdk.Attributes;

namespace Dravenex
{
    /// <summary>
    /// The service names of this build, read once from the assembly's SpecialServiceInfoAttribute
    /// (Properties/AssemblyInfo.cs). ClientName is the user name of the auto-start (SkipLogin).
    /// </summary>
    internal static class SpecialServiceInfo
    {
        public static readonly string ServiceName;
        public static readonly string MutexName;
        public static readonly string ClientName;
        public static readonly int DefaultPrintEnginesCount;

        static SpecialServiceInfo()
        {
            var info = typeof(SpecialServiceInfo).Assembly.GetCustomAttribute<SpecialServiceInfoAttribute>();
            ServiceName = info.ServiceName;
            MutexName = info.MutexName;
            ClientName = info.ClientName;
            DefaultPrintEnginesCount = info.DefaultPrintEnginesCount;
        }
    }
}
