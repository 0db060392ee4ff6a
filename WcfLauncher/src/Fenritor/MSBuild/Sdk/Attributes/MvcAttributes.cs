/*
 * Declares four assembly-level attributes that carry fixed configuration values: version strings,
 * a license number, service, mutex and client names, and a default engine count. Each constructor
 * stores its arguments in readonly fields. Read-only properties return those values unchanged.
 * Because attribute arguments must be compile-time constants, every value is fixed when the
 * assembly is built and can only be read back through reflection on the assembly.
 */
using System;

namespace Fenritor.MSBuild.Sdk.Attributes
{
    /// <summary>
    /// AttributeUsage leaves AllowMultiple at its default of false, so an assembly can carry at
    /// most one of these, and placing it on any other target is a compile error.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class WixMsiVersionAttribute : Attribute
    {
        /// <summary>
        /// The string is kept exactly as passed, with no null or format check, so any parsing falls
        /// to whoever reads it.
        /// </summary>
        private readonly string _version;

        public WixMsiVersionAttribute(string version)
        {
            _version = version;
        }

        public string Version
        {
            get
            {
                return _version;
            }
        }
    }

    /// <summary>
    /// Bundles an integer and two version strings in one attribute, so one assembly-level
    /// declaration supplies all three together.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class FenritorMsiVersionAttribute : Attribute
    {
        private readonly int _licenseVersion;
        private readonly string _wixInstallerVersion;
        private readonly string _applicationVersion;

        /// <summary>
        /// None of the three arguments is validated; a negative number or a null string is stored
        /// and returned as given.
        /// </summary>
        public FenritorMsiVersionAttribute(int licenseVersion, string wixInstallerVersion, string applicationVersion)
        {
            _licenseVersion = licenseVersion;
            _wixInstallerVersion = wixInstallerVersion;
            _applicationVersion = applicationVersion;
        }

        public int LicenseVersion
        {
            get
            {
                return _licenseVersion;
            }
        }

        public string WixInstallerVersion
        {
            get
            {
                return _wixInstallerVersion;
            }
        }

        public string ApplicationVersion
        {
            get
            {
                return _applicationVersion;
            }
        }
    }

    /// <summary>
    /// Has the same shape as FenritorMsiVersionAttribute but is a separate type, so one assembly
    /// can carry one of each.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ClientMsiVersionAttribute : Attribute
    {
        private readonly int _licenseVersion;
        private readonly string _wixInstallerVersion;
        private readonly string _applicationVersion;

        public ClientMsiVersionAttribute(int licenseVersion, string wixInstallerVersion, string applicationVersion)
        {
            _licenseVersion = licenseVersion;
            _wixInstallerVersion = wixInstallerVersion;
            _applicationVersion = applicationVersion;
        }

        public int LicenseVersion
        {
            get
            {
                return _licenseVersion;
            }
        }

        public string WixInstallerVersion
        {
            get
            {
                return _wixInstallerVersion;
            }
        }

        public string ApplicationVersion
        {
            get
            {
                return _applicationVersion;
            }
        }
    }

    /// <summary>
    /// Groups three names and a count; like the others, at most one may be applied per assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ProductNameAttribute : Attribute
    {
        private readonly string _serviceName;
        private readonly string _mutexName;
        private readonly string _clientName;
        /// <summary>
        /// Not range-checked, so zero or a negative count passes through to callers unchanged.
        /// </summary>
        private readonly int _defaultPrintEnginesCount;

        public ProductNameAttribute(string serviceName, string mutexName, string clientName, int defaultPrintEnginesCount)
        {
            _serviceName = serviceName;
            _mutexName = mutexName;
            _clientName = clientName;
            _defaultPrintEnginesCount = defaultPrintEnginesCount;
        }

        public string ServiceName
        {
            get { return _serviceName; }
        }

        public string MutexName
        {
            get { return _mutexName; }
        }

        public string ClientName
        {
            get { return _clientName; }
        }

        public int DefaultPrintEnginesCount
        {
            get { return _defaultPrintEnginesCount; }
        }     
    }
}
