/*
 * Code-behind for a window that lists third-party modules from the AboutDlgModel in its
 * DataContext and lets the user close it or print every module's name and license. Both commands
 * are created on first access and then reused. Escape is caught in PreviewKeyDown and closes the
 * window without setting DialogResult, while the close command sets it to true first.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace WcfLauncher
{
    public partial class ThirdPartyModulesDialog
    {
        private RelayCommand _closeCommand;
        private RelayCommand _printThirdPartyModulesCommand;

        public ThirdPartyModulesDialog()
        {
            this.InitializeComponent();
            this.PreviewKeyDown += new KeyEventHandler(ThirdPartyModulesDialog_KeyDown);
        }

        /// <summary>
        /// This is null when DataContext is not an AboutDlgModel. Printing reads ThirdPartyModules
        /// through it.
        /// </summary>
        public AboutDlgModel Model
        {
            get { return DataContext as AboutDlgModel; }
        }

        public RelayCommand CloseCommand
        {
            get
            {
                return this._closeCommand ?? (this._closeCommand = new RelayCommand(this.OnCloseExecute));
            }
        }

        public RelayCommand PrintThirdPartyModulesCommand
        {
            get
            {
                return this._printThirdPartyModulesCommand ?? (this._printThirdPartyModulesCommand = new RelayCommand(this.OnPrintExecute));
            }
        }

        private void ThirdPartyModulesDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
        }

        private void OnCloseExecute()
        {
            DialogResult = true;
            this.Close();
        }

        private void OnPrintExecute()
        {
            var pd = new System.Windows.Controls.PrintDialog { UserPageRangeEnabled = false};
            // Printing happens only when the user confirms, because ShowDialog returns a nullable
            // bool. Page ranges are turned off, so the whole document is always sent.
            if (pd.ShowDialog() == true)
            {
                var flowDoc = new System.Windows.Documents.FlowDocument();

                flowDoc.ColumnGap = 35;
                var spc = (System.Windows.Documents.IDocumentPaginatorSource)flowDoc;
                // Making the column width equal to the page width keeps the text in a single
                // column per page.
                flowDoc.ColumnWidth = spc.DocumentPaginator.PageSize.Width;

                // In list order, each module adds a bold 16-point name paragraph and a 14-point
                // license paragraph, each ending with a suffix from the dialog's resources.
                foreach(var tpm in Model.ThirdPartyModules)
                {
                    var nameParagraph = new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(tpm.Name + WcfLauncher.Resources.ThirdPartyModulesDialog.ModuleNameTextSupplement));
                    nameParagraph.FontSize = 16;
                    nameParagraph.FontWeight = System.Windows.FontWeight.FromOpenTypeWeight(700);

                    var licenseParagraph = new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(tpm.LicenseText + WcfLauncher.Resources.ThirdPartyModulesDialog.ModuleLicenseTextSupplement));
                    licenseParagraph.FontSize = 14;


                    flowDoc.Blocks.Add(nameParagraph);
                    flowDoc.Blocks.Add(licenseParagraph);
                }

                pd.PrintDocument(spc.DocumentPaginator, WcfLauncher.Resources.ThirdPartyModulesDialog.PrintDocName);
            }
        }
    }
}
