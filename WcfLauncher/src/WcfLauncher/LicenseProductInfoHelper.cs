using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Dravenex.Helpers;
using WcfLauncher.RemoteManager;

namespace WcfLauncher
{
    /// <summary>
    /// The licence details of a product as the About dialog shows them: a two-column table of
    /// labels and values, like its system information.
    /// </summary>
    public static class LicenseProductInfoHelper
    {
        /// <summary>
        /// The details as a XAML string (see XamlHelper.GetXamlFromDocument).
        /// </summary>
        public static string GetLicenseDetails(LicenseProductInfo product, FontFamily fontFamily, double fontSize)
        {
            return XamlHelper.GetXamlFromDocument(GetLicenseDetailsDocument(product, fontFamily, fontSize));
        }

        public static FlowDocument GetLicenseDetailsDocument(LicenseProductInfo product, FontFamily fontFamily, double fontSize)
        {
            var fd = new FlowDocument { FontFamily = fontFamily, FontSize = fontSize };
            fd.Blocks.Add(new Paragraph(new Bold(new Run(Properties.Resources.LicenseDetailsTitle))));

            var table = new Table { FontFamily = fontFamily, FontSize = fontSize, BorderThickness = new Thickness(0.0) };
            fd.Blocks.Add(table);
            // With one star column and one auto column, the values column takes its content width.
            // The labels column gets all the rest, so the weight 30 has no effect on its own.
            table.Columns.Add(new TableColumn { Width = new GridLength(30, GridUnitType.Star) });
            table.Columns.Add(new TableColumn { Width = GridLength.Auto });
            var trg = new TableRowGroup();
            table.RowGroups.Add(trg);

            AddRow(trg, Properties.Resources.LicenseSerialNumber, product.SerialNumber);
            AddRow(trg, Properties.Resources.LicenseIdentifier, product.Id);
            AddRow(trg, Properties.Resources.LicenseType, product.KeyTypeInfo);
            AddRow(trg, Properties.Resources.LicenseStatus, product.KeyStatusString);
            // No day count for a licence without end date (negative).
            if (product.DaysLeft >= 0)
                AddRow(trg, Properties.Resources.LicenseDaysLeft, product.DaysLeft.ToString());
            AddRow(trg, Properties.Resources.LicenseMaxPrinterNumber, product.MaxPrinters.ToString());
            AddRow(trg, Properties.Resources.LicenseZone, product.Locale.ToString());
            AddRow(trg, Properties.Resources.LicenseVMProduct, product.IsVirtualEnvironmentLicense ? Properties.Resources.Yes : Properties.Resources.No);
            // An empty or null count leaves out the whole row, not just its value.
            if (!string.IsNullOrEmpty(product.DeactivationsCount))
                AddRow(trg, Properties.Resources.LicenseDeactivations, product.DeactivationsCount);

            // Goes after the table, so the document reads title, table, then where the data came
            // from.
            fd.Blocks.Add(new Paragraph(new Run(product.LicenseInfoFromService ? Properties.Resources.LicInfoFromService : Properties.Resources.LicInfoFromApp)));
            return fd;
        }

        private static void AddRow(TableRowGroup trg, string label, string value)
        {
            // Cells inherit the row's foreground, so labels and values share one colour.
            var tableRow = new TableRow { Foreground = Brushes.Blue };
            trg.Rows.Add(tableRow);
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(label))));
            // A null value becomes an empty cell, so every row keeps two cells.
            tableRow.Cells.Add(new TableCell(new Paragraph(new Run(value ?? string.Empty))));
        }
    }
}
