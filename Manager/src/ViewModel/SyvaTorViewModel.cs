/*
 * Loads printer and label settings from the service client that MainViewModel owns, exposes them
 * as bindable properties and commands, and sends edits back through the same client's async calls.
 * Each service call has a Completed handler that the constructor attaches and Exit detaches. Most
 * handlers clear the wait cursor and progress flag that the starting command set, then re-query
 * command availability. Printer and tray data arrive as newline-separated records whose fields are
 * split by U+001E; they are parsed into Printers, and RefreshSelPrinters derives SelPrinters from
 * the checked rows. Driver settings and label selection go through a late-bound COM application on
 * thread-pool threads, and IDataErrorInfo checks ranges at once while handing folder and file
 * checks to the service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Manager.Controls;
using Manager.Helpers;
using Manager.Properties;
using WcfLauncher.RemoteManager;
using PluginInterface;

namespace Manager.ViewModel
{
    public class SyvaTorViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Win32 shell helper that tells whether a path has UNC form, such as \\host\share. The
        /// indexer uses it to reject a NetworkPrinterPath like C:\x with the invalid-UNC message.
        /// </summary>
        [DllImport("shlwapi.dll", EntryPoint = "PathIsUNC")]
        private static extern bool PathIsUNC(
          [In] string pszPath);

        /// <summary>
        /// Raw tray records from the service, one per line, with fields separated by U+001E:
        /// printer name, tray name, then semicolon-separated aliases. It is null until settings
        /// arrive, which is why RefreshSelPrinters checks it before looping.
        /// </summary>
        public string[] PrinterTrays { get; set; }

        private readonly ObservableCollection<PrinterItem> _printers = new ObservableCollection<PrinterItem>();
        /// <summary>
        /// Port names shown in the port pickers. The handlers replace it with a new list rather
        /// than editing it, because the AllPorts setter only raises a change when the reference
        /// differs.
        /// </summary>
        private List<string> _allPorts = new List<string>();

        /// <summary>
        /// Stores the owner and starts the settings download at once. The settings handler is
        /// attached before the call so a fast completion is not missed. The other handlers are
        /// attached here and removed again in Exit. An alias-validation message re-colours alias
        /// conflicts and, when DoRefreshPrinters is set, also rebuilds SelPrinters.
        /// </summary>
        public SyvaTorViewModel(string module, string id, MainViewModel model, bool allowEdit)
        {
            Owner = model;
            AllowEdit = allowEdit;
            PrintersPool = new PrintersPool(this);
            Owner.Client.GetSyvaTorSettingsCompleted += ClientOnGetSyvaTorSettingsCompleted;
            Owner.Client.GetSyvaTorSettingsAsync(module, id);
            Owner.Client.GetLasCategoriesCompleted += ClientOnGetLasCategoriesCompleted;
            Owner.Client.RemoveCsPrinterCompleted += ClientOnRemoveCsPrinterCompleted;
            Owner.Client.GetPrinterModelsCompleted += ClientOnGetPrinterModelsCompleted;
            Owner.Client.AddCsPrinterCompleted += ClientOnAddCsPrinterCompleted;
            Owner.Client.GetPortsCompleted += ClientOnGetPortsCompleted;
            Owner.Client.ChangePortCompleted += ClientOnChangePortCompleted;
            Owner.Client.RenamePrinterCompleted += ClientOnRenamePrinterCompleted;
            Owner.Client.UpdatePrinterTrayAliasCompleted += ClientOnUpdatePrinterTrayCompleted;
            Owner.Client.GetPrinterTraysCompleted += ClientOnGetPrinterTraysCompleted;
            Owner.Client.UpdateTcpIpPortsCompleted += ClientOnUpdateTcpIpPortsCompleted;
            Messenger.Default.Register<AliasesValidationMessage>(this, message =>
            {
                ValidateAlias();
                if (message.DoRefreshPrinters) RefreshSelPrinters();
            });
            // GetDefaultView returns the view shared by every binding to Printers, so the
            // FilterPrinters predicate applies wherever the collection is shown. Call
            // PrintersView.Refresh after changing ShowSelected or IsSelected so the filter runs
            // again.
            PrintersView = CollectionViewSource.GetDefaultView(Printers);
            PrintersView.Filter = FilterPrinters;
        }

        private bool _enableTabs = true;

        /// <summary>
        /// Enabled while no page-wide operation runs and at least one highlighted row is Tht.
        /// RemovePrinter then removes every highlighted Tht row in one request, so several printers
        /// can go at once.
        /// </summary>
        public RelayCommand RemovePrinterCommand
        {
            get
            {
                return _removePrinterCommand ?? (_removePrinterCommand = new RelayCommand(RemovePrinter,
                           () => MainProgressVisible == Visibility.Hidden && Printers.Any(p => p.IsCurrent && p.IsTht)));
            }
        }

        /// <summary>
        /// The Any term requires a highlighted Tht row and the Count term rules out a multiple
        /// highlight. Together they mean exactly one row is highlighted and it is of the Tht kind.
        /// </summary>
        public RelayCommand RenamePrinterCommand
        {
            get
            {
                return _renamePrinterCommand ?? (_renamePrinterCommand = new RelayCommand(RenamePrinter,
                           () =>
                           MainProgressVisible == Visibility.Hidden &&
                           Printers.Any(p => p.IsCurrent && p.IsTht) && Printers.Count(p => p.IsCurrent) == 1));
            }
        }

        /// <summary>
        /// IsPrinterHasTrays is evaluated on every CanExecute query and may start a tray download
        /// for the highlighted printer. The command only becomes available after
        /// ClientOnGetPrinterTraysCompleted fills that printer's Trays and raises
        /// CanExecuteChanged.
        /// </summary>
        public RelayCommand TrayCommand
        {
            get
            {
                return _trayCommand ?? (_trayCommand = new RelayCommand(TraySettings,
                           () => MainProgressVisible == Visibility.Hidden
                                 && Printers.Any(p => p.IsCurrent) && Printers.Count(p => p.IsCurrent) == 1 &&
                                 IsPrinterHasTrays));
            }
        }

        /// <summary>
        /// Offered only when the service host name equals this machine's name, because the settings
        /// dialog is shown by a COM application created locally. Exactly one row must be
        /// highlighted; its kind does not matter here.
        /// </summary>
        public RelayCommand SettingsCommand
        {
            get
            {
                return _settingsCommand ?? (_settingsCommand = new RelayCommand(SettingsPrinter,
                           () => MainProgressVisible == Visibility.Hidden && Owner.ServiceHostName == Environment.MachineName &&
                                 Printers.Count(p => p.IsCurrent) == 1));
            }
        }

        public RelayCommand AddPrinterCommand
        {
            get
            {
                return _addPrinterCommand ?? (_addPrinterCommand = new RelayCommand(AddPrinter,
                           () => MainProgressVisible == Visibility.Hidden));
            }
        }

        /// <summary>
        /// Same availability rule as renaming: a single highlighted row, and it must be Tht.
        /// </summary>
        public RelayCommand PortChangeCommand
        {
            get
            {
                return _porChangeCommand ?? (_porChangeCommand = new RelayCommand(ChangePort,
                           () => MainProgressVisible == Visibility.Hidden && Printers.Any(p => p.IsCurrent && p.IsTht) && Printers.Count(p => p.IsCurrent) == 1));
            }
        }

        /// <summary>
        /// These two port commands gate on ProgressVisible, the flag used while the add-printer and
        /// change-port dialogs wait for port lists. They are not gated on MainProgressVisible, so
        /// they stay disabled until GetPorts or GetPrinterModels completes and the handler
        /// re-queries them.
        /// </summary>
        public RelayCommand TcpIpPortCommand
        {
            get
            {
                return _tcpIpPortCommand ?? (_tcpIpPortCommand = new RelayCommand(TcpIpPort,
                           () => ProgressVisible == Visibility.Hidden));
            }
        }

        public RelayCommand NetworkPortCommand
        {
            get
            {
                return _networkPortCommand ?? (_networkPortCommand = new RelayCommand(NetworkPort,
                           () => ProgressVisible == Visibility.Hidden));
            }
        }

        public RelayCommand BrowsePrintersCommand
        {
            get
            {
                return _browsePrintersCommand ?? (_browsePrintersCommand = new RelayCommand(BrowsePrinters));
            }
        }

        /// <summary>
        /// The parameter is the row's FullName, and Single throws unless exactly one row has it.
        /// Within the limit, the clicked row's IsSelected is copied to every highlighted row when
        /// the clicked row is highlighted. The count is checked before each copy. Example:
        /// MaxPrinters 5, 3 rows checked, 4 rows highlighted; copying stops when the checked count
        /// reaches 5.
        /// </summary>
        public RelayCommand<string> SelectPrinterCommand
        {
            get
            {
                return _selectPrinterCommand ?? (_selectPrinterCommand = new RelayCommand<string>(par =>
                {
                    if (Printers.Count(p => p.IsSelected) <= MaxPrinters)
                    {
                        var b = Printers.Single(p => p.FullName == par).IsSelected;
                        if (Printers.Single(p => p.FullName == par).IsCurrent)
                        {
                            foreach (var printer in from p in Printers
                                                    where p.IsCurrent
                                                    select p)
                            {
                                if (Printers.Count(p => p.IsSelected) >= MaxPrinters)
                                {
                                    break;
                                }
                                printer.IsSelected = b;
                            }
                        }
                    }
                    else
                    {
                        // Over the limit, only the clicked row is unchecked. The method then
                        // returns without rebuilding SelPrinters.
                        foreach (var item in Printers)
                        {
                            if (item.FullName != par)
                            {
                                continue;
                            }
                            item.IsSelected = false;
                            break;
                        }
                        return;
                    }
                    RefreshSelPrinters();
                }));
            }
        }

        /// <summary>
        /// Disabled during page-wide operations because BrowseDefaultLabel may hand the work to a
        /// worker thread. That thread clears MainProgressVisible and re-queries this command
        /// through the dispatcher when it finishes.
        /// </summary>
        public RelayCommand BrowseDefaultLabelCommand
        {
            get
            {
                return _browseDefaultLabelCommand ?? (_browseDefaultLabelCommand = new RelayCommand(BrowseDefaultLabel,
                           () => MainProgressVisible == Visibility.Hidden));
            }
        }

        public RelayCommand BrowseLabelCommand
        {
            get
            {
                // The folder commands pass the current value in and assign back what the browse
                // helper returns. On cancel that is the old value, so the setter sees no change
                // and raises nothing.
                return _browseLabelCommand ?? (_browseLabelCommand = new RelayCommand(() =>
                {
                    PathLabel = BrowseFolder(Resources.LabelsText, PathLabel);
                }));
            }
        }

        public RelayCommand BrowseSpecificLabelsCommand
        {
            get
            {
                return _browseSpecificLabelsCommand ?? (_browseSpecificLabelsCommand = new RelayCommand(() =>
                {
                    // Uses the specific-labels helper, which can also offer a Las source before
                    // falling back to ordinary folder browsing.
                    SpecificLabelsPath = BrowseSpecificLabelsFolder(Resources.SpecificLablesPathSourceText, SpecificLabelsPath);
                }));
            }
        }

        public RelayCommand BrowsePictureCommand
        {
            get
            {
                return _browsePictureCommand ?? (_browsePictureCommand = new RelayCommand(() =>
                {
                    PathPicture = BrowseFolder(Resources.ImagesText, PathPicture);
                }));
            }
        }

        public RelayCommand BrowseGlobVarCommand
        {
            get
            {
                return _browseGlobVarCommand ?? (_browseGlobVarCommand = new RelayCommand(() =>
                {
                    PathGlobVar = BrowseFolder(Resources.SharedVariablesText, PathGlobVar);
                }));
            }
        }

        public RelayCommand BrowseIniFilesCommand
        {
            get
            {
                return _browseIniFilesCommand ?? (_browseIniFilesCommand = new RelayCommand(() =>
                {
                    PathIniFiles = BrowseFolder(Resources.UserSettingsText, PathIniFiles);
                }));
            }
        }

        public RelayCommand BrowseDllCommand
        {
            get
            {
                return _browseDllCommand ?? (_browseDllCommand = new RelayCommand(() =>
                {
                    PathDll = BrowseFolder(Resources.SpecificFormulasText, PathDll);
                }));
            }
        }

        public RelayCommand BrowseLasCommand
        {
            // Enabled only for a non-blank LasUser, because BrowseLas connects and requests
            // categories with that trimmed user name.
            get { return _browseLasCommand ?? (_browseLasCommand = new RelayCommand(BrowseLas, () => LasUser.Trim().Length > 0)); }
        }

        public MainViewModel Owner { get; private set; }
        public bool AllowEdit { get; private set; }

        public string DefaultExt { get; set; }

        /// <summary>
        /// Starts from the saved column width in application settings.
        /// </summary>
        private double _aliasColumnWidth = Settings.Default.PrinterColum1;

        public double AliasColumnWidth
        {
            get { return _aliasColumnWidth; }
            set
            {
                // Widths are doubles coming from layout, so changes of 0.001 or less are ignored.
                // Each accepted change is passed to every row with the fixed value 12, and the row
                // recomputes its alias tooltip visibility.
                if (Math.Abs(_aliasColumnWidth - value) > 0.001)
                {
                    _aliasColumnWidth = value;
                    RaisePropertyChanged(() => AliasColumnWidth);
                    foreach (var item in Printers) item.SetAliasTooltipVisibility(AliasColumnWidth, 12);
                }
            }
        }

        public bool EnableTabs
        {
            get { return _enableTabs; }
            set
            {
                if (_enableTabs != value)
                {
                    _enableTabs = value;
                    RaisePropertyChanged(() => EnableTabs);
                }
            }
        }

        private static FilterItem[] _rotations;

        public static FilterItem[] Rotations
        {
            get {
                // Built on first read and shared by all instances: the four right-angle rotations
                // with their degree captions.
                return _rotations ?? (_rotations = new[]
                {
                    new FilterItem(0, "0°"),
                    new FilterItem(90, "90°"),
                    new FilterItem(180, "180°"),
                    new FilterItem(270, "270°"),
                });
            }
        }

        public ObservableCollection<PrinterItem> Printers
        {
            get { return _printers; }
        }

        private bool _showSelected;

        public bool ShowSelected
        {
            get { return _showSelected; }
            set
            {
                if (_showSelected != value)
                {
                    _showSelected = value;
                    RaisePropertyChanged(() => ShowSelected);
                    // Refresh re-runs FilterPrinters on every row. That both hides unchecked rows
                    // and clears IsCurrent on them.
                    PrintersView.Refresh();
                }
            }
        }

        public bool EnableShowSelected
        {
            // This getter has a side effect: when no row is checked it switches ShowSelected off,
            // so the filtered list never shows zero rows. RefreshSelPrinters raises this property
            // after each rebuild to trigger the check.
            get
            {
                var fl = Printers.Count(p => p.IsSelected) > 0;
                if (!fl)
                {
                    ShowSelected = false;
                }
                return fl;
            }
        }

        /// <summary>
        /// Defaults to 9100. The indexer reports values outside 1..65535 but does not stop them
        /// from being stored.
        /// </summary>
        private int _tcpPort = 9100;

        public int TcpPort
        {
            get { return _tcpPort; }
            set
            {
                if (_tcpPort != value)
                {
                    _tcpPort = value;
                    RaisePropertyChanged(" TcpPort");
                }
            }
        }

        private string _tcpAddress = string.Empty;

        public string TcpAddress
        {
            get { return _tcpAddress; }
            set
            {
                if (_tcpAddress != value)
                {
                    _tcpAddress = value;
                    RaisePropertyChanged(() => TcpAddress);
                }
            }
        }

        public ICollectionView PrintersView { get; private set; }

        private readonly ObservableCollection<PrinterSelectedItem> _selPrinters = new ObservableCollection<PrinterSelectedItem>();

        /// <summary>
        /// The names a label may target. RefreshSelPrinters rebuilds it from the checked rows, and
        /// RunChangePortDialog renames one entry in place.
        /// </summary>
        public ObservableCollection<PrinterSelectedItem> SelPrinters
        {
            get { return _selPrinters; }
        }

        private readonly List<PrinterModel> _allPrinters = new List<PrinterModel>();
        private readonly List<LasCategory> _listCategories = new List<LasCategory>();

        public List<LasCategory> ListCategories
        {
            get { return _listCategories; }
        }

        /// <summary>
        /// The setter compares references, so callers must build a new list to notify the view. The
        /// models and ports handlers sort the list; the TCP/IP and network handlers insert at the
        /// front without sorting.
        /// </summary>
        public List<string> AllPorts
        {
            get { return _allPorts; }
            set
            {
                if (_allPorts != value)
                {
                    _allPorts = value;
                    RaisePropertyChanged(() => AllPorts);
                }
            }
        }

        private bool _directAccess = true;

        /// <summary>
        /// Set by ClientOnGetPortsCompleted when the edited port is a -&gt;COM, -&gt;LPT or
        /// -&gt;USB name. SetFullPortName reads it to put the -&gt; prefix back on COM, LPT or USB
        /// names.
        /// </summary>
        public bool DirectAccess
        {
            get { return _directAccess; }
            set
            {
                if (_directAccess != value)
                {
                    _directAccess = value;
                    RaisePropertyChanged(() => DirectAccess);
                }
            }
        }

        private string _networkPrinterPath = string.Empty;

        /// <summary>
        /// Validated with PathIsUNC. BrowsePrinters and the network port dialog write to it, and
        /// NetworkPort adds it to AllPorts.
        /// </summary>
        public string NetworkPrinterPath
        {
            get { return _networkPrinterPath; }
            set
            {
                if (_networkPrinterPath != value)
                {
                    _networkPrinterPath = value;
                    RaisePropertyChanged(() => NetworkPrinterPath);
                }
            }
        }

        private int _curIndex;

        public int CurIndex
        {
            get { return _curIndex; }
            // When page 1 becomes current, Label, Printer and SpecificLabelsPath are announced
            // again so WPF re-queries the indexer and their checks rerun. The async validators
            // also test CurIndex, so a file result arriving while another page is current is not
            // reported.
            set
            {
                if (_curIndex != value)
                {
                    _curIndex = value;
                    RaisePropertyChanged(() => CurIndex);
                    if (CurIndex == 1)
                    {
                        RaisePropertyChanged(() => Label);
                        RaisePropertyChanged(() => Printer);
                        RaisePropertyChanged(() => SpecificLabelsPath);
                    }
                }
            }
        }

        public PrintersPool PrintersPool { get; private set; }

        public List<PrinterModel> AllPrinters { get { return _allPrinters; } }

        private Visibility _progressVisible;

        /// <summary>
        /// Progress flag for the port and model lists used inside the add-printer and change-port
        /// dialogs. It is separate from MainProgressVisible, which covers page-wide service calls.
        /// </summary>
        public Visibility ProgressVisible
        {
            get { return _progressVisible; }
            set
            {
                if (_progressVisible != value)
                {
                    _progressVisible = value;
                    RaisePropertyChanged(() => ProgressVisible);
                }
            }
        }

        private Visibility _mainProgressVisible;

        /// <summary>
        /// Most commands require Hidden, and the indexer skips every check while this is Visible. A
        /// running page-wide call therefore suspends both commands and validation.
        /// </summary>
        public Visibility MainProgressVisible
        {
            get { return _mainProgressVisible; }
            set
            {
                if (_mainProgressVisible != value)
                {
                    _mainProgressVisible = value;
                    RaisePropertyChanged(() => MainProgressVisible);
                }
            }
        }

        private string _port = string.Empty;

        public string Port
        {
            get { return _port; }
            // Null writes are ignored, so the previous port stays when a binding or caller passes
            // null.
            set
            {
                if (_port != value && value != null)
                {
                    _port = value;
                    RaisePropertyChanged(() => Port);
                }
            }
        }

        private string _newPrinter = string.Empty;

        /// <summary>
        /// Holds the model chosen in the add dialog. During a port change it holds the printer's
        /// full name, Name,Port, and the completion handlers find the row to highlight by matching
        /// against it.
        /// </summary>
        public string NewPrinter
        {
            get { return _newPrinter; }
            set
            {
                if (_newPrinter != value)
                {
                    _newPrinter = value;
                    RaisePropertyChanged(() => NewPrinter);
                }
            }
        }

        private string _label = string.Empty;

        public string Label
        {
            get { return _label; }
            set
            {
                // The comparison ignores case, so changing only letter case, for example a.lab to
                // A.lab, keeps the old text and raises nothing. The path properties below follow
                // the same rule.
                if (string.Compare(_label, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _label = value;
                    RaisePropertyChanged(() => Label);
                }
            }
        }

        private string _specificLabelsPath = string.Empty;

        public string SpecificLabelsPath
        {
            get { return _specificLabelsPath; }
            set
            {
                // Label is raised too, because the Label check builds its file path from
                // SpecificLabelsPath when IsSpecificLabelsPath is on.
                if (string.Compare(_specificLabelsPath, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _specificLabelsPath = value;
                    RaisePropertyChanged(() => SpecificLabelsPath);
                    RaisePropertyChanged(() => Label);
                }
            }
        }

        private bool _isSpecificLabelsPath;

        public bool IsSpecificLabelsPath
        {
            get { return _isSpecificLabelsPath; }
            set
            {
                if (_isSpecificLabelsPath != value)
                {
                    // Both dependent properties are raised, because whether SpecificLabelsPath is
                    // required and which folder the Label check uses both depend on this flag.
                    _isSpecificLabelsPath = value;
                    RaisePropertyChanged(() => IsSpecificLabelsPath);
                    RaisePropertyChanged(() => SpecificLabelsPath);
                    RaisePropertyChanged(() => Label);
                }
            }
        }

        private string _printer = string.Empty;

        public string Printer
        {
            get { return _printer; }
            set
            {
                if (_printer != value)
                {
                    // Null is stored as empty so the Trim and comparisons in the indexer and
                    // RefreshSelPrinters never see null.
                    _printer = value ?? string.Empty;
                    RaisePropertyChanged(() => Printer);
                }
            }
        }

        private int _quantity = 1;

        /// <summary>
        /// The indexer reports values outside 1..MaxQuant (9999); LabelCopy and PageCopy use the
        /// same range and Intercut uses 0..9999. The setters store any value.
        /// </summary>
        public int Quantity
        {
            get { return _quantity; }
            set
            {
                if (_quantity != value)
                {
                    _quantity = value;
                    RaisePropertyChanged(() => Quantity);
                }
            }
        }

        private int _labelCopy = 1;

        public int LabelCopy
        {
            get { return _labelCopy; }
            set
            {
                if (_labelCopy != value)
                {
                    _labelCopy = value;
                    RaisePropertyChanged(() => LabelCopy);
                }
            }
        }

        private int _pageCopy = 1;

        public int PageCopy
        {
            get { return _pageCopy; }
            set
            {
                if (_pageCopy != value)
                {
                    _pageCopy = value;
                    RaisePropertyChanged(() => PageCopy);
                }
            }
        }

        private int _intercut;

        public int Intercut
        {
            get { return _intercut; }
            set
            {
                if (_intercut != value)
                {
                    _intercut = value;
                    RaisePropertyChanged(() => Intercut);
                }
            }
        }

        private bool _clearOnLoad;

        public bool ClearOnLoad
        {
            get { return _clearOnLoad; }
            set
            {
                if (_clearOnLoad != value)
                {
                    _clearOnLoad = value;
                    RaisePropertyChanged(() => ClearOnLoad);
                }
            }
        }

        private bool _loadLabelPrinter;

        public bool LoadLabelPrinter
        {
            get { return _loadLabelPrinter; }
            set
            {
                if (_loadLabelPrinter != value)
                {
                    _loadLabelPrinter = value;
                    RaisePropertyChanged(() => LoadLabelPrinter);
                }
            }
        }

        private bool _loadPrinterSetup;

        public bool LoadPrinterSetup
        {
            get { return _loadPrinterSetup; }
            set
            {
                if (_loadPrinterSetup != value)
                {
                    _loadPrinterSetup = value;
                    RaisePropertyChanged(() => LoadPrinterSetup);
                }
            }
        }

        private bool _openMergeDatabase;

        public bool OpenMergeDatabase
        {
            get { return _openMergeDatabase; }
            set
            {
                if (_openMergeDatabase != value)
                {
                    _openMergeDatabase = value;
                    RaisePropertyChanged(() => OpenMergeDatabase);
                }
            }
        }

        private bool _refreshTableLookupBeforePrinting;

        public bool RefreshTableLookupBeforePrinting
        {
            get { return _refreshTableLookupBeforePrinting; }
            set
            {
                if (_refreshTableLookupBeforePrinting == value)
                    return;

                _refreshTableLookupBeforePrinting = value;

                RaisePropertyChanged(() => RefreshTableLookupBeforePrinting);
            }
        }

        private string _lasErrorText = string.Empty;

        public string LasErrorText
        {
            get { return _lasErrorText; }
            set
            {
                if (_lasErrorText != value)
                {
                    _lasErrorText = value;
                    RaisePropertyChanged(() => LasErrorText);
                }
            }
        }

        private bool _lasActive;

        public bool LasActive
        {
            get { return _lasActive; }
            set
            {
                if (_lasActive != value)
                {
                    _lasActive = value;
                    RaisePropertyChanged(() => LasActive);
                }
            }
        }

        private string _lasUser = string.Empty;

        public string LasUser
        {
            get { return _lasUser; }
            set
            {
                if (_lasUser != value)
                {
                    _lasUser = value;
                    RaisePropertyChanged(() => LasUser);
                }
            }
        }

        private string _lasPassword = string.Empty;

        public string LasPassword
        {
            get { return _lasPassword; }
            set
            {
                if (_lasPassword != value)
                {
                    _lasPassword = value;
                    RaisePropertyChanged(() => LasPassword);
                }
            }
        }

        private string _lasPathLab = string.Empty;

        public string LasPathLab
        {
            get { return _lasPathLab; }
            set
            {
                if (_lasPathLab != value)
                {
                    _lasPathLab = value;
                    RaisePropertyChanged(() => LasPathLab);
                }
            }
        }

        private int _lasHistoryMask;

        /// <summary>
        /// Bit set built from the Track flags: 1 printing, 4 errors, 8 warnings, 16 information.
        /// For example, printing plus warnings gives 9.
        /// </summary>
        public int LasHistoryMask
        {
            get { return _lasHistoryMask; }
            set
            {
                if (_lasHistoryMask != value)
                {
                    _lasHistoryMask = value;
                    RaisePropertyChanged(() => LasHistoryMask);
                }
            }
        }

        private bool _trackPrinting;

        public bool TrackPrinting
        {
            get { return _trackPrinting; }
            set
            {
                if (_trackPrinting != value)
                {
                    // Each Track setter rebuilds LasHistoryMask from all four flags. So once any
                    // flag changes, bits other than 1, 4, 8 and 16 that came from the service are
                    // no longer in the mask.
                    _trackPrinting = value;
                    RaisePropertyChanged(() => TrackPrinting);
                    LasHistoryMask = UpdateHistoryMask();
                }
            }
        }

        private bool _trackErrors;

        public bool TrackErrors
        {
            get { return _trackErrors; }
            set
            {
                if (_trackErrors != value)
                {
                    _trackErrors = value;
                    RaisePropertyChanged(() => TrackErrors);
                    LasHistoryMask = UpdateHistoryMask();
                }
            }
        }

        private bool _trackWarnings;

        public bool TrackWarnings
        {
            get { return _trackWarnings; }
            set
            {
                if (_trackWarnings != value)
                {
                    _trackWarnings = value;
                    RaisePropertyChanged(() => TrackWarnings);
                    LasHistoryMask = UpdateHistoryMask();
                }
            }
        }

        private bool _trackInformation;

        public bool TrackInformation
        {
            get { return _trackInformation; }
            set
            {
                if (_trackInformation != value)
                {
                    _trackInformation = value;
                    RaisePropertyChanged(() => TrackInformation);
                    LasHistoryMask = UpdateHistoryMask();
                }
            }
        }

        private int _maxPrinters;

        public int MaxPrinters
        {
            get { return _maxPrinters; }
            set
            {
                if (_maxPrinters != value)
                {
                    // LicensePrinters is raised as well because its text shows this limit.
                    // SelectPrinterCommand also uses the value as the cap on checked rows.
                    _maxPrinters = value;
                    RaisePropertyChanged(() => MaxPrinters);
                    RaisePropertyChanged(() => LicensePrinters);
                }
            }
        }

        private int _clientCount;

        public int ClientCount
        {
            get { return _clientCount; }
            set
            {
                if (_clientCount != value)
                {
                    _clientCount = value;
                    RaisePropertyChanged(() => ClientCount);
                    RaisePropertyChanged(() => LicensePrinters);
                }
            }
        }

        private string _pathLabel = string.Empty;

        public string PathLabel
        {
            get { return _pathLabel; }
            set
            {
                if (string.Compare(_pathLabel, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _pathLabel = value;
                    RaisePropertyChanged(() => PathLabel);
                }
            }
        }

        private string _pathPicture = string.Empty;

        public string PathPicture
        {
            get { return _pathPicture; }
            set
            {
                if (string.Compare(_pathPicture, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _pathPicture = value;
                    RaisePropertyChanged(() => PathPicture);
                }
            }
        }

        private string _pathIniFiles = string.Empty;

        public string PathIniFiles
        {
            get { return _pathIniFiles; }
            set
            {
                if (string.Compare(_pathIniFiles, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _pathIniFiles = value;
                    RaisePropertyChanged(() => PathIniFiles);
                }
            }
        }

        private string _pathGlobVar = string.Empty;

        public string PathGlobVar
        {
            get { return _pathGlobVar; }
            set
            {
                if (string.Compare(_pathGlobVar, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _pathGlobVar = value;
                    RaisePropertyChanged(() => PathGlobVar);
                }
            }
        }

        private string _pathDll = string.Empty;

        public string PathDll
        {
            get { return _pathDll; }
            set
            {
                if (string.Compare(_pathDll, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _pathDll = value;
                    RaisePropertyChanged(() => PathDll);
                }
            }
        }

        private bool _enableDefaultValues;

        public bool EnableDefaultValues
        {
            get { return _enableDefaultValues; }
            set
            {
                if (_enableDefaultValues != value)
                {
                    _enableDefaultValues = value;
                    RaisePropertyChanged(() => EnableDefaultValues);
                }
            }
        }

        public string LicensePrinters
        {
            get
            {
                // Built on each read from resource formats: MaxPrinters is the first argument and
                // the number of checked rows the second. The remote-client part is appended only
                // when ClientCount is above zero.
                string fl = string.Format(Resources.LicensePrintersText, MaxPrinters, Printers.Count(p => p.IsSelected));
                if (ClientCount > 0)
                {
                    fl += string.Format(Resources.RemoteClientText, ClientCount);
                }
                return fl;
            }
        }


        public string OpenMergeDatabaseText => Resources.OpenMergeDatabaseText;


        /// <summary>
        /// Clears the cursor and progress and re-queries AddPrinterCommand even when the call
        /// failed. Values are applied and tabs enabled only on success. EnableDefaultValues is
        /// turned off while the service reports active printing.
        /// </summary>
        private void ClientOnGetSyvaTorSettingsCompleted(object sender, GetSyvaTorSettingsCompletedEventArgs e)
        {
            Mouse.OverrideCursor = null;
            MainProgressVisible = Visibility.Hidden;
            AddPrinterCommand.RaiseCanExecuteChanged();

            if (e.Error != null) return;

            EnableDefaultValues = !e.Result.HasActivePrinting;
            DefaultExt = e.Result.DefaultExt;
            PathLabel = e.Result.PathLabel;
            // Label, Printer and SpecificLabelsPath are written to their fields, so no change
            // notice or validation fires for them here. The CurIndex setter raises them later.
            _label = e.Result.Label;
            _printer = e.Result.Printer;
            _specificLabelsPath = e.Result.SpecificLabelsPath;
            IsSpecificLabelsPath = e.Result.IsSpecificLabelsPath;
            Quantity = e.Result.Quantity;
            LabelCopy = e.Result.LabelCopy;
            PageCopy = e.Result.PageCopy;
            Intercut = e.Result.Intercut;
            ClearOnLoad = e.Result.ClearOnLoad;
            LoadLabelPrinter = e.Result.LoadLabelPrinter;
            LoadPrinterSetup = e.Result.LoadPrinterSetup;
            OpenMergeDatabase = e.Result.OpenMergeDatabase;
            LasActive = e.Result.LasActive;
            LasUser = e.Result.LasUser;
            LasPassword = e.Result.LasPassword;
            LasPathLab = e.Result.LasPathLab;
            LasHistoryMask = e.Result.LasHistoryMask;
            // The mask is copied first because each Track setter below rewrites LasHistoryMask
            // from the flags set so far. Reading the property between steps would see those
            // partial values. Example: a loaded mask of 9 turns printing and warnings on and
            // errors and information off.
            int j = LasHistoryMask;
            TrackPrinting = ((j & 1) != 0);
            TrackErrors = ((j & 4) != 0);
            TrackWarnings = ((j & 8) != 0);
            TrackInformation = ((j & 16) != 0);
            PathPicture = e.Result.PathPicture;
            PathGlobVar = e.Result.PathGlobalVar;
            PathIniFiles = e.Result.PathIniFiles;
            PathDll = e.Result.PathDll;
            MaxPrinters = e.Result.MaxPrinters;
            ClientCount = e.Result.ClientCount;
            // RemoveEmptyEntries drops blank lines, so a trailing newline in the service text adds
            // no record.
            PrinterTrays = e.Result.PrinterTrays.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            UpdatePrintersList(e.Result.Printers);
            UpdatePrintersTraysList(PrinterTrays);
            _isSpecificDriverPack = e.Result.IsSpecificDriverPack;
            RefreshTableLookupBeforePrinting = e.Result.RefreshTableLookupBeforePrinting;
            EnableTabs = true;
        }

        /// <summary>
        /// When the service returns no categories, LasErrorText gets the resource message so the
        /// dialog can explain the empty list. CategoriesReadyMessage tells listeners that
        /// ListCategories is filled. The wait state is cleared on success and failure alike.
        /// </summary>
        private void ClientOnGetLasCategoriesCompleted(object sender, GetLasCategoriesCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                ListCategories.Clear();
                ListCategories.AddRange(e.Result);
                LasErrorText = ListCategories.Count == 0 ? Manager.Properties.Resources.LasErrorText : string.Empty;
                Messenger.Default.Send(new CategoriesReadyMessage());
            }
            Mouse.OverrideCursor = null;
            MainProgressVisible = Visibility.Hidden;
        }

        private void ClientOnRemoveCsPrinterCompleted(object sender, RemoveCsPrinterCompletedEventArgs e)
        {
            // The service returns the complete new printer list, which replaces Printers. An error
            // or an empty string leaves the current rows untouched.
            if (e.Error == null && !string.IsNullOrEmpty(e.Result))
            {
                UpdatePrintersList(e.Result);
            }
            Mouse.OverrideCursor = null;
            MainProgressVisible = Visibility.Hidden;
            AddPrinterCommand.RaiseCanExecuteChanged();
        }

        private void ClientOnRenamePrinterCompleted(object sender, RenamePrinterCompletedEventArgs e)
        {
            if (e.Error == null && !string.IsNullOrEmpty(e.Result))
            {
                UpdatePrintersList(e.Result);
            }
            Mouse.OverrideCursor = null;
            MainProgressVisible = Visibility.Hidden;
            AddPrinterCommand.RaiseCanExecuteChanged();
        }

        private void ClientOnUpdatePrinterTrayCompleted(object sender, UpdatePrinterTrayAliasCompletedEventArgs e)
        {
            // The result is the full tray record set. After re-parsing it, SelPrinters is rebuilt
            // because tray aliases are part of it.
            if (e.Error == null && !string.IsNullOrEmpty(e.Result))
            {
                PrinterTrays = e.Result.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                UpdatePrintersTraysList(PrinterTrays);
                RefreshSelPrinters();
            }
            Mouse.OverrideCursor = null;
            MainProgressVisible = Visibility.Hidden;
            AddPrinterCommand.RaiseCanExecuteChanged();
        }

        private void ClientOnAddCsPrinterCompleted(object sender, AddCsPrinterCompletedEventArgs e)
        {
            // Rows are rebuilt from the reply. The new row is then found by the model name in
            // NewPrinter plus Port, highlighted, and ScrollToNew asks the view to bring it into
            // sight.
            if (e.Error == null && !string.IsNullOrEmpty(e.Result))
            {
                UpdatePrintersList(e.Result);
                foreach (PrinterItem item in Printers)
                {
                    if (item.Name == NewPrinter && item.Port == Port)
                    {
                        item.IsCurrent = true;
                        Messenger.Default.Send(new ScrollToNew());
                        break;
                    }
                }
            }
            Mouse.OverrideCursor = null;
            MainProgressVisible = Visibility.Hidden;
            AddPrinterCommand.RaiseCanExecuteChanged();
        }

        private void ClientOnChangePortCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Updates the row locally instead of reloading the list. NewPrinter holds the old full
            // name, and FullName is rebuilt as Name,Port; for example Lab1 with new port LPT1
            // becomes Lab1,LPT1. The highlight-based commands are re-queried afterwards.
            if (e.Error == null)
            {
                foreach (PrinterItem item in Printers)
                {
                    if (item.FullName == NewPrinter)
                    {
                        item.IsCurrent = true;
                        item.Port = Port;
                        item.FullName = $"{item.Name},{item.Port}";
                        Messenger.Default.Send(new ScrollToNew());
                        break;
                    }
                }
            }
            MainProgressVisible = Visibility.Hidden;
            Mouse.OverrideCursor = null;
            AddPrinterCommand.RaiseCanExecuteChanged();
            RemovePrinterCommand.RaiseCanExecuteChanged();
            SettingsCommand.RaiseCanExecuteChanged();
            PortChangeCommand.RaiseCanExecuteChanged();
        }

        private void ClientOnGetPrinterModelsCompleted(object sender, GetPrinterModelsCompletedEventArgs e)
        {
            // Entries whose Family is $ carry a port name in Model rather than a printer model.
            // All other entries feed AllPrinters and the search pool.
            if (e.Error == null)
            {
                var ports = new List<string>();
                AllPrinters.Clear();
                foreach (PrinterModel item in e.Result)
                {
                    if (item.Family == "$")
                    {
                        ports.Add(item.Model);
                    }
                    else
                    {
                        AllPrinters.Add(item);
                    }
                }
                PrintersPool.Initialize(AllPrinters);
                foreach (PrinterItem item in Printers)
                {
                    if (item.IsTht && item.Port.StartsWith("->") && !item.Port.StartsWith("->COM") &&
                        !item.Port.StartsWith("->LPT") && !item.Port.StartsWith("->USB") &&
                        !ports.Contains(item.Port))
                    {
                        ports.Insert(0, item.Port);
                    }
                }
                AllPorts = (from p in ports orderby p select p).ToList();
                if (AllPorts.Count > 0)
                {
                    Port = AllPorts[0];
                }
                Messenger.Default.Send(new PrinterModelsReadyMessage());
            }
            Mouse.OverrideCursor = null;
            ProgressVisible = Visibility.Hidden;
        }

        private void ClientOnGetPortsCompleted(object sender, GetPortsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // Custom -> ports already in AllPorts are saved before the list is replaced, so
                // ports added through the TCP/IP dialog survive this reload. Server ports, custom
                // ports of Tht rows and these saved ports are then merged, with no duplicates, and
                // sorted.
                var custom = (from p in AllPorts where p.StartsWith("->") && !p.StartsWith("->COM") && !p.StartsWith("->LPT") && !p.StartsWith("->USB") select p).ToArray();

                var ports = new List<string>();
                ports.AddRange(e.Result);
                foreach (PrinterItem item in Printers)
                {
                    if (item.IsTht && item.Port.StartsWith("->") && !item.Port.StartsWith("->COM") &&
                        !item.Port.StartsWith("->LPT") && !item.Port.StartsWith("->USB") &&
                        !ports.Contains(item.Port))
                    {
                        ports.Insert(0, item.Port);
                    }
                }

                foreach (string item in custom)
                {
                    if (!ports.Contains(item))
                    {
                        ports.Insert(0, item);
                    }
                }

                AllPorts = (from p in ports orderby p select p).ToList();

                // When the edited port is a direct ->COM, ->LPT or ->USB name, the prefix is
                // stripped for display and DirectAccess is set. For example ->COM1 becomes COM1
                // with DirectAccess true; SetFullPortName turns it back into ->COM1.
                DirectAccess = false;
                if (Port.StartsWith("->COM") || Port.StartsWith("->LPT") || Port.StartsWith("->USB"))
                {
                    Port = Port.Substring(2);
                    DirectAccess = true;
                }
            }
            ProgressVisible = Visibility.Hidden;
            TcpIpPortCommand.RaiseCanExecuteChanged();
            NetworkPortCommand.RaiseCanExecuteChanged();
        }

        private void ClientOnUpdateTcpIpPortsCompleted(object sender, UpdateTcpIpPortsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // Ports the service now stores are added at the front, unsorted. Port is then
                // announced again so a picker bound to both lists and value shows the chosen port
                // in the new list.
                var items = e.Result;
                var ports = new List<string>();
                ports.AddRange(AllPorts);
                foreach (string item in items)
                {
                    if (!ports.Contains(item))
                    {
                        ports.Insert(0, item);
                    }
                }
                AllPorts = ports;
                RaisePropertyChanged(() => Port);
            }
            Mouse.OverrideCursor = null;
            TcpIpPortCommand.RaiseCanExecuteChanged();
            NetworkPortCommand.RaiseCanExecuteChanged();
        }

        private bool FilterPrinters(object o)
        {
            // Objects that are not PrinterItem always pass. With ShowSelected on, unchecked rows
            // are hidden and lose IsCurrent, so highlight-based commands only act on rows that can
            // be seen.
            var item = o as PrinterItem;
            if (item != null)
            {
                bool flag = ShowSelected ? item.IsSelected : true;
                if (!flag && item.IsCurrent)
                {
                    item.IsCurrent = false;
                }
                return flag;
            }
            return true;
        }

        internal void Exit()
        {
            // Closes the cached blank document without saving (argument false), releases the
            // cached COM references and quits the COM application. It then detaches every service
            // handler the constructor attached, so the shared client no longer calls into this
            // instance.
            if (_cachedApp != null)
            {
                if (_cachedDoc != null)
                {
                    _cachedDoc.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, _cachedDoc, new object[] { false });
                    Marshal.ReleaseComObject(_cachedDoc);
                }

                if (_cachedDocs != null)
                {
                    Marshal.ReleaseComObject(_cachedDocs);
                }
                Marshal.ReleaseComObject(_cachedProductInfos);
                _cachedApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, _cachedApp, null);
                _cachedApp = null;
            }
            Owner.Client.GetSyvaTorSettingsCompleted -= ClientOnGetSyvaTorSettingsCompleted;
            Owner.Client.GetLasCategoriesCompleted -= ClientOnGetLasCategoriesCompleted;
            Owner.Client.RemoveCsPrinterCompleted -= ClientOnRemoveCsPrinterCompleted;
            Owner.Client.GetPrinterModelsCompleted -= ClientOnGetPrinterModelsCompleted;
            Owner.Client.AddCsPrinterCompleted -= ClientOnAddCsPrinterCompleted;
            Owner.Client.GetPortsCompleted -= ClientOnGetPortsCompleted;
            Owner.Client.ChangePortCompleted -= ClientOnChangePortCompleted;
            Owner.Client.RenamePrinterCompleted -= ClientOnRenamePrinterCompleted;
            Owner.Client.UpdatePrinterTrayAliasCompleted -= ClientOnUpdatePrinterTrayCompleted;
            Owner.Client.GetPrinterTraysCompleted -= ClientOnGetPrinterTraysCompleted;
            Owner.Client.UpdateTcpIpPortsCompleted -= ClientOnUpdateTcpIpPortsCompleted;
        }

        private void UpdatePrintersList(string printers)
        {
            // Each line is a U+001E-separated record: full name, aliases, an integer flag, an
            // integer, and another integer flag. The full name is split at the first comma into
            // name and port, and later commas stay in the port: X,a,b gives name X and port a,b.
            // Aliases lose surrounding spaces and semicolons, and non-zero flags mean true. A
            // record with fewer than five fields, or non-numeric flags, throws.
            Printers.Clear();
            string[] array = printers.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string str in array)
            {
                string[] item1 = str.Split('\u001E');
                string[] names = item1[0].Split(',');
                string str2 = string.Join(",", names, 1, names.Length - 1);
                // A row receives the tray items already in _allPrinterTrayItems whose PrinterName
                // equals its name in an ordinal, case-sensitive comparison.
                Printers.Add(new PrinterItem(item1[0], names[0], str2,
                    item1[1].Trim().Trim(';'), Convert.ToBoolean(int.Parse(item1[2])),
                    int.Parse(item1[3]), Convert.ToBoolean(int.Parse(item1[4])), item1[1].Trim().Trim(';'),
                    _allPrinterTrayItems.Where(tray => string.CompareOrdinal(tray.PrinterName, names[0]) == 0).ToList()));
                Printers.Last().SetAliasTooltipVisibility(AliasColumnWidth, 12);
            }
            // The message runs ValidateAlias through the constructor's handler. Its false argument
            // skips that handler's refresh, because RefreshSelPrinters is called directly on the
            // next line.
            Messenger.Default.Send(new AliasesValidationMessage(false));
            RefreshSelPrinters();
        }

        private void UpdatePrintersTraysList(string[] trays)
        {
            // Replaces the parsed tray list. Each record must have at least three fields (printer,
            // tray, aliases), or the indexing throws.
            _allPrinterTrayItems.Clear();
            foreach (var item in trays)
            {
                var lst = item.Split(new[] { '\u001E' });

                var ti = new PrinterTrayItem(lst[0], lst[1], lst[2]);
                _allPrinterTrayItems.Add(ti);
            }
        }


        private int UpdateHistoryMask()
        {
            // Combines the Track flags into the history bits. For example printing plus errors
            // gives 1|4 = 5. Bit 2 is never produced here.
            int num = 0;
            if (TrackPrinting)
            {
                num |= 1;
            }
            if (TrackErrors)
            {
                num |= 4;
            }
            if (TrackWarnings)
            {
                num |= 8;
            }
            if (TrackInformation)
            {
                num |= 16;
            }
            return num;
        }

        private void RemovePrinter()
        {
            // The list is materialised so the count and the request use the same rows. The prompt
            // names the printer only when exactly one is being removed.
            var del = (Printers.Where((p => p.IsCurrent && p.IsTht)).ToList());
            int count = del.Count();
            if (MessageBoxEx.Show(new MessageBoxExInfo
            {
                Owner = Application.Current.Windows[Application.Current.Windows.Count - 1],
                Text = count == 1 ? string.Format(Manager.Properties.Resources.PrinterRemovePromptText, del.Last().Name) : Manager.Properties.Resources.PrintersRemovePromptText,
                Title = count == 1 ? Manager.Properties.Resources.PrinterText : Manager.Properties.Resources.PrintersText,
                Icon = MessageBoxExIcons.Question,
                Buttons = new List<MessageBoxExButton>
                {
                    new MessageBoxExButton("Y", Manager.Properties.Resources.YesText, true),
                    new MessageBoxExButton("N", Manager.Properties.Resources.NoText)
                }
            }) == "Y")
            {
                Mouse.OverrideCursor = Cursors.Wait;
                MainProgressVisible = Visibility.Visible;
                // Both lists are sent as each item's string form joined by newlines, with the
                // trailing newline trimmed. ClientOnRemoveCsPrinterCompleted replaces Printers
                // with the reply.
                string prns = Printers.Aggregate(string.Empty, ((cur, prn) => cur + prn + "\n")).TrimEnd('\n');
                string prn2 = del.Aggregate(string.Empty, ((cur, prn) => cur + prn + "\n")).TrimEnd('\n');
                Owner.Client.RemoveCsPrinterAsync(prns, prn2);
            }
        }

        private void RenamePrinter()
        {
            // Acts on the first highlighted row only. Nothing is sent if the dialog is cancelled
            // or the new name differs from the old only in letter case.
            foreach (PrinterItem item in Printers)
            {
                if (item.IsCurrent)
                {
                    var param = new RenamePrinterViewModel(this, item);
                    var current = Application.Current.Windows[Application.Current.Windows.Count - 1];
                    var dlg = new RenamePrinter(param) { Owner = current };
                    bool? fl = dlg.ShowDialog();
                    if (fl == true && string.Compare(param.Name, param.OldName, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        MainProgressVisible = Visibility.Visible;
                        Owner.Client.RenamePrinterAsync(Printers.Aggregate(string.Empty, ((cur, prn) => cur + prn + "\n")).TrimEnd('\n'),
                            param.OldName, param.Name.Trim());

                        // Local tray items are moved to the new name straight away. The row's tray
                        // aliases are then sent again under its Name and Port. Both service calls
                        // run concurrently, and each completion refreshes only its own part.
                        _allPrinterTrayItems?.Where(tray => string.CompareOrdinal(tray.PrinterName, param.OldName) == 0)
                                             .ToList().ForEach(x => x.PrinterName = param.Name);

                        string prinTrays = item.Trays.Aggregate(string.Empty, ((cur, t) => cur + t + "\n")).TrimEnd('\n');
                        Owner.Client.UpdatePrinterTrayAliasAsync(item.Name, item.Port, prinTrays);
                    }
                    break;
                }
            }
        }

        private void TraySettings()
        {
            // Progress is shown while the tray list is assembled, then hidden before the modal
            // dialog opens so the page does not look busy behind it.
            foreach (PrinterItem item in Printers)
            {
                if (item.IsCurrent)
                {
                    MainProgressVisible = Visibility.Visible;
                    Mouse.OverrideCursor = Cursors.Wait;

                    var trays = new List<PrinterTrayItem>();
                    // The starting set is every stored tray record whose printer name matches any
                    // printer row, case-insensitively, not only the highlighted one. The
                    // highlighted row's own trays are then added when no tray of the same name is
                    // already present.
                    foreach (string line in PrinterTrays)
                    {
                        string[] data = line.Split(new[] { '\u001E' });
                        if (Printers.Any(pr => string.Compare(pr.Name, data[0], StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            var tray = new PrinterTrayItem(data[0], data[1], data[2]);
                            trays.Add(tray);
                        }
                    }

                    foreach (var tray in item.Trays)
                    {
                        if (trays.FirstOrDefault(t => string.Compare(t.TrayName, tray.TrayName, StringComparison.OrdinalIgnoreCase) == 0) == null)
                            trays.Add(tray);
                    }

                    var param = new PrinterTrayViewModel(this, item, trays, Printers);
                    var current = Application.Current.Windows[Application.Current.Windows.Count - 1];
                    PrinterTray dlg = new PrinterTray(param) { Owner = current };
                    MainProgressVisible = Visibility.Hidden;
                    Mouse.OverrideCursor = null;
                    bool? fl = dlg.ShowDialog();
                    if (fl != true)
                    {
                        break;
                    }
                    // Only on OK are the edited trays stored on the row and sent to the service.
                    // ClientOnUpdatePrinterTrayCompleted re-parses the reply and rebuilds
                    // SelPrinters.
                    item.Trays = param.Trays;
                    string prinTrays = item.Trays.Aggregate(string.Empty, ((cur, t) => cur + t + "\n")).TrimEnd('\n');
                    Mouse.OverrideCursor = Cursors.Wait;
                    MainProgressVisible = Visibility.Visible;
                    Owner.Client.UpdatePrinterTrayAliasAsync(item.Name, item.Port, prinTrays);
                    break;
                }
            }
        }

        public bool IsPrinterHasTrays
        {
            // This getter has a side effect: when the highlighted printer has no trays and differs
            // from the last printer queried, it starts one tray download and returns false. The
            // printer name is also passed as the user state, which the completion matches against
            // row names. _previousPrinter keeps repeated CanExecute queries from sending the same
            // request again.
            get
            {
                var currentPrinter = Printers.FirstOrDefault(p => p.IsCurrent);
                if (currentPrinter == null)
                {
                    return false;
                }
                if (currentPrinter.Trays.Count > 0)
                {
                    return true;
                }
                if (_previousPrinter == null || _previousPrinter != currentPrinter)
                {
                    _previousPrinter = currentPrinter;
                    Owner.Client.GetPrinterTraysAsync(currentPrinter.Name, currentPrinter.Name);
                }
                return false;
            }
        }

        PrinterItem _previousPrinter;

        private void ClientOnGetPrinterTraysCompleted(object sender, GetPrinterTraysCompletedEventArgs e)
        {
            // Rebuilds the matching row's trays. Stored records for that printer come first,
            // carrying their aliases. Tray names reported by the service that are not yet present
            // follow with an empty alias. TrayCommand is re-queried only when trays were found.
            if (e.Error == null)
            {
                foreach (PrinterItem item in Printers)
                {
                    if (string.Compare(item.Name, e.UserState.ToString(), StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        var trays = e.Result;
                        item.Trays.Clear();
                        foreach (string line in PrinterTrays)
                        {
                            var data = line.Split(new[] { '\u001E' });
                            var tray = new PrinterTrayItem(item.Name, data[1], data[2]);
                            if (string.Compare(item.Name, data[0], StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                item.Trays.Add(tray);
                            }
                        }
                        foreach (string tray in trays)
                        {
                            if (item.Trays.FirstOrDefault(p => string.Compare(p.TrayName, tray, StringComparison.InvariantCultureIgnoreCase) == 0) == null)
                            {
                                var tr = new PrinterTrayItem(item.Name, tray, string.Empty);
                                item.Trays.Add(tr);
                            }
                        }
                        if (item.Trays.Count > 0)
                        {
                            TrayCommand.RaiseCanExecuteChanged();
                        }
                        break;
                    }
                }
            }
        }

        private bool _isSpecificDriverPack;

        private void SettingsPrinter()
        {
            // The window handle is taken on the UI thread, because a WPF window can only be
            // accessed there, and passed as an integer to the worker. The worker gives it to the
            // COM dialog. FullName is copied into a local so the worker never touches the
            // PrinterItem.
            foreach (PrinterItem item in Printers)
            {
                if (item.IsCurrent)
                {
                    MainProgressVisible = Visibility.Visible;
                    var hWnd = 0;
                    Window wd = Application.Current.Windows.Count > 1 ? Application.Current.Windows[Application.Current.Windows.Count - 1] : Application.Current.MainWindow;
                    if (wd != null)
                    {
                        hWnd = new WindowInteropHelper(wd).Handle.ToInt32();
                    }
                    string printerName = item.FullName;
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        RunPrinterSettingsDialog(printerName, hWnd);
                    });
                    break;
                }
            }
        }

        private void ChangePort()
        {
            foreach (PrinterItem item in Printers)
            {
                if (item.IsCurrent)
                {
                    RunChangePortDialog(item.FullName, item.Port);
                    break;
                }
            }
        }

        private void RunChangePortDialog(string printerName, string port)
        {
            // Port is preset to the printer's current port, and the port list request starts
            // before the modal dialog opens. ClientOnGetPortsCompleted then fills the lists while
            // the dialog shows.
            ProgressVisible = Visibility.Visible;
            Port = port;
            Window owner = Application.Current.Windows[Application.Current.Windows.Count - 1];
            var dlg = new ChangePortDialog(this) { Owner = owner };
            Owner.Client.GetPortsAsync();
            bool? fl = dlg.ShowDialog();
            // A request is sent only on OK with a different port. NewPrinter carries the old full
            // name so the completion can find the row.
            if (fl == true && port != Port)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                NewPrinter = printerName;
                MainProgressVisible = Visibility.Visible;
                Owner.Client.ChangePortAsync(printerName, Port);
                bool selected = Printer == printerName;
                int index = SelPrinters.IndexOf(SelPrinters.FirstOrDefault(p => string.Compare(p.Name, printerName, StringComparison.OrdinalIgnoreCase) == 0));
                if (index >= 0)
                {
                    string newPrt = string.Format("{0},{1}", printerName.Split(',')[0], Port);
                    SelPrinters[index].Name = newPrt;
                    if (selected)
                    {
                        Printer = newPrt;
                    }
                }
            }
        }

        private void RunPrinterSettingsDialog(string printerName, Int32 hwnd)
        {
            // Runs on a thread-pool thread. Every UI change goes through DispatcherHelper, and any
            // exception only hides the progress indicator.
            try
            {
                var blankFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "BlankDoc.dat");

                if (_cachedApp == null)
                {
                    // The application object is obtained in two steps. A value read through _pfn1
                    // is decrypted with one SecureDecrypt key and encrypted again with the other,
                    // and the result passed to _pfn2 returns the object used from then on. It is
                    // cached with its ProductInfos so later calls skip this.
                    Dravenex.SecureDecrypt secureDecrypt = new Dravenex.SecureDecrypt();
                    var appType = Type.GetTypeFromProgID("Secure.Application");
                    var app = Activator.CreateInstance(appType);
                    var obj1 = app.GetType().InvokeMember("_pfn1", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, app, null);
                    string txt1 = secureDecrypt.DecryptText(obj1.ToString(), Dravenex.SecureDecrypt.DecryptPassword.ServerPassword);
                    string clientPassword = secureDecrypt.EncryptText(txt1, Dravenex.SecureDecrypt.DecryptPassword.ClientPassword);
                    _cachedApp = app.GetType().InvokeMember("_pfn2", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, app, new object[] { clientPassword });
                    _cachedProductInfos = _cachedApp.GetType().InvokeMember("ProductInfos", BindingFlags.GetProperty, null, _cachedApp, null);

                    // Ensures the specific driver pack bit is set in Addon before writing it back
                    // as a short; for example 0x0009 becomes 0x0029.
                    if (_isSpecificDriverPack)
                    {
                        CsAddons csAddons = (CsAddons)_cachedProductInfos.GetType().InvokeMember("Addon", BindingFlags.GetProperty, null, _cachedProductInfos, null);
                        if (!csAddons.HasFlag(CsAddons.ADDON_SPECIFIC_DRIVER_PACK))
                        {
                            csAddons |= CsAddons.ADDON_SPECIFIC_DRIVER_PACK;
                        }
                        _cachedProductInfos.GetType().InvokeMember("Addon", BindingFlags.SetProperty, null, _cachedProductInfos, new object[] { (short)csAddons });
                    }
                }

                // A blank document, BlankDoc.dat beside the executing assembly, is opened once and
                // kept. Its Printer object is used to open the driver dialog for any printer.
                if (_cachedDoc == null)
                {
                    _cachedDocs = _cachedDocs ?? _cachedApp.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, _cachedApp, null);
                    _cachedDoc = _cachedDocs.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, _cachedDocs, new object[] { blankFile, true });
                }

                var prn = _cachedDoc.GetType().InvokeMember("Printer", BindingFlags.GetProperty, null, _cachedDoc, null);
                // The printer is switched only when the document's current printer has a different
                // full name, so repeated calls for the same printer skip the switch.
                if ((prn.GetType().InvokeMember("FullName", BindingFlags.GetProperty, null, prn, null) as string) != printerName)
                {
                    prn.GetType().InvokeMember("SwitchToEx", BindingFlags.InvokeMethod, null, prn, new object[] { printerName });
                }
                var wnds = _cachedApp.GetType().InvokeMember("Dialogs", BindingFlags.GetProperty, null, _cachedApp, null);
                var wnd = wnds.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, wnds, new object[] { 4 });
                var cs_options = _cachedApp.GetType().InvokeMember("Options", BindingFlags.GetProperty, null, _cachedApp, null);
                // The COM application's language is set to Owner.QuanerelLanguage for the dialog
                // and restored after Show returns.
                short savedLang = (short)cs_options.GetType().InvokeMember("Language", BindingFlags.GetProperty, null, cs_options, null);
                cs_options.GetType().InvokeMember("Language", BindingFlags.SetProperty, null, cs_options, new object[] { Owner.QuanerelLanguage });
                // Progress is hidden before Show, which blocks this worker until the dialog
                // closes.
                DispatcherHelper.UIDispatcher.BeginInvoke((Action)delegate()
                {
                    MainProgressVisible = Visibility.Hidden;
                }, new object[0]);
                short res = (short)wnd.GetType().InvokeMember("Show", BindingFlags.InvokeMethod, null, wnd, new object[] { hwnd });
                cs_options.GetType().InvokeMember("Language", BindingFlags.SetProperty, null, cs_options, new object[] { savedLang });
                Marshal.ReleaseComObject(cs_options);
                Marshal.ReleaseComObject(wnd);
                Marshal.ReleaseComObject(wnds);
                Marshal.ReleaseComObject(prn);
                // A return value of 1 triggers UpdatePrinterSettingsAsync; any other value sends
                // nothing.
                if (res == 1)
                {
                    Owner.Client.UpdatePrinterSettingsAsync();
                }
            }
            catch (Exception)
            {
                DispatcherHelper.UIDispatcher.BeginInvoke((Action)delegate()
                {
                    MainProgressVisible = Visibility.Hidden;
                }, new object[0]);
            }
        }

        internal string SetFullPortName(string port)
        {
            // Adds the -> prefix to COM, LPT and USB names only when DirectAccess is on. For
            // example COM1 becomes ->COM1; with DirectAccess off, and for any other port, the
            // input comes back unchanged.
            if (port.StartsWith("COM") || port.StartsWith("LPT") || port.StartsWith("USB"))
            {
                if (DirectAccess)
                {
                    return "->" + port;
                }
            }
            return port;
        }

        private void AddPrinter()
        {
            // The model request starts before the modal dialog opens.
            // ClientOnGetPrinterModelsCompleted fills AllPrinters and AllPorts and hides
            // ProgressVisible while the dialog is already showing.
            Mouse.OverrideCursor = Cursors.Wait;
            ProgressVisible = Visibility.Visible;
            PrintersPool.SearchPattern = string.Empty;
            Owner.Client.GetPrinterModelsAsync();
            Window owner = Application.Current.Windows[Application.Current.Windows.Count - 1];
            var dlg = new AddPrinterDialog(this) { Owner = owner };
            bool? fl = dlg.ShowDialog();
            if (fl == true)
            {
                // When a row with the same model name and port already exists, it is only
                // highlighted and scrolled to, and no service call is made.
                foreach (PrinterItem item in Printers)
                {
                    if (item.Name == NewPrinter && item.Port == Port)
                    {
                        item.IsCurrent = true;
                        Messenger.Default.Send(new ScrollToNew());
                        return;
                    }
                }
                Mouse.OverrideCursor = Cursors.Wait;
                MainProgressVisible = Visibility.Visible;
                Owner.Client.AddCsPrinterAsync(Printers.Aggregate(string.Empty, ((cur, prn) => cur + prn + "\n")).TrimEnd('\n'), NewPrinter, Port);
            }
        }

        private void TcpIpPort()
        {
            Window owner = Application.Current.Windows[Application.Current.Windows.Count - 1];
            var dlg = new TcpIpAddressDialog(this) { Owner = owner };
            bool? fl = dlg.ShowDialog();
            if (fl == true)
            {
                string port = string.Format("->{0}:{1}", TcpAddress, TcpPort);
                if (!AllPorts.Contains(port))
                {
                    // A new port sends only the custom -> ports, with the new one first, for the
                    // service to store. Port is set immediately either way, and the completion
                    // adds the stored ports to AllPorts.
                    var ports = (from p in AllPorts where p.StartsWith("->") && !p.StartsWith("->COM") && !p.StartsWith("->LPT") && !p.StartsWith("->USB") select p).ToList();
                    ports.Insert(0, port);
                    Owner.Client.UpdateTcpIpPortsAsync(ports.ToArray());
                    Mouse.OverrideCursor = Cursors.Wait;
                }
                Port = port;
            }
        }

        private void NetworkPort()
        {
            Window owner = Application.Current.Windows[Application.Current.Windows.Count - 1];
            var dlg = new NetworkPrinterPort(this) { Owner = owner };
            bool? fl = dlg.ShowDialog();
            if (fl == true)
            {
                // Matching ignores case. An existing entry is selected with its stored spelling. A
                // new path is put in front of a new list, so the AllPorts setter notifies the
                // view, and then selected.
                var indx = AllPorts.FindIndex(x => x.Equals(NetworkPrinterPath, StringComparison.OrdinalIgnoreCase));
                if (indx < 0)
                {
                    var list = new List<string>(new[] { NetworkPrinterPath });
                    list.AddRange(AllPorts);
                    AllPorts = list;
                    Port = NetworkPrinterPath;
                }
                else
                    Port = AllPorts[indx];
            }
        }

        private void BrowsePrinters()
        {
            BrowseNetworkPrinter2 bnp = new BrowseNetworkPrinter2();
            Window window = Application.Current.Windows.Count > 1 ? Application.Current.Windows[Application.Current.Windows.Count - 1] : Application.Current.MainWindow;
            IntPtr hWnd = IntPtr.Zero;
            if (window != null)
            {
                hWnd = new WindowInteropHelper(window).Handle;
            }
            // The window handle parents the browse dialog to the topmost listed window or the main
            // window. A result of string.Empty leaves NetworkPrinterPath as it was.
            string fl = bnp.SelectFolder(Manager.Properties.Resources.PrinterText, NetworkPrinterPath, hWnd);
            if (fl != string.Empty)
            {
                NetworkPrinterPath = fl;
            }
        }

        private void BrowseLas()
        {
            // Any connection error is ignored, so the category request below still runs. The
            // application created for the connection is quit right away.
            try
            {
                var app = CreateApp();
                ConnectToLas(app);
                app.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, app, null);
            }
            catch (Exception)
            {
            }
            Mouse.OverrideCursor = Cursors.Wait;
            MainProgressVisible = Visibility.Visible;
            LasErrorText = string.Empty;
            // The category request starts before the modal dialog opens, and
            // ClientOnGetLasCategoriesCompleted fills ListCategories while the dialog shows. Only
            // OK copies the dialog's result into LasPathLab.
            Owner.Client.GetLasCategoriesAsync(LasUser.Trim(), LasPassword);
            var current = Application.Current.Windows[Application.Current.Windows.Count - 1];
            var dlg = new LasCategoriesDialog(this) { Owner = current };
            bool? fl = dlg.ShowDialog();
            if (fl == true)
            {
                LasPathLab = dlg.Result;
            }
        }

        /// <summary>
        /// Same steps as BrowseLas, but it returns the dialog's result whether or not the user
        /// confirmed. BrowseSpecificLabelsFolder treats an empty result as no choice.
        /// </summary>
        private string BrowseLasPath()
        {
            try
            {
                var app = CreateApp();
                ConnectToLas(app);
                app.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, app, null);
            }
            catch (Exception)
            {
            }
            Mouse.OverrideCursor = Cursors.Wait;
            MainProgressVisible = Visibility.Visible;
            LasErrorText = string.Empty;
            Owner.Client.GetLasCategoriesAsync(LasUser.Trim(), LasPassword);
            var current = Application.Current.Windows[Application.Current.Windows.Count - 1];
            var dlg = new LasCategoriesDialog(this) { Owner = current };
            dlg.ShowDialog();
            return dlg.Result;
        }

        private void RefreshSelPrinters()
        {
            // Printer is saved first because clearing SelPrinters may make a bound selector reset
            // it. It is restored only if the name is still present; otherwise the Printer check
            // reports it as missing.
            string printer = Printer;
            SelPrinters.Clear();
            foreach (PrinterItem item in Printers)
            {
                // For each checked row the list gets its full name, then each printer alias, then
                // each alias of that printer's trays, with a tooltip naming the printer and, for
                // trays, the tray. Example: row Lab1,COM1 with aliases A;B and a tray record Lab1,
                // Tray2, C yields Lab1,COM1, A, B and C.
                if (item.IsSelected)
                {
                    SelPrinters.Add(new PrinterSelectedItem(item.FullName, $"{Manager.Properties.Resources.PrinterText}: {item.FullName}"));
                    string alias = item.Alias.Trim().Trim(';');
                    if (!string.IsNullOrEmpty(alias))
                    {
                        string[] aliases = alias.Split(';');
                        foreach (string a in aliases)
                        {
                            SelPrinters.Add(new PrinterSelectedItem(a, $"{Manager.Properties.Resources.PrinterText}: {item.FullName}"));
                        }
                    }
                    if (PrinterTrays != null)
                    {
                        foreach (string line in PrinterTrays)
                        {
                            string[] data = line.Split(new[] { '\u001E' });
                            if (string.Compare(item.Name, data[0], StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                string alias2 = data[2].Trim().Trim(';');
                                if (!string.IsNullOrEmpty(alias2))
                                {
                                    string[] aliases = alias2.Split(';');
                                    foreach (string a in aliases)
                                    {
                                        SelPrinters.Add(new PrinterSelectedItem(a, $"{Manager.Properties.Resources.PrinterText}: {item.FullName}\r\n{Manager.Properties.Resources.TraysText}: {data[1].Trim().Trim(';')}"));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (SelPrinters.Any(p => string.Compare(p.Name, printer, StringComparison.OrdinalIgnoreCase) == 0))
            {
                Printer = printer;
            }
            RaisePropertyChanged(() => LicensePrinters);
            RaisePropertyChanged(() => EnableShowSelected);
            if (ShowSelected)
            {
                PrintersView.Refresh();
            }
        }

        private bool CompareAlias(string alias1, string alias2)
        {
            // Returns true when any semicolon-separated entry of one alias list equals an entry of
            // the other, ignoring case and surrounding spaces. For example "A; b" and "B;C" match
            // on b/B. A blank list on either side never matches.
            string a1 = alias1.Trim().Trim(';');
            string a2 = alias2.Trim().Trim(';');
            if (a1.Length == 0 || a2.Length == 0)
            {
                return false;
            }
            return (from x in a1.Split(';') from y in a2.Split(';') where string.Compare(x.Trim(), y.Trim(), StringComparison.OrdinalIgnoreCase) == 0 select x).Any();
        }

        private void ValidateAlias()
        {
            // A row with a blank alias takes colour 0 and skips the other steps. Otherwise it
            // takes colour 1 when its aliases overlap those of another row or of any tray.
            // HasAliasError relies on exactly this colour assignment.
            for (int i = 0; i < Printers.Count; i++)
            {
                if (string.IsNullOrEmpty(Printers[i].Alias.Trim().Trim(';')))
                {
                    Printers[i].ColorEdit = PrinterItem.EditColors[0];
                    continue;
                }
                bool hasError = Printers.Any(p => p != Printers[i] && CompareAlias(p.Alias, Printers[i].Alias)) || _allPrinterTrayItems.Any(t => CompareAlias(t.Alias, Printers[i].Alias));
                Printers[i].ColorEdit = PrinterItem.EditColors[hasError ? 1 : 0];
                Printers[i].CheckInternalDuplicates();
                Printers[i].SetAliasTooltipVisibility(AliasColumnWidth, 12);
            }
        }

        internal bool HasAliasError()
        {
            // Compares against the EditColors entry for errors that ValidateAlias assigns, so the
            // two must keep using the same index.
            return Printers.Any(p => p.ColorEdit == PrinterItem.EditColors[1]);
        }

        private object CreateApp()
        {
            // Performs the same two-step start as RunPrinterSettingsDialog but keeps nothing. The
            // caller owns the returned object and must quit it.
            Dravenex.SecureDecrypt secureDecrypt = new Dravenex.SecureDecrypt();
            var appType = Type.GetTypeFromProgID("Secure.Application");
            var app = Activator.CreateInstance(appType);
            var obj1 = app.GetType().InvokeMember("_pfn1", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, app, null);
            string txt1 = secureDecrypt.DecryptText(obj1.ToString(), Dravenex.SecureDecrypt.DecryptPassword.ServerPassword);
            string clientPassword = secureDecrypt.EncryptText(txt1, Dravenex.SecureDecrypt.DecryptPassword.ClientPassword);
            return app.GetType().InvokeMember("_pfn2", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, app, new object[] { clientPassword });
        }

        private void ConnectToLas(object app)
        {
            // Connects only when LasUser is not blank and the archive reports Available. The
            // Connect result is not used, and the archive reference is released in both cases.
            if (!string.IsNullOrEmpty(LasUser.Trim()))
            {
                var archive = app.GetType().InvokeMember("LabelArchive", BindingFlags.GetProperty, null, app, null);
                if ((bool)archive.GetType().InvokeMember("Available", BindingFlags.GetProperty, null, archive, null))
                {
                    bool res = (bool)archive.GetType().InvokeMember("Connect", BindingFlags.InvokeMethod, null, archive, new object[] { LasUser.Trim(), LasPassword, "Manager", 0 });
                }
                Marshal.ReleaseComObject(archive);
            }
        }

        private void SelectOpen(int hWnd)
        {
            // Runs on a worker thread started by BrowseDefaultLabel. It swaps the COM language for
            // the file selector, just as the settings dialog does, and restores it afterwards.
            try
            {
                var app = CreateApp();
                ConnectToLas(app);
                var docs = app.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, app, null);
                var cs_options = app.GetType().InvokeMember("Options", BindingFlags.GetProperty, null, app, null);
                short savedLang = (short)cs_options.GetType().InvokeMember("Language", BindingFlags.GetProperty, null, cs_options, null);
                cs_options.GetType().InvokeMember("Language", BindingFlags.SetProperty, null, cs_options, new object[] { Owner.QuanerelLanguage });
                DispatcherHelper.UIDispatcher.BeginInvoke((Action)delegate()
                {
                    Mouse.OverrideCursor = null;
                }, new object[0]);
                var doc = docs.GetType().InvokeMember("SelectOpen", BindingFlags.InvokeMethod, null, docs,
                    new object[] { string.Empty, hWnd });
                cs_options.GetType().InvokeMember("Language", BindingFlags.SetProperty, null, cs_options, new object[] { savedLang });
                // A null document means no file was chosen. It releases and quits here and resets
                // the UI itself, because the return skips the closing dispatcher call.
                if (doc == null)
                {
                    Marshal.ReleaseComObject(docs);
                    Marshal.ReleaseComObject(cs_options);
                    app.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, app, null);
                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)delegate()
                    {
                        MainProgressVisible = Visibility.Hidden;
                        BrowseDefaultLabelCommand.RaiseCanExecuteChanged();
                    }, new object[0]);
                    return;
                }

                Label = doc.GetType().InvokeMember("FullName", BindingFlags.GetProperty, null, doc, null) as string;

                // For a name of the @:\ form whose extension holds an underscore, the part from
                // the underscore on is cut. Example: @:\F\A.lab_3 has extension .lab_3 with the
                // underscore at 4, so 2 characters go, leaving @:\F\A.lab.
                if (!string.IsNullOrEmpty(Label) && Label.StartsWith(@"@:\"))
                {
                    string ext = Path.GetExtension(Label);
                    if (!string.IsNullOrEmpty(ext))
                    {
                        var ind = ext.IndexOf('_');
                        if (ind >= 0)
                        {
                            Label = Label.Substring(0, Label.Length - (ext.Length - ind));
                        }
                    }
                }

                doc.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, doc,
                    new object[] { false });
                Marshal.ReleaseComObject(doc);
                Marshal.ReleaseComObject(docs);
                Marshal.ReleaseComObject(cs_options);
                app.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, app, null);
            }
            catch (Exception)
            {
            }
            DispatcherHelper.UIDispatcher.BeginInvoke((Action)delegate()
            {
                Mouse.OverrideCursor = null;
                MainProgressVisible = Visibility.Hidden;
                BrowseDefaultLabelCommand.RaiseCanExecuteChanged();
            }, new object[0]);
        }

        private void BrowseDefaultLabel()
        {
            // There are three paths. With Las active on the service host, the COM selector runs on
            // a worker. On the service host without Las, the Windows open-file dialog is used.
            // Elsewhere, RemoteOpenFileDialog browses through the service.
            if (LasActive && Owner.ServiceHostName == Environment.MachineName)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                MainProgressVisible = Visibility.Visible;
                var hWnd = 0;
                Window wd = Application.Current.Windows.Count > 1 ? Application.Current.Windows[Application.Current.Windows.Count - 1] : Application.Current.MainWindow;
                if (wd != null)
                {
                    hWnd = new WindowInteropHelper(wd).Handle.ToInt32();
                }
                ThreadPool.QueueUserWorkItem(state =>
                {
                    SelectOpen(hWnd);
                });
                return;
            }
            if (Owner.ServiceHostName == Environment.MachineName)
            {
                string fn = string.Empty;
                if (File.Exists(Label)) fn = Label;
                var dialogInfo = new DialogInfo()
                {
                    CheckFileExists = true,
                    CheckPathExists = true,
                    Filter = string.Format(Manager.Properties.Resources.LabelFilesText, "*" + DefaultExt),
                    Title = Resources.SelectDefaultLabelText,
                    FileName = fn
                };
                // The dialog starts in the label's folder only when Label names an existing file
                // with an absolute path. For example C:\Labels\a.lab starts in C:\Labels, while
                // a.lab or a missing file starts in PathLabel.
                if (string.IsNullOrEmpty(fn))
                {
                    dialogInfo.InitialDirectory = PathLabel;
                }
                else
                {
                    Uri uri;
                    if (Uri.TryCreate(fn, UriKind.RelativeOrAbsolute, out uri) && uri.IsAbsoluteUri)
                    {
                        dialogInfo.InitialDirectory = System.IO.Path.GetDirectoryName(fn);
                    }
                    else
                    {
                        dialogInfo.InitialDirectory = PathLabel;
                    }
                }
                // A name of the @:\ form is reduced to its file name, and the dialog starts in
                // PathLabel.
                if (dialogInfo.FileName.StartsWith(@"@:\"))
                {
                    dialogInfo.FileName = System.IO.Path.GetFileName(dialogInfo.FileName);
                    dialogInfo.InitialDirectory = PathLabel;
                }
                string[] filenames;
                if (DialogsHelper.ShowOpenFileDialog(dialogInfo, out filenames))
                {
                    Label = filenames[0];
                }
                return;
            }
            var fDia = new RemoteOpenFileDialog(Owner)
            {
                Owner = Application.Current.MainWindow,
                Mask = "*" + DefaultExt,
                Title = Resources.SelectDefaultLabelText,
                FileName = Label,
                InitialDirectory = string.IsNullOrEmpty(Label) ? PathLabel : System.IO.Path.GetDirectoryName(Label)
            };
            bool? res = fDia.ShowDialog();
            if (res == true)
            {
                Label = fDia.FileName;
            }
        }

        private string BrowseFolder(string description, string str)
        {
            // On the service host, except on Server Core, the WinForms folder dialog is used;
            // elsewhere the remote dialog browses through the service. Cancel, or a local folder
            // that no longer exists, returns the value passed in unchanged.
            if (Owner.ServiceHostName == Environment.MachineName && !DialogsHelper.IsWindowsServerCore)
            {
                var dlg = new System.Windows.Forms.FolderBrowserDialog
                {
                    ShowNewFolderButton = true,
                    Description = description,
                    SelectedPath = str
                };
                if (FolderBrowserLauncher.ShowDialog(dlg) != System.Windows.Forms.DialogResult.OK ||
                    !System.IO.Directory.Exists(dlg.SelectedPath))
                {
                    return str;
                }
                return dlg.SelectedPath;
            }
            else
            {
                var dlg = new RemoteSelectFolderDialog(Owner)
                {
                    Owner = Application.Current.MainWindow,
                    Title = Resources.BrowseFolderText,
                    ShowNewFolderButton = true,
                    SelectedPath = str
                };
                var res = dlg.ShowDialog();
                if (res != true)
                {
                    return str;
                }
                return dlg.SelectedPath;
            }
        }

        private string BrowseSpecificLabelsFolder(string description, string path)
        {
            // With Las active on the service host, the user first picks a source. Cancelling keeps
            // the path. A Las source returns the chosen Las path, or the old one when that is
            // empty. A non-Las choice falls through to the ordinary folder browsing below.
            if (LasActive && Owner.ServiceHostName == Environment.MachineName)
            {
                var current = Application.Current.Windows[Application.Current.Windows.Count - 1];
                var dlg = new SpecificFolderSource() { Owner = current };
                bool? fl = dlg.ShowDialog();
                if (fl == true)
                {
                    if (dlg.IsLasFolder)
                    {
                        string lab = BrowseLasPath();
                        if (!string.IsNullOrEmpty(lab))
                        {
                            return lab;
                        }
                        return path;
                    }
                }
                else return path;
            }
            if (Owner.ServiceHostName == Environment.MachineName && !DialogsHelper.IsWindowsServerCore)
            {
                var dlg = new System.Windows.Forms.FolderBrowserDialog
                {
                    ShowNewFolderButton = true,
                    Description = description,
                    SelectedPath = path
                };
                if (FolderBrowserLauncher.ShowDialog(dlg) != System.Windows.Forms.DialogResult.OK ||
                    !System.IO.Directory.Exists(dlg.SelectedPath))
                {
                    return path;
                }
                return dlg.SelectedPath;
            }
            else
            {
                var dlg = new RemoteSelectFolderDialog(Owner)
                {
                    Owner = Application.Current.MainWindow,
                    Title = Resources.BrowseFolderText,
                    ShowNewFolderButton = true,
                    SelectedPath = path
                };
                var res = dlg.ShowDialog();
                if (res != true)
                {
                    return path;
                }
                return dlg.SelectedPath;
            }
        }

        private RelayCommand<string> _selectPrinterCommand;
        private RelayCommand _browseDefaultLabelCommand;
        private RelayCommand _browseLabelCommand;
        private RelayCommand _browsePictureCommand;
        private RelayCommand _browseGlobVarCommand;
        private RelayCommand _browseIniFilesCommand;
        private RelayCommand _browseDllCommand;
        private RelayCommand _browseLasCommand;
        /// <summary>
        /// True while a folder check is in flight; the next flag does the same for the file check.
        /// They keep at most one request of each kind running.
        /// </summary>
        private bool _asyncValidationActive;
        private bool _asyncValidationActive1;
        private RelayCommand _removePrinterCommand;
        private RelayCommand _renamePrinterCommand;
        private RelayCommand _trayCommand;
        private RelayCommand _addPrinterCommand;
        private RelayCommand _settingsCommand;
        private RelayCommand _tcpIpPortCommand;
        private RelayCommand _networkPortCommand;
        private RelayCommand _browsePrintersCommand;
        private RelayCommand _porChangeCommand;

        /// <summary>
        /// Upper bound for quantity, copy and intercut values in the indexer.
        /// </summary>
        private const int MaxQuant = 9999;

        /// <summary>
        /// Latest path waiting behind an in-flight check. A newer request overwrites it, so
        /// intermediate values typed while a check runs are never sent.
        /// </summary>
        private string _pendingValidation = string.Empty;
        private string _pendingValidation1 = string.Empty;
        /// <summary>
        /// Created lazily on a worker thread by RunPrinterSettingsDialog and kept across calls, so
        /// the COM application and blank document start once. Exit releases them.
        /// </summary>
        private object _cachedApp;
        private object _cachedProductInfos;
        private object _cachedDocs;
        object _cachedDoc;

        /// <summary>
        /// Parsed tray records. They are used for tray assignment in UpdatePrintersList, tray-alias
        /// conflicts in ValidateAlias, and renaming in RenamePrinter.
        /// </summary>
        private List<PrinterTrayItem> _allPrinterTrayItems = new List<PrinterTrayItem>();

        private RelayCommand _browseSpecificLabelsCommand;

        private void StartAsyncValidation(string path)
        {
            // The handler is attached only when a new chain starts and detached when it finishes.
            // Keep the += and -= balanced, or results would be reported twice.
            if (_asyncValidationActive == false)
            {
                _asyncValidationActive = true;
                _pendingValidation = string.Empty;
                Owner.Client.IsFolderValidCompleted += ClientOnIsFolderValidCompleted;
                Owner.Client.IsFolderValidAsync(path);
            }
            else
            {
                _pendingValidation = path;
            }
        }

        private void StartAsyncValidationFile(string path)
        {
            if (_asyncValidationActive1 == false)
            {
                _asyncValidationActive1 = true;
                _pendingValidation1 = string.Empty;
                Owner.Client.IsValidFileCompleted += ClientIsValidFileCompleted;
                Owner.Client.IsValidFileAsync(path);
            }
            else
            {
                _pendingValidation1 = path;
            }
        }

        private void ClientOnIsFolderValidCompleted(object sender, IsFolderValidCompletedEventArgs e)
        {
            // If a newer path arrived meanwhile, this result is discarded and the queued path is
            // sent with the handler still attached. Example: C:\a is in flight, then C:\ab is
            // typed; only C:\ab is reported. The final result is sent with the current _index,
            // only on page 2 or for the specific-labels folder (6).
            _asyncValidationActive = false;
            if (string.IsNullOrEmpty(_pendingValidation))
            {
                Owner.Client.IsFolderValidCompleted -= ClientOnIsFolderValidCompleted;
                if (e.Error == null && (CurIndex == 2 || _index == 6))
                {
                    Messenger.Default.Send(new ValidationMessage(e.Result, Manager.Properties.Resources.InvalidFolderText, _index));
                }
            }
            else
            {
                _asyncValidationActive = true;
                Owner.Client.IsFolderValidAsync(_pendingValidation);
                _pendingValidation = string.Empty;
            }
        }

        private void ClientIsValidFileCompleted(object sender, IsValidFileCompletedEventArgs e)
        {
            // Same chaining as the folder check. The label file result is reported under index 5
            // and only while page 1 is current.
            _asyncValidationActive1 = false;
            if (string.IsNullOrEmpty(_pendingValidation1))
            {
                Owner.Client.IsValidFileCompleted -= ClientIsValidFileCompleted;
                if (e.Error == null && CurIndex == 1)
                {
                    Messenger.Default.Send(new ValidationMessage(e.Result, Manager.Properties.Resources.InvalidLabelFileText, 5));
                }
            }
            else
            {
                _asyncValidationActive1 = true;
                Owner.Client.IsValidFileAsync(_pendingValidation1);
                _pendingValidation1 = string.Empty;
            }
        }

        public string this[string columnName]
        {
            // WPF calls this for each bound property on every change notice. Range and presence
            // checks return a message at once. Folder and file checks start a service request and
            // return empty, and their outcome comes later as a ValidationMessage. Nothing is
            // checked while MainProgressVisible is Visible.
            get
            {
                if (MainProgressVisible == Visibility.Hidden)
                {
                    switch (columnName)
                    {
                        case "NetworkPrinterPath":
                            if (!PathIsUNC(NetworkPrinterPath.Trim()))
                            {
                                return Manager.Properties.Resources.InvalidUncText;
                            }
                            break;

                        case "TcpPort":
                            // The accepted range is 1..65535, the message bounds being 1 and
                            // ushort.MaxValue.
                            if (TcpPort <= 0 || TcpPort > 65535)
                            {
                                return string.Format(Manager.Properties.Resources.SockPlgPortNumber, 1, ushort.MaxValue);
                            }
                            break;

                        case "Label":
                        {
                            // When the name has no invalid path characters, its extension is read.
                            // An underscore inside the extension, such as .lab_2, marks it to skip
                            // the check. A name without an extension gets DefaultExt appended, so
                            // box becomes box.lab when DefaultExt is .lab.
                            string label1 = Label.Trim();
                            bool flag = false;
                            if (!string.IsNullOrEmpty(label1))
                            {
                                string str = string.Empty;
                                if (label1.IndexOfAny(Path.GetInvalidPathChars()) < 0)
                                    str = Path.GetExtension(label1);
                                if (!string.IsNullOrEmpty(str))
                                {
                                    flag = str.IndexOf('_') > 0;
                                }
                                else
                                {
                                    label1 += DefaultExt;
                                }
                            }
                            // The check is skipped for an empty name, a @:\ name, an
                            // underscore-marked name, a client that is not open, or a read-only
                            // page. It is also skipped for a bare name (no backslash) when
                            // LasPathLab is set or a @:\ specific folder is in use.
                            if (!(string.IsNullOrEmpty(label1) || label1.StartsWith(@"@:\") || flag || Owner.Client.State != CommunicationState.Opened || !AllowEdit || !label1.Contains('\\') && (!string.IsNullOrEmpty(LasPathLab) || IsSpecificLabelsPath && !string.IsNullOrEmpty(SpecificLabelsPath) && SpecificLabelsPath.StartsWith(@"@:\"))))
                            {
                                try
                                {
                                    string label2;
                                    // A bare name is combined with SpecificLabelsPath or
                                    // PathLabel, and a .\ prefix is trimmed before combining; for
                                    // example .\sub\a.lab becomes sub\a.lab under that folder. Any
                                    // other name is sent as it stands. An exception while building
                                    // the path reports the file as invalid.
                                    if (label1.IndexOf('\\') < 0)
                                    {
                                        label2 = Pathing.GetUncPath(IsSpecificLabelsPath ? Path.Combine(SpecificLabelsPath, label1) : Path.Combine(PathLabel, label1));
                                    }
                                    else if (label1.StartsWith(@".\"))
                                    {
                                        label2 = Pathing.GetUncPath(IsSpecificLabelsPath ? Path.Combine(SpecificLabelsPath, label1.TrimStart('.', '\\')) : Path.Combine(PathLabel, label1.TrimStart('.', '\\')));
                                    }
                                    else
                                    {
                                        label2 = label1;
                                    }
                                    StartAsyncValidationFile(label2);
                                }
                                catch (Exception)
                                {
                                    return Manager.Properties.Resources.InvalidLabelFileText;
                                }
                            }
                            break;
                        }

                        case "Printer":
                            // A non-blank printer name must match an entry of SelPrinters,
                            // ignoring case, which covers full names, printer aliases and tray
                            // aliases. An empty name is accepted.
                            string text1 = Printer.Trim();
                            if (!string.IsNullOrEmpty(text1) && SelPrinters.All((p =>
                                {
                                    return string.Compare(p.Name, text1, StringComparison.OrdinalIgnoreCase) != 0;
                                })))
                            {
                                return string.Format(Manager.Properties.Resources.PrinterNotExistText, text1);
                            }

                            break;
                        case "SpecificLabelsPath":
                            {
                                var pathFile = SpecificLabelsPath.Trim();

                                // The folder is required only when the specific path is enabled.
                                // It is sent to the service only when it is not of the @:\ form
                                // and the client is open and editable.
                                if (IsSpecificLabelsPath && string.IsNullOrEmpty(pathFile))
                                {
                                    return Manager.Properties.Resources.EnterFolderLabelText;
                                }
                                if (!pathFile.StartsWith(@"@:\") && Owner.Client.State == CommunicationState.Opened && AllowEdit && IsSpecificLabelsPath)
                                {
                                    _index = 6;
                                    StartAsyncValidation(Pathing.GetUncPath(pathFile));
                                }

                                break;
                            }
                        case "Quantity":
                            if (Quantity < 1 || Quantity > MaxQuant)
                            {
                                return string.Format(Manager.Properties.Resources.ValueOutRangeText, 1, MaxQuant);
                            }
                            break;
                        case "LabelCopy":
                            if (LabelCopy < 1 || LabelCopy > MaxQuant)
                            {
                                return string.Format(Manager.Properties.Resources.ValueOutRangeText, 1, MaxQuant);
                            }
                            break;
                        case "PageCopy":
                            if (PageCopy < 1 || PageCopy > MaxQuant)
                            {
                                return string.Format(Manager.Properties.Resources.ValueOutRangeText, 1, MaxQuant);
                            }
                            break;
                        case "Intercut":
                            if (Intercut < 0 || Intercut > MaxQuant)
                            {
                                return string.Format(Manager.Properties.Resources.ValueOutRangeText, 0, MaxQuant);
                            }
                            break;
                        // Each folder property tags its check with its own _index before starting
                        // it: 0 PathLabel, 1 PathPicture, 2 PathGlobVar, 3 PathIniFiles, 4
                        // PathDll, 6 SpecificLabelsPath. An empty folder is reported at once.
                        case "PathLabel":
                            {
                                var pathFile = PathLabel.Trim();
                                if (string.IsNullOrEmpty(pathFile))
                                {
                                    return Manager.Properties.Resources.EnterFolderLabelText;
                                }
                                if (Owner.Client.State == CommunicationState.Opened && AllowEdit)
                                {
                                    _index = 0;
                                    StartAsyncValidation(Pathing.GetUncPath(pathFile));
                                }
                                break;
                            }
                        case "PathPicture":
                            {
                                var pathFile = PathPicture.Trim();
                                if (string.IsNullOrEmpty(pathFile))
                                {
                                    return Manager.Properties.Resources.EnterFolderPictureText;
                                }
                                if (Owner.Client.State == CommunicationState.Opened && AllowEdit)
                                {
                                    _index = 1;
                                    StartAsyncValidation(Pathing.GetUncPath(pathFile));
                                }
                                break;
                            }
                        case "PathGlobVar":
                            {
                                var pathFile = PathGlobVar.Trim();
                                if (string.IsNullOrEmpty(pathFile))
                                {
                                    return Manager.Properties.Resources.EnterFolderGlobVarText;
                                }
                                if (Owner.Client.State == CommunicationState.Opened && AllowEdit)
                                {
                                    _index = 2;
                                    StartAsyncValidation(Pathing.GetUncPath(pathFile));
                                }
                                break;
                            }
                        case "PathIniFiles":
                            {
                                var pathFile = PathIniFiles.Trim();
                                if (string.IsNullOrEmpty(pathFile))
                                {
                                    return Manager.Properties.Resources.EnterFolderIniFilesText;
                                }
                                if (Owner.Client.State == CommunicationState.Opened && AllowEdit)
                                {
                                    _index = 3;
                                    StartAsyncValidation(Pathing.GetUncPath(pathFile));
                                }
                                break;
                            }
                        case "PathDll":
                            {
                                var pathFile = PathDll.Trim();
                                if (string.IsNullOrEmpty(pathFile))
                                {
                                    return Manager.Properties.Resources.EnterFolderDllText;
                                }
                                if (Owner.Client.State == CommunicationState.Opened && AllowEdit)
                                {
                                    _index = 4;
                                    StartAsyncValidation(Pathing.GetUncPath(pathFile));
                                }
                                break;
                            }
                    }
                }
                return string.Empty;
            }
        }

        public string Error { get; private set; }

        /// <summary>
        /// Field tag of the latest folder check. ClientOnIsFolderValidCompleted sends it with the
        /// result, so a reply is labelled with whichever field was requested last.
        /// </summary>
        private int _index;

        /// <summary>
        /// Add-on bit flags read from and written to the COM ProductInfos.Addon property as a
        /// short. Only the specific driver pack bit, 0x0020, is changed in this class.
        /// </summary>
        [Flags]
        private enum CsAddons : short
        {
            ADDON_POCKET_PRINTING = 0x0001,
            ADDON_SENTINEL_LITE = 0x0004,
            ADDON_FORM_DESIGNER = 0x0008,
            ADDON_FORM_VIEWER = 0x0010,
            ADDON_SPECIFIC_DRIVER_PACK = 0x0020,
            ADDON_CHEMILABEL_PRO = 0x0040,
            ADDON_CHEMILABEL_ENT = 0x0080,
            ADDON_VIRTUAL_ENVIRONMENT = 0x0100,
            ADDON_POF_MANAGER = 0x0200
        }
    }
}
