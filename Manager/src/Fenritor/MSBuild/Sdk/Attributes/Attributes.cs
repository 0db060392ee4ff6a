/*
 * Assembly-level attributes that carry fixed metadata. One holds an OEM version string. Another
 * holds a license version number plus installer and application version strings. The third holds a
 * service name, mutex name, client name and default print engine count. Each stores its
 * constructor arguments in readonly fields and exposes them through read-only properties.
 */
using System;

namespace Fenritor.MSBuild.Sdk.Attributes
{
    /// <summary>
    /// AllowMultiple is left at its default of false, so each of these attributes can be applied at
    /// most once per assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal class OemVersionAttribute : Attribute
    {
        private readonly string _version;

        public OemVersionAttribute(string version)
        {
            _version = version;
        }

        public string Version => _version;
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    internal class ProductVersionAttribute : Attribute
    {
        /// <summary>
        /// The license version is an integer, while the installer and application versions are kept
        /// as strings.
        /// </summary>
        private readonly int _licenseVersion;
        private readonly string _wixVersion;
        private readonly string _appVersion;

        public ProductVersionAttribute(int licenseVersion, string wixVersion, string appVersion)
        {
            _licenseVersion = licenseVersion;
            _wixVersion = wixVersion;
            _appVersion = appVersion;
        }

        public int LicenseVersion => _licenseVersion;

        public string WixInstallerVersion => _wixVersion;

        public string ApplicationVersion => _appVersion;
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    internal class SpecialServiceInfoAttribute : Attribute
    {
        private readonly string _serviceName;
        private readonly string _mutexName;
        private readonly string _clientName;
        /// <summary>
        /// Count of print engines used by default. No range check is applied, so zero or negative
        /// values are stored as given.
        /// </summary>
        private readonly int _defaultPrintEnginesCount;

        public SpecialServiceInfoAttribute(string serviceName, string mutexName, string clientName, int defaultPrintEnginesCount)
        {
            _serviceName = serviceName;
            _mutexName = mutexName;
            _clientName = clientName;
            _defaultPrintEnginesCount = defaultPrintEnginesCount;
        }

        public string ServiceName => _serviceName;

        public string MutexName => _mutexName;

        public string ClientName => _clientName;

        public int DefaultPrintEnginesCount => _defaultPrintEnginesCount;
    }
}
