/*
 * Provides one shared source of licence product data, taken from a remote service when
 * ServiceHelper reports it started and otherwise from a local ILicenseService that is created on
 * demand. GetInstalledProducts and UpdateInstalledProducts clear the cached product array, try the
 * remote path with failures swallowed, and fall back to the local service. A remote result
 * disposes the local service, so the two paths do not both stay alive. Every instance member takes
 * the single static lock, which is also the lock guarding singleton creation. The static checks
 * classify a product record by key mode, key type and whether the process runs in a remote
 * session.
 */
using KernelModel.PluginInterface;
using System;
using System.ServiceProcess;
using Dravenex.Helpers;
using FenritorLicenseManager;
using WcfLauncher.RemoteManager;

namespace WcfLauncher
{
    public class LicenseInfoService : IDisposable
    {
        public enum LicenseValidStatus
        {
            NoError = 0,
            RunRemoteKernelDown,
            NoValidLicense
        }

        private static LicenseInfoService _instance;
        private static readonly object _lock = new object();

        public static LicenseInfoService Instance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                        _instance = new LicenseInfoService();

                    return _instance;
                }
            }
        }

        /// <summary>
        /// Local licence service; it is non-null only after InitTkDongle and is cleared whenever
        /// remote data arrives.
        /// </summary>
        private ILicenseService _sc;
        private RemoteLicenseInfoService _remoteLicenseInfoService;
        /// <summary>
        /// Result of the most recent query, read by GetLastLicenseInfo and the warning resets; it
        /// is set to null at the start of each query.
        /// </summary>
        private LicenseProductInfo[] _lastLicenseProductInfo;

        private LicenseInfoService()
        {
        }

        public LicenseProductInfo GetLastLicenseInfo()
        {
            return _lastLicenseProductInfo[0];
        }

        public LicenseProductInfo[] GetInstalledProducts(int langID)
        {
            lock (_lock)
            {
                // Clearing first means a failed remote call leaves null, which sends control to
                // the local fallback below.
                _lastLicenseProductInfo = null;
                if (ServiceHelper.IsServiceStarted())
                {
                    // Any exception from the remote path is discarded, so an unreachable service
                    // degrades to the local lookup instead of failing the call.
                    try
                    {
                        InitializeRemoteServices();
                        _lastLicenseProductInfo = _remoteLicenseInfoService.GetInstalledProductsFromService();
                    }
                    catch
                    {
                    }
                }

                if (_lastLicenseProductInfo != null)
                {
                    // With remote data in hand the local service is no longer needed and is
                    // disposed.
                    RemoveTkDongle();
                    return _lastLicenseProductInfo;
                }
                if (_sc != null)
                {
                    _lastLicenseProductInfo = LicenseAboutInfoHelper.GetInstalledProducts(_sc);
                }
                else
                {
                    // The first local query creates the service with wizOptions 1; InitTkDongle
                    // also fills _lastLicenseProductInfo, which is returned next.
                    this.InitTkDongle(langID, 1);
                }

                return _lastLicenseProductInfo;
            }
        }

        public LicenseProductInfo[] UpdateInstalledProducts(int langID)
        {
            lock (_lock)
            {
                _lastLicenseProductInfo = null;
                if (ServiceHelper.IsServiceStarted())
                {
                    try
                    {
                        InitializeRemoteServices();
                        // Unlike GetInstalledProducts, this asks the remote manager client to
                        // refresh licence data rather than only read it.
                        _lastLicenseProductInfo = _remoteLicenseInfoService.RemoteManagerClient.UpdateLicenseInfo();
                    }
                    catch
                    {
                    }
                }

                if (_lastLicenseProductInfo != null)
                {
                    RemoveTkDongle();
                    return _lastLicenseProductInfo;
                }
                else if (_sc != null)
                {
                    _lastLicenseProductInfo = LicenseAboutInfoHelper.UpdateInstalledProducts(_sc);
                }
                else
                {
                    this.InitTkDongle(langID, 1);
                }
                return _lastLicenseProductInfo;
            }
        }

        /// <summary>
        /// Creates the remote wrapper at most once and reuses it on later calls; it is released
        /// only by DisposeRemoteServices.
        /// </summary>
        private void InitializeRemoteServices()
        {
            if (ServiceHelper.IsServiceStarted())
            {
                if (_remoteLicenseInfoService == null)
                {
                    _remoteLicenseInfoService = new RemoteLicenseInfoService();
                }
            }
        }

        public void RemoveTkDongle()
        {
            lock (_lock)
            {
                if (_sc != null)
                {
                    _sc.Dispose();
                }
                _sc = null;

                return;
            }
        }

        /// <summary>
        /// Replaces any existing local service with a new one and caches its product list; the
        /// nested lock in RemoveTkDongle is allowed because Monitor locks are re-entrant.
        /// </summary>
        public ILicenseService InitTkDongle(int langID, int wizOptions = 0)
        {
            lock (_lock)
            {
                RemoveTkDongle();

                _sc = new NspLicenseService(false, langID, wizOptions);
                _lastLicenseProductInfo = LicenseAboutInfoHelper.GetInstalledProducts(_sc);

                return _sc;
            }
        }

        public void ResetDisplayLostConnectionWarning()
        {
            lock (_lock)
            {
                if (_lastLicenseProductInfo == null)
                {
                    return;
                }
                // Only the first product's serial number is used as the registry value name.
                string licenseId = _lastLicenseProductInfo[0].SerialNumber;
                var localMachine = Microsoft.Win32.Registry.CurrentUser;

                // The key is opened writable under the current user hive; a missing key leaves the
                // method without changes.
                using (var subKey = localMachine.OpenSubKey(KernelSentinelRegistry.DraveNexTDLicense, true))
                {
                    if (subKey != null)
                    {
                        // Only an existing mark is reset to 0; no value is created for a licence
                        // that has none.
                        if (subKey.GetValue(licenseId) != null)
                        {
                            subKey.SetValue(licenseId, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A rental licence shows its warning once per expiration, through the same mark as the
        /// lost-connection warning: clearing it lets the warning show again.
        /// </summary>
        public void ResetDisplayRentalWarning()
        {
            lock (_lock)
            {
                if (_lastLicenseProductInfo != null && _lastLicenseProductInfo[0].IsRental)
                    ResetDisplayLostConnectionWarning();
            }
        }

        public static LicenseValidStatus IsValidLicense(LicenseProductInfo productInfo)
        {
            bool isLicenseFromService = productInfo.LicenseInfoFromService;
            var keyType = productInfo.KeyType;
            var licenseMode = productInfo.KeyMode;
            // GetSystemMetrics with SM_REMOTESESSION returns 0 for a local console session, so
            // true here means local.
            var isNotInTerminalServerMode =  NativeMethods.GetSystemMetrics(NativeMethods.SystemMetrics.SM_REMOTESESSION) == 0;

            // In a remote session, software-key data that did not come from the service is
            // downgraded to Demo, for example a permanent software key then yields
            // RunRemoteKernelDown.
            if (!isLicenseFromService && !isNotInTerminalServerMode && keyType == KeyType.Software)
            {
                licenseMode = enumLicenseKeyMode.Demo;
            }

            // Time-limited and demo modes are never valid; the status only tells whether the
            // remote-session kernel was unavailable. All other modes return NoError.
            if (licenseMode == enumLicenseKeyMode.TimeLimited || licenseMode == enumLicenseKeyMode.Demo)
            {
                if (isNotInTerminalServerMode)
                {
                    return LicenseValidStatus.NoValidLicense;
                }
                else if (!isLicenseFromService)
                {
                    return LicenseValidStatus.RunRemoteKernelDown;
                }
                return LicenseValidStatus.NoValidLicense;
            }
            return LicenseValidStatus.NoError;
        }

        /// <summary>
        /// Returns true for a Hasp key in any session. In a remote session it also returns true for
        /// KeyType.None, and non-service data with a Software key is mapped to None there, so it
        /// counts as true as well. In a local session every other key type gives false.
        /// </summary>
        public static bool CheckHaspKey(LicenseProductInfo productInfo)
        {
            bool isLicenseFromService = productInfo.LicenseInfoFromService;
            var isNotInTerminalServerMode = NativeMethods.GetSystemMetrics(NativeMethods.SystemMetrics.SM_REMOTESESSION) == 0;
            var keyType = isLicenseFromService ? productInfo.KeyType : KeyType.None;
            if (!isLicenseFromService && isNotInTerminalServerMode)
            {
                keyType = productInfo.KeyType;
            }
            else if (!isLicenseFromService)
            {
                keyType = productInfo.KeyType;
                if (keyType == KeyType.Software)
                    keyType = KeyType.None;
            }

            if (keyType == KeyType.Hasp)
                return true;

            if (isNotInTerminalServerMode)
                return false;

            return keyType == KeyType.None;
        }

        public void Dispose()
        {
            lock (_lock)
            {
                if (_sc != null)
                {
                    _sc.Dispose();
                    _sc = null;
                }

                // Runs before the remote wrapper is released and needs the cached product array,
                // so it does nothing if no query has succeeded.
                ResetDisplayLostConnectionWarning();
                DisposeRemoteServices();
            }
        }

        private void DisposeRemoteServices()
        {
            try
            {
                if (_remoteLicenseInfoService != null)
                {
                    _remoteLicenseInfoService.Dispose();
                }
            }
            finally
            {
                // The field is cleared even when Dispose throws, so a later
                // InitializeRemoteServices builds a fresh wrapper.
                _remoteLicenseInfoService = null;
            }
        }
    }
}
