/*
 * Backs the About dialog for the installed products. The constructor asks the remote client for
 * the installed products asynchronously. When the answer arrives, the completion handler stores
 * the list, localizes the demo text in the first entry, makes that entry current and opens the
 * About dialog modally. The current product drives the license details text, whether the feedback
 * command is enabled, and the system info table. Reading the license details can start an
 * asynchronous license refresh whose completion replaces the current product. The other commands
 * open web pages, launch the upgrade executable, show the license agreement and third-party module
 * dialogs, and export all license and system info to a PDF.
 */
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Helpers;
using Manager.Properties;
using WcfLauncher.RemoteManager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Dravenex;
using sharpPDF;
using Dravenex.Helpers;

namespace Manager.ViewModel
{
    public class FenritorAboutViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private const string CustomerSupportAddress = "https://www.labelsoftware.example/customer-support";
        /// <summary>
        /// Placeholders are filled by SendFeedbackCommandAction: {0} is the product label, {1} the
        /// product version and {2} the current product's serial number.
        /// </summary>
        private const string SendFeedbackTemplate = "https://www.labelsoftware.example/about/contact-us?&product={0}&reason-for-contact=Product&version={1}&serial-number={2}";
        /// <summary>
        /// These three manifest resource names are chosen between by GetLicenseAgreementRtfDocument
        /// according to Owner.Language.
        /// </summary>
        private const string LicenseAgreementUsResource = "Manager.Resources.Licenses.license_us.rtf";
        private const string LicenseAgreementFrResource = "Manager.Resources.Licenses.license_fr.rtf";
        private const string LicenseAgreementEsResource = "Manager.Resources.Licenses.license_es.rtf";

        /// <summary>
        /// Every embedded resource whose name starts with this prefix is read as one third-party
        /// module entry.
        /// </summary>
        private const string ThirdPartyModulesFolder = "Manager.Resources.Modules";
        /// <summary>
        /// Both commands are created lazily, on first read of their properties.
        /// </summary>
        private RelayCommand _exportToPdfCommand;
        private RelayCommand _runLicenseMananagerCommand;
        private List<LicenseProductInfo> _installedProducts;
        private LicenseProductInfo _currentProduct;
        /// <summary>
        /// Cached XAML of the system info table, built on the first read of SystemInfo.
        /// </summary>
        private string _systemInfo;

        public FenritorAboutViewModel(MainViewModel owner)
        {
            Owner = owner;
            // The handler is attached before the call starts so the completion cannot be missed,
            // and it detaches itself when it runs.
            Owner.Client.GetInstalledProductsCompleted += ClientOnGetInstalledProductsCompleted;
            // The constructor shows nothing itself; the About dialog opens from
            // ClientOnGetInstalledProductsCompleted once the result arrives.
            Owner.Client.GetInstalledProductsAsync();
            ThirdPartyModules = new System.Collections.ObjectModel.ObservableCollection<ThirdPartyModuleViewModel>();
            CustomerSupportCommand = new RelayCommand(CustomerSupportCommandAction);
            // Enablement depends on CurrentProduct being set, and the CurrentProduct setter
            // re-raises CanExecuteChanged.
            SendFeedbackCommand = new RelayCommand(SendFeedbackCommandAction, SendFeedbackCommandCanExecute);
            ShowLicenseAgreementCommand = new RelayCommand(ShowLicenseAgreementCommandAction);
            ShowThirdPartyModulesCommand = new RelayCommand(ShowThirdPartyModulesCommandAction);
        }

