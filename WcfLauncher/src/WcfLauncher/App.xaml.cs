/*
 * Runs the launcher's startup and shutdown. A named mutex allows only one instance at a time.
 * Startup reads settings from an XML file whose folder comes from an INI file, sets the UI
 * culture, checks the OS, and starts the service if it is stopped. It then checks the license,
 * stopping the service and shutting the app down on fatal key states. Once the license checks
 * pass, startup launches the process watcher. OnExit disposes the watcher and license service and
 * releases the mutex, so the mutex is held for the whole life of the running instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Xml;
using Dravenex;
using Dravenex.Helpers;
using KernelModel.PluginInterface;
using WcfLauncher.RemoteManager;
using KeyType = KernelModel.PluginInterface.KeyType;

namespace WcfLauncher
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Maps the settings LangID to a UI culture. OnStartup falls back to key 0 for unknown IDs,
        /// so LangID 4 gives zh-Hans while LangID 2 gives en-US.
        /// </summary>
        private static readonly Dictionary<int, System.Globalization.CultureInfo> LangIDCultureInfoDictionary = new Dictionary<int, System.Globalization.CultureInfo>
        {
            {0, new System.Globalization.CultureInfo("en-US")},
            {1, new System.Globalization.CultureInfo("fr-FR")},
            {4, new System.Globalization.CultureInfo("zh-Hans") }

        };
        /// <summary>
        /// The mutex is named, so it is visible across processes, and a second launcher sees it as
        /// held by the first.
        /// </summary>
        private static readonly Mutex AppMutex = new Mutex(true, "57F4FDD9-F178-4d32-9E31-C105E8B83EEC");
        private string m_Name;
        private ProcessWatcher m_ProcessWatcher;
        private SentinelSettings m_Settings;


        /// <summary>
        /// Gets the Sentinel settings.
        /// </summary>
        public SentinelSettings Settings
        {
            get { return m_Settings; }
            private set { m_Settings = value; }
        }

        /// <summary>
        /// Gets or sets the name of the product.
        /// including the demo license string
        /// </summary>
        /// <value>
        /// The name of the product.
        /// </value>
        public string ProductName
        {
            // Replaces a marker substring in the stored name with the localized demo text on every
            // read. A null name stays null.
            get { return m_Name?.Replace(EncryptedStrings.Get(11443), WcfLauncher.Properties.Resources.DemoLicenseText); }
            set { m_Name = value; }
        }

        /// <summary>
        /// Gets the app as a <cref>App</cref>
        /// </summary>
        /// <value>
        /// The current app as a <cref>App</cref>
        /// </value>
        public static new App Current
        {
            // Returns null if the running application is not an App.
            get { return Application.Current as App; }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Check if the app is already running
            bool blnMutex = AppMutex.WaitOne(TimeSpan.Zero, true);
            // With a zero timeout, WaitOne returns at once; false means another process owns the
            // mutex. This branch still falls through to base.OnStartup below.
            if (!blnMutex)
            {
                // Already running; shutdown the app
                Current.Shutdown();
            }
            else
            {
                // Get some Windows events no matter what!
                AppDomain.CurrentDomain.UnhandledException += ProcessUnknownException;

                // With explicit shutdown, closing windows never ends the app; only the Shutdown
                // calls in this method do.
                Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;

                // Get settings
                SentinelSettings settings = ReadSentinelSettingsFile();
                // Never null, because ReadSentinelSettingsFile returns zeroed defaults when
                // anything fails.
                Settings = settings;

                Thread.CurrentThread.CurrentUICulture = LangIDCultureInfoDictionary.ContainsKey(Settings.LangID)
                    ? LangIDCultureInfoDictionary[Settings.LangID]
                    : LangIDCultureInfoDictionary[0];

                // Set product name for later use
                ProductName = WcfLauncher.Properties.Resources.LabelPrintingService;

                // Instantiate watcher
                m_ProcessWatcher = new ProcessWatcher();

                //Check if OS supported
                if (!WindowsFiltering.IsOsSupported())
                {
                    // The return skips the service, license and watcher steps and also
                    // base.OnStartup.
                    MessageBox.Show(WcfLauncher.Properties.Resources.OSNotSupported, EncryptedStrings.Get(11393), MessageBoxButton.OK, MessageBoxImage.Warning);
                    Current.Shutdown();
                    return;
                }

                //check if srvice stop to start.
                if (ServiceHelper.IsServiceStopped())
                {
                    // The service is started only when its startup type equals the configured
                    // string, compared case-insensitively.
                    if (String.Compare(SystemInfoHelper.GetServiceStartUpType(), EncryptedStrings.Get(11413), StringComparison.OrdinalIgnoreCase) == 0)
                        ServiceHelper.StartService(ProductName, 60);
                }

                //GetLicense
                LicenseInfoService licenseService = LicenseInfoService.Instance;
                // Uses the first installed product; an empty list would throw here, outside any
                // try block.
                LicenseProductInfo productInfo = licenseService.GetInstalledProducts(Settings.LangID)[0];
                string productName = productInfo.ProductName;


                // A nonzero SM_REMOTESESSION metric means the app runs in a Remote Desktop
                // session.
                bool isRemote = NativeMethods.GetSystemMetrics(NativeMethods.SystemMetrics.SM_REMOTESESSION) != 0;
                var licenseIsAuthorized = LicenseInfoService.CheckHaspKey(productInfo);
                //Microsoft RDP can so virtualized session for hasp key local and remote
                if (isRemote && licenseIsAuthorized)
                {
                    // In a remote session the license result only produces an information box;
                    // startup continues to the watcher either way.
                    LicenseInfoService.LicenseValidStatus validation = LicenseInfoService.IsValidLicense(productInfo);
                    if (validation == LicenseInfoService.LicenseValidStatus.RunRemoteKernelDown)
                    {
                        MessageBox.Show(WcfLauncher.Properties.Resources.LicenseRemoteWarning, productInfo.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else if (validation == LicenseInfoService.LicenseValidStatus.NoValidLicense)
                    {
                        MessageBox.Show(WcfLauncher.Properties.Resources.LicenseNone, productInfo.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else
                {
                    // The first probe (mode 9) records the key status before any delay, and the
                    // dongle is released right away. That status becomes lastStatus for the
                    // locked-transition check below.
                    licenseService.InitTkDongle(Settings.LangID, 9);
                    productInfo = licenseService.GetLastLicenseInfo();
                    licenseService.RemoveTkDongle();
                    KeyStatus lastStatus = productInfo.KeyStatus; // initial
                    // Network keys wait LauncherDelay seconds before the real probe, so a delay of
                    // 5 sleeps 5000 ms.
                    if (productInfo.KeyType == KeyType.Network && Settings.LauncherDelay > 0)
                        Thread.Sleep(Settings.LauncherDelay * 1000);

                    // The second probe (mode 0) keeps the dongle open until RemoveTkDongle in the
                    // try block below.
                    licenseService.InitTkDongle(Settings.LangID, 0);
                    productInfo = licenseService.GetLastLicenseInfo();
                    KeyStatus currentStatus = productInfo.KeyStatus;
                    // A disabled key stops the service and quits without any message.
                    if (currentStatus == KeyStatus.Disabled)
                    {
                        ServiceHelper.ServiceStop();
                        Current.Shutdown();
                        return;
                    }

                    enumDongleKeyError error = productInfo.Error;
                    string strMsg;

                    // Each listed key error maps to a localized message. Any message set here ends
                    // startup at the check below.
                    switch (error)
                    {
                        case enumDongleKeyError.LICENSE_FILE_NOT_FOUND:
                            strMsg = WcfLauncher.Properties.Resources.LicenseFileNotFound;
                            break;
                        case enumDongleKeyError.KEY_TOO_MANY_USERS:
                            strMsg = WcfLauncher.Properties.Resources.TooManyUsers;
                            break;
                        case enumDongleKeyError.LICENSE_FILE_INVALID:
                            strMsg = WcfLauncher.Properties.Resources.LicenseBadFile;
                            break;
                        case enumDongleKeyError.KEY_WRITE_FAILED:
                            strMsg = WcfLauncher.Properties.Resources.LicenseWriteFile;
                            break;
                        case enumDongleKeyError.KEY_NETWORK_FAILED:
                            strMsg = WcfLauncher.Properties.Resources.DongleRemoteUnsupported;
                            break;
                        case enumDongleKeyError.KEY_NETWORK_PROTOCOL_MISMATCH:
                            strMsg = WcfLauncher.Properties.Resources.NspVersionMismatch;
                            break;
                        case enumDongleKeyError.KEY_NETWORK_SYSTEM_TIME_TURNED_BACK:
                            strMsg = WcfLauncher.Properties.Resources.NspClockTurnedBack;
                            break;
                        case enumDongleKeyError.KEY_NETWORK_VIRTUAL_MACHINE_UNSUPPORTED:
                            strMsg = WcfLauncher.Properties.Resources.NspVirtualEnvironment;
                            break;
                        case enumDongleKeyError.KEY_NETWORK_CONNECTION_REQUIRED:
                            strMsg = WcfLauncher.Properties.Resources.NspConnnectionRequired;
                            break;
                        case enumDongleKeyError.KEY_NETWORK_CANNOT_FIND_SERVER:
                            strMsg = WcfLauncher.Properties.Resources.NspServerDown;
                            break;
                        case enumDongleKeyError.KEY_NETWORK_HARDWARE_CHANGED:
                            strMsg = WcfLauncher.Properties.Resources.NspHardwareBinding;
                            break;
                        case enumDongleKeyError.KEY_NETWORK_DEMO_UNSUPPORTED:
                            strMsg = WcfLauncher.Properties.Resources.DongleOldDemo;
                            break;
                        case enumDongleKeyError.KEY_NETWORK_VIRTUAL_IMAGE_UNSUPPORTED:
                            strMsg = WcfLauncher.Properties.Resources.NspVirtualImageCopy;
                            break;
                        default:
                            strMsg = string.Empty;
                            // Unlisted errors produce a message only for an expired rental or for
                            // the File and KeyAndFile key modes. Otherwise the message stays empty
                            // and startup continues.
                            if (productInfo.IsRental &&
                                productInfo.KeyStatus == KeyStatus.LicenseExpired)
                            {
                                strMsg = WcfLauncher.Properties.Resources.ExpiredDateRental;
                            }
                            else if (productInfo.KeyMode == enumLicenseKeyMode.KeyAndFile ||
                                     productInfo.KeyMode == enumLicenseKeyMode.File)
                            {
                                strMsg = WcfLauncher.Properties.Resources.NoLicenseForLaunch;
                            }
                            break;
                    }

                    // Any message means a fatal license state: it is shown, then the service is
                    // stopped and the app exits.
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        MessageBox.Show(strMsg, productInfo.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
                        ServiceHelper.ServiceStop();

                        Current.Shutdown();
                        return;
                    }

                    KeyType keyType = productInfo.KeyType;

                    //Check transition to locked for Sentinel LDK Dongle and file.
                    if (currentStatus == KeyStatus.Locked && lastStatus != KeyStatus.Locked)
                    {
                        ServiceHelper.ServiceStop();
                        //Sleep because ldk unlock process is too long
                        Thread.Sleep(keyType == KeyType.Dongle ? 12*1000 : 1*1000);
                        ServiceHelper.StartService(productInfo.ProductName, 60);
                    }

                    // The product name is read again because the license state may have changed
                    // during the probes.
                    productName = licenseService.GetInstalledProducts(Settings.LangID)[0].ProductName;
                }

                // Errors are swallowed. If RemoveTkDongle throws, ProductName keeps the resource
                // label and the watcher is not started.
                try
                {
                    licenseService.RemoveTkDongle();
                    ProductName = productName;
                    m_ProcessWatcher.StartWatcher();
                }
                catch (Exception)
                {
                }
            }

            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            try
            {
                // If disposal throws, the later steps are skipped and the exception is logged.
                // ReleaseMutex also throws in an instance that never owned the mutex, which ends
                // up in the same log.
                m_ProcessWatcher?.Dispose();
                LicenseInfoService.Instance.Dispose();
                AppMutex.ReleaseMutex();

            }
            catch (Exception ex)
            {
                // Logged at Information level with the exception message appended to a fixed
                // prefix.
                EventLog.WriteEntry(EventLogSource, EncryptedStrings.Get(11787) + ex.Message, EventLogEntryType.Information);
            }

            base.OnExit(e);
        }

        public static string EventLogSource
        {
            get { return EncryptedStrings.Get(8683); }
        }

        /// <summary>
        /// Handles unhandled exceptions from any thread in the AppDomain. It only disposes the
        /// watcher, ignoring errors, and logs the message; it does not keep the app alive.
        /// </summary>
        private void ProcessUnknownException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                if (m_ProcessWatcher != null)
                    m_ProcessWatcher.Dispose();
            }
            catch (Exception)
            {
            }

            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
                EventLog.WriteEntry(EventLogSource, EncryptedStrings.Get(8694) + ex.Message, EventLogEntryType.Information);
        }

        /// <summary>
        /// Reads a directory from an INI value next to the executable and loads an XML file from
        /// that directory. It then reads LangID and LauncherDelay from two nodes. Any failure
        /// returns the settings read so far, with 0 defaults.
        /// </summary>
        private SentinelSettings ReadSentinelSettingsFile()
        {
            var settings = new SentinelSettings();

            try
            {
                string iniPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), EncryptedStrings.Get(8612));
                // Matches the 256-character size passed below, so longer INI values are truncated.
                // An empty value leaves a bare file name, resolved against the current directory.
                StringBuilder result = new StringBuilder(256);
                NativeMethods.GetPrivateProfileString(EncryptedStrings.Get(8598), EncryptedStrings.Get(8550), String.Empty,
                    result, 256, iniPath);
                string appdir =
                    result.ToString();

                string filepath = Path.Combine(appdir, EncryptedStrings.Get(8578));

                XmlDocument xmlConfig = new XmlDocument();
                // A null resolver stops the XML loader from fetching external DTDs or entities.
                xmlConfig.XmlResolver = null;
                xmlConfig.Load(filepath);
                var xmlTemp = xmlConfig.SelectSingleNode(EncryptedStrings.Get(8566));
                if (xmlTemp != null)
                    Int32.TryParse(xmlTemp.InnerText, out settings.LangID);
                xmlTemp = xmlConfig.SelectSingleNode(EncryptedStrings.Get(8535));
                if (xmlTemp != null)
                    Int32.TryParse(xmlTemp.InnerText, out settings.LauncherDelay);
            }

            catch (Exception)
            {
            }

            return settings;
        }

        /// <summary>
        /// Public fields, rather than properties, let TryParse write into them through out
        /// arguments.
        /// </summary>
        public class SentinelSettings
        {
            public int LangID;
            public int LauncherDelay;
        }
    }
}
