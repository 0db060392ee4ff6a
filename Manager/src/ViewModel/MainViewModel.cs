/*
 * Drives the main window of a WPF client that connects over a net.tcp WCF binding to a remote
 * service, which manages sentinels grouped by name, shows their state, jobs and log, and edits
 * their settings and plug-in configuration. RunConnect builds the client, ConnectCompleted
 * attaches the completion handlers and sends the first requests, and the duplex callbacks (state,
 * enable, list and job changes, log lines, notifications) are moved onto the UI dispatcher to
 * update the bound collections. A single selection drives UpdateInfoPart, which registers job or
 * log listeners and fetches that sentinel's info into _sentinelInfo; the plug-in button menu and
 * the context menu are rebuilt from that info. Commands are created lazily and gated by the level
 * flags set from the login reply, and other windows are reached through MVVM Light Messenger
 * messages. Most members call Client directly, so they assume a connect has already created it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Manager.Controls;
using Manager.Helpers;
using Manager.Properties;
using WcfLauncher.RemoteManager;
using Manager.Security;
using SecureIt = PluginInterface.SecureIt;
using Timer = System.Threading.Timer;

namespace Manager.ViewModel
{
    /// <summary>
    /// Implements IDataErrorInfo, but the indexer only validates DefaultMapPath, and that check
    /// completes asynchronously on the server (see the Validation region at the end).
    /// </summary>
    public class MainViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Created once in the constructor and passed into the InstanceContext of each new
        /// RemoteManagerClient, including the one rebuilt after a channel fault, so the event
        /// subscriptions made below survive a change of client.
        /// </summary>
        private readonly RemoteManagerClientCallback _serviceCallback;
        private bool _savePassword;
        /// <summary>
        /// True while a GetSentinelInfoAsync request is pending. PropertiesSentinel and
        /// ExecuteQueryManager do nothing while it is set, because _sentinelInfo may still describe
        /// the previously selected sentinel. GetSentinelInfoCompleted clears it whether or not the
        /// call failed.
        /// </summary>
        private bool _getSentinelInfoActive;
        /// <summary>
        /// Number of rejected logins. Once it reaches 3, CanRunConnect turns the connect button off
        /// and ConnectCompleted starts the exit countdown.
        /// </summary>
        private int _failLoginCount;
        private int _language;
        /// <summary>
        /// Gates validation of DefaultMapPath in the indexer. RunOptions sets it to false, and it
        /// turns true only when the server's current map folder arrives, so the empty field is not
        /// flagged while that reply is pending.
        /// </summary>
        private bool _allowValidation;
        /// <summary>
        /// Index of the info tab: 0 shows both panes, 1 shows jobs and 2 shows the log, as
        /// UpdateInfoPart and DeleteLogCommand use it.
        /// </summary>
        private int _curTab;
        private bool _enableCheck;
        private bool _wrap;
        /// <summary>
        /// Created on a successful login and fires Client.PingAsync every 570 seconds, starting 570
        /// seconds after the login.
        /// </summary>
        private Timer _pingTimer;
        /// <summary>
        /// Pending target for scrolling and selection. The duplicate, new, edit and delete paths
        /// set it, and the next GetSentinelListCompleted / RestoreSelection pair uses it and then
        /// sets it back to null.
        /// </summary>
        private ScrollToName _needSelect;
        /// <summary>
        /// Plug-in catalogues filled by the Get*PluginsCompleted handlers and requested again when
        /// the language changes. They stay null until the first reply arrives.
        /// </summary>
        private PluginInfo[] _allInputPlugins;
        private SelectablePlugin[] _allProcessPlugins;
        private SelectablePlugin[] _allOutputPlugins;
        private SelectablePlugin[] _allReportPlugins;

        /// <summary>
        /// Restores the font, language, login fields and info pane state from the user settings,
        /// then subscribes to the service callback events. The constructor does not connect;
        /// RunConnect does.
        /// </summary>
        public MainViewModel()
        {
            // At this point _language still holds its default of 0, so the UI culture starts as
            // the key-0 entry. The stored language is applied a few lines below through the
            // Language setter.
            Thread.CurrentThread.CurrentUICulture = Languages[Language].Culture;
            // An empty stored font name means no font was chosen yet, and the system message font
            // is used instead. FontSize is kept in device-independent units, the same unit
            // ChooseFont writes back.
            var lastFontName = Settings.Default.FontName;
            if (!string.IsNullOrEmpty(lastFontName))
            {
                FontName = new FontFamily(lastFontName);
                FontSize = Settings.Default.FontSize;
            }
            else
            {
                FontName = SystemFonts.MessageFontFamily;
                FontSize = SystemFonts.MessageFontSize;
            }
            // Falls back to key 0 when the stored value is not a key of Languages; the keys are 0,
            // 1 and 4, not a contiguous range. When the value differs from 0, the Language setter
            // runs here with Client still null, so no plug-in or info requests are sent.
            Language = Languages.ContainsKey(Settings.Default.LastLanguage) ? Settings.Default.LastLanguage : 0;
            // Adds one LanguageItem per dictionary entry, in the dictionary's enumeration order.
            // The Language setter later renames these items by position.
            foreach (var culture in Languages)
                _allLanguages.Add(new LanguageItem(culture.Key, culture.Value.Name, culture.Value.Icon));
            _server = Settings.Default.LastServer;
            _user = Settings.Default.LastUser;
            _savePassword = Settings.Default.SavePassword;
            // The saved password is decrypted into the field only when the user chose to keep it.
            // Otherwise the login box starts empty.
            if (SavePassword)
                _password = SecureIt.ToInsecureString(SecureIt.DecryptString(Settings.Default.LastPassword));
            _showInfo = Settings.Default.ShowInfo;
            _curTab = Settings.Default.InfoTabIndex;
            _wrap = Settings.Default.LogWrap;
            // The callback object gets this view model. Each event below is raised from the
            // service side, and each handler moves its work to the UI dispatcher where it touches
            // bound state.
            _serviceCallback = new RemoteManagerClientCallback(this);
            _serviceCallback.ServiceStopped += ServiceStopped;
            _serviceCallback.SentinelEnable += SentinelEnable;
            _serviceCallback.SentinelState += SentinelStateChanged;
            _serviceCallback.SentinelRefresh += SentinelRefresh;
            _serviceCallback.SentinelListChanged += SentinelListChanged;
            _serviceCallback.NewJobList += OnNewJobList;
            _serviceCallback.OnSentinelLogChanged += OnSentinelLogChanged;
            _serviceCallback.OnNotification += OnSendNotification;
        }

        /// <summary>
        /// Directory of the executing assembly. The helper executables below are expected to sit
        /// next to it, and the help file paths are resolved against it.
        /// </summary>
        internal string AppPath { get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); } }
        internal string MapperPath { get { return Path.Combine(AppPath, "MAPPER.exe"); } }
        internal string QueryManagerPath { get { return Path.Combine(AppPath, "QueryManager.exe"); } }
        
        /// <summary>
        /// Replaced on each connect and again when the channel faults. It is null until the
        /// dispatcher step in RunConnect has run.
        /// </summary>
        internal RemoteManagerClient Client { get; private set; }

        /// <summary>
        /// Set from the view while a sort is in progress. While it is true, ChangeSelectionCommand
        /// is disabled, so selection changes caused by sorting do not reload the info pane.
        /// </summary>
        public bool IsSortActive { get; set; }

        /// <summary>
        /// Maps a language key to its culture, flag icon, help file paths and display name. These
        /// keys are the values stored in Settings.LastLanguage and sent to the service as the
        /// language, so Language must always be one of them for the Languages[Language] lookups to
        /// succeed.
        /// </summary>
        private static readonly Dictionary<int, CultureItem> Languages = new Dictionary<int, CultureItem>
        {
            { 0, new CultureItem(new CultureInfo("en"), 1, "flag_united_kingdom.ico", @"Help\Ma_A.chm", @"Help\Plug-Ins\Plug-ins_A.chm", @"Help\UM_A.chm", Resources.EnglishText) },
            { 1, new CultureItem(new CultureInfo("fr-FR"), 2, "flag_france.ico", @"Help\Ma_B.chm", @"Help\Plug-Ins\Plug-ins_B.chm", @"Help\UM_B.chm", Resources.FrenchText) },
                        { 4, new CultureItem(new CultureInfo("es-ES"), 5, "flag_spain.ico", @"Help\Ma_ES.chm", @"Help\Plug-Ins\Plug-ins_ES.chm", @"Help\UM_ES.chm", Resources.SpanishText) }
        };

        #region Properties
        private string _server = string.Empty;
        private string _user = string.Empty;
        private string _password = string.Empty;
        private int _timeBeforeExit = 5;
        private string _connectedError = string.Empty;
        private bool _connectActive = true;
        private string _serviceHostName = string.Empty;

        /// <summary>
        /// Also raises IsTheSameMachine, because that property is computed from this one.
        /// </summary>
        public string ServiceHostName
        {
            get => _serviceHostName;
            set
            {
                if (_serviceHostName != value)
                {
                    _serviceHostName = value;
                    RaisePropertyChanged("ServiceHostName");
                    RaisePropertyChanged("IsTheSameMachine");
                }
            }
        }

        /// <summary>
        /// True when keyboard focus in the main window is on a list row whose content is a
        /// SentinelItem, or on the ListView whose Uid is "SentinelList". DeleteKeyCommand uses it
        /// so the Delete key only removes sentinels when the list has focus.
        /// </summary>
        public bool IsSentinelListFocused
        {
            get
            {
                var focused = FocusManager.GetFocusedElement(Application.Current.MainWindow);
                var item = focused as ListViewItem;
                if (item != null && item.Content is SentinelItem)
                    return true;
                var list = focused as ListView;
                if (list != null && list.Uid == "SentinelList")
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison of the service host's name with the local machine name.
        /// When they match, local file dialogs and local map paths are used; otherwise the remote
        /// folder browser is used.
        /// </summary>
        public bool IsTheSameMachine => ServiceHostName == Environment.MachineName;

        /// <summary>
        /// Session index returned by the login. A value of 0 means the login was rejected. The
        /// index identifies this client when job and log listeners are registered.
        /// </summary>
        internal uint Id { get; set; }

        public bool Wrap
        {
            get => _wrap;
            set
            {
                if (_wrap != value)
                {
                    _wrap = value;
                    RaisePropertyChanged("Wrap");
                }
            }
        }

        public string ConnectedError
        {
            get => _connectedError;
            set
            {
                if (_connectedError != value)
                {
                    _connectedError = value;
                    RaisePropertyChanged("ConnectedError");
                }
            }
        }

        public bool ConnectActive
        {
            get => _connectActive;
            set
            {
                if (_connectActive != value)
                {
                    _connectActive = value;
                    RaisePropertyChanged("ConnectActive");
                }
            }
        }

        public string Server
        {
            get => _server;
            set
            {
                if (_server != value)
                {
                    _server = value;
                    RaisePropertyChanged("Server");
                }
            }
        }

        public string User
        {
            get => _user;
            set
            {
                if (_user != value)
                {
                    _user = value;
                    RaisePropertyChanged("User");
                }
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (_password != value)
                {
                    _password = value;
                    RaisePropertyChanged("Password");
                }
            }
        }

        public bool SavePassword
        {
            get => _savePassword;
            set
            {
                if (_savePassword != value)
                {
                    _savePassword = value;
                    RaisePropertyChanged("SavePassword");
                }
            }
        }

        public int FailLoginCount
        {
            get => _failLoginCount;
            set
            {
                if (_failLoginCount != value)
                {
                    _failLoginCount = value;
                    RaisePropertyChanged("FailLoginCount");
                }
            }
        }

        /// <summary>
        /// Formats the remaining seconds into the resource text. The exit countdown timer in
        /// ConnectCompleted raises this property on each tick.
        /// </summary>
        public string LoginExitText => string.Format(Resources.LoginExitText, _timeBeforeExit);

        /// <summary>
        /// Checks for the file on each read, so the value reflects the disk at the time of the
        /// binding refresh rather than at startup.
        /// </summary>
        public Visibility MapperVisible
        {
            get
            {
                return !File.Exists(MapperPath) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility QueryManagerVisible
        {
            get
            {
                return !File.Exists(QueryManagerPath) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Always visible; access to the user manager is controlled by StartUserManagerCommand's
        /// AdministrateLevel check instead.
        /// </summary>
        public Visibility UserManagerVisible { get { return Visibility.Visible; } }

        public string Copyright
        {
            get
            {
                // Takes the first AssemblyCopyrightAttribute of this assembly. The [0] index
                // requires the attribute to be present.
                var manifest = (AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0];
                return manifest.Copyright;
            }
        }

        public short QuanerelLanguage => Languages[Language].QuanerelLanguage;

        private string _defaultMapPath = string.Empty;
        /// <summary>
        /// The setter compares case-insensitively, so changing "C:\Maps" to "c:\maps" neither
        /// stores the new text nor raises a change.
        /// </summary>
        public string DefaultMapPath
        {
            get => _defaultMapPath;
            set
            {
                if (string.Compare(_defaultMapPath, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _defaultMapPath = value;
                    RaisePropertyChanged("DefaultMapPath");
                }
            }
        }

        private readonly ObservableCollection<LanguageItem> _allLanguages = new ObservableCollection<LanguageItem>();
        public ObservableCollection<LanguageItem> AllLanguages => _allLanguages;

        /// <summary>
        /// Switching the language refreshes every localized string in the window, then asks the
        /// service for the plug-in catalogues and the selected sentinel's info again in the new
        /// language, and finally records the language on the service.
        /// </summary>
        public int Language
        {
            get => _language;
            set
            {
                if (_language != value)
                {
                    _language = value;
                    RaisePropertyChanged("Language");
                    // The UI culture must be set before AppStrings.OnCultureChanged and the
                    // Resources lookups that follow, so that they read the new language's strings.
                    Thread.CurrentThread.CurrentUICulture = Languages[Language].Culture;
                    var resources = (AppStrings)Application.Current.Resources["ApplicationResources"];
                    resources.OnCultureChanged();
                    // Filters[0] is always the all-groups entry, so only its caption needs
                    // translating here; the group names come from the server.
                    if (Filters.Length > 0)
                        Filters[0].Name = Resources.AllGroupsText;
                    RaisePropertyChanged("Jobs");
                    // The names are positional: index 0, 1 and 2 match the AllLanguages items
                    // built from dictionary keys 0, 1 and 4 in that order. Adding a language
                    // requires updating both places.
                    var names = new[] { Resources.EnglishText, Resources.FrenchText, Resources.SpanishText };
                    for (var index = 0; index < AllLanguages.Count; index++)
                        AllLanguages[index].Name = names[index];
                    foreach (var sentinel in Sentinels)
                        sentinel.RefreshSentinelUIText();
                    // Client is null during construction and before the first connect. In that
                    // case only the local text changes and nothing is requested.
                    if (Client != null)
                    {
                        Client.GetInputPluginsAsync(Language);
                        Client.GetProcessPluginsAsync(Language);
                        Client.GetOutputPluginsAsync(Language);
                        Client.GetReportPluginsAsync(Language);
                        // Sentinel info is requested only when exactly one sentinel is selected,
                        // which matches the rule in UpdateInfoPart.
                        if (CountSelection == 1)
                            foreach (var sentinel in Sentinels)
                                if (sentinel.IsSelected)
                                {
                                    Client.GetSentinelInfoAsync(sentinel.Id, Language);
                                    break;
                                }
                        Client.SetLanguageAsync(Language);
                    }
                }
            }
        }

        /// <summary>
        /// Toggling the info pane re-runs UpdateInfoPart, but only for a single selection. That
        /// call registers or drops the job and log listeners to match the pane.
        /// </summary>
        public bool ShowInfo
        {
            get => _showInfo;
            set
            {
                if (_showInfo != value)
                {
                    _showInfo = value;
                    RaisePropertyChanged("ShowInfo");
                    if (CountSelection == 1)
                        UpdateInfoPart();
                }
            }
        }

        /// <summary>
        /// Changing the tab re-registers the listeners for the new tab through UpdateInfoPart when
        /// exactly one sentinel is selected.
        /// </summary>
        public int CurTab
        {
            get => _curTab;
            set
            {
                if (_curTab != value)
                {
                    _curTab = value;
                    RaisePropertyChanged("CurTab");
                    if(CountSelection==1)
                        UpdateInfoPart();
                }
            }
        }

        /// <summary>
        /// Mirrors the enabled state of the sentinel chosen by UpdateInfoPart. EnableSentinel uses
        /// the inverse of this value as the target state for the whole selection.
        /// </summary>
        public bool EnableCheck
        {
            get => _enableCheck;
            set
            {
                if (_enableCheck != value)
                {
                    _enableCheck = value;
                    RaisePropertyChanged("EnableCheck");
                }
            }
        }

        private readonly ObservableCollection<SentinelItem> _sentinels = new ObservableCollection<SentinelItem>();
        public ObservableCollection<SentinelItem> Sentinels => _sentinels;

        private readonly ObservableCollection<JobItem> _jobs = new ObservableCollection<JobItem>();
        public ObservableCollection<JobItem> Jobs => _jobs;

        /// <summary>
        /// A job named "(...)" is a placeholder whose Path holds the real total. For example, 100
        /// listed items plus a "(...)" item with Path "250" give 250; without the placeholder, the
        /// list count is used. int.Parse requires that Path to be numeric.
        /// </summary>
        public int JobsCount
        {
            get
            {
                var overflow = Jobs.FirstOrDefault(j => j.Name == "(...)");
                return overflow != null ? int.Parse(overflow.Path) : Jobs.Count;
            }
        }

        /// <summary>
        /// Group entries for the filter menu, rebuilt by GetGroupListCompleted. Menu item i carries
        /// group index i as its command parameter.
        /// </summary>
        private readonly ObservableCollection<MenuItem> _menuGroups = new ObservableCollection<MenuItem>();
        public ObservableCollection<MenuItem> MenuGroups => _menuGroups;

        /// <summary>
        /// One item per configured plug-in of the current sentinel, rebuilt by
        /// GetSentinelInfoCompleted. Each item's parameter has the form "module;role".
        /// </summary>
        private readonly ObservableCollection<MenuItem> _buttonMenu = new ObservableCollection<MenuItem>();
        public ObservableCollection<MenuItem> ButtonMenu => _buttonMenu;

        /// <summary>
        /// Context menu of the sentinel list. It is cleared when the selection is not a single
        /// sentinel and rebuilt with each info reply.
        /// </summary>
        private readonly ObservableCollection<FrameworkElement> _contextMenu = new ObservableCollection<FrameworkElement>();
        public ObservableCollection<FrameworkElement> ListContextMenu => _contextMenu;

        public int CountButtonMenu => ButtonMenu.Count;

        /// <summary>
        /// Ids of the sentinels that were selected when the server reported a list change.
        /// RestoreSelection selects them again after the reload.
        /// </summary>
        private string[] _selItems = new string[0];
        /// <summary>
        /// Index 0 is always the all-groups entry, whose Filter value is -1. GetGroupListCompleted
        /// puts group i at index i+1, and GetSentinelListCompleted relies on that when it reads
        /// Filters[Filter + 1].
        /// </summary>
        private FilterItem[] _filters = {new FilterItem(-1, "All groups")};
        /// <summary>
        /// Replacing the array resets the backing field to -1 and raises Filter, without going
        /// through the Filter setter, so no list request is sent. Because GetGroupListCompleted
        /// always assigns a new array, each group reload returns the view to all groups.
        /// </summary>
        public FilterItem[] Filters
        {
            get => _filters;
            set
            {
                if (_filters != value)
                {
                    _filters = value;
                    RaisePropertyChanged("Filters");
                    _filter = -1;
                    RaisePropertyChanged("Filter");
                }
            }
        }
        private int _filter = -1;
        /// <summary>
        /// The setter ticks only the menu item whose position equals the new filter, then asks for
        /// the sentinel list again; GetSentinelListCompleted applies the filter. It requires Client
        /// to be set.
        /// </summary>
        public int Filter
        {
            get => _filter;
            set
            {
                if (_filter != value)
                {
                    _filter = value;
                    RaisePropertyChanged("Filter");
                    for (var i = 0; i < MenuGroups.Count; i++)
                        MenuGroups[i].IsChecked = Filter == i;
                    Client.GetSentinelListAsync();
                }
            }
        }

        /// <summary>
        /// Looks up the entry whose Filter equals the current one. For example, Filter 1 gives the
        /// second group's name. With Filter -1 (all groups) or no match, the result is empty.
        /// </summary>
        internal string FilterName
        {
            get
            {
                var filter = Filters.FirstOrDefault(f => f.Filter == Filter);
                return filter == null||Filter<0 ? string.Empty : filter.Name;
            }
        }


        /// <summary>
        /// Counts the selected sentinels over the whole list on each read. CountSelection and the
        /// two properties below are what most command can-execute checks use.
        /// </summary>
        public int CountSelection => Sentinels.Count(s => s.IsSelected);

        public bool HasSelection => Sentinels.Any(s => s.IsSelected);

        public bool HasEnabledSelection => Sentinels.Any(s => s.IsSelected && s.IsEnabled);

        public PluginInfo[] AllInputPlugins => _allInputPlugins;

        public SelectablePlugin[] AllProcessPlugins => _allProcessPlugins;

        public SelectablePlugin[] AllOutputPlugins => _allOutputPlugins;

        public SelectablePlugin[] AllReportPlugins => _allReportPlugins;

        /// <summary>
        /// Starts with non-null empty strings so that the info properties and the Split calls in
        /// GetSentinelInfoCompleted, PropertiesSentinel and ExecuteQueryManager work before the
        /// first info reply arrives.
        /// </summary>
        private SentinelInfo _sentinelInfo = new SentinelInfo()
                                            {
                                                Comment = string.Empty,
                                                Map = string.Empty,
                                                MapFullPath = string.Empty,
                                                Input = string.Empty,
                                                Process = string.Empty,
                                                Output = string.Empty,
                                                Report = string.Empty,
                                                InputModule = string.Empty,
                                                ProcessModules = string.Empty,
                                                OutputModules = string.Empty,
                                                ReportModules = string.Empty,
                                                PriorityLevel = 2
                                            };

        public string Comments => _sentinelInfo.Comment;
        public string Map => _sentinelInfo.Map;

        /// <summary>
        /// Casts the stored number to PriorityLevel and returns its localized caption. A value
        /// outside the four known levels shows as empty text.
        /// </summary>
        public string SentinelPriorityLevel
        {
            get
            {
                switch ((PriorityLevel)_sentinelInfo.PriorityLevel)
                {
                    case PriorityLevel.RealTime: return Resources.RealTimePriorityText;
                    case PriorityLevel.High: return Resources.HighPriorityText;
                    case PriorityLevel.Medium: return Resources.MediumPriorityText;
                    case PriorityLevel.Low: return Resources.LowPriorityText;
                    default: return string.Empty;
                }
            }
        }

        public bool ValidMap => _sentinelInfo.ValidMap;
        public bool VisibleMap => _sentinelInfo.NeedMap;
        public string Input => _sentinelInfo.Input;
        public bool ValidInputPlugin => !string.IsNullOrEmpty(Input);
        public string Process => _sentinelInfo.Process;
        public string Output => _sentinelInfo.Output;
        public string Report => _sentinelInfo.Report;

        /// <summary>
        /// Only bit 0 of StopOnError is the yes/no flag. For example, 5 (binary 101) shows yes and
        /// 4 (binary 100) shows no; bits 1–2 hold the stop index that PropertiesSentinel extracts.
        /// </summary>
        public string StopOnError => (_sentinelInfo.StopOnError & 1) != 1 ? Resources.NoText : Resources.YesText;

        public string JobErrorsPath => _sentinelInfo.JobErrorsPath;

        /// <summary>
        /// True when at least one of the process, output or report plug-in lists is non-empty.
        /// </summary>
        public bool ValidPlugins => !(string.IsNullOrEmpty(Process) && string.IsNullOrEmpty(Output) && string.IsNullOrEmpty(Report));
        /// <summary>
        /// Permission flags set by SetUserLevel from the login reply. Each higher role also sets
        /// all the lower flags, and the command can-execute checks test these flags.
        /// </summary>
        public bool ControlLevel { get; set; }
        public bool OperateLevel { get; set; }
        public bool ManageLevel { get; set; }
        public bool AdministrateLevel { get; set; }
        /// <summary>
        /// Shows the "submitted" caption only when the input module is exactly "tkxspool"; any
        /// other module, or none, shows the "created" caption.
        /// </summary>
        public string Title3 => string.IsNullOrEmpty(_sentinelInfo.InputModule) || _sentinelInfo.InputModule != "tkxspool"
                                    ? Resources.CreatedText
                                    : Resources.SubmittedText;
        public bool IsFlowDirectionRightToLeft { get; set; }

    #region Info Tab

        /// <summary>
        /// The info pane is shown by default; the constructor overwrites this with the stored
        /// setting.
        /// </summary>
        private bool _showInfo = true;

        /// <summary>
        /// Path of the job last chosen in the jobs list. It is empty for no choice or for the
        /// "(...)" placeholder.
        /// </summary>
        private string _selectedJob = string.Empty;

        /// <summary>
        /// Index in Jobs of the job being deleted. OnNewJobList uses it to reselect a row once the
        /// refreshed list arrives, then resets it to -1. While it is 0 or more, DeleteLogCommand
        /// will not start another job deletion.
        /// </summary>
        private int _selectedJobIndex = -1;

        private FontFamily _fontName = new FontFamily("Arial");
        /// <summary>
        /// Compares the family Source names rather than the objects. On a change, it rebuilds the
        /// "name, size" caption with the size converted from 96-per-inch units to 72-per-inch
        /// points: FontSize 16 gives "Arial, 12".
        /// </summary>
        public FontFamily FontName
        {
            get => _fontName;
            set
            {
                if (_fontName.Source != value.Source)
                {
                    _fontName = value;
                    RaisePropertyChanged("FontName");
                    CurrentFont = string.Format("{0}, {1}", FontName.Source, Convert.ToInt32(FontSize*72/96));
                }
            }
        }

        private double _fontSize = 12;
        public double FontSize
        {
            get => _fontSize;
            set
            {
                // Changes smaller than 0.001 are treated as equal, so floating-point noise from
                // the point conversion does not raise a change.
                if (Math.Abs(_fontSize - value) > 0.001)
                {
                    _fontSize = value;
                    RaisePropertyChanged("FontSize");
                    CurrentFont = string.Format("{0}, {1}", FontName.Source, Convert.ToInt32(FontSize*72/96));
                }
            }
        }

        private string _currentFont = string.Empty;
        public string CurrentFont
        {
            get => _currentFont;
            set
            {
                if (_currentFont != value)
                {
                    _currentFont = value;
                    RaisePropertyChanged("CurrentFont");
                }
            }
        }
        
        /// <summary>
        /// Path of the job currently chosen in the jobs list, exposed to other classes in the
        /// assembly.
        /// </summary>
        internal string SelectedJob => _selectedJob;

        #endregion Info Tab

    #endregion Properties

    #region RelayCommand

        #region ConnectCommand

        private RelayCommand _connectCommand;

        /// <summary>
        /// CanRunConnect is queried again after each connect attempt, through
        /// RaiseCanExecuteChanged in ConnectCompleted.
        /// </summary>
        public RelayCommand ConnectCommand
        {
            get
            {
                return _connectCommand
                    ?? (_connectCommand = new RelayCommand(RunConnect, CanRunConnect));
            }
        }

        #endregion ConnectCommand

        #region CurTabCommand

        /// <summary>
        /// The parameter is the tab index. The command is only enabled while the info pane is
        /// visible.
        /// </summary>
        private RelayCommand<int> _curTabCommand;
        public RelayCommand<int> CurTabCommand
        {
            get
            {
                return _curTabCommand
                    ?? (_curTabCommand = new RelayCommand<int>(
                                          par => CurTab = par,
                                          par => ShowInfo));
            }
        }

        #endregion

        #region TracingCommand

        private RelayCommand _tracingCommand;

        public RelayCommand TracingCommand
        {
            get
            {
                return _tracingCommand
                    ?? (_tracingCommand = new RelayCommand(RunTracing));
            }
        }

        #endregion TracingCommand

        #region OptionsCommand

        private RelayCommand _optionsCommand;

        public RelayCommand OptionsCommand
        {
            get
            {
                return _optionsCommand
                    ?? (_optionsCommand = new RelayCommand(RunOptions));
            }
        }

        #endregion OptionsCommand

        #region ChooseFontCommand

        private RelayCommand _chooseFontCommand;

        public RelayCommand ChooseFontCommand
        {
            get { return _chooseFontCommand ?? (_chooseFontCommand = new RelayCommand(ChooseFont)); }
        }

        #endregion ChooseFontCommand

        #region BrowseMapFolderCommand

        private RelayCommand _browseMapFolderCommand;

        public RelayCommand BrowseMapFolderCommand
        {
            get
            {
                return _browseMapFolderCommand
                    ?? (_browseMapFolderCommand = new RelayCommand(BrowseMapFolder));
            }
        }

        #endregion BrowseMapFolderCommand

        #region EnableCommand

        /// <summary>
        /// The parameter is the id of the sentinel whose row check box was clicked. Only managers
        /// can use it.
        /// </summary>
        private RelayCommand<string> _enableCommand;
        public RelayCommand<string> EnableCommand
        {
            get
            {
                return _enableCommand
                    ?? (_enableCommand = new RelayCommand<string>(
                                          EnableSentinelByCheckBox,
                                          s => ManageLevel));
            }
        }
        #endregion EnableCommand

        #region FilterCommand

        /// <summary>
        /// The parameter is the group's index from its menu item. Assigning it reloads the list
        /// through the Filter setter.
        /// </summary>
        private RelayCommand<int> _filterCommand;

        public RelayCommand<int> FilterCommand
        {
            get
            {
                return _filterCommand
                    ?? (_filterCommand = new RelayCommand<int>(
                                          param => Filter = param));
            }
        }

        #endregion FilterCommand

        #region ChangeSelectionCommand

        /// <summary>
        /// Bound to selection changes in the list. It refreshes the info pane unless a sort is in
        /// progress.
        /// </summary>
        private RelayCommand _changeSelectionCommand;
        public RelayCommand ChangeSelectionCommand
        {
            get
            {
                return _changeSelectionCommand
                    ?? (_changeSelectionCommand = new RelayCommand(UpdateInfoPart, () => !IsSortActive));
            }
        }

        #endregion ChangeSelectionCommand

        #region ToggleCommand

        private RelayCommand _showInfoCommand;
        public RelayCommand ShowInfoCommand
        {
            get
            {
                return _showInfoCommand
                    ?? (_showInfoCommand = new RelayCommand(
                                          () => ShowInfo = !ShowInfo));
            }
        }

        #endregion ToggleCommand

        #region WrapCommand

        private RelayCommand _wrapCommand;
        public RelayCommand WrapCommand
        {
            get
            {
                return _wrapCommand
                    ?? (_wrapCommand = new RelayCommand(
                                          () => Wrap = !Wrap));
            }
        }

        #endregion WrapCommand

        #region ExitCommand

        private RelayCommand _closeCommand;

        /// <summary>
        /// Sends ExitAppMessage(true), while ServiceStopped sends false. The receiver of the
        /// message tells the two exits apart.
        /// </summary>
        public RelayCommand CloseCommand
        {
            get
            {
                return _closeCommand
                    ?? (_closeCommand = new RelayCommand(
                                          () => Messenger.Default.Send(new ExitAppMessage(true))));
            }
        }

        #endregion ExitCommand

        #region DeleteCommand

        private RelayCommand _deleteCommand;

        /// <summary>
        /// The menu and toolbar delete. The key-bound variant below adds the focus check, so
        /// pressing Delete in other controls does not remove sentinels.
        /// </summary>
        public RelayCommand DeleteCommand
        {
            get
            {
                return _deleteCommand
                    ?? (_deleteCommand = new RelayCommand(Remove, () => HasSelection && ManageLevel));
            }
        }

        #endregion DeleteCommand

        #region DeleteKeyCommand

        private RelayCommand _deleteKeyCommand;

        public RelayCommand DeleteKeyCommand
        {
            get
            {
                return _deleteKeyCommand
                    ?? (_deleteKeyCommand = new RelayCommand(Remove, () => HasSelection && ManageLevel && IsSentinelListFocused));
            }
        }

        #endregion DeleteKeyCommand

        #region DeleteLogCommand

        private RelayCommand _deleteLogCommand;

        /// <summary>
        /// On the log tab (2) it deletes the selected sentinel's log. On the jobs tab (1) it
        /// deletes the chosen job file, unless a job deletion is still waiting for its refreshed
        /// list.
        /// </summary>
        public RelayCommand DeleteLogCommand
        {
            get
            {
                return _deleteLogCommand
                    ?? (_deleteLogCommand = new RelayCommand(
                                          () =>
                                              {
                                                  foreach (var item in Sentinels)
                                                      if (item.IsSelected)
                                                      {
                                                          // On the log tab only the log is deleted.
                                                          // ClientOnDeleteLogCompleted then clears the
                                                          // displayed log.
                                                          if (CurTab == 2)
                                                              Client.DeleteLogAsync(item.Id);
                                                          else if (_selectedJobIndex < 0)
                                                          {
                                                              // Nothing happens when no job is chosen. The break
                                                              // leaves the sentinel loop, which only ever handles
                                                              // the single selected sentinel.
                                                              if (string.IsNullOrEmpty(_selectedJob))
                                                                  break;
                                                              // Records where the deleted job sat, so that
                                                              // OnNewJobList can reselect a row at the same
                                                              // position after the server sends the updated list.
                                                              for (var index = 0; index < Jobs.Count; index++)
                                                                  if (Jobs[index].Path == _selectedJob)
                                                                  {
                                                                      _selectedJobIndex = index;
                                                                      break;
                                                                  }
                                                              Client.DeleteJobAsync(item.Id, _selectedJob);
                                                          }
                                                          // Ends the loop after the first selected sentinel;
                                                          // the can-execute check guarantees there is exactly
                                                          // one.
                                                          break;
                                                      }
                                              },
                                          () => CountSelection == 1 && ShowInfo && (CurTab == 2 || CurTab == 1)));
            }
        }

        #endregion

        #region DuplicateCommand

        private RelayCommand _duplicateCommand;

        /// <summary>
        /// Duplicates the single selected sentinel. The completion handler attached in
        /// ConnectCompleted selects the new copy after the list reloads.
        /// </summary>
        public RelayCommand DuplicateCommand
        {
            get
            {
                return _duplicateCommand
                    ?? (_duplicateCommand = new RelayCommand(
                                          () =>
                                              {
                                                  // Stops at the first selected sentinel, which is the
                                                  // only one because the can-execute check requires
                                                  // CountSelection == 1.
                                                  foreach (var item in Sentinels)
                                                      if (item.IsSelected)
                                                      {
                                                          Client.DuplicateSentinelAsync(item.Id);
                                                          break;
                                                      }
                                              },
                                          () => CountSelection == 1 && ManageLevel));
            }
        }

        #endregion DuplicateCommand

        #region SelectAllCommand

        private RelayCommand _selectAllCommand;

        public RelayCommand SelectAllCommand
        {
            get
            {
                return _selectAllCommand
                    ?? (_selectAllCommand = new RelayCommand(
                                          () =>
                                              {
                                                  foreach (var sentinel in Sentinels)
                                                      sentinel.IsSelected = true;
                                              },
                                          () => Sentinels.Count > 0));
            }
        }

        #endregion SelectAllCommand

        #region InvertSelectionCommand

        private RelayCommand _invertSelectionCommand;

        public RelayCommand InvertSelectionCommand
        {
            get
            {
                return _invertSelectionCommand
                    ?? (_invertSelectionCommand = new RelayCommand(
                                          () =>
                                              {
                                                  foreach (var sentinel in Sentinels)
                                                      sentinel.IsSelected = !sentinel.IsSelected;
                                              },
                                          () => Sentinels.Count > 0));
            }
        }

        #endregion InvertSelectionCommand

        #region NewSentinelCommand

        private RelayCommand _newSentinelCommand;

        /// <summary>
        /// Opens an empty properties dialog and creates the sentinel on the server when the dialog
        /// is confirmed.
        /// </summary>
        public RelayCommand NewSentinelCommand
        {
            get
            {
                return _newSentinelCommand
                       ?? (_newSentinelCommand = new RelayCommand(NewSentinel, () => ManageLevel));
            }
        }

        #endregion NewSentinelCommand

        #region PropertiesSentinelCommand

        private RelayCommand _propertiesSentinelCommand;

        /// <summary>
        /// Passes -1 so the properties dialog opens on its default tab. Other callers of
        /// PropertiesSentinel can choose a tab.
        /// </summary>
        public RelayCommand PropertiesSentinelCommand
        {
            get
            {
                return _propertiesSentinelCommand
                    ?? (_propertiesSentinelCommand = new RelayCommand(
                                          () => PropertiesSentinel(-1), () => CountSelection == 1));
            }
        }

        #endregion PropertiesSentinelCommand

        #region JobsSelectionCommand

        private RelayCommand<JobItem> _jobsSelectionCommand;

        /// <summary>
        /// Stores the chosen job's path. A null parameter or the "(...)" placeholder stores an
        /// empty path instead.
        /// </summary>
        public RelayCommand<JobItem> JobsSelectionCommand
        {
            get
            {
                return _jobsSelectionCommand
                    ?? (_jobsSelectionCommand = new RelayCommand<JobItem>(
                                          par => _selectedJob = par != null && par.Name != "(...)" ? par.Path : string.Empty,
                                          par => CountSelection == 1));
            }
        }

        #endregion

        #region JobsClickCommand

        private RelayCommand<JobItem> _jobsClickCommand;

        /// <summary>
        /// Opens the job file through Process.Start, only if it exists at that path as seen from
        /// this machine. The placeholder row is ignored.
        /// </summary>
        public RelayCommand<JobItem> JobsClickCommand
        {
            get
            {
                return _jobsClickCommand
                    ?? (_jobsClickCommand = new RelayCommand<JobItem>(
                                          par => { if (par != null && par.Name != "(...)" && File.Exists(par.Path)) System.Diagnostics.Process.Start(par.Path); },
                                          par => CountSelection == 1));
            }
        }

        #endregion

        #region EnableMenuCommand

        private RelayCommand _enableMenuCommand;

        /// <summary>
        /// Menu toggle for the enabled state. It acts on all selected sentinels, using the inverse
        /// of EnableCheck as the target.
        /// </summary>
        public RelayCommand EnableMenuCommand
        {
            get
            {
                return _enableMenuCommand
                    ?? (_enableMenuCommand = new RelayCommand(
                                          EnableSentinel,
                                          () => HasSelection && ManageLevel));
            }
        }

        #endregion EnableMenuCommand

        #region ButtonMenuCommand

        private RelayCommand<string> _buttonMenuCommand;

        /// <summary>
        /// The parameter has the form "module;role" and comes from the items built in
        /// GetSentinelInfoCompleted.
        /// </summary>
        public RelayCommand<string> ButtonMenuCommand
        {
            get
            {
                return _buttonMenuCommand
                    ?? (_buttonMenuCommand = new RelayCommand<string>(
                                              ButtonMenuProcessing,
                                              par => ManageLevel));
            }
        }

        #endregion ButtonMenuCommand

        #region ActivateCommand

        private RelayCommand _activateCommand;
        public RelayCommand ActivateCommand
        {
            get
            {
                return _activateCommand
                    ?? (_activateCommand = new RelayCommand(
                                          () =>
                                              {
                                                  // Collects the selected ids into one
                                                  // newline-separated string, so the server receives a
                                                  // single start request. For example, ids g_a and g_b
                                                  // are sent as "g_a" + newline + "g_b".
                                                  var id = new StringBuilder();
                                                  foreach (var s in Sentinels)
                                                      if (s.IsSelected)
                                                      {
                                                          if (id.Length > 0)
                                                              id.Append(Environment.NewLine);
                                                          id.Append(s.Id);
                                                      }
                                                  // The can-execute check only requires an enabled
                                                  // selected sentinel, but this check still guards
                                                  // against sending an empty request.
                                                  if(id.Length>0)
                                                    Client.StartSentinelAsync(id.ToString());
                                              },
                                          () => HasEnabledSelection && OperateLevel));
            }
        }

        #endregion ActivateCommand

        #region DeactivateCommand

        private RelayCommand _deactivateCommand;

        public RelayCommand DeactivateCommand
        {
            get
            {
                return _deactivateCommand
                    ?? (_deactivateCommand = new RelayCommand(
                                          () =>
                                              {
                                                  // Unlike activation, stop and reset send one request
                                                  // per selected sentinel.
                                                  foreach (var s in Sentinels)
                                                      if (s.IsSelected)
                                                          Client.StopSentinelAsync(s.Id);
                                              },
                                          () => HasSelection && OperateLevel));
            }
        }

        #endregion DeactivateCommand

        #region ResetCommand

        private RelayCommand _resetCommand;

        public RelayCommand ResetCommand
        {
            get
            {
                return _resetCommand
                    ?? (_resetCommand = new RelayCommand(
                                          () =>
                                              {
                                                  foreach (var s in Sentinels)
                                                      if (s.IsSelected)
                                                          Client.ResetSentinelAsync(s.Id);
                                              },
                                          () => HasSelection && OperateLevel));
            }
        }

        #endregion ResetCommand

        #region LanguageCommand

        private RelayCommand<int> _languageCommand;

        /// <summary>
        /// Language switching is allowed for any logged-in role, because Status is the lowest role
        /// and it sets ControlLevel.
        /// </summary>
        public RelayCommand<int> LanguageCommand
        {
            get
            {
                return _languageCommand
                    ?? (_languageCommand = new RelayCommand<int>(
                                          par => Language = par,
                                          par => ControlLevel));
            }
        }

        #endregion LanguageCommand

        #region HelpCommand

        private RelayCommand _helpCommand;
        
        /// <summary>
        /// Opens the main help file at the main window's position offset by 20, in an 800 by 600
        /// window.
        /// </summary>
        public RelayCommand HelpCommand
        {
            get
            {
                return _helpCommand
                    ?? (_helpCommand = new RelayCommand(
                                          () =>
                                              {
                                                  var win = Application.Current.MainWindow;
                                                  win.ShowHelp(Path.Combine(AppPath, Languages[Language].HelpFiles), Convert.ToInt32(win.Left) + 20, Convert.ToInt32(win.Top) + 20, 800, 600);
                                              }));
            }
        }

        #endregion HelpCommand

        #region HelpUserManagerCommand

        private RelayCommand<Window> _helpUserManagerCommand;
        /// <summary>
        /// Uses the window that raised the command as the anchor, so the user manager's help opens
        /// beside that window rather than beside the main window.
        /// </summary>
        public RelayCommand<Window> HelpUserManagerCommand
        {
            get
            {
                return _helpUserManagerCommand
                    ?? (_helpUserManagerCommand = new RelayCommand<Window>(
                                          par => par.ShowHelp(Path.Combine(AppPath, Languages[Language].HelpUserManagerFiles), Convert.ToInt32(par.Left) + 20, Convert.ToInt32(par.Top) + 20, 800, 600)));
            }
        }

        #endregion HelpUserManageCommand

        #region HelpPropertiesCommand

        private RelayCommand _helpPropertiesCommand;
        
        public RelayCommand HelpPropertiesCommand
        {
            get
            {
                return _helpPropertiesCommand
                    ?? (_helpPropertiesCommand = new RelayCommand(
                                          () =>
                                              {
                                                  // Treats the last entry of
                                                  // Application.Current.Windows as the open dialog,
                                                  // and opens a named topic inside the compiled help
                                                  // file using the "::/" topic path form.
                                                  var win = Application.Current.Windows[Application.Current.Windows.Count - 1];
                                                  win.ShowHelp(Path.Combine(AppPath, Languages[Language].HelpFiles) + @"::/La_boite_de_dialogue_Proprietes_de_la_sentinelle.htm", Convert.ToInt32(win.Left) + 20, Convert.ToInt32(win.Top) + 20, 800, 600);
                                              }));
            }
        }

        #endregion HelpPropertiesCommand

        #region HelpTracingCommand

        private RelayCommand _helpTracingCommand;
        public RelayCommand HelpTracingCommand
        {
            get
            {
                return _helpTracingCommand
                    ?? (_helpTracingCommand = new RelayCommand(
                                          () =>
                                          {
                                              var win = Application.Current.Windows[Application.Current.Windows.Count - 1];
                                              win.ShowHelp(Path.Combine(AppPath, Languages[Language].HelpFiles) + @"::/Tracing.htm", Convert.ToInt32(win.Left) + 20, Convert.ToInt32(win.Top) + 20, 800, 600);
                                          }));
            }
        }

        #endregion HelpTracingCommand

        #region HelpOptionsCommand

        private RelayCommand _helpOptionsCommand;
        public RelayCommand HelpOptionsCommand
        {
            get
            {
                return _helpOptionsCommand
                    ?? (_helpOptionsCommand = new RelayCommand(
                                          () =>
                                              {
                                                  var win = Application.Current.Windows[Application.Current.Windows.Count - 1];
                                                  win.ShowHelp(Path.Combine(AppPath, Languages[Language].HelpFiles) + @"::/La_boite_de_dialogue_Options.htm", Convert.ToInt32(win.Left) + 20, Convert.ToInt32(win.Top) + 20, 800, 600);
                                              }));
            }
        }

        #endregion HelpOptionsCommand

        #region HelpPluginCommand

        private RelayCommand<string> _helpPluginCommand;
        
        public RelayCommand<string> HelpPluginCommand
        {
            get
            {
                return _helpPluginCommand
                    ?? (_helpPluginCommand = new RelayCommand<string>(
                                          par =>
                                              {
                                                  var win = Application.Current.Windows[Application.Current.Windows.Count - 1];
                                                  // The parameter names the topic page: a parameter
                                                  // "x" opens "x.htm" inside the plug-in help file.
                                                  win.ShowHelp(Path.Combine(AppPath, Languages[Language].HelpPluginFiles) + string.Format(@"::/{0}.htm", par), Convert.ToInt32(win.Left) + 20, Convert.ToInt32(win.Top) + 20, 800, 600);
                                              }));
            }
        }

        #endregion HelpPluginCommand

        #region AboutCommand

        private RelayCommand _aboutCommand;
        
        public RelayCommand AboutCommand
        {
            get
            {
                return _aboutCommand
                    ?? (_aboutCommand = new RelayCommand(() =>
                                                             {
                                                                 // Creating the about view model is all this command
                                                                 // does. A pool thread then polls model.DataReady
                                                                 // every 50 ms and ends once it is true; nothing else
                                                                 // uses the result here.
                                                                 var model = new FenritorAboutViewModel(this);
                                                                 ThreadPool.QueueUserWorkItem(action =>
                                                                 {
                                                                     while (!model.DataReady)
                                                                                 Thread.Sleep(50);
                                                                 });
                                                             }));
            }
        }

        #endregion AboutCommand

        #region StartQueryManagerCommand

        private RelayCommand _startQueryManagerCommand;
        public RelayCommand StartQueryManagerCommand
        {
            get
            {
                // Enabled only when the query manager executable exists next to this application.
                return _startQueryManagerCommand
                    ?? (_startQueryManagerCommand = new RelayCommand(
                                          ExecuteQueryManager,
                                          () => QueryManagerVisible == Visibility.Visible));
            }
        }

        #endregion QueryManagerCommand

        #region StartMapperCommand

        private RelayCommand _startMapperCommand;
        public RelayCommand StartMapperCommand
        {
            get
            {
                return _startMapperCommand
                    ?? (_startMapperCommand = new RelayCommand(
                                          () =>
                                              {
                                                  // A full map path is passed, in quotes, only when
                                                  // exactly one sentinel with a map is selected and
                                                  // the service runs on this machine. Otherwise the
                                                  // mapper starts without a file.
                                                  if (CountSelection == 1 && !string.IsNullOrEmpty(Map) && ServiceHostName == Environment.MachineName)
                                                      System.Diagnostics.Process.Start(MapperPath, string.Format("\"{0}\"", _sentinelInfo.MapFullPath));
                                                  else
                                                      System.Diagnostics.Process.Start(MapperPath);
                                              },
                                          () => MapperVisible == Visibility.Visible));
            }
        }

        #endregion MapperCommand

        #region UserManagerCommand

        private RelayCommand _startUserManagerCommand;
        public RelayCommand StartUserManagerCommand
        {
            get
            {
                // Only administrators can use it; StarUserManager still asks for an administrator
                // password before opening the window.
                return _startUserManagerCommand
                    ?? (_startUserManagerCommand = new RelayCommand(
                                          StarUserManager,
                                          () => AdministrateLevel));
            }
        }

        #endregion UserManagerCommand

    #endregion

    #region Service Callback Methods

        /// <summary>
        /// Runs on the UI dispatcher. It shows a message box that closes itself after 5 seconds,
        /// then asks the application to exit with ExitAppMessage(false).
        /// </summary>
        private static void ServiceStopped()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                MessageBoxEx.Show(new MessageBoxExInfo {Owner = Application.Current.MainWindow, Text = Resources.ServiceStoppedText, Title = Resources.ManagerText,
                    SecondsLeft = 5, Buttons = new List<MessageBoxExButton> {new MessageBoxExButton("OK", Resources.OkText)}, Icon = MessageBoxExIcons.Information});
                Messenger.Default.Send(new ExitAppMessage(false));
            }));
        }

        /// <summary>
        /// Returns early, without dispatching, when the jobs tab is not visible for a single
        /// selection. On the dispatcher it also ignores lists for sentinels that are not selected,
        /// so only the displayed sentinel's jobs fill Jobs.
        /// </summary>
        private void OnNewJobList(string id, string jobList)
        {
            if (!ShowInfo || CurTab != 1 || CountSelection != 1)
                return;
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                for (var i = 0; i < Sentinels.Count; i++)
                    if (Sentinels[i].Id == id)
                    {
                        if (!Sentinels[i].IsSelected) return;
                        Jobs.Clear();
                        // One job per line separated by '\n', with tab-separated fields. For
                        // example, "a\tC:\j\t12\tz" becomes JobItem("a", "C:\j", KbText formatted
                        // with "12", "z"). Lines with fewer than 4 fields are skipped.
                        if (!string.IsNullOrEmpty(jobList))
                            foreach (var job in jobList.Split('\n'))
                            {
                                var parts = job.Split('\t');
                                if (parts.Length >= 4)
                                    Jobs.Add(new JobItem(parts[0], parts[1], string.Format(Resources.KbText, parts[2]), parts[3]));
                            }
                        RaisePropertyChanged("JobsCount");
                        // After a job deletion, the view is asked to select the row at the deleted
                        // job's old index, and the marker is then cleared whether or not a
                        // deletion was pending.
                        if (_selectedJobIndex >= 0)
                        {
                            Messenger.Default.Send(new SelectJobItemMessage(_selectedJobIndex));
                        }
                        _selectedJobIndex = -1;
                        return;
                    }
            }));
        }

        /// <summary>
        /// Updates the local enabled flag. ActivateCommand is re-evaluated because its
        /// HasEnabledSelection check depends on this flag.
        /// </summary>
        private void SentinelEnable(string id, bool bEnable)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                                                                     {
                                                                         for (var i = 0; i < Sentinels.Count; i++)
                                                                             if (Sentinels[i].Id == id)
                                                                             {
                                                                                 Sentinels[i].IsEnabled = bEnable;
                                                                                 ActivateCommand.RaiseCanExecuteChanged();
                                                                                 return;
                                                                             }
                                                                     }));
        }

        /// <summary>
        /// Drops stale updates. A change is applied only if its time is later than the stored one,
        /// or equal with higher processed or error counts. For example, with a stored count of 3,
        /// an update with the same time and count 2 is ignored.
        /// </summary>
        private void SentinelStateChanged(string id, DateTime time, int state, int processed, int fail)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                                                                     {
                                                                         var sentinel = Sentinels.FirstOrDefault(
                                                                             s => string.CompareOrdinal(s.Id, id) == 0);
                                                                         if (sentinel != null)
                                                                         {
                                                                             if (time > sentinel.LastTime ||
                                                                                 time == sentinel.LastTime &&
                                                                                 (sentinel.Processed < processed ||
                                                                                  sentinel.Errors < fail))
                                                                             {
                                                                                 sentinel.LastTime = time;
                                                                                 sentinel.State =
                                                                                     SentinelItem.ToState((int) (state & 0x1f));
                                                                                 sentinel.ErrorState = (state & (1 << 5)) != 0;
                                                                                 sentinel.Processed = processed;
                                                                                 sentinel.Errors = fail;
                                                                             }
                                                                         }
                                                                     }));
        }

        /// <summary>
        /// The server signals that a sentinel's settings changed. Its info is fetched again only if
        /// it is the one sentinel being shown.
        /// </summary>
        private void SentinelRefresh(string id)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                                                                     {
                                                                         if (CountSelection == 1)
                                                                         {
                                                                             var sentinel =
                                                                                 Sentinels.FirstOrDefault(
                                                                                     s => s.IsSelected && s.Id == id);
                                                                             if (sentinel != null)
                                                                                 Client.GetSentinelInfoAsync(id, Language);
                                                                         }
                                                                     }));
        }

        /// <summary>
        /// Saves the current selection as ids before reloading groups and sentinels, because
        /// GetSentinelListCompleted clears the list, and RestoreSelection then reselects by id.
        /// </summary>
        private void SentinelListChanged()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                                                                     {
                                                                         _selItems =
                                                                             Sentinels.Where(t => t.IsSelected).
                                                                                 Select(t => t.Id).ToArray();
                                                                         Client.GetGroupListAsync();
                                                                         Client.GetSentinelListAsync();
                                                                     }));
        }

    #endregion Service Callback Methods

    #region Methods

        #region Connect handling

        /// <summary>
        /// Clears the previous error and disables connecting. The client is then built on the UI
        /// dispatcher after a 200 ms pause on a pool thread, so this handler returns before the
        /// connection starts.
        /// </summary>
        private void RunConnect()
        {
            ConnectedError = string.Empty;
            ConnectActive = false;
            ThreadPool.QueueUserWorkItem(state =>
                                             {
                                                 Thread.Sleep(200);
                                                 DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                                                 {
                                                     // Raises the XML reader quotas and TCP buffer limits
                                                     // to int.MaxValue, so large replies such as job and
                                                     // log lists or plug-in settings are not rejected for
                                                     // size.
                                                     var readerQuotas = new XmlDictionaryReaderQuotas
                                                     {
                                                         MaxBytesPerRead = int.MaxValue,
                                                         MaxArrayLength = int.MaxValue,
                                                         MaxDepth = int.MaxValue,
                                                         MaxNameTableCharCount = int.MaxValue,
                                                         MaxStringContentLength = int.MaxValue
                                                     };
                                                     var msgEncElement = new BinaryMessageEncodingBindingElement
                                                     {
                                                         ReaderQuotas = readerQuotas
                                                     };
                                                     var  transportElement = new TcpTransportBindingElement
                                                     {
                                                         MaxBufferPoolSize = Int32.MaxValue,
                                                         MaxBufferSize = int.MaxValue,
                                                         MaxReceivedMessageSize = Int32.MaxValue
                                                     };

                                                     var customBinding = new CustomBinding(msgEncElement, transportElement);
                                                     // The endpoint uses the trimmed server name with the
                                                     // fixed port 4504 and the RemoteManager path.
                                                     // IsValidUri checks this same format before the
                                                     // button is enabled.
                                                     Client = new RemoteManagerClient(new InstanceContext(_serviceCallback), customBinding,
                                                        new EndpointAddress(string.Format("net.tcp://{0}:4504/RemoteManager/", Server.Trim())));
                                                     Client.ConnectCompleted += ConnectCompleted;
                                                     Client.ConnectAsync(User.Trim(), Password.Trim());
                                                 }));
                                             });
        }

        private bool CanRunConnect()
        {
            // Requires a user name, a server name that forms a well-formed URI, no attempt in
            // progress, and fewer than 3 failed logins.
            return !string.IsNullOrWhiteSpace(User) && !string.IsNullOrWhiteSpace(Server) && IsValidUri(Server) && ConnectActive && FailLoginCount < 3;
        }

        /// <summary>
        /// Handles both the first login and the silent reconnect started by
        /// ChannelFactoryOnFaulted. In both cases it attaches the handlers to the current Client
        /// and sends the first requests.
        /// </summary>
        private void ConnectCompleted(object sender, ConnectCompletedEventArgs e)
        {
            ConnectActive = true;
            ConnectCommand.RaiseCanExecuteChanged();
            // A transport error only shows a message in the login box. When SkipLogin is set there
            // is no login box, so the application reports the error and shuts down with exit code
            // -1.
            if (e.Error != null)
            {
                ConnectedError = Resources.UnableConnectText;
                if (Settings.Default.SkipLogin)
                {
                    MessageBox.Show(Resources.UnableConnectText, Resources.ConError, MessageBoxButton.OK, MessageBoxImage.Error);
                    Application.Current.Shutdown(-1);
                }
                return;
            }
            // The language stored on the server for this user is applied before the login result
            // is checked.
            Language = e.Result.Language;
            Id = e.Result.Index;
            // Index 0 means the credentials were rejected. After the third rejection, a 1-second
            // timer counts _timeBeforeExit down from 5 and, when it reaches 0, sends
            // ConnectedMessage(false).
            if (Id == 0)
            {
                ConnectedError = Resources.UnableLoginText;
                FailLoginCount++;
                if (Settings.Default.SkipLogin)
                {
                    MessageBox.Show(Resources.UnableConnectText, Resources.ConError, MessageBoxButton.OK, MessageBoxImage.Error);
                    Application.Current.Shutdown(-1);
                }
                if (FailLoginCount < 3)
                    return;
                var timer = new System.Timers.Timer(1000) { AutoReset = true, Enabled = true };
                timer.Elapsed += (s, args) =>
                                     {
                                         _timeBeforeExit--;
                                         RaisePropertyChanged("LoginExitText");
                                         if (_timeBeforeExit == 0)
                                             Messenger.Default.Send(new ConnectedMessage(false));
                                     };
                return;
            }
            ((ICommunicationObject)Client).Faulted += ChannelFactoryOnFaulted;
            SetUserLevel(e.Result.Level);
            Settings.Default.LastUser = User.Trim();
            Settings.Default.SavePassword = SavePassword;
            // The reconnect password is always stored encrypted, because ChannelFactoryOnFaulted
            // needs it. LastPassword holds the real password only when SavePassword is on;
            // otherwise it holds the encrypted empty string. Password is then cleared from the
            // field.
            Settings.Default.ReconnectPassword = SecureIt.EncryptString(SecureIt.ToSecureString(Password));
            if (!SavePassword)
                Password = string.Empty;
            Settings.Default.LastPassword = SecureIt.EncryptString(SecureIt.ToSecureString(Password));
            Password = string.Empty;
            Settings.Default.LastServer = Server.Trim();
            Settings.Default.Save();
            // Each completion handler is attached before its first request, so the reply is
            // handled. The host name decides IsTheSameMachine.
            Client.GetHostNameCompleted +=
                (s, arg) =>
                    {
                        if (arg.Error == null)
                            ServiceHostName = arg.Result;
                    };
            Client.GetHostNameAsync();
            Client.GetGroupListCompleted += GetGroupListCompleted;
            Client.GetGroupListAsync();
            Client.GetSentinelListCompleted += GetSentinelListCompleted;
            Client.GetSentinelListAsync();
            Client.GetSentinelInfoCompleted += GetSentinelInfoCompleted;
            Client.DuplicateSentinelCompleted +=
                (s, arg) =>
                    {
                        // The result "_" means the server refused to add a sentinel, and a message
                        // is shown. Any other non-empty result is the new id, which is selected
                        // once the server's list change reloads the sentinels.
                        if (arg.Error == null && !string.IsNullOrEmpty(arg.Result))
                        {
                            if (arg.Result == "_")
                            {
                                DispatcherHelper.UIDispatcher.BeginInvoke(
                                    new Action(
                                        () =>
                                        MessageBoxEx.Show(new MessageBoxExInfo
                                                              {
                                                                  Owner = Application.Current.MainWindow,
                                                                  Text = Resources.AddNotAllowedText,
                                                                  Title = Resources.DuplicateText,
                                                                  Buttons = new List<MessageBoxExButton>
                                                                                {new MessageBoxExButton("OK", Resources.OkText)},
                                                                  Icon = MessageBoxExIcons.Information
                                                              })));
                                return;
                            }
                            _needSelect = new ScrollToName(arg.Result, FilterName);
                        }
                    };
            Client.NewSentinelCompleted +=
                (s, arg) =>
                    {
                        if (arg.Error == null && !string.IsNullOrEmpty(arg.Result))
                        {
                            if (arg.Result == "_")
                            {
                                DispatcherHelper.UIDispatcher.BeginInvoke(
                                    new Action(
                                        () =>
                                        MessageBoxEx.Show(new MessageBoxExInfo
                                                              {
                                                                  Owner = Application.Current.MainWindow,
                                                                  Text = Resources.AddNotAllowedText,
                                                                  Title = Resources.CreateNewText,
                                                                  Buttons = new List<MessageBoxExButton>
                                                                                {new MessageBoxExButton("OK", Resources.OkText)},
                                                                  Icon = MessageBoxExIcons.Information
                                                              })));
                                return;
                            }
                            _needSelect = new ScrollToName(arg.Result, FilterName);
                        }
                    };
            Client.EditSentinelCompleted +=
                (s, arg) =>
                    {
                        // After an edit, the sentinel is reselected by its returned id, since a
                        // rename changes its group or name.
                        if (arg.Error == null && !string.IsNullOrEmpty(arg.Result))
                            _needSelect = new ScrollToName(arg.Result, FilterName);
                    };
            Client.GetInputPluginsCompleted += GetInputPluginsCompleted;
            Client.GetInputPluginsAsync(Language);
            Client.GetProcessPluginsCompleted += GetProcessPluginsCompleted;
            Client.GetProcessPluginsAsync(Language);
            Client.GetOutputPluginsCompleted += GetOutputPluginsCompleted;
            Client.GetOutputPluginsAsync(Language);
            Client.GetReportPluginsCompleted += GetReportPluginsCompleted;
            Client.GetReportPluginsAsync(Language);
            Client.GetLogsListCompleted += ClientOnGetLogsListCompleted;
            Client.DeleteLogCompleted += ClientOnDeleteLogCompleted;
            // Keeps the session active with a ping every 570 seconds. A new timer is created on
            // each successful login, including reconnects.
            _pingTimer = new Timer(state => Client.PingAsync(), null, TimeSpan.FromSeconds(570), TimeSpan.FromSeconds(570));
            // Tells the view that login succeeded, so it can leave the login screen.
            Messenger.Default.Send(new ConnectedMessage(true));
        }

        /// <summary>
        /// On success, sends SetLogMessage(null) so the view clears the displayed log.
        /// </summary>
        private void ClientOnDeleteLogCompleted(object sender, DeleteLogCompletedEventArgs e)
        {
            if(e.Error == null)
                Messenger.Default.Send(new SetLogMessage(null));
        }

        /// <summary>
        /// Wraps each report plug-in with its index in the server's list, so the properties dialog
        /// can tick and order them. The output and process handlers below do the same.
        /// </summary>
        private void GetReportPluginsCompleted(object sender, GetReportPluginsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                _allReportPlugins = new SelectablePlugin[e.Result.Length];
                for (var i = 0; i < e.Result.Length; i++)
                    _allReportPlugins[i] = new SelectablePlugin(e.Result[i], i);
            }
        }

        private void GetOutputPluginsCompleted(object sender, GetOutputPluginsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                _allOutputPlugins = new SelectablePlugin[e.Result.Length];
                for (var i = 0; i < e.Result.Length; i++)
                    _allOutputPlugins[i] = new SelectablePlugin(e.Result[i], i);
            }
        }

        private void GetProcessPluginsCompleted(object sender, GetProcessPluginsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                _allProcessPlugins = new SelectablePlugin[e.Result.Length];
                for (var i = 0; i < e.Result.Length; i++)
                    _allProcessPlugins[i] = new SelectablePlugin(e.Result[i], i);
            }
        }

        /// <summary>
        /// Input plug-ins are kept as plain PluginInfo items, because a sentinel has at most one
        /// input module.
        /// </summary>
        private void GetInputPluginsCompleted(object sender, GetInputPluginsCompletedEventArgs e)
        {
            if (e.Error == null)
                _allInputPlugins = e.Result.ToArray();
        }

        /// <summary>
        /// Stores the reply, raises each derived info property, then rebuilds the plug-in button
        /// menu and the list context menu from the new info.
        /// </summary>
        private void GetSentinelInfoCompleted(object sender, GetSentinelInfoCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                _sentinelInfo = e.Result;
                RaisePropertyChanged("Comments");
                RaisePropertyChanged("Map");
                RaisePropertyChanged("ValidMap");
                RaisePropertyChanged("VisibleMap");
                RaisePropertyChanged("SentinelPriorityLevel");
                RaisePropertyChanged("Input");
                RaisePropertyChanged("ValidInputPlugin");
                RaisePropertyChanged("Process");
                RaisePropertyChanged("Output");
                RaisePropertyChanged("Report");
                RaisePropertyChanged("StopOnError");
                RaisePropertyChanged("JobErrorsPath");
                RaisePropertyChanged("ValidPlugins");
                RaisePropertyChanged("Title3");

                _buttonMenu.Clear();
                if (!string.IsNullOrEmpty(_sentinelInfo.InputModule))
                    _buttonMenu.Add(new MenuItem
                                        {
                                            Header = string.Format("{0} : {1}", Resources.InputText, _sentinelInfo.Input),
                                            Command = ButtonMenuCommand,
                                            CommandParameter = string.Format("{0};1", _sentinelInfo.InputModule)
                                        });
                // Pairs each comma-separated display name with the module at the same position in
                // the semicolon-separated module list; Zip stops at the shorter list. For example,
                // Process "A,B" with modules "m1;m2" gives "Process : A" with parameter "m1;4" and
                // "Process : B" with parameter "m2;4". The role codes are 1 input, 4 process, 2
                // output and 8 report.
                _sentinelInfo.Process.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries)
                    .Zip(_sentinelInfo.ProcessModules.Split(new[] {';'}), (f, s) => new MenuItem
                                                                                    {
                                                                                        Header =
                                                                                            string.Format(
                                                                                                "{0} : {1}", Resources.ProcessText, f),
                                                                                        Command = ButtonMenuCommand,
                                                                                        CommandParameter = string.Format("{0};4", s)
                                                                                    }).ToList().ForEach(u => _buttonMenu.Add(u));
                _sentinelInfo.Output.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries)
                    .Zip(_sentinelInfo.OutputModules.Split(new[] {';'}), (f, s) => new MenuItem
                                                                                       {
                                                                                           Header =
                                                                                               string.Format("{0} : {1}",
                                                                                                             Resources.OutputText, f),
                                                                                           Command = ButtonMenuCommand,
                                                                                           CommandParameter = string.Format("{0};2", s)
                                                                                       }).ToList().ForEach(u => _buttonMenu.Add(u));
                _sentinelInfo.Report.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries)
                    .Zip(_sentinelInfo.ReportModules.Split(new[] {';'}), (f, s) => new MenuItem
                                                                                       {
                                                                                           Header =
                                                                                               string.Format("{0} : {1}",
                                                                                                             Resources.ReportText, f),
                                                                                           Command = ButtonMenuCommand,
                                                                                           CommandParameter = string.Format("{0};8", s)
                                                                                       }).ToList().ForEach(u => _buttonMenu.Add(u));
                RaisePropertyChanged("CountButtonMenu");

                // Rebuilt each time with duplicate, delete and properties entries. When there are
                // plug-in items, a separator follows, then copies of them.
                _contextMenu.Clear();
                _contextMenu.Add(new MenuItem
                                {
                                    Header = Resources.DuplicateText,
                                    Command = DuplicateCommand
                                });
                _contextMenu.Add(new MenuItem
                                {
                                    Header = Resources.DeleteText,
                                    Command = DeleteCommand
                                });
                _contextMenu.Add(new Separator());
                _contextMenu.Add(new MenuItem
                                {
                                    Header = Resources.Properties1Text,
                                    Command = PropertiesSentinelCommand
                                });
                if (_buttonMenu.Count > 0)
                {
                    _contextMenu.Add(new Separator());
                    // New MenuItem copies are created because a WPF element can only have one
                    // logical parent, so the button menu's items cannot also be placed in the
                    // context menu.
                    foreach (var item in _buttonMenu)
                        _contextMenu.Add(new MenuItem
                                        {
                                            Header = item.Header,
                                            Command = item.Command,
                                            CommandParameter = item.CommandParameter
                                        });
                }

            }
            // Cleared even when the reply carries an error, so a failed request does not block the
            // properties dialog permanently.
            _getSentinelInfoActive = false;
        }

        /// <summary>
        /// Rebuilds the filter choices and the group menu from the group names, in server order.
        /// Group i gets Filter value i and sits at index i+1 behind the all-groups entry.
        /// </summary>
        private void GetGroupListCompleted(object sender, GetGroupListCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                var filters = new List<FilterItem> {new FilterItem(-1, Resources.AllGroupsText)};
                _menuGroups.Clear();
                for (var i = 0; i < e.Result.Length; i++)
                {
                    filters.Add(new FilterItem(i, e.Result[i]));
                    _menuGroups.Add(new MenuItem
                                        {
                                            Header = e.Result[i],
                                            Command = FilterCommand,
                                            CommandParameter = i,
                                            IsChecked = Filter == i
                                        });
                }
                Filters = filters.ToArray();
            }
        }

    #endregion Connect handling

    #region Sentinel handling

        /// <summary>
        /// Rebuilds the visible list from the full server list, keeping only the current group
        /// unless the filter is -1, then restores the selection.
        /// </summary>
        private void GetSentinelListCompleted(object sender, GetSentinelListCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // A pending target in another group first moves the filter to that group. This
                // happens when the target has no name (after a delete) or when a result with a
                // matching group and name exists.
                if (_needSelect != null && !string.IsNullOrEmpty(_needSelect.Group))
                {
                    if (string.IsNullOrEmpty(_needSelect.Name) ||
                        e.Result.Select(s => s.Id.Split('_')).Any(strs => strs[0] == _needSelect.Group && strs[1] == _needSelect.Name))
                        foreach (var filter in Filters)
                            if (filter.Name == _needSelect.Group)
                            {
                                // Sets the backing field and raises the change directly instead of
                                // using the Filter setter, because the setter would request the
                                // list again while this reply is being handled.
                                _filter = filter.Filter;
                                RaisePropertyChanged("Filter");
                                break;
                            }
                }
                _sentinels.Clear();
                for (var i = 0; i < e.Result.Length; i++)
                {
                    // Ids have the form "group_name": "G1_Scan" gives group "G1" and name "Scan".
                    // The code relies on the separator being present, since it reads str[1].
                    var str = e.Result[i].Id.Split('_');
                    // Filter value i corresponds to Filters[i + 1], because index 0 is the
                    // all-groups entry.
                    if (Filter < 0 || Filters[Filter + 1].Name == str[0])
                        _sentinels.Add(new SentinelItem
                            {
                                Id = e.Result[i].Id,
                                Group = str[0],
                                Name = str[1],
                                State = SentinelItem.ToState((int) (e.Result[i].State & 0x1f)),
                                ErrorState = (e.Result[i].State & (1 << 5)) != 0,
                                IsEnabled = e.Result[i].Enable,
                                Processed = e.Result[i].Processed,
                                Errors = e.Result[i].Errors,
                                PriorityLevel = e.Result[i].PriorityLevel
                            });
                }
                RestoreSelection();
            }
        }

        /// <summary>
        /// Forwards each log line to the view through the messenger, without touching the view
        /// model's state.
        /// </summary>
        private void OnSentinelLogChanged(string message)
        {
            Messenger.Default.Send(new AddLogItemMessage(message));
        }

        /// <summary>
        /// Joins the returned log lines with the platform newline and sends them as the whole log
        /// text.
        /// </summary>
        private void ClientOnGetLogsListCompleted(object sender, GetLogsListCompletedEventArgs getLogsListCompletedEventArgs)
        {
            if(getLogsListCompletedEventArgs.Error == null)
            {
                var log = string.Join(Environment.NewLine, getLogsListCompletedEventArgs.Result);
                Messenger.Default.Send(new SetLogMessage(log));
            }
        }

        /// <summary>
        /// Display notification.
        /// </summary>
        /// <param name="titleId">Resources id for the title of notification window.</param>
        /// <param name="messageId">Resources id for the message to be displayed.</param>
        /// <param name="notificationType">Type of the notification window.</param>
        /// <param name="args">Some additional arguments</param>
        private void OnSendNotification(string titleId, string messageId, NotificationType notificationType, params object[] args)
        {
            // Information and success notifications are not shown. Other types appear as a message
            // box with the information icon.
            switch (notificationType)
            {
                case NotificationType.Information:
                case NotificationType.Success:
                    break;
                default:
                    // The title and message ids are looked up in the current UI culture's
                    // resources, and the raw id is used when no resource has that name. The
                    // message is then formatted with args, so its placeholders must match them.
                    var info = new MessageBoxExInfo
                    {
                        Title = Resources.ResourceManager.GetString(titleId, Thread.CurrentThread.CurrentUICulture) ?? titleId,
                        Owner = Application.Current.MainWindow,
                        Buttons = new List<MessageBoxExButton> {new MessageBoxExButton("OK", Resources.OkText, true)},
                        Icon = MessageBoxExIcons.Information
                    };
                    var template = Resources.ResourceManager.GetString(messageId, Thread.CurrentThread.CurrentUICulture) ?? messageId;
                    info.Text = string.Format(template, args);
                    MessageBoxEx.Show(info);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the client on the UI dispatcher from the last saved server and user and the
        /// stored reconnect password, then logs in again through ConnectCompleted, which attaches
        /// the handlers to the new client.
        /// </summary>
        private void ChannelFactoryOnFaulted(object sender, EventArgs eventArgs)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                var msgEncElement = new BinaryMessageEncodingBindingElement();
                var transportElement = new TcpTransportBindingElement
                {
                    MaxBufferPoolSize = Int32.MaxValue,
                    MaxBufferSize = int.MaxValue,
                    MaxReceivedMessageSize = Int32.MaxValue
                };

                var customBinding = new CustomBinding(msgEncElement, transportElement);
                Client = new RemoteManagerClient(new InstanceContext(_serviceCallback), customBinding,
                   new EndpointAddress(string.Format("net.tcp://{0}:4504/RemoteManager/", Settings.Default.LastServer)));
                Client.ConnectCompleted += ConnectCompleted;
                Client.ConnectAsync(Settings.Default.LastUser, SecureIt.ToInsecureString(SecureIt.DecryptString(Settings.Default.ReconnectPassword)));
            }));
        }

        /// <summary>
        /// A pending target takes priority: a named target is selected and a ScrollToName message
        /// is sent. Otherwise the ids saved in _selItems are reselected. The target is consumed
        /// either way.
        /// </summary>
        private void RestoreSelection()
        {
            if (_needSelect != null)
            {
                if (!string.IsNullOrEmpty(_needSelect.Name))
                {
                    // Matches by name only within the list just built, which already holds only
                    // the current group.
                    var sentinel = _sentinels.FirstOrDefault(s => s.Name == _needSelect.Name);
                    if (sentinel != null)
                    {
                        sentinel.IsSelected = true;
                        Messenger.Default.Send(_needSelect);
                    }
                }
                _needSelect = null;
            }
            else
                foreach (var id in _selItems)
                    foreach (var item in _sentinels)
                        if (item.Id == id)
                        {
                            item.IsSelected = true;
                            break;
                        }
        }

    #endregion Sentinel handling

    #region InfoPart handling

        /// <summary>
        /// Applies the selection and tab to the service side. With no single selection, or a hidden
        /// pane, both listeners are registered with an empty sentinel id and the log is cleared.
        /// For a single visible selection, only the current tab's listener is registered for that
        /// sentinel. In both single-selection cases the info is fetched.
        /// </summary>
        private void UpdateInfoPart()
        {
            RaisePropertyChanged("CountSelection");
            if (CountSelection != 1 || !ShowInfo)
            {
                Client.RegisterJobListenerAsync(Id, string.Empty);
                Client.RegisterLogListenerAsync(Id, string.Empty);
                Messenger.Default.Send(new SetLogMessage(null));
                // The context menu only exists for a single selection. A single selection with the
                // pane hidden still fetches info, so the context menu and plug-in buttons get
                // rebuilt.
                if (CountSelection != 1)
                    ListContextMenu.Clear();
                else
                {
                    var sentinel = Sentinels.FirstOrDefault(s => s.IsSelected);
                    if (sentinel != null)
                    {
                        _getSentinelInfoActive = true;
                        Client.GetSentinelInfoAsync(sentinel.Id, Language);
                        EnableCheck = sentinel.IsEnabled;
                    }
                }
            }
            else
                foreach (var item in Sentinels)
                    if (item.IsSelected)
                    {
                        switch (CurTab)
                        {
                            case 0: //Both
                                Client.RegisterLogListenerAsync(Id, string.Empty);
                                Client.RegisterJobListenerAsync(Id, string.Empty);
                                break;
                            // Clears the job list and its count before registering, so jobs of the
                            // previous sentinel are not shown until RefreshJobsAsync delivers the
                            // new list through OnNewJobList.
                            case 1: //Jobs
                                Client.RegisterLogListenerAsync(Id, string.Empty);
                                Jobs.Clear();
                                RaisePropertyChanged("JobsCount");
                                Client.RegisterJobListenerAsync(Id, item.Id);
                                Client.RefreshJobsAsync(item.Id);
                                break;
                            // The log tab clears the current log text, registers for live lines,
                            // and requests the stored lines through GetLogsListAsync.
                            case 2:
                                Client.RegisterJobListenerAsync(Id, string.Empty);
                                Messenger.Default.Send(new SetLogMessage(null));
                                Client.RegisterLogListenerAsync(Id, item.Id);
                                Client.GetLogsListAsync(item.Id);
                                break;
                        }
                        _getSentinelInfoActive = true;
                        Client.GetSentinelInfoAsync(item.Id, Language);
                        EnableCheck = item.IsEnabled;
                        break;
                    }
        }

    #endregion InfoPart handling

    #region Command processing methods

        /// <summary>
        /// The target is the inverse of EnableCheck, and it is applied to each selected sentinel
        /// whose state differs from it. EnableCheck changes only if at least one request was sent.
        /// </summary>
        private void EnableSentinel()
        {
            var newEnable = !EnableCheck;
            var processed = false;
            foreach (var item in Sentinels)
                if (item.IsSelected && item.IsEnabled != newEnable)
                {
                    // Enabling is requested for any state except under construction, which shows
                    // an error instead. Disabling is only requested for sentinels that are not
                    // started or under construction; other selected sentinels are skipped
                    // silently.
                    if (newEnable || item.State == SentinelState.NotStarted || item.State == SentinelState.UnderConstruction)
                    {
                        if (newEnable && item.State == SentinelState.UnderConstruction)
                            MessageBoxEx.Show(new MessageBoxExInfo
                            {
                                Owner = Application.Current.MainWindow,
                                Text = Resources.EnablingNotAllowedText,
                                Title = item.Name,
                                Buttons = new List<MessageBoxExButton> { new MessageBoxExButton("OK", Resources.OkText, true) },
                                Icon = MessageBoxExIcons.Error
                            });
                        else
                        {
                            Client.EnableSentinelAsync(item.Id, newEnable);
                            processed = true;
                        }
                    }
                }
            if(processed)
                EnableCheck = newEnable;
        }

        /// <summary>
        /// Uses the clicked sentinel's current IsEnabled value as the target for the whole
        /// selection. If the clicked row was not selected, the selection is first replaced by that
        /// row alone.
        /// </summary>
        private void EnableSentinelByCheckBox(string par)
        {
            var enable = false;
            var oldSelection = false;
            var index = 0;
            for (var i = 0; i < Sentinels.Count; i++)
                if (Sentinels[i].Id == par)
                {
                    enable = Sentinels[i].IsEnabled;
                    oldSelection = Sentinels[i].IsSelected;
                    index = i;
                    break;
                }
            if (!oldSelection)
            {
                foreach (var item in Sentinels)
                    if (item.IsSelected)
                        item.IsSelected = false;
                Sentinels[index].IsSelected = true;
            }
            for (var i = 0; i < Sentinels.Count; i++)
                if (Sentinels[i].IsSelected && (i == index || Sentinels[i].IsEnabled != enable))
                {
                    // A running sentinel cannot be disabled, so its check box is set back to
                    // enabled. An under-construction sentinel cannot be enabled, so an error is
                    // shown and the box is set back to disabled. Other cases are sent to the
                    // server.
                    if (!enable && Sentinels[i].State != SentinelState.NotStarted && Sentinels[i].State != SentinelState.UnderConstruction)
                        Sentinels[i].IsEnabled = true;
                    else if (enable && Sentinels[i].State == SentinelState.UnderConstruction)
                    {
                        MessageBoxEx.Show(new MessageBoxExInfo
                        {
                            Owner = Application.Current.MainWindow,
                            Text = Resources.EnablingNotAllowedText,
                            Title = Sentinels[i].Name,
                            Buttons = new List<MessageBoxExButton> { new MessageBoxExButton("OK", Resources.OkText, true) },
                            Icon = MessageBoxExIcons.Error
                        });
                        Sentinels[i].IsEnabled = false;
                    }
                    else
                        Client.EnableSentinelAsync(Sentinels[i].Id, enable);
                }
            EnableCheck = enable;
        }

        /// <summary>
        /// Only sentinels that are not started or under construction can be deleted. An error is
        /// shown once if any selected sentinels are active, and the deletable ones are then
        /// confirmed one by one.
        /// </summary>
        private void Remove()
        {
            var items = Sentinels.Where(item => item.IsSelected).ToArray();
            var res = items.Where(item => item.State == SentinelState.NotStarted || item.State == SentinelState.UnderConstruction).ToArray();
            var all = false;
            if(items.Length>res.Length)
            {
                MessageBoxEx.Show(new MessageBoxExInfo
                {
                    Owner = Application.Current.MainWindow,
                    Text = Resources.DeleteActiveSentinelsErrorText,
                    Icon = MessageBoxExIcons.Error,
                    Title = Resources.ErrorText,
                    Buttons = new []{new MessageBoxExButton(MessageBoxExResults.OK, "_OK", true)}
                });
            }
            // After "Yes to all", each remaining sentinel is deleted without asking.
            for (var i = 0; i < res.Length; i++)
                if (all)
                    Client.DeleteSentinelAsync(res[i].Id);
                else
                {
                    var info = new MessageBoxExInfo
                    {
                        Owner = Application.Current.MainWindow,
                        Text = Resources.DeleteMessageText,
                        Icon = MessageBoxExIcons.Question
                    };
                    // Each prompt except the last offers "Yes to all". For example, with 3
                    // sentinels the titles read Delete 1/3, 2/3 and 3/3, and the last has no "Yes
                    // to all". A single sentinel gets no counter.
                    if (i + 1 < res.Length)
                    {
                        info.Title = string.Format("{0} {1}/{2} '{3}'", Resources.DeleteText, i + 1, res.Length, res[i].Id);
                        info.Buttons = new List<MessageBoxExButton>
                                        {
                                            new MessageBoxExButton("Y", Resources.YesText, true), 
                                            new MessageBoxExButton("YA", Resources.YesAllText), 
                                            new MessageBoxExButton("N", Resources.NoText), 
                                            new MessageBoxExButton("C", Resources.CancelText, false)
                                        };
                    }
                    else if (res.Length > 1)
                    {
                        info.Title = string.Format("{0} {1}/{2} '{3}'", Resources.DeleteText, i + 1, res.Length, res[i].Id);
                        info.Buttons = new List<MessageBoxExButton>
                                        {
                                            new MessageBoxExButton("Y", Resources.YesText, true), 
                                            new MessageBoxExButton("N", Resources.NoText), 
                                            new MessageBoxExButton("C", Resources.CancelText, false)
                                        };
                    }
                    else
                    {
                        info.Title = string.Format("{0} '{1}'", Resources.DeleteText, res[i].Id);
                        info.Buttons = new List<MessageBoxExButton>
                                        {
                                            new MessageBoxExButton("Y", Resources.YesText, true), 
                                            new MessageBoxExButton("N", Resources.NoText), 
                                            new MessageBoxExButton("C", Resources.CancelText, false)
                                        };
                    }
                    // "C" cancels the rest and "N" skips this sentinel. A single "Y" deletes it
                    // and sets an empty target, so the list reload keeps the current group.
                    switch (MessageBoxEx.Show(info))
                    {
                        case "C":
                            return;
                        case "Y":
                            Client.DeleteSentinelAsync(res[i].Id);
                            _needSelect = new ScrollToName(string.Empty, FilterName);
                            break;
                        case "YA":
                            Client.DeleteSentinelAsync(res[i].Id);
                            all = true;
                            break;
                    }
                }
        }

        /// <summary>
        /// Opens an empty properties dialog. When it is confirmed, the chosen plug-in modules are
        /// sent as semicolon lists and both path fields are converted with Pathing.GetUncPath.
        /// </summary>
        private void NewSentinel()
        {
            var model = new PropertiesViewModel(this);
            var dialog = new PropertiesDialog(model) { Owner = Application.Current.MainWindow };
            var res = dialog.ShowDialog();
            // Each module list is built by appending ";" plus the module, then trimming the
            // leading separator. For example, selected m1 and m2 give ";m1;m2", which becomes
            // "m1;m2", and no selection gives an empty string.
            if (res == true)
                Client.NewSentinelAsync(model.Group.Trim(), model.Name.Trim(), model.InputPlugin == null ? string.Empty : model.InputPlugin.Module,
                    model.AllProcessPlugins.Where(p => p.IsSelected).Aggregate(string.Empty, (current, p) => current + ";" + p.Item.Module).
                        TrimStart(';'),
                    model.AllOutputPlugins.Where(p => p.IsSelected).Aggregate(string.Empty, (current, p) => current + ";" + p.Item.Module).
                        TrimStart(';'),
                    model.AllReportPlugins.Where(p => p.IsSelected).Aggregate(string.Empty, (current, p) => current + ";" + p.Item.Module).
                        TrimStart(';'),
                    Pathing.GetUncPath(model.Map.Trim()), model.Comment.Trim(), model.StopIndex, model.StopOnError,
                    Convert.ToInt32(model.SentinelPriority), Pathing.GetUncPath(model.JobErrorsPath));
        }

        /// <summary>
        /// Opens the properties of the single selected sentinel, filled from _sentinelInfo. Changes
        /// are sent only if the dialog is confirmed and editing was allowed.
        /// </summary>
        internal void PropertiesSentinel(int tabIndex)
        {
            foreach (var sentinel in Sentinels)
                if (sentinel.IsSelected)
                {
                    // Does nothing while an info request is pending, because _sentinelInfo may
                    // still hold the previous sentinel's data.
                    if (_getSentinelInfoActive)
                        return;
                    // StopOnError bit 0 is the flag and bits 1–2 give the stop index. For example,
                    // 5 gives true and (5 & 6) / 2 = 2. Editing is allowed only for a manager when
                    // the sentinel is not started or under construction.
                    var model = new PropertiesViewModel(this,
                        sentinel.Group, sentinel.Name, _sentinelInfo.Map, _sentinelInfo.Comment,
                        (_sentinelInfo.StopOnError & 1) == 1, (_sentinelInfo.StopOnError & 6)/2,
                        (sentinel.State == SentinelState.NotStarted || sentinel.State == SentinelState.UnderConstruction) && ManageLevel,
                        _sentinelInfo.InputModule, _sentinelInfo.ProcessModules.Split(';'),
                        _sentinelInfo.OutputModules.Split(';'), _sentinelInfo.ReportModules.Split(';'), (PriorityLevel)_sentinelInfo.PriorityLevel, 
                        _sentinelInfo.JobErrorsPath);
                    if (tabIndex >= 0)
                        model.CurTab = tabIndex;
                    var dialog = new PropertiesDialog(model) { Owner = Application.Current.MainWindow };
                    var res = dialog.ShowDialog();
                    if (res == true)
                    {
                        // ReSharper disable once AccessToDisposedClosure
                        if (!model.AllowEdit)
                            return;
                        // Sends the same fields as NewSentinel, preceded by model.EditGroup and
                        // model.EditName.
                        Client.EditSentinelAsync(model.EditGroup, model.EditName, model.Group.Trim(), model.Name.Trim(),
                            model.InputPlugin == null ? string.Empty : model.InputPlugin.Module,
                            model.AllProcessPlugins.Where(p => p.IsSelected).
                                Aggregate(string.Empty, (current, p) => current + ";" + p.Item.Module).TrimStart(';'),
                            model.AllOutputPlugins.Where(p => p.IsSelected).
                                Aggregate(string.Empty, (current, p) => current + ";" + p.Item.Module).TrimStart(';'),
                            model.AllReportPlugins.Where(p => p.IsSelected).
                                Aggregate(string.Empty, (current, p) => current + ";" + p.Item.Module).TrimStart(';'),
                            Pathing.GetUncPath(model.Map.Trim()), model.Comment.Trim(), model.StopIndex, model.StopOnError,
                            Convert.ToInt32(model.SentinelPriority), Pathing.GetUncPath(model.JobErrorsPath));
                    }
                    break;
                }
        }

        /// <summary>
        /// Splits the "module;role" parameter, so "m1;4" gives module m1 and role 4. It opens that
        /// plug-in's settings for the first selected sentinel; editing is allowed only when that
        /// sentinel is not started or under construction.
        /// </summary>
        private void ButtonMenuProcessing(string module)
        {
            var parts = module.Split(';');
            foreach (var sentinel in Sentinels)
                if (sentinel.IsSelected)
                {
                    RunPluginSettings(parts[0], sentinel.Id, int.Parse(parts[1]),
                        sentinel.State == SentinelState.NotStarted || sentinel.State == SentinelState.UnderConstruction);
                    break;
                }
        }

        /// <summary>
        /// Chooses the settings dialog by lower-cased module name. On confirmation it sends the
        /// dialog's values to the service; a few modules submit from within their own view model
        /// instead. Unknown modules open nothing.
        /// </summary>
        internal void RunPluginSettings(string module, string id, int role, bool allowEdit)
        {
            // Uses the newest window whose type name does not contain "adorner" as the owner, so a
            // plug-in dialog opened from the properties dialog stays on top of it.
            var win = Application.Current.Windows.OfType<Window>().Where(item => !item.GetType().Name.ToLower().Contains("adorner")).ToArray();
            var win1=win[win.Length-1];
            switch (module.ToLower())
            {
                case "tkxreverse":
                    {
                        var model = new FenritorReVerseViewModel(module, id, this, allowEdit);
                        var dialog = new FenritorReVerseSettings(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        if (res == true)
                            Client.PutReVerseSettingsAsync(module, id, model.Folder.Trim(), model.FixPart.Trim(), model.VarPart.Trim());
                        break;
                    }
                case "tkxprogrammer":
                {
                    var model = new FenritorProgrammerViewModel(module, id, this, allowEdit);
                    var dialog = new FenritorProgrammerSettings(model) { Owner = win1 };
                    var res = dialog.ShowDialog();
                    if (res == true)
                        Client.PutProgrammerSettingsAsync(module, id, model.SourceCode);
                    break;
                }
                case "syvator":
                    {
                        // Shows the wait cursor while the settings model loads, and restores it
                        // once the dialog has closed and any settings have been sent.
                        Mouse.OverrideCursor = Cursors.Wait;
                        var model = new SyvaTorViewModel(module, id, this, allowEdit);
                        var dialog = new SyvaTorSettings(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        if (res == true)
                            Client.PutSyvaTorSettingsAsync(module, id, Pathing.GetUncPath(model.Label.Trim()),
                                                        model.Printer.Trim(), model.Quantity, model.LabelCopy, model.PageCopy, model.Intercut,
                                                        model.ClearOnLoad, model.LasUser.Trim(), model.LasPassword, model.LasPathLab, 
                                                        model.LasHistoryMask, model.LoadLabelPrinter, model.LoadPrinterSetup,
                                                        Pathing.GetUncPath(model.PathLabel.Trim()), Pathing.GetUncPath(model.PathPicture.Trim()),
                                                        Pathing.GetUncPath(model.PathGlobVar.Trim()), Pathing.GetUncPath(model.PathIniFiles.Trim()),
                                                        Pathing.GetUncPath(model.PathDll.Trim()), 
                                                        model.Printers.Aggregate(string.Empty, (cur, p) => cur + p + '\n').TrimEnd('\n'),
                                                       model.OpenMergeDatabase, Pathing.GetUncPath(model.SpecificLabelsPath.Trim()), model.IsSpecificLabelsPath,
                                                       string.Join("\n", model.PrinterTrays).TrimEnd('\n'), model.RefreshTableLookupBeforePrinting);
                        Mouse.OverrideCursor = null;
                        break;
                    }
                case "tkxdatabase":
                    {
                        var model = new FenritorDatabaseViewModel(module, id, this, allowEdit);
                        var dialog = new FenritorDatabaseSettings(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        if (res == true)
                            Client.PutDatabaseSettingsAsync(module, id, Pathing.GetUncPath(model.TasksPath), model.TaskName);
                        break;
                    }
                case "tkxwebserver":
                    {
                        var model = new FenritorWebServerViewModel(module, id, this, allowEdit);
                        var dialog = new FenritorWebServerSettings(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        if (res == true)
                            Client.PutWebServerSettingsAsync(module, id, model.Address, model.Port);
                        break;
                    }
                case "tkxwebservice":
                    {
                        var model = new FenritorWebServiceViewModel(module, id, this, allowEdit);
                        var dialog = new FenritorWebServiceSettings(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        if (res == true)
                            Client.PutWebServiceSettingsAsync(module, id, model.Name, model.SaveServices());
                        break;
                    }
                case "tkxinput":
                    {
                        var model = new FenritorInputViewModel(module, id, this, allowEdit);
                        var dialog = new FenritorInputSettings(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        if (res == true)
                            Client.PutFenritorInputSettingsAsync(module, id, Pathing.GetUncPath(model.Folder.Trim()),
                                                            model.Filter.Trim().Trim(';'), model.Period, 
                                                            model.Signed,model.PublicKey,model.KeyType);
                        break;
                    }
                case "tkxsftp":
                {
                    var model = new FenritorSFTPViewModel(module, id, this, allowEdit);
                    var dialog = new FenritorSFTPSettings(model) { Owner = win1 };
                    var res = dialog.ShowDialog();
                    if (res == true)
                    {
                      //hide not used authentification info
                          if (model.UsePrivateKeyAuth)
                              model.UserPassword = string.Empty;
                          else
                          {
                              model.PrivateKeyPath = string.Empty;
                              model.PrivateKeyPassphrase = string.Empty;
                          }

                        Client.PutFenritorSFTPSettingsAsync(module, id, model.ServerName.Trim(), model.ServerPort, 
                                                                   model.UserName.Trim(), model.UserPassword.Trim(),
                                                                   model.UsePrivateKeyAuth, model.PrivateKeyPath.Trim(), model.PrivateKeyPassphrase.Trim(),
                                                                    model.Folder.Trim(),
                                                                   model.Filter.Trim().Trim(';'), model.Period,
                                                                   model.Signed, model.PublicKey, model.KeyType);
                    }
                    break;
                }
                case "tkxdbwatch":
                    {
                        var model = new DbWatchViewModel(module, id, this, allowEdit);
                        var dialog = new DbWatchSettings(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        if (res == true)
                            Client.PutDbWatchSettingsAsync(module, id, model.Connection, model.SqlMode, model.Table, model.Query.Trim(),
                                string.Format("{0};{1};{2};{3};{4};{5}",model.Field1, model.Alias1, model.Field2, model.Alias2, model.Field3, model.Alias3), 
                                                           model.Detection, model.Unique, model.Status, 
                                                           model.PolyField, model.Separator, model.Assignment,
                                                           model.IsOrder, model.OrderBy);
                        break;
                    }
                case "tkxreport":
                    {
                        var model = new FenritorReportViewModel(module, id, this, allowEdit);
                        var dialog = new FenritorReportSettings(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        if (res == true)
                            Client.PutFenritorFileReportSettingsAsync(module, id, model.LogFormat,Pathing.GetUncPath(model.Folder.Trim()), model.MaxLogSize,
                                model.Options[0].IsSelected, model.Options[1].IsSelected, model.Options[2].IsSelected, model.Options[3].IsSelected);
                        break;
                    }
                case "tkxemail":
                    {
                        var model = new FenritorEmailReportViewModel(module, id, this, allowEdit);
                        var dialog = new FenritorEmailReportSettings(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        // This module's settings are submitted by its own SubmitCommand rather
                        // than through Client, and only if the model has settings.
                        if (res == true && model.Settings != null)
                            model.Settings.SubmitCommand.Execute(null);
                        break;
                    }
                case "tkxoutput":
                    {
                        var model = new OutputViewModel(module, id, this, allowEdit);
                        var dialog = new FenritorOutputSetting(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        if (res == true)
                            Client.PutFenritorOutputSettings(module, id,Pathing.GetUncPath(model.PathOnSuccess.Trim()),Pathing.GetUncPath(model.PathOnFailure.Trim()),
                                model.DaysToKeepFiles,model.IsOnSuccess,model.IsOnFailure);
                        break;
                    }
                case "tkxspool":
                    {
                        var model = new FenritorSpoolViewModel(module, id, this, allowEdit);
                        var dialog = new FenritorSpoolSettings(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        if (res == true)
                            Client.PutFenritorSpoolSettingsAsync(module, id, model.Printer);
                        break;
                    }
                case "privinix":
                    // The same module serves both as input (role 1) and as report. The role picks
                    // the dialog, and both send the same settings call.
                    if (role == 1)
                    {
                        //model for input
                        var model = new PriviNixViewModel(module, id, this, allowEdit);
                        var dialog = new PriviNixSettings(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        if (res == true)
                            Client.PutPriviNixSettings(module, id, model.Port, model.Clients, model.ConnectionString, 
                                                        model.Device, model.ReportFlags);
                    }
                    else
                    {
                        //model for report
                        var model = new PriviNixViewModel(module, id, this, allowEdit);
                        var dialog = new PriviNixReportSetting(model) { Owner = win1 };
                        var res = dialog.ShowDialog();
                        if (res == true)
                            Client.PutPriviNixSettings(module, id, model.Port, model.Clients, model.ConnectionString, 
                                                        model.Device, model.ReportFlags);
                    }
                    break;
                case "tkxmodbus":
                    {
                        var model = new FenritorModbusViewModel(module, id, this, allowEdit);
                        var dialog = new FenritorModbusSettings(model) { Owner = win1 };
                        // Exceptions thrown while the dialog is shown or the settings are sent are
                        // caught here, so this module's dialog never propagates them.
                        try
                        {
                            var res = dialog.ShowDialog();
                            if (res == true)
                                Client.PutFenritorModbusSettingsAsync(module, id, model.Adapter, model.Port, model.MinLength,
                                    model.ModbusErrorCode, model.Synched);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    }
                case "tkxwebserverrestapi":
                    {
                        var viewModel = new FenritorWebServerRestApiPluginViewModel(this, module, id, allowEdit);
                        var dialog = new FenritorWebServerRestApiSettings { DataContext = viewModel, Owner = win1 };
                        var res = dialog.ShowDialog();
                        //server side communication is handled inside the view model, it cannot be done via the client
                        if (res != null && res.Value)
                            viewModel.SubmitSettingsCommand.Execute(null);
                        break;
                    }
            }
        }

        /// <summary>
        /// Opens the tracing dialog and, on confirmation, sends the trace level, maximum size and
        /// trimmed path.
        /// </summary>
        private void RunTracing()
        {
            var model = new TracingViewModel(this);
            var dialog = new Tracing(model) { Owner = Application.Current.MainWindow };
            var res = dialog.ShowDialog();
            if (res == true)
                Client.PutTracingInfoAsync(model.TraceLevel, model.MaxTraceSize, model.TracePath.Trim());
        }

        private void BrowseMapFolder()
        {
            // The local folder browser is used only when the service runs on this machine and the
            // system is not Server Core. Otherwise the remote dialog lists folders as the service
            // host sees them.
            if (ServiceHostName == Environment.MachineName && !DialogsHelper.IsWindowsServerCore)
            {
                var folderDialog = new System.Windows.Forms.FolderBrowserDialog { ShowNewFolderButton = true, Description = Resources.SelectFolderText, SelectedPath = DefaultMapPath };
                // The chosen folder is kept only if it exists locally.
                if (Controls.FolderBrowserLauncher.ShowDialog(folderDialog) == System.Windows.Forms.DialogResult.OK &&
                    Directory.Exists(folderDialog.SelectedPath))
                    DefaultMapPath = folderDialog.SelectedPath;
            }
            else
            {
                var model = new RemoteSelectFolderDialog(this)
                {
                    Owner = Application.Current.MainWindow,
                    Title = Resources.BrowseFolderText,
                    ShowNewFolderButton = true,
                    SelectedPath = DefaultMapPath
                };
                var res = model.ShowDialog();
                if (res == true)
                    DefaultMapPath = model.SelectedPath;
            }
        }

        /// <summary>
        /// Requests the server's current map folder, while validation is off until it arrives. If
        /// the dialog is confirmed, the path is saved, and the completion handler is detached after
        /// the dialog closes.
        /// </summary>
        private void RunOptions()
        {
            _allowValidation = false;
            Client.MapFileFolderCompleted += Client_MapFileFolderCompleted;
            Client.MapFileFolderAsync();
            var dialog = new OptionsDialog {Owner = Application.Current.MainWindow};
            var res = dialog.ShowDialog();
            if (res == true)
                Client.SetDefaultMapPathAsync(DefaultMapPath);
            Client.MapFileFolderCompleted -= Client_MapFileFolderCompleted;
        }

        /// <summary>
        /// Turns validation on before assigning the path, so the assignment triggers a check of the
        /// server's value.
        /// </summary>
        private void Client_MapFileFolderCompleted(object sender, MapFileFolderCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                _allowValidation = true;
                DefaultMapPath = e.Result;
            }
        }

        /// <summary>
        /// Roles are cumulative: Status sets ControlLevel only, while Administrator sets all four
        /// flags. An unknown level sets none, and the flags are only ever set to true here.
        /// </summary>
        private void SetUserLevel(int level)
        {
            switch (level)
            {
                case (int) UserRole.Status:
                    ControlLevel = true;
                    break;
                case (int) UserRole.Operator:
                    ControlLevel = true;
                    OperateLevel = true;
                    break;
                case (int) UserRole.Manager:
                    ControlLevel = true;
                    OperateLevel = true;
                    ManageLevel = true;
                    break;
                case (int) UserRole.Administrator:
                    ControlLevel = true;
                    OperateLevel = true;
                    ManageLevel = true;
                    AdministrateLevel = true;
                    break;
            }
        }

        /// <summary>
        /// Allows up to 3 password attempts. Cancelling the login dialog ends the loop at once, and
        /// a correct password opens the user manager window. um.Exit is called on each path out.
        /// </summary>
        private void StarUserManager()
        {
            var um = new UserManager(this);
            for (var i = 0; i < 3; i++)
            {
                um.AdminPassword = string.Empty;
                var dialog = new LoginUserManager(um) { Owner = Application.Current.MainWindow };
                var res = dialog.ShowDialog();
                if (res != true)
                {
                    um.Exit();
                    return;
                }
                // The typed password is compared with the chosen administrator's stored Password
                // by plain string equality.
                if (um.AdminPassword == um.SelectedAdmin.Password)
                {
                    var window = new UserManagerWindow(um) {Owner = Application.Current.MainWindow};
                    window.ShowDialog();
                    um.Exit();
                    return;
                }
                MessageBoxEx.Show(new MessageBoxExInfo
                {
                    Owner = Application.Current.MainWindow,
                    Text = Resources.InvalidPasswordText,
                    Icon = MessageBoxExIcons.Exclamation,
                    Title = Resources.LoginText,
                    Buttons = new List<MessageBoxExButton>{new MessageBoxExButton("Y", Resources.OkText, true)}
                });
            }
            um.Exit();
        }

        /// <summary>
        /// Checks that the server name produces a well-formed net.tcp address in the same format
        /// RunConnect uses. For example, a name with a space fails the check.
        /// </summary>
        private static bool IsValidUri(string server)
        {
            return Uri.IsWellFormedUriString(string.Format("net.tcp://{0}:4504/RemoteManager/", server.Trim()), UriKind.RelativeOrAbsolute);
        }

        /// <summary>
        /// Picks the first style the family supports, in the order regular, bold, italic, so that
        /// building a System.Drawing.Font for the dialog does not fail for families without a
        /// regular face.
        /// </summary>
        private System.Drawing.FontStyle DefaultStyle(string faceName)
        {
            var baseFont = new System.Drawing.FontFamily(faceName);
            if (baseFont.IsStyleAvailable(System.Drawing.FontStyle.Regular))
                return System.Drawing.FontStyle.Regular;
            if (baseFont.IsStyleAvailable(System.Drawing.FontStyle.Bold))
                return System.Drawing.FontStyle.Bold;
            if (baseFont.IsStyleAvailable(System.Drawing.FontStyle.Italic))
                return System.Drawing.FontStyle.Italic;
            return System.Drawing.FontStyle.Regular;
        }

        /// <summary>
        /// Converts FontSize from 96-per-inch units to points for the font dialog (16 becomes 12
        /// pt, within the 7–20 pt range), then converts the chosen size back, so 12 pt returns 16.
        /// </summary>
        private void ChooseFont()
        {
            var diag = new FontDialogEx
                           {
                               AllowVectorFonts = false,
                               AllowVerticalFonts = false,
                               MinSize = 7,
                               MaxSize = 20,
                               FontMustExist = true,
                               AllowScriptChange = true,
                               ShowColor = false,
                               ShowApply = false,
                               ShowEffects = false,
                               ShowHelp = false,
                               Font = new System.Drawing.Font(FontName.Source, Convert.ToSingle(FontSize*72/96), DefaultStyle(FontName.Source),
                                                              System.Drawing.GraphicsUnit.Point)
                           };
            if(diag.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The size is rounded to a whole number of device-independent units before the
                // name is set. Both setters rebuild CurrentFont.
                FontSize = Convert.ToInt32(diag.Font.SizeInPoints*96/72);
                FontName = new FontFamily(diag.Font.Name);
            }
        }

        /// <summary>
        /// If the single selected sentinel has the tkxdatabase process module and its info is
        /// current, the query manager is opened with that module's tasks file. In every other case
        /// it starts with no argument.
        /// </summary>
        private void ExecuteQueryManager()
        {
            if (CountSelection == 1)
                foreach (var sentinel in Sentinels)
                    if (sentinel.IsSelected)
                    {
                        if (_getSentinelInfoActive)
                            break;
                        // Matches the module name case-insensitively within the
                        // semicolon-separated process module list.
                        if (!_sentinelInfo.ProcessModules.ToLower().Split(';').Contains("tkxdatabase"))
                            break;
                        Client.GetDatabaseSettingsCompleted += ClientOnGetDatabaseSettingsCompleted;
                        Client.GetDatabaseSettingsAsync("tkxdatabase", sentinel.Id);
                        return;
                    }
            System.Diagnostics.Process.Start(QueryManagerPath);
        }
        
        /// <summary>
        /// Detaches itself first, because it is attached anew for each request. It opens the tasks
        /// file, in quotes, only if that file exists at the returned path as seen from this
        /// machine.
        /// </summary>
        private void ClientOnGetDatabaseSettingsCompleted(object sender, GetDatabaseSettingsCompletedEventArgs e)
        {
            Client.GetDatabaseSettingsCompleted -= ClientOnGetDatabaseSettingsCompleted;
            if (e.Error == null && File.Exists(e.Result.TasksPath))
                System.Diagnostics.Process.Start(QueryManagerPath, string.Format("\"{0}\"", e.Result.TasksPath));
            else
                System.Diagnostics.Process.Start(QueryManagerPath);
        }
    #endregion Command processing methods

    #region Validation

        /// <summary>
        /// Only DefaultMapPath is validated, and only after the server folder has arrived. An empty
        /// path fails at once; otherwise, with the channel open, a server check starts and this
        /// getter returns no error. The server's answer arrives later as a ValidationMessage.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "DefaultMapPath" && _allowValidation)
                {
                    if (string.IsNullOrEmpty(DefaultMapPath))
                        return Resources.EnterFolderNameText;
                    if(Client.State == CommunicationState.Opened)
                        StartAsyncValidation(DefaultMapPath);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Attaches the completion handler once per request; the handler detaches itself.
        /// </summary>
        private void StartAsyncValidation(string path)
        {
            Client.IsFolderValidCompleted += ClientOnIsFolderValidCompleted;
            Client.IsFolderValidAsync(path);
        }

        /// <summary>
        /// Sends the server's verdict and the invalid-folder text to the view through a
        /// ValidationMessage. A failed call sends nothing.
        /// </summary>
        private void ClientOnIsFolderValidCompleted(object sender, IsFolderValidCompletedEventArgs e)
        {
            Client.IsFolderValidCompleted -= ClientOnIsFolderValidCompleted;
            if (e.Error == null)
                Messenger.Default.Send(new ValidationMessage(e.Result, Resources.InvalidFolderText, 0));
        }

        /// <summary>
        /// Never assigned in this class, so no object-level error is reported; only the
        /// per-property indexer is used.
        /// </summary>
        public string Error { get; private set; }
    #endregion NotifyData Members

    #endregion Methods
    }
}
