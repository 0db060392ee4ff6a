/*
 * Turns the about-dialog model into a plain-text report, asks the user where to save it, writes it
 * as a one-page PDF and opens the result. Each installed product adds a separator line, its name,
 * a blank line and the model's license details converted from XAML to text. A final separator and
 * the system info close the report. Save-dialog cancellation ends the command silently, and errors
 * from writing or opening the file go to a message box. CanExecute is always true and
 * CanExecuteChanged is never raised.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Input;
using Microsoft.Win32;
using sharpPDF;
using sharpPDF.Enumerators;
using Dravenex.Helpers;

namespace WcfLauncher
{
    public class ExportToPdfCommand : ICommand
    {
        private readonly AboutDlgModel model;

        public ExportToPdfCommand(AboutDlgModel model)
        {
            this.model = model;
        }

        #region ICommand Members

        public void Execute(object parameter)
        {
            var text = new StringBuilder();

            var separator = new string('-', 95);

            foreach (var productInfo in model.InstalledProducts)
            {
                // Adds the blank line only between product blocks, so the report starts directly
                // with a separator.
                if (text.Length != 0)
                    text.AppendLine();

                text.AppendLine(separator);

                text.AppendLine(productInfo.ProductName);

                text.AppendLine();

                // Append rather than AppendLine: the next block's AppendLine, or the final
                // separator, ends this text.
                text.Append(XamlHelper.GetPlainTextFromXamlLayout(model.LicenseDetails));
            }

            text.AppendLine(separator);
            text.AppendLine(XamlHelper.GetPlainTextFromXamlLayout(model.SystemInfo));

            var saveFileDialog = new SaveFileDialog
            {
                Filter = Properties.Resources.PdfFilesFilter + "|*.pdf|" + Properties.Resources.AllFilesFilter + "|*",
                DefaultExt = "pdf",
                FileName = "Sentinel Product Report",
            };

            var saveFileDialogResult = saveFileDialog.ShowDialog();
            // ShowDialog returns bool?; both null and false mean the user cancelled, so no file is
            // written.
            if (saveFileDialogResult == null || saveFileDialogResult == false)
                return;

            var fileName = saveFileDialog.FileName;

            try
            {
                CreatePdf(text.ToString(), fileName);
                // Starting the saved path opens it in whatever application the shell associates
                // with it.
                Process.Start(fileName);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes the report text on one A4 page of a new PDF file.
        /// </summary>
        internal static void CreatePdf(string text, string fileName)
        {
            //create a document
            var pdfDocument = new pdfDocument(string.Empty, string.Empty);

            //create a page inside document
            var page1 = pdfDocument.addPage(842, 595);
            // A 535-wide paragraph starting at x 30 leaves 30 units on each side of 595 (30 + 535
            // + 30), and starting at 812 leaves 30 below 842.
            page1.addParagraph(text, 30, 812, predefinedFont.csHelvetica, 14, 535);
            pdfDocument.createPDF(fileName);
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        #endregion
    }
}
