/*
 * Manages the plugin's shared printer list: it replaces the list from a serialized text block,
 * adds a network printer or sets a printer's aliases from comma-separated control variables, and
 * checks names and aliases for duplicates. Every change to Printers here is made under LockObject.
 * Both adding paths register the port through a QuaneTra PrinterSystem and then call
 * RefreshPrinterList. AddPrinter returns the refreshed list in the same record format it parses
 * and pushes it to both engine pools. The control-variable paths log a kernel error and return
 * false on rejected input, and save accepted changes via SavePrinterList only when the settings
 * file already exists.
 */
using PluginInterface;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using SyvaTor.Entities;
using SyvaTor.Interfaces.Entities;
using SyvaTor.QuaneTra;
namespace SyvaTor
{
    public partial class Plugin : IPrintPluginContract, KernelModel.PluginInterface.IPluginProcess, KernelModel.PluginInterface.IPlugin
    {
        /// <summary>
        /// Agrega una impresora al sistema
        /// </summary>
        /// <param name="printers"></param>
        /// <param name="model"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string AddPrinter(string printers, string model, string port)
        {
            TraceManager.Instance.WriteInfo(TraceSource, TracingLevel.INFO, Name, AlertsFenritor.DestinationPrinterConfigurationAgregarImpresora, model);
            // Splitting an empty string still yields one empty record, which is why the loop below
            // is guarded by the emptiness check.
            string[] Alias = printers.Split('\n');
            lock (LockObject) {
                // The incoming text replaces the whole list instead of merging into it.
                Printers.Clear();
                if (!string.IsNullOrEmpty(printers))
                    foreach (string printer in Alias)
                    {
                        // Each record needs five 0x1E-separated fields: name, alias, enabled,
                        // rotation, IsTht. The flags are parsed as integers where any nonzero
                        // value means true, so a record "Lp1", "", "1", "90", "0" gives an enabled
                        // printer with no alias, rotation 90 and IsTht false. A short record or a
                        // non-numeric field throws, leaving the list holding only the records
                        // parsed so far.
                        string[] printerItem = printer.Split('\x001e');
                        Printers.Add(new PrinterItem(printerItem[0], printerItem[1], Convert.ToBoolean(int.Parse(printerItem[2])), int.Parse(printerItem[3]), Convert.ToBoolean(int.Parse(printerItem[4]))));
                    }
            }
            string Out;
            // The engine item is disposed only after both pools have been synchronized from it.
            using (IPrintEngineItem engine = GetFirstAvailableEngineItem())
            {
                using (QuaneTra.PrinterSystem printerSystem = engine.Engine.PrinterSystem())
                {
                    // A port starting with two backslashes is sent without that prefix and with
                    // the flag true, so \\srv\q becomes srv\q. Any other port is passed unchanged
                    // with false. The returned port name is not used here.
                    printerSystem.Add(model, port.StartsWith(@"\\") ? port.Substring(2) : port, port.StartsWith(@"\\"));
                    lock (LockObject)
                    {
                        // The refresh and the serialization below share one lock, so no other
                        // locked update can change Printers between them.
                        RefreshPrinterList(printerSystem);
                        // Builds the result as one record per printer in the layout parsed above
                        // (name, alias, enabled 0/1, rotation, IsTht 0/1), fields split by 0x1E and
                        // records by newlines, with no trailing newline. An empty printer list
                        // gives an empty string.
                        Out = Printers.Aggregate(string.Empty, (current, item) => current + $"{item.Name}\x001e{item.Alias}\x001e{Convert.ToInt32(item.Enabled)}\x001e{item.Rotation}\x001e{Convert.ToInt32(item.IsTht)}\n").TrimEnd('\n');
                    }
                }
                // Both pools are synchronized from the engine that performed the add, outside the
                // lock.
                primaryEnginesPool.SynchronizePrinters(engine.Engine);
                secondaryEnginesPool.SynchronizePrinters(engine.Engine);
            }
            return Out;
        }
        /// <summary>
        /// Determina si algún alias de la primera lista aparece en la segunda
        /// </summary>
        /// <param name="aliases"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        private bool ValidateAliasList(string aliases, string values)
        {
            // Only whitespace and semicolons at the ends are removed. Names inside are compared
            // exactly and case-sensitively, so "a; b" yields " b", which does not match "b".
            string modif = aliases.Trim().Trim(';');
            string separatedValues = values.Trim().Trim(';');
            if (modif.Length == 0 || separatedValues.Length == 0)
                return false;
            string[] names = modif.Split(';');
            // Compares every name with every value. For "a;b;" against "c;b" the pair (b, b)
            // matches, so the result is true.
            return names.SelectMany(n => separatedValues.Split(';'), (n, v) => new { Name = n, Value = v }).Where(p => p.Name == p.Value).Select(p => p.Name).Any();
        }
        /// <summary>
        /// Determina si el nombre de la impresora es válido y no está siendo usado
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool IsValidPrinterName(string name)
        {
            // A comma is rejected because control variables use it as their field separator.
            if (string.IsNullOrEmpty(name.Trim()) || name.IndexOf(',') >= 0)
                return false;
            // The trimmed name is compared with each printer's whole Alias string, not with its
            // Name or with single aliases.
            return Printers.FirstOrDefault(i => i.Alias == name.Trim()) == null;
        }
        /// <summary>
        /// Determina si el alias es válido o hay error de sintaxis
        /// </summary>
        /// <param name="alias"></param>
        /// <param name="currentPrinter"></param>
        /// <returns></returns>
        private bool IsValidAlias(string alias, PrinterItem currentPrinter = null)
        {
            // An empty alias counts as valid and means the printer has no alias.
            if (string.IsNullOrEmpty(alias))
                return true;
            string modif = alias.Trim().Trim(';');
            // Matches each name of the list against each alias of every printer, so a new alias
            // "ab" is a duplicate when another printer holds "ab;y". When a current printer is given, its
            // own aliases are skipped so it can be reassigned.
            bool isDuplicate = currentPrinter != null ? Printers.Where(p => p != currentPrinter).Any(i => ValidateAliasList(alias, i.Alias)) : Printers.Any(i => ValidateAliasList(alias, i.Alias));
            // Catches repeats inside the new list itself, such as "x;y;x". Two empty entries, as
            // in "a;;b;;c", also count as a repeat.
            bool isDuplicadedInAlias = modif.Split(';').GroupBy(n => n).Any(g => g.Count() > 1);
            return !(isDuplicate || isDuplicadedInAlias);
        }
        /// <summary>
        /// Agrega una impresora al sistema por medio de una variable de control
        /// </summary>
        /// <param name="printer"></param>
        public bool AddPrinterByControlVariable(string printer)
        {
            // Expected format is host,address,serial with an optional fourth accounting field.
            // Fewer than three fields is rejected before the printer system is touched.
            string[] configuration = printer.Split(',');
            if (configuration.Length < 3)
            {
                kernel.OnLogEvent(Sentinel, Name, Properties.Resources.ResourceManager.GetString(AlertsFenritor.PrinterInfoMsg, kernel.CurrentCulture), KernelModel.PluginInterface.EventType.Error);
                return false;
            }
            // Uses the plugin's own _engine rather than an item from the engine pools.
            using (QuaneTra.PrinterSystem printerSystem = _engine.PrinterSystem())
            {
                lock (LockObject)
                    RefreshPrinterList(printerSystem);
                // The limit counts only active printers after the refresh. With MaxPrinters 5 and
                // five active printers, the add is refused.
                int maxNumberOfPrinters = kernel.LicenseService.MaxPrinters;
                int numerPrinters = Printers.Count(i => i.Active);
                if (numerPrinters >= maxNumberOfPrinters) {
                    kernel.OnLogEvent(Sentinel, Name, string.Format($@"{Properties.Resources.ResourceManager.GetString(AlertsFenritor.LicenseServiceMaxPrintersMsg, kernel.CurrentCulture)}", maxNumberOfPrinters, numerPrinters), KernelModel.PluginInterface.EventType.Error);
                    return false;
                }
                string host = configuration[0].Trim();
                string ip = configuration[1].Trim();
                string serial = configuration[2].Trim();
                if (string.IsNullOrEmpty(ip)) {
                    kernel.OnLogEvent(Sentinel, Name, string.Format(Properties.Resources.ResourceManager.GetString(AlertsFenritor.PrinterInfoMsg, kernel.CurrentCulture)), KernelModel.PluginInterface.EventType.Error);
                    return false;
                }
                string accounting = string.Empty;
                if (configuration.Length > 3) {
                    accounting = configuration[3].Trim();
                    // Accounting aliases are checked against every printer, since this printer is
                    // not in the list yet.
                    if (!IsValidAlias(accounting)) {
                        kernel.OnLogEvent(Sentinel, Name, string.Format(Properties.Resources.ResourceManager.GetString(AlertsFenritor.PrinterAccountingsMsg, kernel.CurrentCulture), accounting), KernelModel.PluginInterface.EventType.Error);
                        return false;
                    }
                }
                // The serial cannot contain a comma after the split, so in practice this rejects
                // an empty serial or one already used as an alias.
                if (!IsValidPrinterName(serial))
                {
                    kernel.OnLogEvent(Sentinel, Name, string.Format(Properties.Resources.ResourceManager.GetString(AlertsFenritor.PrinterInfoMsg, kernel.CurrentCulture), serial), KernelModel.PluginInterface.EventType.Error);
                    return false;
                }
                // Same shared-path rule as in AddPrinter. An empty port name means the printer
                // system could not create the port.
                string portName = printerSystem.Add(host, ip.StartsWith("\\\\") ? ip.Substring(2) : ip, ip.StartsWith("\\\\"));
                if (string.IsNullOrEmpty(portName))
                {
                    kernel.OnLogEvent(Sentinel, Name, string.Format(Properties.Resources.ResourceManager.GetString(AlertsFenritor.DestinationPrinterConfigurationInsuficientPortMsg, kernel.CurrentCulture), host), KernelModel.PluginInterface.EventType.Error);
                    return false;
                }
                TraceManager.Instance.WriteInfo(TraceSource, TracingLevel.INFO, Name, AlertsFenritor.DestinationPrinterConfigurationAgregarImpresora, host);
                lock (LockObject) {
                    // The name joins serial and address with the 0x7C character. The new printer
                    // starts enabled, with rotation 0 and IsTht true.
                    Printers.Add(new PrinterItem(serial + "\x007c" + ip, accounting, true, 0, true));
                    // The created port is renamed to the serial before the list is refreshed
                    // again.
                    printerSystem.Rename(portName, serial);
                    RefreshPrinterList(printerSystem);
                    XmlDocument settings = new XmlDocument();
                    // The settings are rewritten only when the file already exists, so no new file
                    // is created here.
                    if (File.Exists(SettingsFile))
                    {
                        settings.Load(SettingsFile);
                        SavePrinterList(settings);
                        settings.Save(SettingsFile);
                    }
                }
                printerSystem.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Agrega alias a las impresoras existentes por medio de una variable de control
        /// </summary>
        /// <param name="printer"></param>
        /// <returns></returns>
        public bool AddAliasByControlVariable(string printer)
        {
            string[] configuration = printer.Split(',');
            string ip = configuration[0].Trim();
            // The first field is matched against each printer's NetBios value. This lookup runs
            // outside the lock.
            PrinterItem paramPrinter = Printers.FirstOrDefault(p => p.NetBios == ip);
            if (paramPrinter == null) {
                kernel.OnLogEvent(Sentinel, Name, string.Format(Properties.Resources.ResourceManager.GetString(AlertsFenritor.DestinationPrinterConfigurationPrinterNoExistMsg, kernel.CurrentCulture), ip), KernelModel.PluginInterface.EventType.Error);
                return false;
            }
            string alias = string.Empty;
            // A missing alias field is reported with the same message as an unknown printer.
            if (configuration.Length < 2)
            {
                kernel.OnLogEvent(Sentinel, Name, string.Format(Properties.Resources.ResourceManager.GetString(AlertsFenritor.DestinationPrinterConfigurationPrinterNoExistMsg, kernel.CurrentCulture), ip), KernelModel.PluginInterface.EventType.Error);
                return false;
            }
            // An empty second field passes IsValidAlias and clears the printer's aliases.
            alias = configuration[1].Trim();
            // The printer's own current aliases are excluded, so they can be reassigned to it
            // without counting as duplicates.
            if (!IsValidAlias(alias, paramPrinter))
            {
                kernel.OnLogEvent(Sentinel, Name, string.Format(Properties.Resources.ResourceManager.GetString(AlertsFenritor.DestinationPrinterConfigurationPrinterLimitAlianPrinterMsg, kernel.CurrentCulture), alias), KernelModel.PluginInterface.EventType.Error);
                return false;
            }
            lock (LockObject) {
                paramPrinter.Alias = alias;
                XmlDocument settings = new XmlDocument();
                if (File.Exists(SettingsFile))
                {
                    settings.Load(SettingsFile);
                    SavePrinterList(settings);
                    settings.Save(SettingsFile);
                }
                return true;
            }
        }
    }
}