        public MainViewModel Owner { get; private set; }
        public RelayCommand ExportToPdfCommand
        {
            get { return _exportToPdfCommand ?? (_exportToPdfCommand = new RelayCommand(ExportToPdf)); }
        }
        public RelayCommand RunLicenseMananagerCommand
        {
            // The command can run only while UpgradeWizard.exe exists next to the executing
            // assembly, and the file is checked each time WPF re-queries CanExecute.
            get { return _runLicenseMananagerCommand ?? (_runLicenseMananagerCommand = new RelayCommand(RunLicenseManager, () => File.Exists(GetUpgradeManagerPath()) )); }
        }
        public RelayCommand CustomerSupportCommand { get; private set; }
        public RelayCommand SendFeedbackCommand { get; private set; }
        public RelayCommand ShowLicenseAgreementCommand { get; private set; }
        public RelayCommand ShowThirdPartyModulesCommand { get; private set; }
        public ObservableCollection<ThirdPartyModuleViewModel> ThirdPartyModules { get; private set; }
        /// <summary>
        /// This is set when the product query completes, even if it failed, and it raises no change
        /// notification.
        /// </summary>
        public bool DataReady { get; set; }
        public FontFamily FontName
        {
            get { return Owner.FontName; }
        }
        public double FontSize
        {
            get { return Owner.FontSize; }
        }
        public string Version
        {
            get
            {
                // Major is kept as is, while Minor and Build are padded to two digits and Revision
                // is dropped, so 4.2.7.x becomes "4.02.07" and 4.2.120.x becomes "4.02.120".
                var assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("{0}.{1}.{2}", assemblyVersion.Major, assemblyVersion.Minor.ToString("00"),
                 assemblyVersion.Build.ToString("00"));
            }
        }
        public string ProductInfo
        {
            get
            {
                return string.Format("{0}{1}{2} {3}{1}{4}{1}Kernel: FENRITORKernel ({5})",
                    InstalledProducts[0].ProductName, Environment.NewLine, Resources.ProductVersionText,
                    Product.ProductVersion, Product.Copyright, Version);
            }
        }
        public List<LicenseProductInfo> InstalledProducts
        {
            get { return _installedProducts; }
        }
        public LicenseProductInfo CurrentProduct
        {
            get { return _currentProduct; }
            set
            {
                // The comparison is by reference, so only assigning a different object sends
                // notifications.
                if (_currentProduct != value)
                {
                    _currentProduct = value;
                    // Only LicenseDetails is notified, so bindings re-read the details of the new
                    // product.
                    RaisePropertyChanged("LicenseDetails");
                    // Re-evaluates the feedback command, which needs a non-null product.
                    SendFeedbackCommand.RaiseCanExecuteChanged();
                }
            }
        }
        public string LicenseDetails
        {
            get
            {
                // When a deactivation count is present but the license info is marked older, a
                // placeholder is shown and a server refresh starts; UpdateLicenseInfoCompleted
                // later assigns the refreshed product.
                if (!string.IsNullOrEmpty(_currentProduct.DeactivationsCount) &&
                    _currentProduct.IsLicenseInfoOlder)
                {
                    // The placeholder is written into the product itself, so the details returned
                    // below show it until the server answers.
                    CurrentProduct.DeactivationsCount = "Requesting server in progress";
                    Owner.Client.UpdateLicenseInfoCompleted += UpdateLicenseInfoCompleted;
                    Owner.Client.UpdateLicenseInfoAsync();
                }
                // The result is layout markup rather than plain text; ExportToPdf converts the
                // same output with GetPlainTextFromXamlLayout.
                return _currentProduct.GetLicenseDetails(Owner.FontName, Owner.FontSize);
            }
            // Assignments are ignored; the value is always recomputed in the getter.
            set { }
        }
        public string SystemInfo
        {
            // This is built once from the current product's virtual-environment flag and the
            // owner's font, so a later change of product or font does not rebuild it unless the
            // setter assigns a new value.
            get { return _systemInfo ?? (_systemInfo = GetSystemInfo(CurrentProduct.IsVirtualEnvironment, Owner.FontName, Owner.FontSize)); }
            set { if (_systemInfo != value) { _systemInfo = value; RaisePropertyChanged("SystemInfo"); } }
        }

        /// <summary>
        /// Gets the license agreement RTF document (must be closed!)
        /// </summary>
        /// <returns></returns>
        public Stream GetLicenseAgreementRtfDocument()
        {
            // US is the default, which also covers any language other than the three cases below.
            var resource = LicenseAgreementUsResource;
            #region Determine what resource to use
            switch (Owner.Language)
            {
                case Product.Language.US:
                    resource = LicenseAgreementUsResource;
                    break;

                case Product.Language.FR:
                    resource = LicenseAgreementFrResource;
                    break;

                case Product.Language.ES:
                    resource = LicenseAgreementEsResource;
                    break;
            }
            #endregion

            // GetManifestResourceStream returns null when the name is not embedded; the caller
            // owns the returned stream and must dispose it.
            return typeof(FenritorAboutViewModel).Assembly.GetManifestResourceStream(resource);
        }
        /// <summary>
        /// Gets the installation information document (license and system info)
        /// </summary>
        /// <returns></returns>
        public FlowDocument GetLicenseInfoDocument()
        {
            // Gives the same details as LicenseDetails, but as a flow document and only for the
            // current product.
            return _currentProduct.GetLicenseDetailsFlowDoc(Owner.FontName, Owner.FontSize);
        }

