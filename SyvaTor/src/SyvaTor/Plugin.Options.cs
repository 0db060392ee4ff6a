/*
 * Keeps the plugin's shared static settings and printer list in step with the machine. Install
 * paths come from the registry and a chain of ini files. The configuration XML gets default option
 * values when they are missing. The static Printers list is merged with the internal and Windows
 * printers, and Windows printers whose names appear in the path of a spooldrv.exe service can be
 * hidden. InitOptions calls LoadPathsFromRegistry before it touches the XML. The instance methods
 * use the two static engine pools, from which AcquireEngine takes an engine and which
 * QuitAllPrintEngine stops.
 */
namespace SyvaTor
{
    using Microsoft.Win32;
    using PluginInterface;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Text;
    using System.Xml;
    using SyvaTor.Entities;
    using SyvaTor.Interfaces.Entities;
    using SyvaTor.Interfaces.Services;
    using SyvaTor.Services;
    using SyvaTor.QuaneTra;

    /// <summary>
    /// Plugin objet used to print labels created with EZ-ART or downloaded from Label Archive.
    /// </summary>
    public partial class Plugin : IPrintPluginContract, KernelModel.PluginInterface.IPluginProcess, KernelModel.PluginInterface.IPlugin
    {
        /// <summary>
        /// Refresh the printers list from the internal and the Windows printers.
        /// </summary>
        private static void RefreshPrinterList(PrinterSystem printerSystem)
        {
            // Both locals are reused by the loops below, so each loop assigns them before reading
            // them.
            PrinterItem printerToRemove;
            PrinterItem printerToAdd;

            PluginInterface.TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(22332), TracingLevel.TL3, ResourceStrings.LookupString(22286), " ** Try to find a printer in windows printer list.");
            // Internal printers are read before Windows printers, and both arrays are kept for the
            // removal pass and the two adding passes.
            string[] internalPrinters = printerSystem.Printers(KindOfPrinters.InternalPrinters);
            PluginInterface.TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(22332), TracingLevel.TL3, ResourceStrings.LookupString(22286), ResourceStrings.LookupString(20649));
            PluginInterface.TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(22332), TracingLevel.TL3, ResourceStrings.LookupString(22286), ResourceStrings.LookupString(22301));
            string[] windowsPrinters = printerSystem.Printers(KindOfPrinters.WindowsPrinters);
            PluginInterface.TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(22332), TracingLevel.TL3, ResourceStrings.LookupString(22286), ResourceStrings.LookupString(22338));

            // remove printer that should not be in list anymore
            string[] printersToFind = Printers.Where(printer => !internalPrinters.Contains(printer.Engine) && !windowsPrinters.Contains(printer.Engine)).Select(printer => printer.Engine).ToArray();

            // ToArray in the query above fills printersToFind before any removal, so Printers is
            // not changed while it is being enumerated. Each stale entry adds its Engine once, so
            // duplicate entries with the same name are removed one per iteration.
            foreach (string printerString in printersToFind)
            {
                printerToRemove = Printers.FirstOrDefault(x => x.Engine == printerString);
                if (printerToRemove != null)
                {
                    Printers.Remove(printerToRemove);
                }
            }

            // New internal printers are created with the last constructor argument true. Entries
            // already in the list only get IsTht set to true.
            foreach (string printerString in internalPrinters)
            {
                // check if printerString exists in the Printers List
                printerToAdd = Printers.FirstOrDefault(x => x.Engine == printerString);

                // add printer to the list if not
                if (printerToAdd == null)
                {
                    Printers.Add(new PrinterItem(printerString, string.Empty, false, 0, true));
                }
                else
                {
                    printerToAdd.IsTht = true;
                }
            }

            // Tracing is skipped when the level is TL0.
            if (PluginInterface.TraceManager.Instance.TracingLevel > TracingLevel.TL0)
                PluginInterface.TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(20727), TracingLevel.TL3, ResourceStrings.LookupString(20682), " ** Printer list creation.");

            // Stays null when hiding is off and becomes empty when the WMI query fails; the loop
            // below treats null as "list unknown".
            string[] sentinelPrinters = null;
            // Any exception from the WMI query below is caught and leaves an empty array rather
            // than null.
            try
            {
                if (HideSentinelSpoolPrinters == true) // don't show sentinel spool printers.
                {
                    // The WQL LIKE pattern with % on both sides matches any service whose PathName
                    // contains spooldrv.exe anywhere.
                    ManagementObjectSearcher sentinelSpoolPrinterService =
                        new ManagementObjectSearcher("SELECT * FROM Win32_Service WHERE PathName LIKE '%spooldrv.exe%'");

                    // Only the PathName strings are kept; services whose PathName is missing or is
                    // not a string are dropped.
                    sentinelPrinters = sentinelSpoolPrinterService.Get().Cast<ManagementObject>()
                            .Select(service => new { Service = service, Properties = service.Properties })
                            .Select(item => new { Item = item, PathName = item.Properties["PathName"].Value as string })
                            .Where(entry => entry.PathName != null)
                            .Select(entry => entry.PathName).ToArray();
                }
            }
            catch (Exception ex)
            {
                PluginInterface.TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(20727), TracingLevel.TL3, ResourceStrings.LookupString(20682), " ** Spool printer query failed: " + ex.Message);
                // An empty array makes every Any test below false, so after a failed query each
                // new Windows printer is added as a normal printer.
                sentinelPrinters = new string[0];
            }

            // This pass runs after the internal pass, so a name found in both arrays ends with
            // IsTht false. New names go through the spool service filter.
            foreach (string printerString in windowsPrinters)
            {
                PrinterItem selectedItem;

                // check if printerString exists in the Printers List
                selectedItem = Printers.FirstOrDefault(item => item.Engine == printerString);
                if (selectedItem != null)
                {
                    selectedItem.IsTht = false;
                    continue;
                }

                // extract the real printer driver name (remove any port or other single information)
                string printerDriverName = printerString.Substring(0, printerString.IndexOf(','));

                // add printers ?
                if (sentinelPrinters != null)
                {
                    // The driver name is the text before the first comma, so "Label
                    // P,winspool,Ne01:" gives "Label P". The printer matches when any service path
                    // contains that text. The list is only filled when hiding is on, so a matched
                    // printer is added only when hiding is off, and unmatched printers are always
                    // added. When the list is null, a new printer is added only when hiding is
                    // off.
                    if (sentinelPrinters.Any(item => item.Contains(printerDriverName)))
                    {
                        // sentinel spool printer in the list
                        // if don't hide sentinel printers,
                        // add printer to the list.
                        if (HideSentinelSpoolPrinters == false)
                            Printers.Add(new PrinterItem(printerString, string.Empty, false, 0, false));
                    }
                    else
                    {
                        // 'normal' printer found,
                        // add it to the list.
                        Printers.Add(new PrinterItem(printerString, string.Empty, false, 0, false));
                    }
                }
                else
                {
                    // Can't get sentinel printers list,
                    // add it to the list.
                    if (HideSentinelSpoolPrinters == false)
                        Printers.Add(new PrinterItem(printerString, string.Empty, false, 0, false));
                }
            }
            // Closing trace, written only above TL0 like the opening one.
            if (PluginInterface.TraceManager.Instance.TracingLevel > TracingLevel.TL0)
                PluginInterface.TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(20727), TracingLevel.TL3, ResourceStrings.LookupString(20682), ResourceStrings.LookupString(20543));
        }

        /// <summary>
        /// Get a value from an ini file.
        /// </summary>
        private static string ReadIniString(string section, string key, string path)
        {
            // GetPrivateProfileString writes into the 256-character buffer, so longer values come
            // back truncated. A missing key or file yields the empty default.
            StringBuilder regValue = new StringBuilder(256);
            GetPrivateProfileString(section, key, string.Empty, regValue, 256, path);
            return regValue.ToString();
        }

        /// <summary>
        /// Get an integer value from an ini file.
        /// </summary>
        private static int ReadIniInt(string section, string key, string path, int defaultValue)
        {
            StringBuilder regValue = new StringBuilder(256);
            // The default is passed as text, so a missing key returns it unchanged: defaultValue 5
            // gives "5", then 5. A stored value that is not an integer makes int.Parse throw
            // FormatException.
            GetPrivateProfileString(section, key, defaultValue.ToString(), regValue, 256, path);
            return int.Parse(regValue.ToString()); ;
        }

        /// <summary>
        /// Read registry and ini files to find EZ-ART paths.
        /// </summary>
        private static void LoadPathsFromRegistry()
        {
            // HKEY_CLASSES_ROOT is opened in its 32-bit view, so on 64-bit Windows the key is read
            // from the 32-bit registry.
            RegistryKey registryKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
            try
            {
                // The default value of this open command key holds the command line of the
                // document handler executable.
                RegistryKey registryKeyPlugin = registryKey.OpenSubKey(@"SyvaTor Nomad.Document\shell\Open\command");
                try
                {
                    if (registryKeyPlugin != null)
                    {
                        string dllPathPlugin = registryKeyPlugin.GetValue(string.Empty) as string;
                        if (dllPathPlugin != null)
                        {
                            // Surrounding quotes are trimmed and the executable name with its %1
                            // argument is removed. "X:\Dir\LLE.X.TKCS.Plugin.exe %1" becomes
                            // "X:\Dir\", and GetDirectoryName returns "X:\Dir".
                            string pluginPath = Path.GetDirectoryName(dllPathPlugin.Trim(new[] { '"' }).Replace(@"LLE.X.TKCS.Plugin.exe %1", @""));
                            if (pluginPath != null)
                            {
                                // prepare plugin path
                                string plagibLic = Path.Combine(pluginPath, @"plugin.lic");

                                // plugin.lic beside the executable names a folder, with
                                // %ALLUSERSPROFILE% replaced by the CommonApplicationData folder.
                                // That folder plus a file name gives the settings ini.
                                string pathPrinterSettings = Path.Combine(
                                    ReadIniString(ResourceStrings.LookupString(20889), ResourceStrings.LookupString(20966), plagibLic).Replace("%ALLUSERSPROFILE%", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)),
                                    ResourceStrings.LookupString(20966));

                                // The settings ini gives the ini folder, expanded the same way. A
                                // key that is empty at any step leaves an empty folder, so
                                // Path.Combine returns the bare file name, which is resolved
                                // against the current directory.
                                PathIniFiles = ReadIniString(ResourceStrings.LookupString(20923), ResourceStrings.LookupString(20867), pathPrinterSettings).Replace("%ALLUSERSPROFILE%", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

                                // The Software section of this paths file supplies the five path
                                // properties; a key that is absent sets its property to an empty
                                // string.
                                string pathsFile = Path.Combine(PathIniFiles, ResourceStrings.LookupString(20973));

                                // read EZ-ART paths
                                PathLabel = ReadIniString("Software", "Path_Label", pathsFile);
                                PathPicture = ReadIniString("Software", "Path_Picture", pathsFile);
                                PathGlobalVar = ReadIniString("Software", "Path_GlobalVar", pathsFile);
                                PathDll = ReadIniString("Software", "Path_DLL", pathsFile);
                                PathPrintOut = ReadIniString("Software", "Path_PrintOut", pathsFile);
                            }
                        }
                    }
                }
                finally
                {
                    // Both keys are disposed in finally blocks, so they are released even when
                    // reading the ini files throws.
                    if (registryKeyPlugin != null)
                    {
                        registryKeyPlugin.Dispose();
                    }
                }
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Dispose();
                }
            }
        }

        /// <summary>
        /// Ask to close , without saving, the 
        /// Fenritor LPPA print engine process.
        /// </summary>
        public static void QuitAllPrintEngine()
        {
            // Each pool is stopped independently, and a pool that is still null is skipped.
            if (primaryEnginesPool != null)
            {
                primaryEnginesPool.ForceEnginesStop();
            }
            if (secondaryEnginesPool == null)
            {
                return;
            }
            secondaryEnginesPool.ForceEnginesStop();
        }

        /// <summary>
        /// Initialise plugin options and printers list.
        /// </summary>
        /// <param name="fileName">Configuration file path.</param>
        public static void InitOptions(string fileName)
        {
            // Paths are loaded first whether or not the configuration file exists.
            LoadPathsFromRegistry();
            XmlNode root;
            XmlDocument document;
            if (File.Exists(fileName))
            {
                document = new XmlDocument();
                document.Load(fileName);
                // When the document root is not CS_Configuration, its PlugInProperties element is
                // reused, or appended when missing, and the defaults are written there.
                root = document.SelectSingleNode("/CS_Configuration");
                // A document whose root is CS_Configuration uses that element itself as root, so
                // defaults are appended directly under it.
                if (root == null)
                {
                    XmlElement element = document.DocumentElement;
                    if (element != null)
                    {
                        root = element.SelectSingleNode("PlugInProperties") ?? element.AppendChild(document.CreateElement("PlugInProperties"));
                    }
                }
                // Defaults are written only when neither the CS_Configuration path nor the chosen
                // root already holds them.
                if (document.SelectSingleNode("/CS_Configuration/PlugInProperties/JobBuffering") == null && root.SelectSingleNode("JobBuffering") == null)
                {
                    // Only JobBuffering is checked, so a file that has it but lacks the other four
                    // keys gets nothing added. The values come from the current static settings,
                    // written in invariant culture with booleans as 0 or 1. The file is saved only
                    // when defaults are appended.
                    root.AppendChild(document.CreateElement("JobBuffering")).InnerText = JobBuffering.ToString(CultureInfo.InvariantCulture);
                    root.AppendChild(document.CreateElement("RestartPrintEngine")).InnerText = Convert.ToInt32(RestartPrintEngine).ToString(CultureInfo.InvariantCulture);
                    root.AppendChild(document.CreateElement("CloseLabelsOnTimer")).InnerText = CloseLabelsOnTimer.ToString(CultureInfo.InvariantCulture);
                    root.AppendChild(document.CreateElement("LoadLabelPrinter")).InnerText = Convert.ToInt32(LoadLabelPrinter).ToString(CultureInfo.InvariantCulture);
                    root.AppendChild(document.CreateElement("LoadPrinterSetup")).InnerText = Convert.ToInt32(LoadPrinterSetup).ToString(CultureInfo.InvariantCulture);
                    document.Save(fileName);
                }
            }
            else
            {
                // A new file gets AppPlugIns/PlugInProperties. On a later run its root is not
                // CS_Configuration, so that PlugInProperties element is found again and reused.
                document = new XmlDocument();
                XmlElement app = document.CreateElement("AppPlugIns");
                XmlElement installPath = document.CreateElement("PlugInProperties");

                root = document.AppendChild(app);
                root = root.AppendChild(installPath);

                root.AppendChild(document.CreateElement("JobBuffering")).InnerText = JobBuffering.ToString(CultureInfo.InvariantCulture);
                root.AppendChild(document.CreateElement("RestartPrintEngine")).InnerText = Convert.ToInt32(RestartPrintEngine).ToString(CultureInfo.InvariantCulture);
                root.AppendChild(document.CreateElement("CloseLabelsOnTimer")).InnerText = CloseLabelsOnTimer.ToString(CultureInfo.InvariantCulture);
                root.AppendChild(document.CreateElement("LoadLabelPrinter")).InnerText = Convert.ToInt32(LoadLabelPrinter).ToString(CultureInfo.InvariantCulture);
                root.AppendChild(document.CreateElement("LoadPrinterSetup")).InnerText = Convert.ToInt32(LoadPrinterSetup).ToString(CultureInfo.InvariantCulture);

                document.Save(fileName);
            }
        }

        /// <summary>
        /// Connect to Label Archive server.
        /// </summary>
        private void ConnectPrintEngine()
        {
            // A connection is tried only with an engine present, not yet connected, and a
            // non-empty user name.
            if (_engine != null && !_engine.LasConnected && !string.IsNullOrEmpty(LasUser))
            {
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.TL2, Name, " ** Try to Connect to LabelArchive");
                LabelArchive labelArchive = _engine.LabelArchive();
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.TL2, Name, ResourceStrings.LookupString(21168));
                if (labelArchive.Available)
                {
                    TraceManager.Instance.WriteInfo(Name, TracingLevel.TL2, Name, ResourceStrings.LookupString(21125));
                    // The connect result is stored on the engine. The history mask is set after
                    // the attempt, whether it succeeded or not.
                    _engine.LasConnected = labelArchive.Connect(LasUser, LasPassword, "SyvaTor");
                    TraceManager.Instance.WriteInfo(Name, TracingLevel.TL2, Name, ResourceStrings.LookupString(21222));
                    labelArchive.HistoryMask = LasHistoryMask;
                }
                // The archive object is disposed whether or not the server was available.
                labelArchive.Dispose();
            }

            // A null engine is reported as not connected.
            TraceManager.Instance.WriteInfo(Name, TracingLevel.TL2, Name, ResourceStrings.LookupString(21207), _engine != null && _engine.LasConnected);
        }

        /// <summary>
        /// Get avaiable print engine.
        /// </summary>
        private void AcquireEngine()
        {
            // The previous engine item is disposed and cleared first, so if WaitNext throws or is
            // cancelled, currentEngineItem is left null.
            if (currentEngineItem != null)
                currentEngineItem.Dispose();

            currentEngineItem = null;

            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.TL2, Name, "** Try to connect to local print process.");

            // The secondary pool is used only when LPPA is off and the plugin has its own print
            // engine; every other combination waits on the primary pool. WaitNext receives the
            // cancellation token.
            if (UseLppa == false && this.OwnPrintEngine == true)
            {
                currentEngineItem = secondaryEnginesPool.WaitNext(Sentinel, null, cancelToken);
            }
            else
            {
                currentEngineItem = primaryEnginesPool.WaitNext(Sentinel, null, cancelToken);
            }
        }
    }
}
