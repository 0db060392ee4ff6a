namespace SyvaTor
{
    /// <summary>
    /// A tray of a printer (its printer name, the tray name the engine gives and the tray's aliases,
    /// split by ';'); the settings lists name the tray ID and its alias Caption.
    /// </summary>
    public partial class PrinterTrayItem
    {
        public PrinterTrayItem(string printerName, string name, string alias)
        {
            PrinterName = printerName;
            Name = name;
            Alias = alias;
        }

        public string ID => Name;

        public string Caption => Alias;

        /// <summary>
        /// One record of the tray list: printer name (before its port), tray and alias split by
        /// U+001E, ending with a new line.
        /// </summary>
        public string GetConfigurationString(PrinterItem printer)
        {
            return printer.Name.Split(',')[0] + "\u001E" + Name + "\u001E" + Alias + "\n";
        }
    }
}
