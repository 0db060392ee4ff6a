/*
 * Edits a job's settings in a WPF view model: its name, group, comment, priority, stop-on-error
 * choice, map file, job-error folder, one input plugin and ordered, checkable lists of process,
 * output and report plugins. The constructors copy the owner's plugin lists, and the editing
 * constructor marks and reorders the plugins the job already uses. Validation runs through the
 * IDataErrorInfo indexer: it records each error by property name, IsValid reads that record, and
 * remote path checks call back by raising PropertyChanged so bindings query the indexer again. Two
 * service-client completion events feed the map folder and full map path, and Exit must be called
 * to detach the remaining handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Controls;
using Manager.Helpers;
using Manager.Properties;
using WcfLauncher.RemoteManager;
using Manager.Utils;

namespace Manager.ViewModel
{
    public class PropertiesViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Builds an empty editor for a new job. AllowEdit starts true and EditName stays empty,
        /// which MapRequired and the name check treat as creating a new job.
        /// </summary>
        public PropertiesViewModel(MainViewModel owner)
        {
            Owner = owner;
            // Both handlers are attached before MapFileFolderAsync is started, so its completion
            // cannot be missed. The folder handler detaches itself after one result, and the
            // full-path handler stays attached until Exit.
            Owner.Client.MapFileFolderCompleted += ClientMapFileFolderCompleted;
            Owner.Client.MapFileFullPathCompleted += ClientMapFileFullPathCompleted;
            Owner.Client.MapFileFolderAsync();

            AllowEdit = true;

            EditName = string.Empty;
            EditGroup = string.Empty;

            if (Owner.AllProcessPlugins.Any())
            {
                foreach (var plugin in Owner.AllProcessPlugins)
                {
                    // SelectablePlugin is a class (its properties are set on the loop variable),
                    // so these are the owner's own instances and this reset changes them for every
                    // other user too. Rank int.MaxValue puts plugins the job does not use after
                    // all used ones when the editing constructor sorts by Rank.
                    plugin.IsSelected = false;
                    plugin.Rank = int.MaxValue;
                    AllProcessPlugins.Add(plugin);
                }
                // The first plugin is highlighted so the settings command has a target. That
                // command also requires the highlighted plugin to be checked.
                SelectedProcessPlugin = AllProcessPlugins.First();
            }

            if (Owner.AllOutputPlugins.Any())
            {
                foreach (var plugin in Owner.AllOutputPlugins)
                {
                    plugin.IsSelected = false;
                    plugin.Rank = int.MaxValue;
                    AllOutputPlugins.Add(plugin);
                }
                SelectedOutputPlugin = AllOutputPlugins.First();
            }

            if (Owner.AllReportPlugins.Any())
            {
                foreach (var plugin in Owner.AllReportPlugins)
                {
                    plugin.IsSelected = false;
                    plugin.Rank = int.MaxValue;
                    AllReportPlugins.Add(plugin);
                }
                SelectedReportPlugin = AllReportPlugins.First();
            }

            // Each validator receives a callback that raises PropertyChanged for its property, so
            // WPF asks the indexer again once a remote check finishes. The map validator also gets
            // the client's IsValidMapFile as its check.
            _remoteFolderPathValidator = new RemoteFolderPathValidator(Owner.Client, () => RaisePropertyChanged("JobErrorsPath"));
            _mapFileValidator = new RemoteFilePathValidator(Owner.Client, () => RaisePropertyChanged("Map"), Owner.Client.IsValidMapFile, false);
        }

        /// <summary>
        /// Loads an existing job into the editor. The chained constructor runs first, so the plugin
        /// lists are already filled and reset before the job's selections are applied.
        /// </summary>
        public PropertiesViewModel(MainViewModel owner, string group, string name, string map, string comment, bool stopOnError,
            int stopIndex, bool allowEdit, string input, IEnumerable<string> process, IEnumerable<string> output, IEnumerable<string> report, PriorityLevel prioritylevel, string errorFileFolder)
            : this(owner)
        {
            // EditName and EditGroup keep the job's identity as loaded. Name and Group can be
            // edited afterwards, but the duplicate-name check and the plugin settings key still
            // use the loaded values.
            EditName = name;
            EditGroup = group;
            Name = name;
            Group = group;
            StopOnError = stopOnError;
            StopIndex = stopIndex;
            Comment = comment;
            Map = map;
            SentinelPriority = prioritylevel;
            AllowEdit = allowEdit;
            JobErrorsPath = errorFileFolder;

            // A job that already has an error folder shows the folder option as switched on.
            if (!String.IsNullOrEmpty(JobErrorsPath))
            {
                IsJobErrorsPathEnabled = true;
            }

            // Module names are matched ignoring case. If no input plugin matches, InputPlugin
            // stays null, so MapRequired is false and the input settings command is disabled.
            InputPlugin = Owner.AllInputPlugins.Where(p => string.Compare(p.Module, input, StringComparison.InvariantCultureIgnoreCase) == 0).FirstOrDefault();

            // A plugin's position in the job's list becomes its Rank. For process ["B","A"] and
            // plugins A, B, C: A gets rank 1, B gets rank 0, C keeps int.MaxValue, so the sorted
            // list is B, A, C.
            var processList = process.ToList();
            foreach (SelectablePlugin plugin in AllProcessPlugins)
            {
                // Unlike the input match, IndexOf compares module names exactly, including case.
                var index = processList.IndexOf(plugin.Item.Module);
                if (index >= 0)
                {
                    plugin.IsSelected = true;
                    plugin.Rank = index;
                }
            }
            if (processList.Count > 0)
            {
                // A readonly field may still be assigned inside a constructor. The sorted copy
                // replaces the collection before any binding can read it. OrderBy is stable, so
                // unused plugins, all with int.MaxValue, keep the owner's order.
                _allProcessPlugins = new ObservableCollection<SelectablePlugin>(_allProcessPlugins.OrderBy(p => p.Rank));
            }

            var outputList = output.ToList();
            foreach (SelectablePlugin plugin in AllOutputPlugins)
            {
                var index = outputList.IndexOf(plugin.Item.Module);
                if (index >= 0)
                {
                    plugin.IsSelected = true;
                    plugin.Rank = index;
                }
            }
            if (outputList.Count > 0)
            {
                _allOutputPlugins = new ObservableCollection<SelectablePlugin>(_allOutputPlugins.OrderBy(p => p.Rank));
            }

            var reportList = report.ToList();
            foreach (SelectablePlugin plugin in AllReportPlugins)
            {
                var index = reportList.IndexOf(plugin.Item.Module);
                if (index >= 0)
                {
                    plugin.IsSelected = true;
                    plugin.Rank = index;
                }
            }
            if (reportList.Count > 0)
            {
                _allReportPlugins = new ObservableCollection<SelectablePlugin>(_allReportPlugins.OrderBy(p => p.Rank));
            }
        }

        /// <summary>
        /// Tab icons, indexed by CurTab in the order general, input, process, output, report.
        /// CurTab therefore has to stay between 0 and 4 for Icon to work.
        /// </summary>
        private static readonly BitmapImage[] Logo = {
                new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/logo_general.ico", UriKind.RelativeOrAbsolute)),
                new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/logo_input.ico", UriKind.RelativeOrAbsolute)),
                new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/logo_process.ico", UriKind.RelativeOrAbsolute)),
                new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/logo_output.ico", UriKind.RelativeOrAbsolute)),
                new BitmapImage(new Uri("pack://application:,,,/Manager;component/Images/logo_report.ico", UriKind.RelativeOrAbsolute)) };

        /// <summary>
        /// Characters the indexer rejects in names and groups. The underscore is also the separator
        /// SettingsPlugin places between group and name.
        /// </summary>
        private static readonly char[] NotAllowedChars = new[] { '_', '"', '\'' };

        private RemoteFilePathValidator _mapFileValidator;
        private RemoteFolderPathValidator _remoteFolderPathValidator;

        /// <summary>
        /// The move commands take a list index. Moving up is allowed from index 1 onwards, and
        /// moving down up to Count - 2. With three plugins, up works for 1 and 2, and down works
        /// for 0 and 1.
        /// </summary>
        private RelayCommand<int> _processPluginMoveUpCommand;
        public RelayCommand<int> ProcessPluginMoveUpCommand
        {
            get
            {
                return _processPluginMoveUpCommand ??
                       (_processPluginMoveUpCommand =
                        new RelayCommand<int>(
                            par => AllProcessPlugins.Move(par, par - 1),
                            par => AllowEdit && AllProcessPlugins.Count > 1 && par > 0));
            }
        }

        private RelayCommand<int> _processPluginMoveDownCommand;
        public RelayCommand<int> ProcessPluginMoveDownCommand
        {
            get
            {
                return _processPluginMoveDownCommand ??
                       (_processPluginMoveDownCommand =
                        new RelayCommand<int>(
                            par => AllProcessPlugins.Move(par, par + 1),
                            par => AllowEdit && AllProcessPlugins.Count > 1 && par >= 0 && par < AllProcessPlugins.Count - 1));
            }
        }

        private RelayCommand<int> _outputPluginMoveUpCommand;
        public RelayCommand<int> OutputPluginMoveUpCommand
        {
            get
            {
                return _outputPluginMoveUpCommand ??
                       (_outputPluginMoveUpCommand =
                        new RelayCommand<int>(
                            par => AllOutputPlugins.Move(par, par - 1),
                            par => AllowEdit && AllOutputPlugins.Count > 1 && par > 0));
            }
        }

        private RelayCommand<int> _outputPluginMoveDownCommand;
        public RelayCommand<int> OutputPluginMoveDownCommand
        {
            get
            {
                return _outputPluginMoveDownCommand ??
                       (_outputPluginMoveDownCommand =
                        new RelayCommand<int>(
                            par => AllOutputPlugins.Move(par, par + 1),
                            par => AllowEdit && AllOutputPlugins.Count > 1 && par >= 0 && par < AllOutputPlugins.Count - 1));
            }
        }

        private RelayCommand<int> _reportPluginMoveUpCommand;
        public RelayCommand<int> ReportPluginMoveUpCommand
        {
            get
            {
                return _reportPluginMoveUpCommand ??
                       (_reportPluginMoveUpCommand =
                        new RelayCommand<int>(
                            par => AllReportPlugins.Move(par, par - 1),
                            par => AllowEdit && AllReportPlugins.Count > 1 && par > 0));
            }
        }

        private RelayCommand<int> _reportPluginMoveDownCommand;
        public RelayCommand<int> ReportPluginMoveDownCommand
        {
            get
            {
                return _reportPluginMoveDownCommand ??
                       (_reportPluginMoveDownCommand =
                        new RelayCommand<int>(
                            par => AllReportPlugins.Move(par, par + 1),
                            par => AllowEdit && AllReportPlugins.Count > 1 && par >= 0 && par < AllReportPlugins.Count - 1));
            }
        }

        /// <summary>
        /// Each settings command hands the module name to SettingsPlugin along with its own fixed
        /// role value: 1 for input, 4 for process, 2 for output and 8 for report.
        /// </summary>
        private RelayCommand<string> _inputSettingsCommand = null;
        public RelayCommand<string> InputSettingsCommand
        {
            get
            {
                return _inputSettingsCommand ??
                       (_inputSettingsCommand =
                        new RelayCommand<string>(
                            par => SettingsPlugin(par, 1),
                            par => InputPlugin != null));
            }
        }

        /// <summary>
        /// Besides highlighting a process plugin, the user must also check it before its settings
        /// can be opened.
        /// </summary>
        private RelayCommand<string> _processSettingsCommand = null;
        public RelayCommand<string> ProcessSettingsCommand
        {
            get
            {
                return _processSettingsCommand ??
                       (_processSettingsCommand =
                        new RelayCommand<string>(
                            par => SettingsPlugin(par, 4),
                            par => SelectedProcessPlugin != null && SelectedProcessPlugin.IsSelected));
            }
        }

        private RelayCommand<string> _outputSettingsCommand = null;
        public RelayCommand<string> OutputSettingsCommand
        {
            get
            {
                return _outputSettingsCommand ??
                       (_outputSettingsCommand =
                        new RelayCommand<string>(
                            par => SettingsPlugin(par, 2),
                            par => SelectedOutputPlugin != null && SelectedOutputPlugin.IsSelected));
            }
        }

        private RelayCommand<string> _reportSettingsCommand = null;
        public RelayCommand<string> ReportSettingsCommand
        {
            get
            {
                return _reportSettingsCommand ??
                       (_reportSettingsCommand =
                        new RelayCommand<string>(
                            par => SettingsPlugin(par, 8),
                            par => SelectedReportPlugin != null && SelectedReportPlugin.IsSelected));
            }
        }

        private RelayCommand _mapBrowseCommand = null;
        /// <summary>
        /// Map browsing is only offered while the job is editable and the current input and process
        /// choices require a map.
        /// </summary>
        public RelayCommand MapBrowseCommand
        {
            get
            {
                return _mapBrowseCommand ??
                       (_mapBrowseCommand =
                        new RelayCommand(
                            BrowseMapFile,
                            () => MapRequired && AllowEdit));
            }
        }

        private RelayCommand _jobErrorsPathBrowseCommand = null;
        public RelayCommand JobErrorsPathBrowseCommand
        {
            get
            {
                // When the dialog is cancelled, BrowseFolder returns the current _jobErrorsPath.
                // The setter then sees an equal value and raises nothing.
                return _jobErrorsPathBrowseCommand ??
                       (_jobErrorsPathBrowseCommand =
                        new RelayCommand(
                            () => JobErrorsPath = BrowseFolder(Resources.ErrorFilePathText, JobErrorsPath),
                            () => AllowEdit));
            }
        }

        public MainViewModel Owner { get; private set; }

        /// <summary>
        /// Empty for a new job. For an existing job it holds the name as loaded, not the one being
        /// typed.
        /// </summary>
        public string EditName { get; private set; }

        public string EditGroup { get; private set; }

        private readonly ObservableCollection<SelectablePlugin> _allProcessPlugins = new ObservableCollection<SelectablePlugin>();
        public ObservableCollection<SelectablePlugin> AllProcessPlugins
        {
            get
            {
                return _allProcessPlugins;
            }
        }

        private readonly ObservableCollection<SelectablePlugin> _allOutputPlugins = new ObservableCollection<SelectablePlugin>();
        public ObservableCollection<SelectablePlugin> AllOutputPlugins
        {
            get
            {
                return _allOutputPlugins;
            }
        }

        private readonly ObservableCollection<SelectablePlugin> _allReportPlugins = new ObservableCollection<SelectablePlugin>();
        public ObservableCollection<SelectablePlugin> AllReportPlugins
        {
            get
            {
                return _allReportPlugins;
            }
        }

        /// <summary>
        /// A new job (EditName empty) always reports that a map is required. An existing job needs
        /// one only if it has an input plugin whose Format is not 3 and at least one checked
        /// process plugin.
        /// </summary>
        public bool MapRequired
        {
            get
            {
                if (String.IsNullOrEmpty(EditName))
                {
                    return true;
                }

                return InputPlugin != null && InputPlugin.Format != 3 && AllProcessPlugins.Any(p => p.IsSelected);
            }
        }

        private bool _isBlink;
        public bool IsBlink
        {
            get
            {
                return _isBlink;
            }
            set
            {
                if (_isBlink != value)
                {
                    _isBlink = value;
                    RaisePropertyChanged("IsBlink");
                }
            }
        }

        /// <summary>
        /// Maps a property name to its current message. The indexer adds or removes an entry on
        /// each query, so IsValid covers only properties WPF has already asked about.
        /// </summary>
        private Dictionary<string, string> _errorLookup = new Dictionary<string, string>();

        /// <summary>
        /// True when no queried property has an error.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return !_errorLookup.Any();
            }
        }

        private PluginInfo _inputPlugin = null;
        public PluginInfo InputPlugin
        {
            get
            {
                return _inputPlugin;
            }
            // The input plugin's Format affects MapRequired, so Map is announced again as well,
            // which makes WPF rerun its validation.
            set
            {
                if (_inputPlugin != value)
                {
                    _inputPlugin = value;
                    RaisePropertyChanged("InputPlugin");
                    RaisePropertyChanged("MapRequired");
                    RaisePropertyChanged("Map");
                }
            }
        }

        private SelectablePlugin _selectedProcessPlugin = null;
        public SelectablePlugin SelectedProcessPlugin
        {
            get
            {
                return _selectedProcessPlugin;
            }
            // Raises its notifications even when the same plugin is assigned again, which also
            // reruns the Map validation each time.
            set
            {
                _selectedProcessPlugin = value;
                RaisePropertyChanged("Map");
                RaisePropertyChanged("MapRequired");
                RaisePropertyChanged("SelectedProcessPlugin");
            }
        }

        private SelectablePlugin _selectedOutputPlugin = null;
        public SelectablePlugin SelectedOutputPlugin
        {
            get
            {
                return _selectedOutputPlugin;
            }
            set
            {
                if (_selectedOutputPlugin != value)
                {
                    _selectedOutputPlugin = value;
                    RaisePropertyChanged("SelectedOutputPlugin");
                }
            }
        }

        private SelectablePlugin _selectedReportPlugin = null;
        public SelectablePlugin SelectedReportPlugin
        {
            get
            {
                return _selectedReportPlugin;
            }
            set
            {
                if (_selectedReportPlugin != value)
                {
                    _selectedReportPlugin = value;
                    RaisePropertyChanged("SelectedReportPlugin");
                }
            }
        }

        /// <summary>
        /// Icon depends on CurTab, and the CurTab setter raises Icon whenever the tab changes.
        /// </summary>
        public BitmapImage Icon
        {
            get
            {
                return Logo[CurTab];
            }
        }

        private int _curTab = 0;
        public int CurTab
        {
            get
            {
                return _curTab;
            }
            // After a tab change, a pool thread waits 300 ms and then posts to the UI dispatcher.
            // The main properties are revalidated there only if the first tab is still showing, so
            // quick switches past tab 0 do nothing.
            set
            {
                if (_curTab != value)
                {
                    _curTab = value;

                    RaisePropertyChanged("CurTab");
                    RaisePropertyChanged("Icon");

                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        Thread.Sleep(300);
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            if (CurTab == 0)
                            {
                                RevalidateMainProperties();
                            }
                        }));
                    });
                }
            }
        }

        private bool _stopOnError;
        public bool StopOnError
        {
            get
            {
                return _stopOnError;
            }
            set
            {
                if (_stopOnError != value)
                {
                    _stopOnError = value;
                    RaisePropertyChanged("StopOnError");
                }
            }
        }

        private int _stopIndex;
        public int StopIndex
        {
            get
            {
                return _stopIndex;
            }
            set
            {
                if (_stopIndex != value)
                {
                    _stopIndex = value;
                    RaisePropertyChanged("StopIndex");
                }
            }
        }

        private FilterItem[] _stopIndexArray;
        /// <summary>
        /// Built once, on first read, from a '|'-separated resource string, and each piece's
        /// position becomes its value. For "A|B|C" the items are (0, A), (1, B) and (2, C), which
        /// fits StopIndex.
        /// </summary>
        public FilterItem[] StopIndexArray
        {
            get
            {
                if (_stopIndexArray == null)
                {
                    var stopValues = Resources.StopOnErrorComboText.Split(new[] { '|' });
                    _stopIndexArray = new FilterItem[stopValues.Length];
                    for (var i = 0; i < stopValues.Length; i++)
                    {
                        _stopIndexArray[i] = new FilterItem(i, stopValues[i]);
                    }
                }
                return _stopIndexArray;
            }
        }

        public string Map
        {
            get
            {
                return _map;
            }
            // A changed, non-empty map name is sent, trimmed, for server-side resolution. The
            // answer arrives in ClientMapFileFullPathCompleted and sets _mapFileFullPath, which
            // the browse dialogs use as their start file.
            set
            {
                if (_map != value)
                {
                    _map = value;
                    RaisePropertyChanged("Map");

                    if (!String.IsNullOrEmpty(Map))
                    {
                        Owner.Client.MapFileFullPathAsync(Map.Trim());
                    }
                }
            }
        }

        private string _jobErrorsPath = string.Empty;
        public string JobErrorsPath
        {
            get
            {
                return _jobErrorsPath;
            }
            set
            {
                if (_jobErrorsPath != value)
                {
                    _jobErrorsPath = value;
                    RaisePropertyChanged("JobErrorsPath");
                }
            }
        }

        private string _name = string.Empty;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        private PriorityLevel _sentinelPriority = PriorityLevel.Medium;
        public PriorityLevel SentinelPriority
        {
            get
            {
                return _sentinelPriority;
            }
            set
            {
                if (_sentinelPriority != value)
                {
                    _sentinelPriority = value;
                    RaisePropertyChanged("SentinelPriority");
                }
            }
        }

        private string _group = string.Empty;
        public string Group
        {
            get
            {
                return _group;
            }
            // A null value is ignored, so Group is never null and the indexer can call Trim on it.
            set
            {
                if (_group != value && value != null)
                {
                    _group = value;
                    RaisePropertyChanged("Group");
                }
            }
        }

        private string _comment = string.Empty;
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                if (_comment != value)
                {
                    _comment = value;
                    RaisePropertyChanged("Comment");
                }
            }
        }

        private bool _allowEdit = false;
        public bool AllowEdit
        {
            get
            {
                return _allowEdit;
            }
            set
            {
                if (_allowEdit != value)
                {
                    _allowEdit = value;
                    RaisePropertyChanged("AllowEdit");
                }
            }
        }

        /// <summary>
        /// On an editable job these lists are always enabled. On a read-only job they are enabled
        /// only when more than one plugin is checked, so a job using one output plugin gets false
        /// for AllowOutputPlugins.
        /// </summary>
        public bool AllowProcessPlugins
        {
            get
            {
                if (AllowEdit)
                {
                    return true;
                }
                return AllProcessPlugins.Count(p => p.IsSelected) > 1;
            }
        }

        public bool AllowOutputPlugins
        {
            get
            {
                if (AllowEdit)
                {
                    return true;
                }
                return AllOutputPlugins.Count(p => p.IsSelected) > 1;
            }
        }

        public bool AllowReportPlugins
        {
            get
            {
                if (AllowEdit)
                {
                    return true;
                }
                return AllReportPlugins.Count(p => p.IsSelected) > 1;
            }
        }

        private string[] _allGroups = null;
        /// <summary>
        /// Built once from the owner's filters, skipping the first entry. With four filters, the
        /// groups are the names of filters 1 to 3.
        /// </summary>
        public string[] AllGroups
        {
            get
            {
                if (_allGroups == null)
                {
                    _allGroups = new string[Owner.Filters.Length - 1];
                    for (var i = 0; i < _allGroups.Length; i++)
                    {
                        _allGroups[i] = Owner.Filters[i + 1].Name;
                    }
                }
                return _allGroups;
            }
        }

        private bool _isJobErrorsPathEnabled;
        public bool IsJobErrorsPathEnabled
        {
            get
            {
                return _isJobErrorsPathEnabled;
            }
            // Turning the folder option off also clears the path. JobErrorsPath is raised either
            // way so its validation reflects the new on/off state.
            set
            {
                if (value != _isJobErrorsPathEnabled)
                {
                    _isJobErrorsPathEnabled = value;

                    if (!_isJobErrorsPathEnabled)
                    {
                        JobErrorsPath = string.Empty;
                    }

                    RaisePropertyChanged("IsJobErrorsPathEnabled");
                    RaisePropertyChanged("JobErrorsPath");
                }
            }
        }

        /// <summary>
        /// On error _mapFilesFolder stays empty, and the browse dialogs then cannot start there.
        /// The handler detaches after its first call whether or not it succeeded.
        /// </summary>
        private void ClientMapFileFolderCompleted(object sender, MapFileFolderCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                _mapFilesFolder = e.Result;
            }
            Owner.Client.MapFileFolderCompleted -= ClientMapFileFolderCompleted;
        }

        private string _mapFilesFolder = string.Empty;
        private string _mapFileFullPath = string.Empty;
        private string _map = string.Empty;

        /// <summary>
        /// A failed lookup keeps the previous full path. This handler stays attached so that each
        /// Map change can update it.
        /// </summary>
        private void ClientMapFileFullPathCompleted(object sender, MapFileFullPathCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                _mapFileFullPath = e.Result;
            }
        }

        /// <summary>
        /// Detaches the full-path handler from the owner's shared client. Without this call the
        /// client keeps a reference to this view model and keeps calling it.
        /// </summary>
        internal void Exit()
        {
            Owner.Client.MapFileFullPathCompleted -= ClientMapFileFullPathCompleted;
        }

        /// <summary>
        /// Settings are keyed by group and name joined with '_'. An existing job uses its loaded
        /// identity, so group "G" and name "N" give "G_N" even after the fields are edited. A new
        /// job uses the current Group and Name.
        /// </summary>
        private void SettingsPlugin(string module, int role)
        {
            Owner.RunPluginSettings(module, !String.IsNullOrEmpty(EditName) ? EditGroup + '_' + EditName : Group + '_' + Name, role, AllowEdit);
        }

        private void BrowseMapFile()
        {
            string initialMapFile = Map;
            // Setting the placeholder first means any value assigned later differs from the
            // current one. The setter therefore raises Map and asks for the full path even when
            // the dialog ends on the original file.
            Map = "_";
            // When the service runs on this machine, the local file dialog is used. Otherwise the
            // remote dialog browses the service host's file system.
            if (Owner.ServiceHostName == Environment.MachineName)
            {
                var dlg = new DialogInfo
                {
                    CheckFileExists = true,
                    Filter = Resources.MapFileMaskText,
                    Title = Resources.MapText,
                    FileName = String.IsNullOrEmpty(initialMapFile) ? string.Empty : _mapFileFullPath
                };
                // The dialog starts in the current map's folder if it exists. A bare file name
                // such as "a.map" has an empty folder, which fails the Exists check, so the dialog
                // then starts in the server's map folder.
                if (!String.IsNullOrEmpty(initialMapFile) && System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(initialMapFile)))
                {
                    dlg.InitialDirectory = System.IO.Path.GetDirectoryName(initialMapFile);
                }
                else if (!String.IsNullOrEmpty(_mapFilesFolder) && System.IO.Directory.Exists(_mapFilesFolder))
                {
                    dlg.InitialDirectory = _mapFilesFolder;
                }
                string[] filenames;
                if (DialogsHelper.ShowOpenFileDialog(dlg, out filenames))
                {
                    var fileName = filenames[0];
                    var folder = System.IO.Path.GetDirectoryName(fileName);
                    if (folder != null && System.IO.Directory.Exists(folder))
                    {
                        Settings.Default.LastMapFileFolder = folder;
                        // Maps inside the server's map folder are stored by file name alone, and
                        // maps elsewhere by full path. With that folder "C:\Maps", choosing
                        // "C:\Maps\a.map" stores "a.map", while "D:\x\a.map" stays whole.
                        Map = String.Compare(folder, _mapFilesFolder, StringComparison.InvariantCultureIgnoreCase) == 0 ? System.IO.Path.GetFileName(fileName) : fileName;
                    }
                }
                else
                {
                    // Cancelling restores the map that was set before the placeholder.
                    Map = initialMapFile;
                }
            }
            else
            {
                // The remote dialog only lists *.map files. Its initial-folder rules and result
                // handling match the local branch.
                var dlg = new RemoteOpenFileDialog(Owner)
                {
                    Owner = Application.Current.MainWindow,
                    Mask = "*.map",
                    Title = Resources.MapText,
                    FileName = String.IsNullOrEmpty(initialMapFile) ? string.Empty : _mapFileFullPath
                };
                if (!String.IsNullOrEmpty(initialMapFile) && System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(initialMapFile)))
                {
                    dlg.InitialDirectory = System.IO.Path.GetDirectoryName(initialMapFile);
                }
                else if (!String.IsNullOrEmpty(_mapFilesFolder) && System.IO.Directory.Exists(_mapFilesFolder))
                {
                    dlg.InitialDirectory = _mapFilesFolder;
                }
                if (dlg.ShowDialog() == true)
                {
                    var folder = System.IO.Path.GetDirectoryName(dlg.FileName);
                    Settings.Default.LastMapFileFolder = folder;
                    Map = String.Compare(folder, _mapFilesFolder, StringComparison.InvariantCultureIgnoreCase) == 0 ? System.IO.Path.GetFileName(dlg.FileName) : dlg.FileName;
                }
                else
                {
                    Map = initialMapFile;
                }
            }
        }

        private string BrowseFolder(string description, string path)
        {
            // The local folder picker is used only when the service is on this machine and the
            // system is not Server Core. All other cases go through the remote folder dialog.
            if (Owner.ServiceHostName == Environment.MachineName && !DialogsHelper.IsWindowsServerCore)
            {
                var dlg = new System.Windows.Forms.FolderBrowserDialog
                {
                    ShowNewFolderButton = true,
                    Description = Resources.ErrorFilePathText,
                    SelectedPath = path
                };
                // A cancelled dialog, or a folder that does not exist, returns the current error
                // folder unchanged.
                if (FolderBrowserLauncher.ShowDialog(dlg) != System.Windows.Forms.DialogResult.OK || !System.IO.Directory.Exists(dlg.SelectedPath))
                {
                    return _jobErrorsPath;
                }
                return dlg.SelectedPath;
            }
            else
            {
                var dlg = new RemoteSelectFolderDialog(Owner)
                {
                    Owner = Application.Current.MainWindow,
                    Title = Resources.ErrorFilePathText,
                    ShowNewFolderButton = true,
                    SelectedPath = path
                };
                if (dlg.ShowDialog() != true)
                {
                    return _jobErrorsPath;
                }
                return dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Clears the map validator's cached answers so Map is checked against the server again.
        /// Then Name, Group and Map are re-announced so WPF queries the indexer for each of them.
        /// </summary>
        public void RevalidateMainProperties()
        {
            _mapFileValidator.ClearCache();

            RaisePropertyChanged("Name");
            RaisePropertyChanged("Group");
            RaisePropertyChanged("Map");
        }

        #region IDataErrorInfo implementation
        /// <summary>
        /// WPF calls this for each bound property. Every call updates _errorLookup and raises
        /// IsValid, so validity follows whatever the view last asked about.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // The running behaviour need to be put here, since this is actually the property colled.
                var error = string.Empty;
                switch (columnName)
                {
                    case "Name":
                        // Names are checked trimmed. A duplicate among the owner's sentinels is
                        // allowed only when it equals EditName, so an existing job can keep its
                        // own name.
                        var name = Name.Trim();
                        if (String.IsNullOrEmpty(name))
                        {
                            error = Resources.EnterSentinelNameText;
                        }
                        else if (name.IndexOfAny(NotAllowedChars) >= 0)
                        {
                            error = Resources.InvalidNameText;
                        }
                        else if (Owner.Sentinels.Any(s => s.Name == name && name != EditName)) //not alluwed to use existing sentinel name
                        {
                            error = Resources.AlreadyExistsText;
                        }
                        break;
                    case "Group":
                        var group = Group.Trim();
                        if (String.IsNullOrEmpty(group))
                        {
                            error = Resources.EnterGroupNameText;
                        }
                        else if (group.IndexOfAny(NotAllowedChars) >= 0)
                        {
                            error = Resources.InvalidGroupText;
                        }
                        else
                        {
                            error = string.Empty;
                        }
                        break;
                    case "JobErrorsPath":
                        // An empty folder is an error only while the folder option is on. A remote
                        // check runs only when the option is on, the client is open and the job is
                        // editable; otherwise no error is reported.
                        var path = JobErrorsPath.Trim();
                        if (String.IsNullOrEmpty(path) && IsJobErrorsPathEnabled)
                        {
                            error = Resources.InvalidFolderText;
                        }
                        else if (IsJobErrorsPathEnabled && Owner.Client.State == System.ServiceModel.CommunicationState.Opened && AllowEdit)
                        {
                            // HasError returns null while the check is still running, which shows
                            // the in-progress message. When the check finishes, the validator's
                            // callback raises JobErrorsPath again and this branch reads the stored
                            // result.
                            var response = _remoteFolderPathValidator.HasError(Pathing.GetUncPath(path));
                            if (!response.HasValue)
                            {
                                error = Resources.ValidationInProgressText;
                            }
                            else if (response.Value)
                            {
                                error = Resources.InvalidFolderText;
                            }
                        }
                        else
                        {
                            error = string.Empty;
                        }
                        break;
                    case "Map":
                        // No error is reported for Map unless a map is required and the input and
                        // process conditions hold. For a new job MapRequired is always true, so
                        // the inner test does the real filtering.
                        if (MapRequired)
                        {
                            if (InputPlugin != null && InputPlugin.Format != 3 && AllProcessPlugins.Any(p => p.IsSelected))
                            {
                                var map = Map.Trim();
                                if (String.IsNullOrEmpty(map))
                                {
                                    // An empty map makes the view blink only when the user is on a
                                    // tab other than the first, where the map field is not
                                    // visible.
                                    if (CurTab > 0)
                                    {
                                        IsBlink = true;
                                    }
                                    error = Resources.EnterMapFileNameText;
                                }
                                else if (Owner.Client.State == System.ServiceModel.CommunicationState.Opened && AllowEdit)
                                {
                                    // The map is checked on the server under its UNC form. A null
                                    // answer means the check is still running, and the validator's
                                    // callback requests another query once it has a result.
                                    var response = _mapFileValidator.HasError(Pathing.GetUncPath(map));
                                    if (!response.HasValue)
                                    {
                                        error = Resources.ValidationInProgressText;
                                    }
                                    else if (response.Value)
                                    {
                                        IsBlink = true;
                                        error = Resources.InvalidMapFileNameText;
                                    }
                                    IsBlink = false;
                                }
                                else
                                {
                                    error = string.Empty;
                                }
                            }
                            else
                            {
                                IsBlink = false;
                            }
                        }
                        else
                        {
                            IsBlink = false;
                        }
                        break;
                    default:
                        // Any other property name is rejected with "Access denied" when the owner
                        // lacks ManageLevel. This return skips the error record and the IsValid
                        // notification.
                        if (!Owner.ManageLevel)
                        {
                            return "Access denied";
                        }
                        break;
                }

                // An empty message removes the property's entry, so a corrected field stops
                // counting against IsValid.
                if (!String.IsNullOrEmpty(error))
                {
                    _errorLookup[columnName] = error;
                }
                else
                {
                    _errorLookup.Remove(columnName);
                }

                RaisePropertyChanged("IsValid");

                return error;
            }
        }

        public string Error { get; set; }
        #endregion
    }
}
