/*
 * Handles printer management for the partial Plugin class: renaming and deleting printers, editing
 * tray aliases, listing a printer's trays and listing printer families, models and ports. Each
 * operation gets a printer system from an engine, either `_engine` or one borrowed through
 * `GetFirstAvailableEngineItem`. After a change it brings the shared `Printers` collection back in
 * step by calling `RefreshPrinterList`. Most reads and writes of `Printers` happen inside `lock
 * (LockObject)`. Changes are saved by loading `SettingsFile`, calling `SavePrinterList` and saving
 * it back, but only when that file already exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Management;
using PluginInterface;
using KernelModel.PluginInterface;
using SyvaTor.Entities;
using SyvaTor.Interfaces.Entities;
using SyvaTor.Interfaces.Services;
using SyvaTor.QuaneTra;

namespace SyvaTor
{
    public partial class Plugin : IPrintPluginContract, IPluginProcess, IPlugin
    {
        #region Methods

        /// <summary>
        /// Renames a printer by Control Variable
        /// </summary>
        /// <param name="renamePrinter"></param>
        /// <returns></returns>
        public bool RenamePrinterByControlVariable(string renamePrinter)
        {
            // Parse control variable data
            var printerData = renamePrinter.Split(new char[] { ',' });

            // The argument has the form "oldName,newName", and any fields after the second are
            // ignored. For example "Label1 , Label2" gives printerName "Label1" and printerNewName
            // "Label2" after trimming. With fewer than two fields the argument-count message is
            // logged and false is returned.
            if (printerData.Length < 2)
            {
                kernel.OnLogEvent(Sentinel, Name, Properties.Resources.ResourceManager.GetString(nameof(Properties.Resources.ArgumentCountMessage), kernel.CurrentCulture));
                return false;
            }

            var printerName = printerData[0].Trim();
            var printerNewName = printerData[1].Trim();
            PrinterSystem printers = _engine.PrinterSystem();
            lock (LockObject)
            {
                // The list is refreshed from the printer system before the lookup below, so the
                // search sees the current printers.
                RefreshPrinterList(printers);
            }

            // The new name is checked before anything is renamed, so an invalid name leaves the
            // printer and the settings file unchanged.
            if (!IsValidPrinterName(printerNewName))
            {
                kernel.OnLogEvent(Sentinel, Name, string.Format(Properties.Resources.ResourceManager.GetString(ResourceStrings.LookupString(23570), kernel.CurrentCulture), printerNewName));
                return false;
            }

            lock (LockObject)
            {
                // A printer matches either on its full stored name or on the part before its first
                // comma, so "Label1" finds a stored "Label1,USB001".
                var printer = Printers.FirstOrDefault(x => x.Name == printerName || x.Name.Split(',')[0] == printerName);
                if (printer == null)
                {
                    kernel.OnLogEvent(Sentinel, Name, string.Format(Properties.Resources.ResourceManager.GetString(nameof(Properties.Resources.PrinterNotFound), kernel.CurrentCulture), printerNewName));
                    return false;
                }

                // Stored names carry a suffix starting at the first comma, which is kept so only
                // the leading part changes. A name without a comma keeps no suffix.
                var commaIndex = printer.Name.IndexOf(',');
                // For example, a stored "Label1,USB001" renamed to "Label2" becomes
                // "Label2,USB001".
                printer.Name = printerNewName + (commaIndex >= 0 ? printer.Name.Substring(commaIndex) : string.Empty);
                // The in-memory entry is changed first, then the printer system renames the
                // printer. The list is then refreshed again while the lock is still held.
                printers.Rename(printerName, printerNewName);
                RefreshPrinterList(printers);
                // Settings are written only if the file already exists; no new settings file is
                // created here.
                if (File.Exists(SettingsFile))
                {
                    var doc = new System.Xml.XmlDocument();
                    doc.Load(SettingsFile);
                    SavePrinterList(doc);
                    doc.Save(SettingsFile);
                }
            }

            printers.Dispose();
            return true;
        }

        /// <summary>
        /// Deletes a printer by Control Variable
        /// </summary>
        /// <param name="printer"></param>
        /// <returns></returns>
        public bool DeletePrinterByControlVariable(string printer)
        {
            // This uses the plugin's own `_engine` printer system, not an engine from the pool.
            PrinterSystem printers = _engine.PrinterSystem();
            lock (LockObject)
            {
                RefreshPrinterList(printers);
            }

            if (IsValidPrinterName(printer))
            {
                kernel.OnLogEvent(Sentinel, Name, string.Format(Properties.Resources.ResourceManager.GetString(nameof(Properties.Resources.PrinterNotFound), kernel.CurrentCulture), printer));
                return false;
            }

            TraceManager.Instance.WriteInfo(TraceSource, TracingLevel.VERBOSE, Name, "{0} found.", printer);
            // The printer system removes the printer outside the lock. The list is then refreshed
            // and saved under the lock.
            printers.Remove(printer);
            lock (LockObject)
            {
                RefreshPrinterList(printers);
                if (File.Exists(SettingsFile))
                {
                    var doc = new System.Xml.XmlDocument();
                    doc.Load(SettingsFile);
                    SavePrinterList(doc);
                    doc.Save(SettingsFile);
                }
            }

            printers.Dispose();
            // Success is checked afterwards. If any entry whose part before the first comma equals
            // the name is still in the refreshed list, the delete is reported as not found and
            // false is returned.
            if (Printers.FirstOrDefault(x => x.Name.Split(',')[0] == printer) != null)
            {
                kernel.OnLogEvent(Sentinel, Name, string.Format(Properties.Resources.ResourceManager.GetString(nameof(Properties.Resources.PrinterNotFound), kernel.CurrentCulture), printer));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Updates the printer tray alias.
        /// </summary>
        /// <param name="printerName">Name of the printer.</param>
        /// <param name="printerPort">Printer port.</param>
        /// <param name="trayName">Printer tray alias.</param>
        /// <returns></returns>
        public string UpdatePrinterTrayAlias(string printerName, string printerPort, string trayName)
        {
            // trayName holds one tray per line. Each line has two fields separated by the U+001E
            // character, and they are passed in that order to the PrinterTrayItem constructor.
            var tray = trayName.Split('\n');
            // The printer's "name,port" must match exactly. If no printer matches, no tray is
            // changed, but the settings file is still rewritten and the full tray list returned.
            var printer = Printers.FirstOrDefault(x => x.Name == printerName + "," + printerPort);
            if (printer != null)
            {
                // The matched printer's existing trays are all dropped and replaced by the entries
                // in trayName.
                printer.Trays.Clear();
            }

            foreach (string one1Tray in tray)
            {
                string[] array = one1Tray.Split('\u001E');

                if (printer != null)
                {
                    // Every entry must contain the separator, because array[1] is read whenever a
                    // printer matched.
                    printer.Trays.Add(new PrinterTrayItem(printerName, array[0], array[1]));
                }
            }

            if (File.Exists(SettingsFile))
            {
                var doc = new System.Xml.XmlDocument();
                doc.Load(SettingsFile);
                SavePrinterList(doc);
                doc.Save(SettingsFile);
            }
            // The return value covers the trays of every printer, not only the edited one. Each
            // tray is formatted by GetConfigurationString with its owning printer, and trailing
            // newlines are trimmed from the result.
            var values = Printers.SelectMany(x => x.Trays, (x, t) => t.GetConfigurationString(x)).ToArray();
            return string.Concat(values).TrimEnd('\n');
        }

        /// <summary>
        /// Gets the printer trays.
        /// </summary>
        /// <param name="printerName">Name of the printer.</param>
        /// <returns></returns>
        public List<string> GetPrinterTrays(string printerName)
        {
            var returnValue = new List<string>();

            try
            {
                // The using block disposes the borrowed engine item even when a later step throws.
                using (var engine = GetFirstAvailableEngineItem())
                {
                    var item = engine.Engine;

                    // Any document left open on the engine is closed first so that BlankDoc can be
                    // opened in its place.
                    if (item.Doc != null)
                    {
                        item.CloseLabel();
                    }

                    item.Doc = item.OpenDocument(BlankDoc, true);

                    // The blank document is switched to printerName so that GetTrayNames reports
                    // that printer's trays.
                    item.Doc.Prn.SwitchToEx(printerName, "", false, 0);

                    object[] list = (object[])item.Doc.Prn.GetTrayNames();

                    if (list != null)
                    {
                        foreach (object obj in list)
                        {
                            returnValue.Add(obj.ToString());
                        }
                    }

                    item.CloseLabel();
                    item.Doc.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged as warnings rather than thrown. The names gathered so far
                // are still returned, which may be none.
                kernel.Log.WriteEntry(ex.ToString(), EventLogEntryType.Warning);
            }

            return returnValue;
        }

        /// <summary>
        /// Renames the printer.
        /// </summary>
        /// <param name="printers">Printer list in following format: 
        ///                        printer name + printer port + allow webprinter + [printer rotation] + printer tray 1 + printer tray 2 + ...
        /// </param>
        /// <param name="oldName">The old name.</param>
        /// <param name="newName">The new name.</param>
        /// <returns></returns>
        public string RenamePrinter(string printers, string oldName, string newName)
        {
            // Store printer tray items
            List<PrinterTrayItem> trayItems = null;
            // These hold the old printer's settings, read from the incoming list, so they can be
            // applied again after the rename. If no line names oldName they keep these defaults.
            int rotation = 0;
            bool enabled = false;
            string alias = string.Empty;
            lock (LockObject)
            {
                // The trays are taken from the current entry before Printers is cleared, because
                // the items rebuilt below are created fresh from the string.
                var tempPrinter = Printers.FirstOrDefault(p => p.Name == oldName || p.Name.Split(',')[0] == oldName);
                trayItems = tempPrinter?.Trays;

                // Parse all printers to local collection, trays are not replaced
                Printers.Clear();
                var arrayOfPrinters = printers.Split(new char[] { '\n' });
                foreach (string one1Printer in arrayOfPrinters)
                {
                    // Each line needs five fields separated by U+001E. The third and fifth are
                    // parsed as integers and turned into booleans, where 0 is false and any other
                    // value is true. The fourth is an integer. Fewer fields or non-numeric values
                    // throw.
                    string[] array = one1Printer.Split('\u001E');

                    Printers.Add(new PrinterItem(array[0], array[1], Convert.ToBoolean(Int32.Parse(array[2])),
                                                 Int32.Parse(array[3]), Convert.ToBoolean(Int32.Parse(array[4]))));

                    var printer = array[0].Split(',');
                    // The match is on the part before the first comma and ignores case. If several
                    // lines match, the last one's values are kept.
                    if (string.Compare(oldName, printer[0], StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        rotation = Printers.Last().Rotation;
                        enabled = Printers.Last().Enabled;
                        alias = Printers.Last().Alias;
                    }
                }
            }

            // Grab a free engine from the pool
            using (var engine = GetFirstAvailableEngineItem())
            {
                var printerSystem = engine.Engine.PrinterSystem();
                // The rename runs on the pooled engine's printer system, and Printers is then
                // rebuilt from that system under the lock.
                printerSystem.Rename(oldName, newName);

                lock (LockObject)
                {
                    RefreshPrinterList(printerSystem);

                    // Process printers and trays for rotation and Web Printing
                    foreach (var item in Printers)
                    {
                        var printer = item.Name.Split(',');

                        // Refreshed entries whose part before the first comma equals newName,
                        // ignoring case, get back the old entry's rotation, alias, enabled flag
                        // and trays.
                        if (string.Compare(newName, printer[0], StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            item.Rotation = rotation;
                            item.Alias = alias;
                            item.Enabled = enabled;
                            item.Trays = trayItems;
                        }
                    }


                    // Each printer becomes one line of five fields separated by U+001E: name,
                    // alias, enabled as 0 or 1, rotation, and IsTht as 0 or 1. For example
                    // "P2,LPT1" with alias "A", enabled, rotation 90 and IsTht false gives
                    // "P2,LPT1␞A␞1␞90␞0". The trailing newline is trimmed.
                    printers = Printers.Aggregate(string.Empty,
                                                     (current, item1Printer) =>
                                                     current +
                                                     (item1Printer.Name + '\u001E' + item1Printer.Alias +
                                                      '\u001E' + Convert.ToInt32(item1Printer.Enabled) + '\u001E' +
                                                      item1Printer.Rotation + '\u001E' +
                                                      Convert.ToInt32(item1Printer.IsTht) + '\n')).TrimEnd('\n');

                }
                printerSystem.Dispose();
                // Both pools are synchronized from the engine that did the rename, after its
                // printer system has been disposed.
                primaryEnginesPool.SynchronizePrinters(engine.Engine);
                secondaryEnginesPool.SynchronizePrinters(engine.Engine);
            }
            return printers;
        }

        /// <summary>
        /// Gets the printer models.
        /// </summary>
        /// <returns></returns>
        public List<PrinterModel> GetPrinterModels()
        {
            using (var engine = GetFirstAvailableEngineItem())
            {
                var printerSystem = engine.Engine.PrinterSystem();
                var families = printerSystem.Families();

                // Models are queried once per family and flattened in family order. For example,
                // families A (m1, m2) and B (m3) give (A,m1), (A,m2), (B,m3).
                var returnValue =
                    families.Select(
                        f =>
                        new
                        {
                            Family = f,
                            PrintModels = printerSystem.Models(f)
                        })
                        .SelectMany(
                            f => f.PrintModels, (f, m) => new PrinterModel { Family = f.Family, Model = m }).ToList();

                // Ports are appended after all family and model pairs as entries of family "$"
                // with the port as the model, which is how the Manager tells them apart.
                returnValue.AddRange(printerSystem.Ports().Select(p => new PrinterModel { Family = "$", Model = p }));
                // TCP/IP ports come after the other ports and use the same "$" family.
                returnValue.AddRange(printerSystem.GetTcpIpPorts().Select(p => new PrinterModel { Family = "$", Model = p }));
                printerSystem.Dispose();
                return returnValue;
            }
        }

        #endregion
    }
}
