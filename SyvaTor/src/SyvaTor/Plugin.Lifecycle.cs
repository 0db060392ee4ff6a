/*
 * Exchanges the plugin's configuration with the kernel as a positional object array and drives its
 * lifecycle: initialization, periodic freeze checks, activation, and the prepare/unprepare steps
 * around printing. The Settings getter flattens scalar options and the printer and tray lists into
 * newline-separated records with 0x1E-separated fields. The setter reads its own slot layout,
 * rebuilds Printers and their trays under LockObject, always persists, and queues a background
 * options update when a path or load option changed. Initialize stores the kernel and sentinel,
 * loads settings, and creates the poll timer, engine host and both engine pools once under
 * SyncRoot; the getter, CheckPrintEngine and the pools all use that kernel.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Collections.Concurrent;
using PluginInterface;
using System.Printing;

namespace SyvaTor
{
    public partial class Plugin : PluginInterface.IPrintPluginContract, KernelModel.PluginInterface.IPluginProcess, KernelModel.PluginInterface.IPlugin
    {
        /// <summary>
        /// Getting returns a fresh object array snapshot; setting expects an array whose slots are
        /// read by fixed position, and a value that is not an array changes nothing but is still
        /// saved.
        /// </summary>
        public object Settings
        {
            get
            {
                // Runs before the lock is taken, so the snapshot below reflects whatever it
                // applies.
                ApplyEngineSettings();
                lock (LockObject)
                {
                    // One line per tray, fields split by 0x1E: printer name (before its port), tray
                    // ID, tray caption. The setter reads this back from slot 22 and attaches each
                    // tray to a printer by that name.
                    string[] attributes = Printers.SelectMany(printerItem => printerItem.Trays.Select(printerTray => printerItem.Name.Split(',')[0] + "\x1e" + printerTray.ID + "\x1e" + printerTray.Caption)).ToArray();
                    // An empty Printers list, or printers without trays, gives an empty string
                    // here.
                    string trays = string.Join("\n", attributes).TrimEnd(new char[] { '\n' });
                    // Slot 21 holds one record per printer: name, then UniquePrinterName and
                    // QueueURLChecksum joined with no separator, then IsBusy and IsChecked as 0 or
                    // 1, with LppaPort between them. A busy, unchecked printer on port 9100 ends
                    // its record with 0x1E "1" 0x1E "9100" 0x1E "0". Slot order is positional and
                    // must match what readers of this array expect.
                    object[] systemSettings = new object[]
                    {
                        Label,         //0
                            Printer,       //1
                            Quantity,      //2
                            LabelCopy,     //3
                            PageCopy,      //4
                            Intercut,      //5
                            ClearOnLoad,   //6 
                            LasActive,     //7 
                            LasUser,       //8 
                            LasPassword,   //9 
                            LasPathLab,    //10
                            LasHistoryMask,//11
                            LoadLabelPrinter,//12
                            LoadPrinterSetup,//13
                            PathLabel,    //14 
                            PathPicture,  //15
                            PathGlobalVar,//16 
                            PathIniFiles, //17
                            PathDll,      //18
                            MaxPrinters,  //19
                            DefaultExt,   //20 
                            Printers.Aggregate(string.Empty, (current, printerItem) => current + (printerItem.Name + "\x1e" + printerItem.UniquePrinterName + printerItem.QueueURLChecksum + "\x1e" + Convert.ToInt32(printerItem.IsBusy) + "\x1e" + printerItem.LppaPort + "\x1e" + Convert.ToInt32(printerItem.IsChecked) + "\n")).TrimEnd(new char[] { '\n' }), //21
                            kernel.HasActivePrinting, //22
                        ClientCount, //23
                        OpenMergeDatabase,//24
                        SpecificLabelsPath,// 25
                        IsSpecificLabelsPath , // 26, 
                        trays, // 27, 
                        kernel.LicenseService.IsSDP, // 28
                    RefreshTableLookupBeforePrinting // 29
                    };

                    return systemSettings;
                }
            }

            set
            {
                // Snapshots the values that decide, after the new settings are applied, whether
                // RunUpdateOptions has to be queued.
                string oldPathLabel = PathLabel;
                string oldPathPicture = PathPicture;
                string oldPathGlobalVar = PathGlobalVar;
                string oldPathIniFiles = PathIniFiles;
                string oldPathDll = PathDll;
                bool bOldLoadLabelPrinter = LoadLabelPrinter;
                bool bOldLoadPrinterSetup = LoadPrinterSetup;
                bool bOldOpenMergeDatabase = OpenMergeDatabase;

                // Positions here are the setter's own: printer records come from slot 18 and trays
                // from slot 22, while the getter writes them at 21 and 27.
                if (value is System.Array systemValues)
                {
                    if (!(systemValues == null))
                    {
                        Label = systemValues.GetValue(0) as string;
                        Printer = systemValues.GetValue(1) as string;
                        // Unboxing casts throw if a slot holds null or a boxed value of another
                        // type, so every int and bool slot must be present with exactly that type;
                        // the 'as string' slots simply become null instead.
                        Quantity = (int)systemValues.GetValue(2);
                        LabelCopy = (int)systemValues.GetValue(3);
                        PageCopy = (int)systemValues.GetValue(4);
                        Intercut = (int)systemValues.GetValue(5);
                        ClearOnLoad = (bool)systemValues.GetValue(6);
                        LasUser = systemValues.GetValue(7) as string;
                        LasPassword = systemValues.GetValue(8) as string;
                        LasPathLab = systemValues.GetValue(9) as string;
                        LasHistoryMask = (int)systemValues.GetValue(10);
                        LoadLabelPrinter = (bool)systemValues.GetValue(11);
                        LoadPrinterSetup = (bool)systemValues.GetValue(12);

                        PathLabel = systemValues.GetValue(13) as string;

                        PathPicture = systemValues.GetValue(14) as string;

                        PathGlobalVar = systemValues.GetValue(15) as string;

                        PathIniFiles = systemValues.GetValue(16) as string;

                        PathDll = systemValues.GetValue(17) as string;

                        OpenMergeDatabase = (bool)systemValues.GetValue(19);
                        SpecificLabelsPath = systemValues.GetValue(20) as string;
                        IsSpecificLabelsPath = (bool)systemValues.GetValue(21);
                        RefreshTableLookupBeforePrinting = (bool)systemValues.GetValue(23);

                        // Slot 18 carries the printer records; when it is null the existing
                        // Printers list and its trays are kept untouched and slot 22 is not read
                        // at all.
                        string Active = systemValues.GetValue(18) as string;

                        if (!(Active == null))
                        {
                            string[] arrRegionCodes = Active.Split('\n');
                            lock (LockObject)
                            {
                                // Cleared even when slot 18 is an empty string, so an empty value
                                // removes every printer; trays are then still parsed but all of
                                // them are dropped because no printer matches.
                                Printers.Clear();

                                if (!string.IsNullOrEmpty(Active))
                                {
                                    string[] regionCodes = arrRegionCodes;
                                    for (int i = 0; i < regionCodes.Length; ++i)
                                    {
                                        //Method to load data into Printers
                                        string[] arrAttributes = regionCodes[i].Split('\x1e');
                                        // Each record needs at least five fields or indexing
                                        // throws. Busy and IsChecked go through int.Parse and then
                                        // any nonzero number becomes true; for example fields "1",
                                        // "9100", "0" give busy true, port 9100, not checked. A
                                        // non-numeric field throws FormatException and leaves
                                        // Printers partly rebuilt.
                                        Printers.Add(new PrinterItem(arrAttributes[0], arrAttributes[1], Convert.ToBoolean(int.Parse(arrAttributes[2 /*Busy*/])), int.Parse(arrAttributes[3 /*Port*/]), Convert.ToBoolean(int.Parse(arrAttributes[4 /*IsChecked*/]))));
                                    }
                                }
                                // Read inside the same lock so trays are attached to the list just
                                // rebuilt. Each tray record needs three fields; if two printers
                                // share a name before the comma, only the first receives the tray.
                                string traysInfo = systemValues.GetValue(22) as string;
                                if (!string.IsNullOrEmpty(traysInfo))
                                {
                                    // Trays are matched to printers by exact, case-sensitive name
                                    // before the port. A tray whose printer is not in the rebuilt
                                    // list is dropped.
                                    string[] traysArray = traysInfo.Trim().Split('\n');
                                    for (int i = 0; i < traysArray.Length; i++)
                                    {
                                        var record = traysArray[i];
                                        var tuple = record.Split('\x1e');
                                        var printerItem = Printers?.FirstOrDefault(x => x.Name.Split(',')[0] == tuple[0]);
                                        if (printerItem == null)
                                        {
                                            continue;
                                        }
                                        var printerTray = new PrinterTrayItem(tuple[0], tuple[1], tuple[2]);
                                        printerItem.Trays.Add(printerTray);
                                    }
                                }
                            }
                        }
                    }
                }
                // Saved unconditionally, including when the value was not an array or slot 18 was
                // null.
                SaveSettings(sentinel, true);

                // Paths are compared case-insensitively, so changing only the letter case of a
                // path does not trigger an update.
                if (
                    LoadLabelPrinter != bOldLoadLabelPrinter ||
                    LoadPrinterSetup != bOldLoadPrinterSetup ||
                    string.Compare(oldPathLabel, PathLabel, StringComparison.InvariantCultureIgnoreCase) != 0 ||
                    string.Compare(oldPathPicture, PathPicture, StringComparison.InvariantCultureIgnoreCase) != 0 ||
                    string.Compare(oldPathGlobalVar, PathGlobalVar, StringComparison.InvariantCultureIgnoreCase) != 0 ||
                    string.Compare(oldPathIniFiles, PathIniFiles, StringComparison.InvariantCultureIgnoreCase) != 0 ||
                     string.Compare(oldPathDll, PathDll, StringComparison.InvariantCultureIgnoreCase) != 0 ||
                     bOldOpenMergeDatabase != OpenMergeDatabase
                )
                {
                    // Runs on a thread-pool thread, so the setter returns before the update
                    // finishes.
                    System.Threading.ThreadPool.QueueUserWorkItem(RunUpdateOptions);
                }
            }
        }


        /// <summary>
        /// Calling this again reloads settings and resets State, but the timer, host and pools
        /// already created are reused, so changed engine limits or intervals do not reach existing
        /// pools.
        /// </summary>
        public void Initialize(KernelModel.PluginInterface.IKernel kernel, string sent)
        {
            this.kernel = kernel;
            sentinel = sent;

            // With an empty sentinel no settings are loaded and the fields keep their current
            // values.
            if (!string.IsNullOrEmpty(sent))
            {
                PluginInterface.TraceManager.Instance.WriteInfo(Sentinel, (PluginInterface.TracingLevel)2, Name, "Initialize '{0}'", new object[] { sent });
                LoadSettings(sent);
                PluginInterface.TraceManager.Instance.WriteInfo(Sentinel, (PluginInterface.TracingLevel)2, Name, ResourceStrings.LookupString(27315), new object[] { });
            }

            // Copies the timeout settings and owner name into SyvaTorMonitor after loading, so the
            // freeze check uses the loaded values.
            SyvaTorMonitor.OperationTimeout = OperationTimeout;
            SyvaTorMonitor.PrintingTimeout = PrintingTimeout;
            SyvaTorMonitor.OwnerName = Sentinel;

            lock (SyncRoot)
            {
                // The timer repeats every 60000 ms, that is once a minute, until it is stopped.
                if (PollTimer == null) {
                    PollTimer = new PluginInterface.CustomTimer()
                    {
                        Interval = (double)60000, // 60000
                        AutoReset = true
                    };

                    PollTimer.Start();
                }

                // The host takes the two license flags at creation time; later license changes do
                // not reach an existing host.
                if (null == printEnginesHost) printEnginesHost = new SyvaTor.Services.PrintEnginesHost(kernel.LicenseService.IsSDP, kernel.LicenseService.IsPrintToPdf);
                // The primary pool is capped at MaxEngines; the two intervals are configured in
                // seconds and converted here, so CloseLabelsOnTimer = 30 becomes 30000 ms.
                if (null == primaryEnginesPool) primaryEnginesPool = new SyvaTor.Services.PrintEnginesPool(printEnginesHost, UseLppa ? SyvaTor.Enums.EngineType.Lppa : SyvaTor.Enums.EngineType.Dll, MaxEngines, 10, CloseLabelsOnTimer * 1000 /*millis*/, EngineRebootInterval * 1000 /*millis*/);

                // Same engine type and intervals as the primary pool, but capped at 32767 engines
                // instead of MaxEngines.
                if (null == secondaryEnginesPool) secondaryEnginesPool = new SyvaTor.Services.PrintEnginesPool(printEnginesHost, UseLppa ? SyvaTor.Enums.EngineType.Lppa : SyvaTor.Enums.EngineType.Dll, 32767, 10, CloseLabelsOnTimer * 1000 /*millis*/, EngineRebootInterval * 1000 /*millis*/);
            }

            // Set last, after the pools exist.
            State = SyvaTorPluginState.NotActive;
        }

        /// <summary>
        /// Hands the check to PluginStateCheckTaskFactory so the timer callback returns at once;
        /// the task is recorded in PollTimer.InputPluginsTasks.
        /// </summary>
        private void OnStateCheckTimerElapsed(object source, EventArgs e)
        {
            System.Threading.Tasks.Task t = PluginStateCheckTaskFactory.StartNew(new Action(CheckPrintEngine));
            PollTimer.InputPluginsTasks.Add(t);
        }

        public void CheckPrintEngine()
        {
            // The monitor decides from the current State and the timeouts copied in Initialize
            // whether the engine counts as frozen.
            if (SyvaTorMonitor.IsPrintEngineFreezed(State))
            {
                PluginInterface.TraceManager.Instance.WriteInfo(Sentinel, (PluginInterface.TracingLevel)3, Name, ResourceStrings.LookupString(27203), new object[] { });
                kernel.OnLogEvent(Sentinel, Name, SyvaTor.Properties.Resources.ResourceManager.GetString("PrinterIsNoLongerResponding", kernel.CurrentCulture), KernelModel.PluginInterface.EventType.Error);
                // Shuts the engine down only after tracing and logging the error event, so the log
                // entry exists even if the shutdown throws.
                _engine.ForceShutdown();
            }
        }

        public KernelModel.PluginInterface.FunctionResult Activation()
        {
            PluginInterface.TraceManager.Instance.WriteInfo(Sentinel, (PluginInterface.TracingLevel)1, Name, "Activation", new object[] { });
            PluginInterface.TraceManager.Instance.WriteInfo(TraceSource, (PluginInterface.TracingLevel)3, Name, "PrintEngine handles '{0}' label closings on timer in Activation", new object[] { CloseLabelsOnTimer });
            // Only priority level 0 owns the print engine; any other level clears OwnPrintEngine.
            // The result is always NoAction.
            this.OwnPrintEngine = this.PriorityLevel == 0;
            return KernelModel.PluginInterface.FunctionResult.NoAction;
        }

        /// <summary>
        /// Loads the settings stored under the given sentinel into this instance, replacing its
        /// current values, then saves them under this plugin's own sentinel.
        /// </summary>
        public void Clone(string sent)
        {
            LoadSettings(sent);
            SaveSettings(sentinel, false);
        }

        /// <summary>
        /// Removes the given sentinel's entry from SettingsFile; the in-memory settings of this
        /// instance are not touched.
        /// </summary>
        public void Clear(string sent)
        {
            Common.Utils.ClearSentinelXml(SettingsFile, sent);
        }

        public int PriorityLevel
        {
            get { return priorityLevel; }
            set { priorityLevel = value; }
        }

        public KernelModel.PluginInterface.FunctionResult Prepare()
        {
            KernelModel.PluginInterface.FunctionResult funcResult;
            try
            {
                PluginInterface.TraceManager.Instance.WriteInfo(Sentinel, (PluginInterface.TracingLevel)2, Name, "Prepare", new object[] { });
                // ResetStopEventProcessing runs only after a successful connect; if
                // ConnectPrintEngine throws, control goes straight to the catch block.
                ConnectPrintEngine();
                _engine.ResetStopEventProcessing();
                PluginInterface.TraceManager.Instance.WriteInfo(Sentinel, (PluginInterface.TracingLevel)2, Name, ResourceStrings.LookupString(25632), new object[] { });
                funcResult = KernelModel.PluginInterface.FunctionResult.NoAction;
            }
            catch (Exception ex)
            {
                PluginInterface.TraceManager.Instance.WriteInfo(Sentinel, (PluginInterface.TracingLevel)2, Name, "Prepare exception '{0}'", new object[] { ex });
                // Retries once by acquiring a new engine and connecting again. This call still
                // returns NotSupported even when the retry succeeds, and a failed retry is only
                // traced.
                if (RestartPrintEngine)
                {
                    AcquireEngine();
                    try
                    {
                        ConnectPrintEngine();
                        _engine.ResetStopEventProcessing();
                    }
                    catch (Exception retryEx)
                    {
                        PluginInterface.TraceManager.Instance.WriteInfo(Sentinel, (PluginInterface.TracingLevel)2, Name, "Prepare exception '{0}'", new object[] { retryEx });
                    }
                }
                funcResult = KernelModel.PluginInterface.FunctionResult.NotSupported;
            }
            return funcResult;
        }

        /// <summary>
        /// The result reflects only the form-feed and PDF checks, while State is reset whatever the
        /// outcome.
        /// </summary>
        public KernelModel.PluginInterface.FunctionResult UnPrepare()
        {
            // Reading _engine.Pid is skipped entirely when tracing is off.
            if (PluginInterface.TraceManager.Instance.TracingLevel > 0)
            {
                PluginInterface.TraceManager.Instance.WriteInfo(Sentinel, (PluginInterface.TracingLevel)2, Name, "UnPrepare [engine: {0}]", new object[]
                {
                    _engine.Pid
                });
            }
            KernelModel.PluginInterface.FunctionResult funcResult = KernelModel.PluginInterface.FunctionResult.NoAction;
            // HandleFormFeed always runs; WasPrintToPdf is checked only when it returns false, and
            // NotSupported results only when both are false.
            if (!HandleFormFeed(Sentinel) && !WasPrintToPdf)
            {
                funcResult = KernelModel.PluginInterface.FunctionResult.NotSupported;
            }
            // Reset even when NotSupported is returned, so a failed form feed still leaves the
            // plugin NotActive.
            State = SyvaTorPluginState.NotActive;
            return funcResult;
        }
    }
}
