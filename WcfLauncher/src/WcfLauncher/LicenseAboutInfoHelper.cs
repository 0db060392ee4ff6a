/*
 * Extension methods on ILicenseService that copy the service's current license state into a new
 * LicenseProductInfo and return it as a one-element array. Both methods first call GetMode(true,
 * false) and then read each property getter once, in initializer order. GetInstalledProducts also
 * fills SentinelAddons. UpdateInstalledProducts instead records IsUpdateLicenseInfoSuccess, read
 * right after GetMode, and leaves SentinelAddons unset. Neither method catches exceptions from the
 * service, so any getter failure reaches the caller.
 */
using System.Windows;
using KernelModel.PluginInterface;
using Dravenex;
using WcfLauncher.RemoteManager;

namespace WcfLauncher
{
    public static class LicenseAboutInfoHelper
    {
        public static LicenseProductInfo[] GetInstalledProducts(this ILicenseService licenseService)
        {
            var mode = licenseService.GetMode(true, false);
            // The version comes from the static Product type, not from the license service.
            var productVersion = Product.ProductVersion;
            // Read once so the sign test and ToString below see the same value: 3 becomes "3",
            // while -1 or any other negative value becomes an empty string.
            var deactivationsCount = licenseService.DeactivationsCount;
            // Apart from LicenseInfoFromService, which is always false, and the formatted
            // DeactivationsCount, each field is copied unchanged from the like-named service
            // property.
            var licenseProductInfo = new LicenseProductInfo
            {
                IsNoLicense = licenseService.IsNoLicense,
                ProductVersion = productVersion,
                ProductName = licenseService.ProductName,
                Id = licenseService.GetId,
                SerialNumber = licenseService.SerialNumber,
                DaysLeft = licenseService.DaysLeft,
                DaysLeftCaseNoWeb = licenseService.DaysLeftCaseNoWeb,
                KeyType = licenseService.KeyType,
                KeyTypeInfo = licenseService.KeyTypeInfo,
                Locale = licenseService.Locale,
                MaxPrinters = licenseService.MaxPrinters,
                KeyStatus = licenseService.KeyStatus,
                KeyStatusString = licenseService.KeyStatusString,
                Port = licenseService.Port,
                IsPlatinum = licenseService.IsPlatinumLicense,
                IsOnline = licenseService.IsOnLineLicense,
                IsVirtualEnvironmentLicense = licenseService.IsVirtualEnvironmentLicense,
                IsVirtualEnvironment = licenseService.IsVirtualEnvironment,
                Error = licenseService.GetError,
                IsRental = licenseService.IsRental,
                KeyMode = licenseService.LastLicenseCheck,
                LicenseInfoFromService = false,
                DeactivationsCount = deactivationsCount >= 0 ? deactivationsCount.ToString() : string.Empty,
                IsLicenseInfoOlder = licenseService.IsLicenseInfoOlder,
                SentinelAddons = licenseService.SentinelAddOn
            };
            // Always exactly one element; callers that loop over the result see a single product.
            return new[]
            {
                licenseProductInfo
            };
        }

        public static LicenseProductInfo[] UpdateInstalledProducts(this ILicenseService licenseService)
        {
            var mode = licenseService.GetMode(true, false);
            // This is the only value this method reads that GetInstalledProducts does not, and it
            // is taken before any other license property.
            var isUpdateLicenseInfoSuccess = licenseService.IsUpdateLicenseInfoSuccess;
            var productVersion = Product.ProductVersion;
            // Same rule as in GetInstalledProducts: a negative count is shown as an empty string.
            var deactivationsCount = licenseService.DeactivationsCount;
            var licenseProductInfo = new LicenseProductInfo
            {
                IsNoLicense = licenseService.IsNoLicense,
                ProductVersion = productVersion,
                ProductName = licenseService.ProductName,
                Id = licenseService.GetId,
                SerialNumber = licenseService.SerialNumber,
                DaysLeft = licenseService.DaysLeft,
                DaysLeftCaseNoWeb = licenseService.DaysLeftCaseNoWeb,
                KeyType = licenseService.KeyType,
                KeyTypeInfo = licenseService.KeyTypeInfo,
                Locale = licenseService.Locale,
                MaxPrinters = licenseService.MaxPrinters,
                KeyStatus = licenseService.KeyStatus,
                KeyStatusString = licenseService.KeyStatusString,
                Port = licenseService.Port,
                IsPlatinum = licenseService.IsPlatinumLicense,
                IsOnline = licenseService.IsOnLineLicense,
                IsVirtualEnvironmentLicense = licenseService.IsVirtualEnvironmentLicense,
                IsVirtualEnvironment = licenseService.IsVirtualEnvironment,
                Error = licenseService.GetError,
                IsRental = licenseService.IsRental,
                KeyMode = licenseService.LastLicenseCheck,
                LicenseInfoFromService = false,
                DeactivationsCount = deactivationsCount >= 0 ? deactivationsCount.ToString() : string.Empty,
                IsLicenseInfoOlder = licenseService.IsLicenseInfoOlder,
                IsUpdateLicenseInfoSuccess = isUpdateLicenseInfoSuccess
            };
            // One element, as in GetInstalledProducts, but SentinelAddons stays at its default.
            return new[]
            {
                licenseProductInfo
            };
        }
    }
}
