using System;
using System.Linq;

namespace SyvaTor
{
    /// <summary>
    /// Finds the printer a job names (TKM_IMPRESSORA): by a tray alias, by a printer alias, by the
    /// name before the first comma, then by the full name, all ignoring case. Aliases are lists
    /// split by ';'. Alias is a field, so it can be passed by reference.
    /// </summary>
    internal class AliasFilter
    {
        public string Alias;

        public bool HasMatchingTray(PrinterItem printer)
        {
            return printer.Trays.FirstOrDefault(tray => tray.Alias.Trim().Trim(';').Split(';').Contains(Alias, StringComparer.InvariantCultureIgnoreCase)) != null;
        }

        public bool HasMatchingAlias(PrinterItem printer)
        {
            return printer.Alias.Trim().Trim(';').Split(';').Contains(Alias, StringComparer.InvariantCultureIgnoreCase);
        }

        public bool MatchesNamePrefix(PrinterItem printer)
        {
            return printer.Name.IndexOf(',') >= 0 && string.Compare(printer.Name.Substring(0, printer.Name.IndexOf(',')), Alias, StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        public bool MatchesFullName(PrinterItem printer)
        {
            return string.Compare(printer.Name, Alias, StringComparison.InvariantCultureIgnoreCase) == 0;
        }
    }
}
