using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Xml;
using System.Threading;
using System.Reflection;
using System.Text.RegularExpressions;

using KernelModel.KernelEvents;
using KernelModel.Properties;
using KernelModel.PluginInterface;

using PluginInterface;

using Dravenex;

namespace KernelModel.KernelObjects
{
    // Interface IKernel
    public class Application : PluginInterface.IKernel
    {
        #region Events
        private SentinelStateEventHandler SentinelStateEvent;
        public event SentinelStateEventHandler SentinelState
        {
            add
            {
                SentinelStateEventHandler handler;
                SentinelStateEventHandler prevhandler = SentinelStateEvent;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref SentinelStateEvent,
                                                              (SentinelStateEventHandler)Delegate.Combine(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
            remove
            {
                SentinelStateEventHandler handler;
                SentinelStateEventHandler prevhandler = SentinelStateEvent;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref SentinelStateEvent,
                                                              (SentinelStateEventHandler)Delegate.Remove(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
        }

        private SentinelEnableEventHandler SentinelEnableEvent;
        public event SentinelEnableEventHandler SentinelEnable
        {
            add
            {
                SentinelEnableEventHandler handler;
                SentinelEnableEventHandler prevhandler = SentinelEnableEvent;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref SentinelEnableEvent,
                                                              (SentinelEnableEventHandler)Delegate.Combine(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
            remove
            {
                SentinelEnableEventHandler handler;
                SentinelEnableEventHandler prevhandler = SentinelEnableEvent;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref SentinelEnableEvent,
                                                              (SentinelEnableEventHandler)Delegate.Remove(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
        }

        private SentinelRefreshEventHandler SentinelRefreshEvent;
        public event SentinelRefreshEventHandler SentinelRefresh
        {
            add
            {
                SentinelRefreshEventHandler handler;
                SentinelRefreshEventHandler prevhandler = SentinelRefreshEvent;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref SentinelRefreshEvent,
                                                              (SentinelRefreshEventHandler)Delegate.Combine(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
            remove
            {
                SentinelRefreshEventHandler handler;
                SentinelRefreshEventHandler prevhandler = SentinelRefreshEvent;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref SentinelRefreshEvent,
                                                              (SentinelRefreshEventHandler)Delegate.Remove(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
        }

        private SentinelListChangedEventHandler SentinelListChangedEvent;
        public event SentinelListChangedEventHandler SentinelListChanged
        {
            add
            {
                SentinelListChangedEventHandler handler;
                SentinelListChangedEventHandler prevhandler = SentinelListChangedEvent;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref SentinelListChangedEvent,
                                                              (SentinelListChangedEventHandler)Delegate.Combine(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
            remove
            {
                SentinelListChangedEventHandler handler;
                SentinelListChangedEventHandler prevhandler = SentinelListChangedEvent;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref SentinelListChangedEvent,
                                                              (SentinelListChangedEventHandler)Delegate.Remove(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
        }

        private JobListEventHandler NewJobListEvent;
        public event JobListEventHandler NewJobList
        {
            add
            {
                JobListEventHandler handler;
                JobListEventHandler prevhandler = NewJobListEvent;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref NewJobListEvent,
                                                              (JobListEventHandler)Delegate.Combine(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
            remove
            {
                JobListEventHandler handler;
                JobListEventHandler prevhandler = NewJobListEvent;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref NewJobListEvent,
                                                              (JobListEventHandler)Delegate.Remove(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
        }

        private SendNotificationEventHandler SendLicenseNotification;
        public event SendNotificationEventHandler SendNotification
        {
            add
            {
                SendNotificationEventHandler handler;
                SendNotificationEventHandler prevhandler = SendLicenseNotification;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref SendLicenseNotification,
                                                              (SendNotificationEventHandler)Delegate.Combine(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
            remove
            {
                SendNotificationEventHandler handler;
                SendNotificationEventHandler prevhandler = SendLicenseNotification;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref SendLicenseNotification,
                                                              (SendNotificationEventHandler)Delegate.Remove(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
        }

        private SentineStopAllGroupsAndCloseHostEventHandler SentinelStopAllGroupsAndCloseHostEvent;
        public event SentineStopAllGroupsAndCloseHostEventHandler SentinelStopAllGroupsAndCloseHost
        {
            add
            {
                SentineStopAllGroupsAndCloseHostEventHandler handler;
                SentineStopAllGroupsAndCloseHostEventHandler prevhandler = SentinelStopAllGroupsAndCloseHostEvent;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref SentinelStopAllGroupsAndCloseHostEvent,
                                                              (SentineStopAllGroupsAndCloseHostEventHandler)Delegate.Combine(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
            remove
            {
                SentineStopAllGroupsAndCloseHostEventHandler handler;
                SentineStopAllGroupsAndCloseHostEventHandler prevhandler = SentinelStopAllGroupsAndCloseHostEvent;
                do
                {
                    handler = prevhandler;
                    prevhandler = Interlocked.CompareExchange(ref SentinelStopAllGroupsAndCloseHostEvent,
                                                              (SentineStopAllGroupsAndCloseHostEventHandler)Delegate.Remove(handler, value),
                                                              handler);
                } while ((object)prevhandler != (object)handler);
            }
        }
        #endregion

        #region Event Methodes
        public void OnSentinelState(SentinelStateEventArgs e)
        {
            if (SentinelStateEvent != null)
                SentinelStateEvent(e);
        }

        public void OnSentinelEnable(SentinelEnableEventArgs e)
        {
            if (SentinelEnableEvent != null)
                SentinelEnableEvent(e);
        }

        public void OnSentinelRefresh(SentinelRefreshEventArgs e)
        {
            if (SentinelRefreshEvent != null)
                SentinelRefreshEvent(e);
        }

        public void OnSentinelListChanged()
        {
            if (SentinelListChangedEvent != null)
                SentinelListChangedEvent();
        } 

        public void OnNewJobList(JobListEventArgs e)
        {
            if (NewJobListEvent != null)
                NewJobListEvent(e);
        }
        #endregion

        #region Notification
        public void OnSendLicenseNotification(NotificationEventArgs e)
        {
            if (SendLicenseNotification != null)
                SendLicenseNotification(e);
        }

        private static Timer timerLicense;
        private static int counter_new = 0;
        private static int counter_extend = 0;
        private const int time_delay = 180000; // 3min

        /// <summary>
        /// Timer callback that runs every time_delay ms after a 10 s first delay. It logs license
        /// errors, sends expiry warnings on a throttled schedule, and ends the process when the
        /// mode is demo or outdated. The counters are static, so the throttling state is shared by
        /// every Application instance.
        /// </summary>
        private void CheckLicense(object state)
        {
            // The timer is created with this instance as its state. Any other state makes the
            // callback do nothing, and the timer stays on its original schedule.
            Application kernel = state as Application;
            if (kernel == null)
                return;

            // The timer is stopped for the whole check, so a slow check cannot overlap with the
            // next tick. Every path that does not exit the process restarts it with time_delay.
            timerLicense.Change(Timeout.Infinite, Timeout.Infinite);
            TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME,
                                            TracingLevel.INFO,
                                            ServiceMetadata.ServiceName,
                                            "CheckLicense:Enter");

            try
            {
                ILicenseService Sentinel = kernel.LicenseService;
                // The mode is read once, before the error switch. The demo/outdated decision
                // further down uses this value, not a later one.
                enumLicenseKeyMode Key = Sentinel.GetMode(false, true);

                string log_message = null;
                switch (Sentinel.GetError)
                {
                    case enumDongleKeyError.NoErrorHost:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_TRIAL", CurrentCulture);
                        break;

                    case enumDongleKeyError.TooManyUsers:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_TOOMANYUSERS", CurrentCulture);
                        break;

                    case enumDongleKeyError.NoKey:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_NOKEY", CurrentCulture);
                        break;

                    case enumDongleKeyError.Obsolete:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_OBSOLETE", CurrentCulture);
                        break;

                    case enumDongleKeyError.Outdate:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_OUTDATE", CurrentCulture);
                        break;

                    case enumDongleKeyError.BadDate:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_BADDATE", CurrentCulture);
                        break;

                    case enumDongleKeyError.BadGang:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_BADGANG", CurrentCulture);
                        break;

                    case enumDongleKeyError.Network:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_NETWORK", CurrentCulture);
                        break;

                    case enumDongleKeyError.LocalServer:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_LOCALSERVER", CurrentCulture);
                        break;

                    case enumDongleKeyError.ServerTCP:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_SERVERTCP", CurrentCulture);
                        break;

                    case enumDongleKeyError.ServerError:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_SERVERERROR", CurrentCulture);
                        break;

                    case enumDongleKeyError.GrandError:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_GRANDERROR", CurrentCulture);
                        break;

                    case enumDongleKeyError.Unknown:
                        log_message = Resources.ResourceManager.GetString("NOTIFY_UNKNOWN", CurrentCulture);
                        break;

                    // With no error listed above, only a rental key in demo status produces a
                    // message. Otherwise the empty string stops the broadcast below.
                    default:
                        log_message = String.Empty;
                        if (Sentinel.IsRental)
                        {
                            if (Sentinel.KeyStatus == KeyStatus.KEY_DEMO)
                            {
                                log_message = Resources.ResourceManager.GetString("NOTIFY_LIMITED_WEB", CurrentCulture);
                            }
                        }
                        break;
                }

                TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.MIDDLE, ServiceMetadata.ServiceName, "WriteEntryLog: {0}", log_message);
                // A null resource lookup and the empty default both skip the broadcast and the
                // event log entry.
                if (!String.IsNullOrEmpty(log_message))
                {
                    kernel.Groups.BroadcastEvent("Kernel", log_message, EventType.INFORMATION);
                    kernel.Log.WriteEntry(log_message);
                }

                // -1 means "not applicable": an encrypted key has no local day count. The checks
                // below treat any negative value as absent.
                int daysLeft = Sentinel.KeyStatus == KeyStatus.KEY_ENCRYPT ? -1 : Sentinel.DaysLeftCaseNoWeb;
                TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "daysLeft: {0}", daysLeft);

                // The web day count is used only for encrypted or rental keys, and is -1
                // otherwise.
                int daysLeftWeb = (Sentinel.KeyStatus == KeyStatus.KEY_ENCRYPT || Sentinel.IsRental) ? Sentinel.DaysLeft : -1;
                TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "daysLeftWeb: {0}", daysLeftWeb);

                // 0 = no warning, 1 = local key ending, 2 = web license ending. When the local
                // count is in 0..5 and the web count is known and not larger, the web warning
                // wins. Example: daysLeft 4, daysLeftWeb 3 gives 2. daysLeft 4, daysLeftWeb -1
                // gives 1. daysLeft -1, daysLeftWeb 30 gives 2, because the web range reaches 45
                // days.
                int notifyType = 0;
                if (daysLeft >= 0 && daysLeft < 6)
                {
                    notifyType = daysLeftWeb >= 0 && daysLeftWeb <= daysLeft ? 2 : 1;
                }
                else if (daysLeftWeb >= 0 && daysLeftWeb <= 45)
                {
                    notifyType = 2;
                }

                if (notifyType > 0)
                {
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.MIDDLE, ServiceMetadata.ServiceName, "{0} {1} {2}", counter_new, counter_extend, notifyType);
                    // The day count shown in the message and used to tighten the repeat interval
                    // comes from whichever source was chosen.
                    int checkDay = notifyType == 1 ? daysLeft : daysLeftWeb;
                    // The long repeat period is halved once for each threshold reached, so
                    // warnings repeat more often as expiry nears. Example: WarnPeriodLong 40 with
                    // checkDay 4 gives 40/2/2 = 10 checks, or about 30 minutes at 3 min per check.
                    // With checkDay 1 it gives 5.
                    int warningPeriodLong = kernel.Settings.WarnPeriodLong;
                    if (checkDay <= 10)
                        warningPeriodLong /= 2;
                    if (checkDay <= 5)
                        warningPeriodLong /= 2;
                    if (checkDay <= 2)
                        warningPeriodLong /= 2;

                    // Both periods are later used as modulo divisors, so they are raised to at
                    // least 1 to avoid a division by zero. The short period is corrected in the
                    // stored settings. The long one is corrected only in the local copy.
                    if (kernel.Settings.WarnPeriodShort < 1)
                        kernel.Settings.WarnPeriodShort = 1;
                    if (warningPeriodLong < 1)
                        warningPeriodLong = 1;

                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.MIDDLE, ServiceMetadata.ServiceName, "{0} {1} {2} {3}", checkDay, kernel.Settings.WarnPeriodLong, kernel.Settings.WarnPeriodShort, warningPeriodLong);
                    // The message goes out when either counter has wrapped to 0, so both on the
                    // first check and whenever one of the two periods completes. The event type is
                    // a warning only when the long counter is at 0, and information when only the
                    // short counter is.
                    if (counter_new == 0 || counter_extend == 0)
                    {
                        string message = String.Format(notifyType == 1 ? Resources.ResourceManager.GetString("NOTIFY_LICENSE_ENDING_SENTINEL", CurrentCulture) :
                                                                     Resources.ResourceManager.GetString("NOTIFY_LICENSE_ENDING_WEB", CurrentCulture), checkDay);
                        TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.MIDDLE, ServiceMetadata.ServiceName, "{0}", message);
                        kernel.Groups.BroadcastEvent("Kernel", message, counter_extend != 0 ? EventType.INFORMATION : EventType.WARNING_E);
                        TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME,
                                                        TracingLevel.MIDDLE,
                                                        ServiceMetadata.ServiceName,
                                                        counter_extend != 0 ? "WriteEntryLog:INFORMATION" : "WriteEntryLog:WARNING_E");
                        kernel.Log.WriteEntry(message);
                        TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME,
                                                        TracingLevel.MIDDLE,
                                                        ServiceMetadata.ServiceName,
                                                        notifyType == 1 ? "OnSendLicenseNotification:LICENSE_ENDING_SENTINEL" : "OnSendLicenseNotification:LICENSE_ENDING_WEB" );
                    }

                    // Unlike the broadcast above, the notification event fires on every check
                    // while a warning applies. Only the broadcast and log entry are throttled.
                    if (notifyType == 1)
                        kernel.OnSendLicenseNotification(new NotificationEventArgs("LICENSE_ENDING_SENTINEL",
                                                                                   "NOTIFY_LICENSE_ENDING_SENTINEL",
                                                                                   NotificationType.LicenseLostConnection,
                                                                                   daysLeft, Sentinel.SerialNumber));
                    else if (notifyType == 2)
                        kernel.OnSendLicenseNotification(new NotificationEventArgs("LICENSE_ENDING_WEB",
                                                                                   "NOTIFY_LICENSE_ENDING_WEB",
                                                                                   NotificationType.LicenseExpiring,
                                                                                   daysLeftWeb, Sentinel.SerialNumber));

                    // Both counters advance modulo their period. Example: WarnPeriodShort 3 gives
                    // the sequence 1, 2, 0, 1, and the message repeats on every third check.
                    counter_new = (counter_new + 1) % kernel.Settings.WarnPeriodShort;
                    counter_extend = (counter_extend + 1) % warningPeriodLong;
                }
                else
                {
                    // When no warning applies, the counters restart, so the next warning is sent
                    // at once.
                    counter_new = counter_extend = 0;
                }

                // A demo or outdated mode ends the service. Subscribers to the stop event run
                // first, so groups can stop before Environment.Exit. The timer is not restarted on
                // this path.
                if (Key == enumLicenseKeyMode.KEY_MODE_DEMO ||
                    Key == enumLicenseKeyMode.KEY_MODE_OUTDATE)
                {
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "mode is demonstration or outdated");
                    kernel.Log.WriteEntry(Resources.ResourceManager.GetString("LIMITED", CurrentCulture));
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "WriteEntryLogResources.LIMITED");

                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "Groups.Notify LIMITED", Key);
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "MaxPrinters {0}", Sentinel.MaxPrinters);
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "SentinelAddOn {0}", Sentinel.SentinelAddOn);
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "CustomLicense false");
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "Web HasCapability");
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "WriteEntryLog:ERROR");

                    kernel.Groups.BroadcastEvent("Kernel", Resources.ResourceManager.GetString("LIMITED", CurrentCulture), EventType.INFORMATION);
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME,
                                                    TracingLevel.INFO,
                                                    ServiceMetadata.ServiceName,
                                                    "OnSentinelStopAllGroupsAndCloseHost");
                    if (kernel.SentinelStopAllGroupsAndCloseHostEvent != null)
                        kernel.SentinelStopAllGroupsAndCloseHostEvent();
                    // Exit code 1 ends the whole process, including any host that holds this
                    // kernel.
                    Environment.Exit(1);
                }
                else
                {
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "LicenseService.Mode {0}", Key);
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "MaxPrinters {0}", Sentinel.MaxPrinters);
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "SentinelAddOn {0}", Sentinel.SentinelAddOn);
                    TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.TOP, ServiceMetadata.ServiceName, "{0}", time_delay);
                    timerLicense.Change(time_delay, time_delay);
                }
            }
            catch (Exception ex)
            {
                kernel.Log.WriteEntry(ex.ToString());
                timerLicense.Change(time_delay, time_delay);
            }
            TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME,
                                            TracingLevel.INFO,
                                            ServiceMetadata.ServiceName,
                                            "CheckLicense:Exit");
        }

        /// <summary>
        /// Resolves an assembly by its simple name, which is the text before the first comma of the
        /// full name. Registered plugins are searched first, then the .dll files beside this
        /// assembly. The extension and the name are matched case-insensitively.
        /// </summary>
        private Assembly onAssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                string[] AssemblyName = args.Name.Split(',');
                return InfoPlugins.Where(e => string.Equals(AssemblyName[0], e.Module, StringComparison.InvariantCultureIgnoreCase))
                                            .Select(e => Assembly.LoadFrom(e.FileName))
                                            .FirstOrDefault()
                                        ??
                                        Directory.GetFiles(Path.GetDirectoryName(typeof(Application).Assembly.Location))
                                                    .Where(e => Path.GetExtension(e).ToLower() == ".dll")
                                                    .Where(e => string.Equals(AssemblyName[0], Path.GetFileNameWithoutExtension(e), StringComparison.InvariantCultureIgnoreCase))
                                                    .Select(e => Assembly.LoadFrom(e))
                                                    .FirstOrDefault();
            }
            catch
            {
                // Any failure, such as a load error or an unreadable directory, returns null, so
                // the runtime goes on to its normal resolution failure instead of throwing from
                // inside the resolve handler.
                return null;
            }
        }
        #endregion

        #region Groups
        private Groups groups = null;
        public Groups Groups
        {
            get
            {
                if (groups == null)
                    groups = new Groups(this);

                return groups;
            }
        }
        #endregion

        #region InfoPlugins
        private InfoPlugins infoPlugins = null;
        public InfoPlugins InfoPlugins
        {
            get
            {
                if (infoPlugins == null)
                    infoPlugins = new InfoPlugins(this);

                return infoPlugins;
            }
        }
        #endregion

        #region Settings
        private Settings settings = null;
        public Settings Settings
        {
            get
            {
                if (settings == null)
                    settings = new Settings(this);

                return settings;
            }
        }
        #endregion

        #region JobsRecipient
        private JobsRecipient jobsRecipient = null;
        public JobsRecipient JobsRecipient
        {
            get
            {
                if (jobsRecipient == null)
                    jobsRecipient = new JobsRecipient();

                return jobsRecipient;
            }
        }
        #endregion

        #region Version
        private string version;
        public string Version
        {
            get { return version; }
            private set { version = value; }
        }
        #endregion

        #region SentinelUserManager
        private UserManager sentinelUserManager = null;
        public UserManager SentinelUserManager
        {
            get
            {
                if (sentinelUserManager == null)
                    sentinelUserManager = new UserManager(this);

                return sentinelUserManager;
            }
        }
        #endregion

        #region Konstructoren
        private readonly ILicenseService licenseService;

        /// <summary>
        /// The resolve handler is hooked before Init, so plugins loaded during Init can resolve
        /// their dependencies. Log is set before Init because every error path in Init writes to
        /// it.
        /// </summary>
        public Application(ILicenseService licenseService, EventLog log)
        {
            this.licenseService = licenseService;

            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(onAssemblyResolve);
            global::PluginInterface.TraceManager.Init(this);

            Log = log;
            Init();

            // The first license check runs 10 s after construction and then every time_delay. The
            // timer is static, so a second instance replaces it.
            timerLicense = new Timer(CheckLicense, this, 10000, time_delay); // 10 seconds
        }
        #endregion

        #region Settingsfile
        private readonly string TRACE_MODULE_NAME = "KM.Application";

        /// <summary>
        /// Settings are loaded before plugins, and plugins before groups are read from the same
        /// document. Groups need the plugin list and the settings that are already in place. If the
        /// settings file is missing, the defaults apply and no groups are loaded.
        /// </summary>
        private void Init()
        {
            LimitedInit();

            XmlDocument doc = null;
            string SettingsFileFN = Path.Combine(Settings.DataPath, SettingsFileName);
            if (File.Exists(SettingsFileFN))
            {
                doc = new XmlDocument();
                doc.Load(SettingsFileFN);
                Settings.LoadSettings(doc);
            }

            TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "Version");
            TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "Version {0}", AssemblyMetadata.ApplicationVersion);
            TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "AssemblyVersion {0}", AssemblyMetadata.AssemblyVersion);

            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName aName = assembly.GetName();
            // Major.Minor.Build, with D1 meaning at least one digit. For example, 5.4.9. This
            // string is written into the Version attribute of the saved settings.
            Version = string.Format("{0}.{1}.{2}", aName.Version.Major, aName.Version.Minor.ToString("D1"), aName.Version.Build.ToString("D1"));

            TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.INFO, ServiceMetadata.ServiceName, "Version {0}", Version);

            InfoPlugins.LoadPlugins();

            #region Backup
            try
            {
                string srcNameSentinel = Path.Combine(Settings.DataPath, @"Launcher.cs");
                if (!File.Exists(srcNameSentinel))
                    File.WriteAllText(srcNameSentinel, @"using System;");

                string srcNameAssembly = Path.Combine(Settings.DataPath, @"AssemblyInfo.cs");
                if (!File.Exists(srcNameAssembly))
                    File.WriteAllText(srcNameAssembly, String.Format(@"using System.Reflection;
                                    using System.Runtime.InteropServices;
                                    [assembly: AssemblyTitle(""Авито-Бланк"")]
                                    [assembly: AssemblyDescription(""Авито-Бланк (Программа тестирования UPS)"")]
                                    [assembly: AssemblyConfiguration("""")]
                                    [assembly: AssemblyCompany(""Avito-Corporation(c)"")]
                                    [assembly: AssemblyProduct(""Avito-Composer"")]
                                    [assembly: AssemblyCopyright(""Copyright(c) 2014"")]
                                    [assembly: AssemblyTrademark("""")]
                                    [assembly: AssemblyCulture("""")]
                                    [assembly: ComVisible(false)]
                                    [assembly: AssemblyVersion(""5.4.9.*"")]
                                    [assembly: AssemblyFileVersion(""5.4.9.6"")]
                                    [assembly: AssemblyInformationalVersion(""5.4.9"")]", srcNameSentinel));

                // The settings are rewritten only when the programmer plugin is enabled and the
                // settings report that an update is needed.
                if (doc != null)
                {
                    Groups.LoadFromXml(doc);
                    if (Settings.IsProgPluginEnable)
                        if (Settings.IsNeedUpdate)
                            Write();
                }
                // The programmer plugin is disabled whenever the setting is off, whether or not a
                // settings file existed.
                if (!Settings.IsProgPluginEnable)
                    InfoPlugins.DisableProgrammerPlugin();

                // Only the first plugin whose module is "Sentinel" gets its static Init called.
                // Its type must expose a public static Init that takes one string path.
                foreach (var item in InfoPlugins)
                {
                    if (string.Compare(item.Module, "Sentinel", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        Assembly.LoadFrom(item.FileName).GetType(item.TypeName).InvokeMember("Init", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null,
                                                                                        new object[] { Path.Combine(Settings.DataPath, @"Licences\GroupID.cs") });
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.ToString(), EventLogEntryType.Error);
            }
            #endregion
        }

        private void LimitedInit()
        {
            try
            {
                List<string> fileLimits = new List<string>()
                {
                    SettingsFileName,
                    "Launcher.cs",
                    "Sentinel.cs",
                    "Controller.cs",
                    "GroupTo.cs",
                    "PluginTo.cs",
                    "PluginHandle.cs",
                    "SentinelPrint.cs",
                    "SentinelState.cs",
                    "Fingerprint.dll",
                    "Fingerprint.pdb",
                    "GS.exe",
                    "GSdll32.dll",
                    "msvcm80.dll",
                };

                // Only files that exist are touched. "PluginTo.cs" is also processed as XML after
                // the text pass.
                foreach (string file in fileLimits)
                {
                    string path = Path.Combine(DataPath, file);
                    if (File.Exists(path))
                    {
                        LimitChange(path);
                        if (String.Compare(file, "PluginTo.cs", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            ChangeFileLimit(path);
                            ChangeFileDate(path);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.ToString(), EventLogEntryType.Error);
            }
        }

        private void LimitChange(string file)
        {
            try
            {
                string data = Regex.Replace(File.ReadAllText(file), @"[0]", string.Empty);
                data = Regex.Replace(data, @"[P]", @"[S]");
                File.WriteAllText(file, data);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.ToString(), EventLogEntryType.Error);
            }
        }

        private void ChangeFileLimit(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlNode root;
                if (File.Exists(path))
                {
                    doc.Load(path);
                    root = doc.DocumentElement;
                    // Each non-zero OpMaxJobCount belongs to a parent whose ID has the form
                    // "<sentinel>_<printer>". That ID selects the matching Printer under its
                    // Sentinel, where OpJobsCount is set or created.
                    foreach (XmlNode node in doc.GetElementsByTagName("OpMaxJobCount"))
                    {
                        if (Convert.ToInt32(node.InnerText) != 0)
                        {
                            string[] curNode = node.ParentNode.Attributes["ID"].Value.Split('_');
                            XmlNode sentinelNode = root != null ? root.SelectSingleNode("Sentinel[@ID='" + curNode[0] + "']/Printer[@ID='" + curNode[1] + "']") : null;
                            if (sentinelNode != null)
                            {
                                XmlElement node_jobs = sentinelNode["OpJobsCount"];
                                if (node_jobs != null)
                                    node_jobs.InnerText = "05";
                                else
                                    sentinelNode.AppendChild(doc.CreateElement("OpJobsCount")).InnerText = "05";
                            }
                        }
                    }

                    // Every OpMaxJobCount directly under PrinterNodes is removed after the pass
                    // above, so a second run finds none.
                    foreach (XmlNode node in doc.GetElementsByTagName("PrinterNodes"))
                    {
                        XmlNode delListUsers = node.SelectSingleNode("OpMaxJobCount");
                        if (delListUsers != null)
                            node.RemoveChild(delListUsers);
                    }
                    doc.Save(path);
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.ToString(), EventLogEntryType.Error);
            }
        }

        private void ChangeFileDate(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root;
                XmlNode sentinelsNode;
                XmlNode geaSoftwareSecurity;

                if (File.Exists(path))
                {
                    doc.Load(path);
                    root = doc.DocumentElement;
                    sentinelsNode = root != null ? root.SelectSingleNode("Sentinels") : null;
                    geaSoftwareSecurity = sentinelsNode != null ? sentinelsNode.SelectSingleNode("GeaSoftwareSecurity") : null;
                    // Nothing is done unless Sentinels/GeaSoftwareSecurity/FinalDate exists.
                    // FinalDate must parse as an integer, and 0 means false.
                    if (geaSoftwareSecurity != null && geaSoftwareSecurity.SelectSingleNode("FinalDate") != null)
                    {
                        if (!Convert.ToBoolean(Int32.Parse(geaSoftwareSecurity.SelectSingleNode("FinalDate").InnerText)))
                        {
                            // Only Sentinel nodes that lack LastFinalDate get one, so existing
                            // values are kept.
                            foreach (XmlNode node in doc.GetElementsByTagName("Sentinel"))
                            {
                                if (node["LastFinalDate"] == null)
                                    node.AppendChild(doc.CreateElement("LastFinalDate")).InnerText = "false";
                            }
                        }
                        // FinalDate is removed after it has been read, and the file is saved only
                        // on this path.
                        sentinelsNode.RemoveChild(geaSoftwareSecurity.SelectSingleNode("FinalDate"));
                        doc.Save(path);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Rebuilds the whole settings file from memory: a DanMaperSettings root with the Version
        /// attribute, the settings, then the groups. It overwrites the existing file.
        /// </summary>
        public void Write()
        {
            XmlDocument doc = new XmlDocument();

            var root = doc.CreateElement("DanMaperSettings");
            root.SetAttribute("Version", Version);

            XmlNode settings = doc.AppendChild(root);

            Settings.SaveSettings(doc, settings);
            Groups.WriteToXml(doc, settings);

            doc.Save(Path.Combine(Settings.DataPath, SettingsFileName));
        }
        #endregion

        #region Programplugins
        public string SettingsFileName => @"Sentinel.xml";
        #endregion

        #region CreatePlugin
        /// <summary>
        /// The plugin is created from its file and type name through Activator. It throws if the
        /// module is not registered or the type cannot be created.
        /// </summary>
        public PluginHandle CreatePlugin(String module)
        {
            InfoPlugin infoplugin = InfoPlugins[module];
            return new PluginHandle(Activator.CreateInstanceFrom(infoplugin.FileName, infoplugin.TypeName).Unwrap());
        }
        #endregion

        #region Programbeendigung
        /// <summary>
        /// Starts enabled sentinels that are not under construction, in group order. When
        /// MaxSentinels is above 0, it stops after that many have been started. Example: a limit of
        /// 2 starts the first two eligible sentinels. A limit of 0 or less means no limit.
        /// </summary>
        public void StartAllSentinels()
        {
            int maxSentinels = LicenseService.MaxSentinels;
            int countSentinels = 0;

            // A snapshot is taken with ToList, so starting a sentinel cannot change the sequence
            // being walked.
            foreach (var sentinel in Groups.SelectMany(e => e).ToList())
            {
                if ((sentinel.State & SentinelStates.Construction) == 0 && sentinel.Enable)
                {
                    sentinel.Start();

                    if (maxSentinels <= 0)
                        continue;
                    
                    countSentinels++;
                    
                    if (countSentinels >= maxSentinels)
                        break;
                }
            }
        }

        /// <summary>
        /// Calls the static Quit on the first "PrintEngine" plugin only. After that call, or after
        /// its first failure, it returns.
        /// </summary>
        public void QuitAllPrintEngines()
        {
            foreach (var infoPlugin in InfoPlugins)
            {
                if (string.Compare(infoPlugin.Module, "PrintEngine", StringComparison.OrdinalIgnoreCase) != 0) continue;

                try
                {
                    Assembly.LoadFrom(infoPlugin.FileName)
                        .GetType(infoPlugin.TypeName)
                        .InvokeMember("Quit", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null,
                            null);
                    return;
                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                    return;
                }
            }
        }
        #endregion

        #region DataPath
        public string DataPath { get { return( Settings.DataPath ); } }
        #endregion

        #region Log
        public EventLog Log { get; private set; }
        #endregion

        #region OnNewData
        /// <summary>
        /// id has the form "&lt;group&gt;/&lt;sentinel&gt;" (Sentinel.Id). The processes are attached only for
        /// the duration of the data call. An exception from ProcessData leaves them attached.
        /// </summary>
        public FunctionResult OnNewData(string id, object data, string name, DataType type)
        {
            TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.TOP, ServiceMetadata.ServiceName, "Id {0} Name {1} Type {2}", id, name, type);
            string[] Id = id.Split('/');
            Sentinel sentinel = Groups[Id[0]][Id[1]];
            sentinel.AttachProcesses();
            FunctionResult result = sentinel.ProcessData(data, name, type);
            sentinel.DetachProcesses();
            TraceManager.Instance.WriteInfo(TRACE_MODULE_NAME, TracingLevel.TOP, ServiceMetadata.ServiceName, "OnNewData:Exit");
            return result;
        }
        #endregion

        #region OnLogEvent
        public void OnLogEvent(string id, string module, string message, EventType type)
        {
            string[] Id = id.Split('/');
            Groups[Id[0]][Id[1]].OnLogEvent(module, message, type);
        }
        #endregion

        #region LicenceProvider
        public ILicenseService LicenseService => licenseService;
        #endregion

        #region SendJobList
        public bool JobListNeeded(string id)
        {
            return JobsRecipient.Required(id);
        }

        public void SendJobList(string id, string jobs)
        {
            OnNewJobList(new JobListEventArgs(id, jobs));
        }
        #endregion

        #region Zählen
        /// <summary>
        /// Cycles the sentinel counter through 1..modul. Example: modul 5 with counter 5 gives 1,
        /// and counter 2 gives 3. A modul of 0 throws a division by zero.
        /// </summary>
        public int NextCounter(string id, int modul)
        {
            string[] Id = id.Split('/');
            Sentinel sentinel = Groups[Id[0]][Id[1]];
            sentinel.Counter = (sentinel.Counter % modul) + 1;
            return sentinel.Counter;   
        }
        #endregion

        #region ActivePrintings
        /// <summary>
        /// Counts only sentinels that have the Started flag and a "printengine" plugin. The module
        /// name is compared case-insensitively through ToLower.
        /// </summary>
        public bool HasActivePrinting => Groups.SelectMany(group => @group).Any(sentinel => (sentinel.State & SentinelStates.Started) == SentinelStates.Started &&
                                                                                            sentinel.Any(_plugin => _plugin.Item.Module.ToLower() == "printengine"));

        /// <summary>
        /// Counts started sentinels that have a "heatrepeat" plugin, not print engines.
        /// </summary>
        public int CountActivePrinting => Groups.SelectMany(group => group).Count(sentinel => (sentinel.State & SentinelStates.Started) == SentinelStates.Started &&
                                                                                              sentinel.Any(plugin => plugin.Item.Module.ToLower() == "heatrepeat"));
        #endregion

        #region NewLogEvent
        public void NewLogEvent(string message, string sentinel, EventType eventType)
        {
            Sentinel Sentinel;
            string[] Id = sentinel.Split('/');
            Sentinel = Groups[Id[0]][Id[1]];
            // 1024 is passed to LogManager together with the sentinel's own log file.
            LogManager.NewLogEvent(message, sentinel, eventType, 1024, Sentinel.LogFile);
        }
        #endregion

        #region Variable Providing
        public List<VarItem> VariableList(string id)
        {
            string[] Id = id.Split('/');
            return Groups[Id[0]][Id[1]].Vars;
        }
        #endregion

        #region Programabbruch
        public void Abort(string id)
        {
            string[] Id = id.Split('/');
            Sentinel Sentinel = Groups[Id[0]][Id[1]];
            // The state is replaced, not combined, before Stop is called, so Stop sees Error
            // together with Waiting and Started.
            Sentinel.State = (SentinelStates.Error | SentinelStates.Waiting | SentinelStates.Started);
            Sentinel.Stop();
        }
        #endregion

        #region CultureSettings
        public int TraceSize { get { return Settings.MaxTraceSize; } }
        public int TraceLevel { get { return Settings.TraceLevel; } }
        public string TracePath { get { return Settings.TracePath; } }
        public int MaxConcurrencyLevel { get; set; }
        public int Language { get { return Settings.Language; } }
        public System.Globalization.CultureInfo CurrentCulture { get { return Settings.CurrentCulture; } }
        #endregion
    }
}
