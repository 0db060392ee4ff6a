using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Dravenex.Helpers;
using Manager.Properties;
using WcfLauncher.RemoteManager;

namespace Manager.Helpers
{
    /// <summary>
    /// The licence details of a product as the About page shows them: a two-column table of labels
    /// and values (as the launcher's About box, with the Manager's texts).
    /// </summary>
    public static class LicenseProductInfoExtensions
    {
        /// <summary>
        /// The details as XAML text (see XamlHelper.GetXamlFromDocument).
        /// </summary>
        public static string GetLicenseDetails(this LicenseProductInfo product, FontFamily fontFamily, double fontSize)
        {
            return XamlHelper.GetXamlFromDocument(product.GetLicenseDetailsFlowDoc(fontFamily, fontSize));
        }

        public static FlowDocument GetLicenseDetailsFlowDoc(this LicenseProductInfo product, FontFamily fontFamily, double fontSize)
        {
            var fd = new FlowDocument { FontFamily = fontFamily, FontSize = fontSize };
            fd.Blocks.Add(new Paragraph(new Bold(new Run(Resources.LicenseDetailsTitle))));

            var table = new Table { FontFamily = fontFamily, FontSize = fontSize, BorderThickness = new Thickness(0.0) };
            fd.Blocks.Add(table);
            table.Columns.Add(new TableColumn { Width = new GridLength(30, GridUnitType.Star) });
            table.Columns.Add(new TableColumn { Width = GridLength.Auto });
            var trg = new TableRowGroup();
            table.RowGroups.Add(trg);

            AddRow(trg, Resources.LicenseSerialNumber, product.SerialNumber);
            AddRow(trg, Resources.LicenseIdentifier, product.Id);
            AddRow(trg, Resources.LicenseType, product.KeyTypeInfo);
            AddRow(trg, Resources.LicenseStatus, product.KeyStatusString);
            // No day count for a licence without end date (negative).
            if (product.DaysLeft >= 0)
                AddRow(trg, Resources.LicenseDaysLeft, product.DaysLeft.ToString());
            AddRow(trg, Resources.LicenseMaxPrinterNumber, product.MaxPrinters.ToString());
            AddRow(trg, Resources.LicenseZone, product.Locale.ToString());
            AddRow(trg, Resources.LicenseVMProduct, product.IsVirtualEnvironmentLicense ? Resources.YesText : Resources.NoText);
            if (!string.IsNullOrEmpty(product.DeactivationsCount))
                AddRow(trg, "Deactivations", product.DeactivationsCount);
            return fd;
        }

        private static void AddRow(TableRowGroup trg, string label, string value)
        {
            var tableRow = new TableRow { Foreground = Brushes.Blue };
            trg.Rows.Add(tableRow);
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(label))));
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(value ?? string.Empty))));
        }
    }
}
