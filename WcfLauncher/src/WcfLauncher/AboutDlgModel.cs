/*
 * Backs an About dialog. At construction it asks the license service for the installed products,
 * edits the first product's name, creates the commands, and renders a system-information table to
 * a XAML string. The first installed product becomes CurrentProduct, which the license details,
 * the virtual-environment row and the feedback link read. Reading LicenseDetails can start a
 * background refresh through the service; the refresh replaces the current product and raises a
 * change notification so bindings read the details again. The other commands open external pages,
 * or open modal dialogs owned by the last non-dialog application window, with third-party module
 * descriptions loaded on first use from embedded resources.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Dravenex;
using Dravenex.Helpers;
using WcfLauncher.RemoteManager;

namespace WcfLauncher
{
    public class AboutDlgModel : ObservableObject
    {
        private readonly ObservableCollection<LicenseProductInfo> _installedProducts = new ObservableCollection<LicenseProductInfo>();
        private readonly FontFamily      _fontFamily   = new FontFamily("Microsoft Sans Serif");
        private          LicenseProductInfo _currentProduct;
        private          string             custDetails;
        private const    double FontSizeValue = 12;
        private const    string ZalderiaSupportURL   = "https://www.vendor.example/customer-support";
        private const    string ZalderiaFeedbackURL  = "https://www.vendor.example/about/contact-us?&product={0}&reason-for-contact=Product&version={1}&serial-number={2}";
        private const    string LicenseUSResource = "WcfLauncher.Resources.Licenses.license_us.rtf";
        private const    string LicenseFRResource = "WcfLauncher.Resources.Licenses.license_fr.rtf";
        private const    string LicenseESResource = "WcfLauncher.Resources.Licenses.license_es.rtf";
        private const    string ThirdPartyModulesFolder = "WcfLauncher.Resources.Modules";
        private LicenseInfoService licenseInfoService { get; set; }

        /// <summary>
        /// Static, so one lock is shared by every instance of the model; within this class only
        /// GetLicenseInfoDocument takes it.
        /// </summary>
        private readonly static object _licenseInfoSyncObject = new object();

        private RelayCommand _customerSupportCommand;
        private RelayCommand _feedbackCommand;
        private RelayCommand _licenseAgreementCommand;
        private RelayCommand _thirdPartyModulesCommand;
        /// <summary>
        /// Filled on the first ShowThirdPartyModules execution and kept for later openings of the
        /// dialog.
        /// </summary>
        private ObservableCollection<ThirdPartyModuleViewModel> _thirdPartyModules;

        public AboutDlgModel(LicenseInfoService licenseInfoService)
        {
            this.licenseInfoService = licenseInfoService;
            // The result is indexed at [0] throughout the class, so the service must return at
            // least one product or construction throws.
            var installedProducts = licenseInfoService.GetInstalledProducts(App.Current.Settings.LangID);
            
            _installedProducts = new ObservableCollection<LicenseProductInfo>();
            
            foreach (var installedProduct in installedProducts)
                InstalledProducts.Add(installedProduct);

            // Only the first product's name has the split marker replaced with the localized
            // demo-license text; ProductInfo and the license manager command both read this edited
            // name.
            InstalledProducts[0].ProductName = InstalledProducts[0].ProductName.Replace
                (API.SplitAPCliString, Properties.Resources.DemoLicenseText);

            CustomerSupportCommand  = new RelayCommand(CustomerSupportCommand_Executed);
            ShowLicenseAgreementCommand = new RelayCommand(ShowLicenseAgreementCommand_Executed);
            ShowThirdPartyModulesCommand = new RelayCommand(ShowThirdPartyModulesCommand_Executed);
            SendFeedbackCommand     = new RelayCommand(SendFeedbackCommand_Executed, SendFeedback_CanExecute);

            ThirdPartyModules = new ObservableCollection<ThirdPartyModuleViewModel>();
            // CurrentProduct must be set before InitSystemInfo runs, because the
            // virtual-environment row reads CurrentProduct.IsVirtualEnvironment.
            CurrentProduct = InstalledProducts[0];
            // Runs after the name replacement above, so the license manager command receives the
            // edited product name.
            InitializeCommands();
            SystemInfo = InitSystemInfo();
        }

        public RelayCommand CustomerSupportCommand
        {
            get { return _customerSupportCommand; }
            private set { _customerSupportCommand = value; }
        }

        public RelayCommand SendFeedbackCommand
        {
            get { return _feedbackCommand; }
            private set { _feedbackCommand = value; }
        }

        public RelayCommand ShowLicenseAgreementCommand
        {
            get { return _licenseAgreementCommand; }
            private set { _licenseAgreementCommand = value; }
        }

        public RelayCommand ShowThirdPartyModulesCommand
        {
            get { return _thirdPartyModulesCommand; }
            private set { _thirdPartyModulesCommand = value; }
        }

        public ObservableCollection<ThirdPartyModuleViewModel> ThirdPartyModules
        {
            get { return _thirdPartyModules; }
            private set { _thirdPartyModules = value; }
        }

        public ObservableCollection<LicenseProductInfo> InstalledProducts => _installedProducts;

        public FontFamily FontFamily => _fontFamily;

        public double FontSize => FontSizeValue;

        public LicenseProductInfo CurrentProduct
        {
            get { return _currentProduct; }
            set
            {
                // Compares with ==, so assigning the same product again raises no PropertyChanged.
                if (_currentProduct == value)
                    return;

                _currentProduct = value;
                OnPropertyChanged("CurrentProduct");
            }
        }

        public string LicenseDetails
        {
            get
            {
                // When a deactivation count exists but the cached license info is flagged as
                // older, the count is set to "..." and a background task fetches fresh data; the
                // details returned by this call are built from the current product with that
                // placeholder.
                if(!string.IsNullOrEmpty(CurrentProduct.DeactivationsCount) && CurrentProduct.IsLicenseInfoOlder)
                {
                    CurrentProduct.DeactivationsCount = "...";
                    Task.Factory.StartNew(UpdateLicenseDetailes);
                }

                return LicenseProductInfoHelper.GetLicenseDetails(CurrentProduct, FontFamily, FontSize); 
            }
           
        }

        /// <summary>
        /// Runs as a task started by LicenseDetails. It asks the service for refreshed products
        /// and, if the update did not succeed, sets the first product's deactivation count to "0".
        /// It writes the backing field directly, so no CurrentProduct notification is raised;
        /// raising LicenseDetails makes bindings call the getter again with the new product.
        /// </summary>
        public void UpdateLicenseDetailes()
        {
            var installedProducts = licenseInfoService.UpdateInstalledProducts(App.Current.Settings.LangID);

            if (!installedProducts[0].IsUpdateLicenseInfoSuccess)
                installedProducts[0].DeactivationsCount = "0";

            _currentProduct = installedProducts[0];
            OnPropertyChanged("LicenseDetails");
        }

        public string ProductInfo
        {
            // Yields the first product name, a line break, then the version label resource
            // followed directly by the two API version values, and a closing line break.
            get { return string.Format("{0}{1}{2}{3}{4}{1}", InstalledProducts[0].ProductName, Environment.NewLine,
                                        Properties.Resources.ProductVersion, API.SentinelSSProdVersion, API.ProductServicesVersion, Version); }
        }

        public string SystemInfo
        {
            get { return custDetails; }

            set
            {
                custDetails = value;
                OnPropertyChanged("SystemInfo");
            }
        }

        /// <summary>
        /// Builds a two-column table inside a FlowDocument, with one blue row per fact: a label
        /// from resources and a value. The document is then serialized to a XAML string for
        /// SystemInfo.
        /// </summary>
        private string InitSystemInfo()
        {
            var fd = new FlowDocument();
            var table = new Table
                {
                    FontFamily    = FontFamily,
                    FontSize      = FontSize,
                    BorderThickness = new Thickness(0.0)
                };

            fd.Blocks.Add(table);
            // The label column is the only star-sized column, so it takes whatever width the
            // auto-sized value column leaves.
            table.Columns.Add(new TableColumn { Width     = new GridLength(30, GridUnitType.Star)});
            table.Columns.Add(new TableColumn { Width     = GridLength.Auto});

            var trg = new TableRowGroup();
            table.RowGroups.Add(trg);

            var tableRow = new TableRow{Foreground = System.Windows.Media.Brushes.Blue };
            trg.Rows.Add(tableRow);
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(Properties.Resources.SysInfoWindowsEdition))));
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(SystemInfoHelper.WindowsEditionWithBuild()))));
            
            tableRow = new TableRow{Foreground = System.Windows.Media.Brushes.Blue };
            trg.Rows.Add(tableRow);
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(Properties.Resources.SysInfoProcessor))));
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(SystemInfoHelper.Processor()))));
            
            tableRow = new TableRow{Foreground = System.Windows.Media.Brushes.Blue };
            trg.Rows.Add(tableRow);
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(Properties.Resources.SysInfoComputerName))));
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(SystemInfoHelper.MachineName()))));
            
            tableRow = new TableRow{Foreground = System.Windows.Media.Brushes.Blue };
            trg.Rows.Add(tableRow);
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(Properties.Resources.SysInfoDomainName))));
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(SystemInfoHelper.DomainName()))));
            
            tableRow = new TableRow{Foreground = System.Windows.Media.Brushes.Blue };
            trg.Rows.Add(tableRow);
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(Properties.Resources.SysInfoVirtualEnvironment))));
            // The virtual-environment flag comes from the license product, whereas the RDP row
            // asks SystemInfoHelper directly.
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(
                (CurrentProduct.IsVirtualEnvironment) ? Properties.Resources.Yes : Properties.Resources.No))));
            
            tableRow = new TableRow{Foreground = System.Windows.Media.Brushes.Blue };
            trg.Rows.Add(tableRow);
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(Properties.Resources.SysInfoRDPEnvironment))));
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(
                (SystemInfoHelper.IsRDPEnvironment()) ? Properties.Resources.Yes : Properties.Resources.No))));
                        
            return XamlHelper.GetXamlFromDocument(fd);
        }

        public FlowDocument GetLicenseInfoDocument()
        {
            // The static lock serializes document building across all model instances.
            lock (_licenseInfoSyncObject)
            {
                return LicenseProductInfoHelper.GetLicenseDetailsDocument(CurrentProduct, FontFamily, FontSize);
            }
        }

        public Stream GetLicenseAgreementRtfDocument()
        {
            string resource;
            // LangID 4 selects the FR license RTF, 1 selects the ES one, and any other value falls
            // back to the US one.
            switch (App.Current.Settings.LangID)
            {
                case 4:
                    resource = LicenseFRResource;
                    break;
                case 1:
                    resource = LicenseESResource;
                    break;
                default:
                    resource = LicenseUSResource;
                    break;
            }
            // GetManifestResourceStream returns null when the name is not embedded in this
            // assembly; otherwise the caller receives an open stream.
            return typeof(AboutDlgModel).Assembly.GetManifestResourceStream(resource);
        }

        public string Version
        {
            get
            {
                var v = Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("{0}.{1}.{2}", v.Major, v.Minor.ToString("00"), v.Build.ToString("00"));
            }
        }

        public ICommand ExportToPdf { get; set; }

        public ICommand LicenseManCommand { get; set; }

        #region Commands
        private void CustomerSupportCommand_Executed()
        {
            Process.Start(ZalderiaSupportURL);
        }

        private void SendFeedbackCommand_Executed()
        {
            var version = Version;
            // The three arguments fill the URL template's placeholders in order: Version into {0},
            // the API product version into {1} and the serial number into {2}.
            Process.Start(string.Format(ZalderiaFeedbackURL, version, API.SentinelSSProdVersion, CurrentProduct.SerialNumber));
        }

        private bool SendFeedback_CanExecute()
        {
            // Disables feedback while no current product is set, since the execute handler reads
            // its serial number.
            return CurrentProduct != null;
        }

        private void ShowLicenseAgreementCommand_Executed()
        {
            // The dialog binds to this same model, and ShowDialog blocks until the user closes it.
            var dlg = new LicenseAgreementDialog
            {
                Owner = OwnerWindow,
                DataContext = this
            };
            dlg.ShowDialog();
        }

        private void ShowThirdPartyModulesCommand_Executed()
        {
            // Resources are scanned only while the collection is empty, so later openings reuse
            // the loaded modules; if no module resources exist, the scan repeats on every
            // execution.
            if (!ThirdPartyModules.Any())
            {
                var modulesList = typeof(ThirdPartyModuleViewModel).Assembly.
                    GetManifestResourceNames();

                var modulesCollection = new System.Collections.Generic.List<ThirdPartyModuleViewModel>();

                for (int i = 0; i < modulesList.Length; i++)
                {
                    var moduleName = modulesList[i];
                    // Only resources whose names begin with the modules-folder prefix are read as
                    // module descriptions.
                    if (!moduleName.StartsWith(ThirdPartyModulesFolder))
                        continue;

                    var moduleStream = typeof(ThirdPartyModuleViewModel).Assembly.
                        GetManifestResourceStream(moduleName);

                    // The finally block disposes each stream even when ReadFrom throws, although
                    // the exception still propagates out of the command.
                    try
                    {
                        modulesCollection.Add(ThirdPartyModuleViewModel.ReadFrom(moduleStream));
                    }
                    finally
                    {
                        moduleStream?.Dispose();
                    }
                }

                // Modules are collected first and then added sorted by Name, so the bound list
                // fills in alphabetical order.
                foreach (var thirdPartyModuleViewModel in modulesCollection.OrderBy(a=>a.Name))
                {
                    ThirdPartyModules.Add(thirdPartyModuleViewModel);
                }
            }

            var showDlg = new ThirdPartyModulesDialog()
            {Owner = OwnerWindow, DataContext = this};

            showDlg.ShowDialog();
        }

        private Window OwnerWindow
        {
            get
            {
                // Picks the last window, in Application.Current.Windows order, whose type name
                // does not contain "dialog" in any casing. The filter runs twice: once for the
                // array and once for its length. With no such window the index is -1 and the
                // access throws.
                return Application.Current.Windows.OfType<Window>()
                    .Where(a => !a.GetType().Name.ToLower().Contains("dialog"))
                    .ToArray()[Application.Current.Windows.OfType<Window>()
                    .Where(a => !a.GetType().Name.ToLower().Contains("dialog")).ToArray().Length - 1];
            }
        }
        #endregion

        private void InitializeCommands()
        {
            // ExportToPdf receives this model, and the license manager command receives the first
            // product's edited name; both properties have public setters and can be replaced
            // later.
            ExportToPdf = new ExportToPdfCommand(this);
            LicenseManCommand = new LicenseManagerCommand(InstalledProducts[0].ProductName);
        }
    }
}
