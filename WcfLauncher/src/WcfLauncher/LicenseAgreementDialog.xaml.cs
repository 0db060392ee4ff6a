/*
 * Shows a license agreement in a WPF window and lets the user close or print it. On the first
 * Loaded event, it pulls an RTF stream from an AboutDlgModel data context into the rich text box.
 * The close and print actions are exposed as lazily built RelayCommand properties. Printing first
 * asks the user for a printer. It then copies the displayed content into a fresh FlowDocument
 * through XAML serialization, so pagination runs on the copy and leaves the on-screen document
 * untouched.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace WcfLauncher
{
    /// <summary>
    /// Interaction logic for LicenseAgreementDialog.xaml
    /// </summary>
    public partial class LicenseAgreementDialog : Window
    {
        /// <summary>
        /// Both command fields stay null until their property is first read; from then on every
        /// binding gets the same cached instance.
        /// </summary>
        private RelayCommand _closeCommand;
        private RelayCommand _printLicenseAgreementCommand;
        
        public LicenseAgreementDialog()
        {
            InitializeComponent();
            Loaded         += new System.Windows.RoutedEventHandler(this.LicenseAgreementDialog_OnLoaded);
            PreviewKeyDown += LicenseAgreementDialog_OnPreviewKeyDown;
        }

        public RelayCommand CloseCommand
        {
            get
            {
                // On the first get, a command wrapping the handler is built and cached; later gets
                // skip the branch and return the cached one.
                RelayCommand closeCommand = _closeCommand;
                if (closeCommand == null)
                {
                    RelayCommand relayCommand = new RelayCommand(new Action(OnCloseExec), null);
                    RelayCommand relayCommand1 = relayCommand;
                    _closeCommand = relayCommand;
                    closeCommand = relayCommand1;
                }
                return closeCommand;
            }
        }

        public RelayCommand PrintLicenseAgreementCommand
        {
            get
            {
                RelayCommand printLicenseAgreementCommand = _printLicenseAgreementCommand;
                if (printLicenseAgreementCommand == null)
                {
                    RelayCommand relayCommand = new RelayCommand(new Action(OnPrintLicenseAgreement), null);
                    RelayCommand relayCommand1 = relayCommand;
                    _printLicenseAgreementCommand = relayCommand;
                    printLicenseAgreementCommand = relayCommand1;
                }
                return printLicenseAgreementCommand;
            }
        }
        
        private void OnCloseExec()
        {
            // Setting DialogResult to true makes a ShowDialog caller receive true; the Escape path
            // below closes without setting it, so that caller gets false instead.
            base.DialogResult = true;
            base.Close();
        }

        private void LicenseAgreementDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again if the window is re-added to the visual tree, so the handler
            // unsubscribes itself; this stops the agreement from being inserted a second time.
            Loaded -= LicenseAgreementDialog_OnLoaded;
            // Without an AboutDlgModel data context the box is left empty.
            AboutDlgModel dataContext = base.DataContext as AboutDlgModel;
            if (dataContext == null)
            {
                return;
            }
            // A null stream is skipped, and the using block disposes the stream once the load
            // finishes.
            using (System.IO.Stream licenseAgreementRtfDocument = dataContext.GetLicenseAgreementRtfDocument())
            {
                if (licenseAgreementRtfDocument != null)
                {
                    // Selection.Load replaces the current selection with the RTF content; at load
                    // time the selection is an empty caret, so the text is inserted there.
                    RichTextBox.Selection.Load(licenseAgreementRtfDocument, DataFormats.Rtf);
                }
            }
        }
        
        private void LicenseAgreementDialog_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
        
        private void OnPrintLicenseAgreement()
        {
            // Page ranges are disabled, so the whole agreement is always printed.
            PrintDialog printDialog = new PrintDialog()
            {
                UserPageRangeEnabled = false
            };
            bool? nullable = printDialog.ShowDialog();
            bool? nullable1 = nullable;
            bool flag = true;
            // Prints only when the dialog returned true; a cancel, which gives false or null, does
            // nothing.
            if (nullable1.GetValueOrDefault() == flag && nullable1.HasValue)
            {
                FlowDocument flowDocument = new FlowDocument();
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
                {
                    new TextRange(RichTextBox.Document.ContentStart, RichTextBox.Document.ContentEnd).Save(memoryStream, DataFormats.Xaml);
                    // The stream must be rewound after Save, or Load would start at the end and
                    // read nothing.
                    memoryStream.Position = 0;
                    new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd).Load(memoryStream, DataFormats.Xaml);
                    // The string is the job description that appears in the print queue.
                    printDialog.PrintDocument(((IDocumentPaginatorSource)flowDocument).DocumentPaginator, "License Agreement");
                }
            }
        }
    }
}