        private string GetUpgradeManagerPath()
        {
            // The upgrade executable is expected in the same folder as this assembly.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "UpgradeWizard.exe");
        }
        private void RunLicenseManager()
        {
            // The warning comes first; the file is checked again afterwards because it may have
            // disappeared since CanExecute ran.
            MessageBox.Show(Resources.StartLicenseManagerWarning
                            , CurrentProduct.ProductName
                            , MessageBoxButton.OK
                            , MessageBoxImage.Exclamation);
            var path = GetUpgradeManagerPath();
            if (File.Exists(path))
                Process.Start(path);
        }
        private void ExportToPdf()
        {
            var doc = new pdfDocument(string.Empty, string.Empty);
            // A page of 842 by 595 points is A4 in landscape.
            const int width = 842;
            const int height = 595;
            var page = doc.addPage(width, height);

            var stringBuilder = new StringBuilder();
            var separator = new String('-', 95);
            foreach (var licenseProductInfo in InstalledProducts)
            {
                // A blank line separates product sections, but none is added before the first.
                if (stringBuilder.Length != 0) stringBuilder.AppendLine();
                stringBuilder.AppendLine(separator);
                stringBuilder.AppendLine(licenseProductInfo.ProductName);
                stringBuilder.AppendLine();
                stringBuilder.Append(licenseProductInfo.GetLicenseDetails(Owner.FontName, Owner.FontSize).GetPlainTextFromXamlLayout());
            }
            // The closing separator also opens the system info section that follows.
            stringBuilder.AppendLine(separator);
            stringBuilder.AppendLine(SystemInfo.GetPlainTextFromXamlLayout());
            // The whole report is one paragraph on a single page, and no further pages are added.
            page.addParagraph(stringBuilder.ToString(), 30, 812, sharpPDF.Enumerators.predefinedFont.csHelvetica, 14, 535);

            var filepath = "license";
            // The default name "license" is offered, and filepath comes back holding the path the
            // user picked.
            var result = DialogsHelper.ShowSaveFileDialog(string.Empty, ref filepath, "PDF file (*.pdf)|*.pdf", "*.pdf");
            // Nothing is written if the dialog is cancelled.
            if (result)
            {
                try
                {
                    // Writing the file and opening it in the default viewer; a failure is
                    // shown to the user.
                    doc.createPDF(filepath);
                    Process.Start(filepath);
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                }
            }
        }
        private void CustomerSupportCommandAction()
        {
            // Passing a URL to Process.Start opens it with the shell's default handler.
            Process.Start(CustomerSupportAddress);
        }
        private void SendFeedbackCommandAction()
        {
            // The product label is fixed, the version comes from Product, and the serial number
            // comes from the current product.
            var product = "Sentinel";
            var url = string.Format(SendFeedbackTemplate, product, Product.ProductVersion, CurrentProduct.SerialNumber);
            Process.Start(url);
        }
        private bool SendFeedbackCommandCanExecute()
        {
            return CurrentProduct != null;
        }
        private void ShowLicenseAgreementCommandAction()
        {
            var window = GetOwnerWindow();
            // The dialog is owned by the topmost window found and binds to this view model.
            var dialog = new LicenseAgreementDialog() { Owner = window, DataContext = this };
            dialog.ShowDialog();
        }
        private void ShowThirdPartyModulesCommandAction()
        {
            // Modules are loaded only on the first showing; later calls reuse the filled
            // collection.
            if (!ThirdPartyModules.Any())
            {
                var tempList = new List<ThirdPartyModuleViewModel>();
                foreach (var resourceName in typeof(ThirdPartyModuleViewModel).Assembly.GetManifestResourceNames())
                {
                    if (!resourceName.StartsWith(ThirdPartyModulesFolder)) continue;
                    // Each stream is disposed right after ReadFrom, so ReadFrom must finish
                    // reading it before returning.
                    using (var stream = typeof(ThirdPartyModuleViewModel).Assembly.GetManifestResourceStream(resourceName))
                    {
                        tempList.Add(ThirdPartyModuleViewModel.ReadFrom(stream));
                    }
                }
                // Items are added to the bound collection sorted by Name.
                foreach (var item in tempList.OrderBy(item => item.Name))
                {
                    ThirdPartyModules.Add(item);
                }
            }
            var window = GetOwnerWindow();
            var dialog = new ThirdPartyModulesDialog() { Owner = window, DataContext = this };
            dialog.ShowDialog();
        }
        private void ClientOnGetInstalledProductsCompleted(object sender, GetInstalledProductsCompletedEventArgs e)
        {
            DataReady = true;
            if (e.Error == null)
            {
                // On error nothing is stored and no dialog opens.
                _installedProducts = e.Result.ToList();
                // we must process DEMO license here because the data deserialization eliminates the original string 
                // which is needed to set the correct localized text
                _installedProducts[0].ProductName = _installedProducts[0].ProductName.Replace("For DEMO use only",
                  Resources.DemoLicenseText);
                // The current product is set before the dialog opens so its details and the
                // feedback command are ready.
                CurrentProduct = _installedProducts[0];
                var dialog = new AboutDialog(this) { Owner = Application.Current.MainWindow };
                // ShowDialog blocks until the About dialog closes, so the handler is detached only
                // after that.
                dialog.ShowDialog();
            }
            Owner.Client.GetInstalledProductsCompleted -= ClientOnGetInstalledProductsCompleted;
        }
        private Window GetOwnerWindow()
        {
            // Windows whose type name contains "adorner" are skipped, and the last remaining
            // window in the application's window list is used as owner.
            var windows = Application.Current.Windows.OfType<Window>().Where(item => !item.GetType().Name.ToLower().Contains("adorner")).ToArray();
            return windows[windows.Length - 1];
        }
        private string GetSystemInfo(bool isVirtualEnvironment, FontFamily fontFamily, double fontSize)
        {
            #region TableStyle

            // Builds a two-column table of six blue rows (Windows edition, processor, computer
            // name, domain, virtual environment, RDP), with labels in a star-sized column and
            // values in an auto-sized one.
            var tableDoc = new FlowDocument();
            var table = new Table { FontFamily = fontFamily, FontSize = fontSize};
            tableDoc.Blocks.Add(table);

            var column1 = new TableColumn();
            column1.Width = new GridLength(30, GridUnitType.Star);
            var column2 = new TableColumn();
            column2.Width = GridLength.Auto;
            table.Columns.Add(column1);
            table.Columns.Add(column2);

            var rowGroup = new TableRowGroup();
            table.RowGroups.Add(rowGroup);
            var tempRow = new TableRow { Foreground = Brushes.Blue };
            rowGroup.Rows.Add(tempRow);
            tempRow.Cells.Add(new TableCell(new Paragraph(new Run(Resources.SysInfoWindowsEdition))));
            tempRow.Cells.Add(new TableCell(new Paragraph(new Run(Dravenex.Helpers.SystemInfoHelper.WindowsEditionWithBuild()))));
            tempRow = new TableRow { Foreground = Brushes.Blue };
            rowGroup.Rows.Add(tempRow);
            tempRow.Cells.Add(new TableCell(new Paragraph(new Run(Resources.SysInfoProcessor))));
            tempRow.Cells.Add(new TableCell(new Paragraph(new Run(Dravenex.Helpers.SystemInfoHelper.Processor()))));
            tempRow = new TableRow { Foreground = Brushes.Blue };
            rowGroup.Rows.Add(tempRow);
            tempRow.Cells.Add(new TableCell(new Paragraph(new Run(Resources.SysInfoComputerName))));
            tempRow.Cells.Add(new TableCell(new Paragraph(new Run(Dravenex.Helpers.SystemInfoHelper.MachineName()))));
            tempRow = new TableRow { Foreground = Brushes.Blue };
            rowGroup.Rows.Add(tempRow);
            tempRow.Cells.Add(new TableCell(new Paragraph(new Run(Resources.SysInfoDomainName))));
            tempRow.Cells.Add(new TableCell(new Paragraph(new Run(Dravenex.Helpers.SystemInfoHelper.DomainName()))));
            tempRow = new TableRow { Foreground = Brushes.Blue };
            rowGroup.Rows.Add(tempRow);
            tempRow.Cells.Add(new TableCell(new Paragraph(new Run(Resources.SysInfoVirtualEnvironment))));
            // The virtual-environment answer comes from the license data, while the RDP answer is
            // detected on this machine.
            tempRow.Cells.Add(new TableCell(new Paragraph(new Run(isVirtualEnvironment ? "Yes" : "No"))));
            tempRow = new TableRow { Foreground = Brushes.Blue };
            rowGroup.Rows.Add(tempRow);
            tempRow.Cells.Add(new TableCell(new Paragraph(new Run(Resources.SysInfoRDPEnvironment))));
            tempRow.Cells.Add(new TableCell(new Paragraph(new Run(Dravenex.Helpers.SystemInfoHelper.IsRDPEnvironment() ? "Yes" : "No"))));

            // The table is serialized to a XAML string, which can be cached and later converted to
            // plain text for the PDF.
            var result = tableDoc.GetXamlFromDocument();

            #endregion
            
            return result;
        }
        private void UpdateLicenseInfoCompleted(object sender, UpdateLicenseInfoCompletedEventArgs e)
        {
            // If the call fails, nothing changes and the in-progress placeholder stays in place.
            if (e.Error == null)
            {
                // Only the first entry of the result is consulted.
                if (e.Result[0].IsUpdateLicenseInfoSuccess)
                {
                    CurrentProduct = e.Result[0];
                }
                else
                {
                    // On failure the message is written into the first installed product, which
                    // becomes current again.
                    _installedProducts[0].DeactivationsCount = "Connection to the server failed";
                    CurrentProduct = _installedProducts[0];
                }
           }
        }
    }
}
