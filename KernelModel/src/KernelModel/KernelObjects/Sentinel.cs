/*
 * Runs one sentinel pipeline: a configured list of plugins in which an input feeds jobs, process
 * plugins run on each target, and outputs and reporters are told the results. LoadConfig and
 * SaveConfig move the settings and plugin list to and from XML. Add and Map assignments recompute
 * whether an analyzer map is needed and whether the sentinel can leave construction state. Start
 * queues RunWorker, which builds and activates plugin objects through PreparePlugins, loads the
 * map and starts the input. ProcessData then handles each job, with the analyzer calling
 * OnDataReady once per target and chained maps queued for further rounds. The StopOnError bits,
 * HandleFailure and Stop decide how errors end a run, and every state change reaches the
 * application through SetState.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;
using System.Threading.Tasks;
using System.Threading;
using System.Linq;

using KernelModel.Utils;
using KernelModel.PluginInterface;
using KernelModel.KernelEvents;
using KernelModel.Properties;

using IDataAnalyzerCallback = DorvaRia.Interfaces.IMinerCallback;

using PluginInterface;

namespace KernelModel.KernelObjects
{
    using Doc = DorvaRia.Doc;
    using DataAnalyzer = DorvaRia.Miner;

    /// <summary>
    /// Enumerating yields the configured Plugin entries, one per module and role pair. The callback
    /// interface lets the analyzer created in RunWorker call OnDataReady on this instance for each
    /// target it finds.
    /// </summary>
    public class Sentinel : IEnumerable<Plugin>, IDataAnalyzerCallback
    {
        /// <summary>
        /// These three lists are rebuilt by PreparePlugins on every start and hold the live plugin
        /// objects sorted by interface; the plugins list below holds the configuration entries they
        /// were created from.
        /// </summary>
        private readonly List<IPluginProcess> processes = new List<IPluginProcess>();
        private readonly List<IPluginOutput> outputs = new List<IPluginOutput>();
        private readonly List<IPluginReport> reporters = new List<IPluginReport>();

        /// <summary>
        /// The three queues are filled together in OnDataReady and emptied together in ProcessData,
        /// so the n-th item of each belongs to the same chained map request; they must stay the
        /// same length.
        /// </summary>
        private readonly Queue<string> nextMapFiles = new Queue<string>();
        private readonly Queue<string> nextBuffers = new Queue<string>();
        private readonly Queue<string> nextBufferCounts = new Queue<string>();

        /// <summary>
        /// Snapshot of the analyzer variables of the last target handled in OnDataReady; it is
        /// cleared before each refill.
        /// </summary>
        private readonly List<global::PluginInterface.VarItem> vars = new List<global::PluginInterface.VarItem>();

        // Sentinel attributes
        private readonly List<Plugin> plugins = new List<Plugin>();

        private readonly string statusSource = "kernelstatus";
        private readonly string initSource = "kernelinit";
        /// <summary>
        /// Serializes StopWorker runs so that two queued stops cannot run the shutdown sequence at
        /// the same time.
        /// </summary>
        private readonly object stopLock = new object();
        private const string StartupErrorMessage = "The sentinel was unable to start (service must run as admin)";

        /// <summary>
        /// Number of targets seen in the current job. ProcessData resets it, OnDataReady and the
        /// JSON paths raise it, and a zero value after the job triggers the no-target message; it
        /// also appears in the code 11 error text.
        /// </summary>
        private int targetCount = 0;
        /// <summary>
        /// Set by OnDataReady when cancellation is seen or a process plugin returns Abort;
        /// ProcessData and ReportMinerError turn it into FunctionResult.Abort. ProcessData clears
        /// it at the start of each job.
        /// </summary>
        private bool aborted = false;
        /// <summary>
        /// Copied into each plugin's PriorityLevel before activation in PreparePlugins; it stays 2
        /// when the configuration has no prioritylevel element.
        /// </summary>
        private int priorityLevel = 2;
        /// <summary>
        /// A new source is created by every Start. StopWorker cancels it, and preparation and
        /// processing check it at many points to return Abort or throw OperationCanceledException.
        /// </summary>
        private CancellationTokenSource kernelCancellation;
        /// <summary>
        /// Created in RunWorker and passed to the input's StartInput. AttachProcesses hands its
        /// token to the process plugins, so it must exist before that call.
        /// </summary>
        private CancellationTokenSource inputCancellation;

        private Group owner;
        private bool needMap;
        private string name;
        private bool enable;
        private SentinelStates state;
        /// <summary>
        /// Read as bit flags throughout: bit 1 makes job errors call HandleFailure, bit 2 makes
        /// HandleFailure stop the whole group, and bit 4 makes it stop the group's owner.
        /// </summary>
        private int stopOnError;
        private int processed;
        private int errors;
        private string comment;
        private string logFile;
        private int logSize;
        private IPluginInput input;
        private IPluginFileCapture fileCapture;
        private IPluginWebServerRestApi webServerApi;
        private string mapPath;
        private DataAnalyzer minerObject;
        private Task inputTask;
        private string jobErrorsPath;
        private string jobErrorsFile;
        private int counter;

        public IEnumerator<Plugin> GetEnumerator()
        {
            return plugins.GetEnumerator();
        }

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        public Group Owner
        {
            get
            {
                return this.owner;
            }
            private set
            {
                this.owner = value;
            }
        }

        public bool NeedMap
        {
            get
            {
                return this.needMap;
            }
            private set
            {
                this.needMap = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Identifier used in traces, log entries and state events: the group name, a slash, then
        /// the sentinel name, e.g. "G1/Orders".
        /// </summary>
        public string Id
        {
            get
            {
                return $"{Owner.Name}/{Name}";
            }
        }

        public bool Enable
        {
            get
            {
                return this.enable;
            }
            set
            {
                this.enable = value;
            }
        }

        public SentinelStates State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;
            }
        }

        public int StopOnError
        {
            get
            {
                return this.stopOnError;
            }
            set
            {
                this.stopOnError = value;
            }
        }

        public int Processed
        {
            get
            {
                return this.processed;
            }
            set
            {
                this.processed = value;
            }
        }

        public int Errors
        {
            get
            {
                return this.errors;
            }
            set
            {
                this.errors = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        public string LogFile
        {
            get
            {
                return this.logFile;
            }
            set
            {
                this.logFile = value;
            }
        }

        public int LogSize
        {
            get
            {
                return this.logSize;
            }
            set
            {
                this.logSize = value;
            }
        }

        /// <summary>
        /// The application is reached through three owner links, from sentinel to group, to the
        /// group's owner, to the application. Any null link makes this getter throw
        /// NullReferenceException.
        /// </summary>
        public Application App
        {
            get
            {
                return Owner.Owner.Owner;
            }
        }

        public string MapPath
        {
            get
            {
                return this.mapPath;
            }
            private set
            {
                this.mapPath = value;
            }
        }

        public DataAnalyzer MinerObject
        {
            get
            {
                return this.minerObject;
            }
            private set
            {
                this.minerObject = value;
            }
        }

        public string JobErrorsPath
        {
            get
            {
                return this.jobErrorsPath;
            }
            set
            {
                this.jobErrorsPath = value;
            }
        }

        public string JobErrorsFile
        {
            get
            {
                return this.jobErrorsFile;
            }
            private set
            {
                this.jobErrorsFile = value;
            }
        }

        public int Counter
        {
            get
            {
                return this.counter;
            }
            set
            {
                this.counter = value;
            }
        }

        internal List<global::PluginInterface.VarItem> Vars
        {
            get
            {
                return vars;
            }
        }

        string map = String.Empty;
        /// <summary>
        /// Assigning Map recomputes NeedMap and the construction state at once, so setting it from
        /// LoadConfig can already move the sentinel out of Construction.
        /// </summary>
        public string Map
        {
            get
            {
                return map;
            }
            set
            {
                map = value;
                this.UpdateMapRequirement();
            }
        }

        public int PriorityLevel
        {
            get
            {
                return priorityLevel;
            }
            set
            {
                priorityLevel = value;
            }
        }

        /// <summary>
        /// Counts configuration entries, so a module configured under two roles counts twice.
        /// UpdateMapRequirement keeps Construction while this is below two.
        /// </summary>
        public int Count
        {
            get
            {
                return this.plugins.Count;
            }
        }

        /// <summary>
        /// Every entry carries a single role because LoadConfig adds one entry per role flag, so an
        /// exact comparison with Input finds it. Returns null when no input is configured.
        /// </summary>
        public InfoPlugin InputPlugin
        {
            get
            {
                return this.plugins
                    .Where(e => e.Role == PurposeFlag.Input)
                    .Select(e => e.Item)
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Assigned only by PreparePlugins, so it is null until the sentinel has been started once.
        /// </summary>
        public IPluginFileCapture InputFilePlugin
        {
            get
            {
                return fileCapture;
            }
        }
        #region Sentinel components

        /// <summary>
        /// When the programmer plugin setting is off, the module named in the filter is left out.
        /// That also changes the NeedMap decision in UpdateMapRequirement, which counts these
        /// entries.
        /// </summary>
        public IEnumerable<InfoPlugin> ProcessPlugins
        {
            get
            {
                if (App.Settings.IsProgPluginEnable)
                {
                    return this.plugins
                    .Where(e => e.Role == PurposeFlag.Process)
                    .Select(e => e.Item);
                }
                else
                {
                    return this.plugins
                    .Where(e => e.Role == PurposeFlag.Process && string.Compare(e.Item.Module, "LpmMsgRecipInternalPlugin", StringComparison.OrdinalIgnoreCase) != 0)
                    .Select(e => e.Item);
                }
                
            }
        }

        public IEnumerable<InfoPlugin> OutputPlugins
        {
            get
            {
                return this.plugins
                    .Where(e => e.Role == PurposeFlag.Output)
                    .Select(e => e.Item);
            }
        }

        public IEnumerable<InfoPlugin> ReportPlugins
        {
            get
            {
                return this.plugins
                    .Where(e => e.Role == PurposeFlag.Report)
                    .Select(e => e.Item);
            }
        }
       
        #endregion

        /// <summary>
        /// A new sentinel starts as Stopped plus Construction with NeedMap true. The owner chain
        /// must already lead to the application, because the default log file path is read from its
        /// settings.
        /// </summary>
        internal Sentinel(Group owner, string name)
        {
            Owner = owner;

            Name = name;

            Comment = string.Empty;

            JobErrorsPath = string.Empty;

            JobErrorsFile = string.Empty;

            NeedMap = true;

            State = SentinelStates.Stopped |
                SentinelStates.Construction;

            LogSize = 1024;

            LogFile = Path.Combine(Owner.Owner.Owner.Settings.DataPath, "SentinelEvent.log");
        }

        /// <summary>
        /// Passes the input token to every process plugin. inputCancellation is only created in
        /// RunWorker, so this needs a sentinel that has been started.
        /// </summary>
        internal void AttachProcesses()
        {
            foreach (IPluginProcess plg in processes)
            {
                plg.Attach(inputCancellation.Token);
            }
        }

        internal void DetachProcesses()
        {
            foreach (IPluginProcess plg in processes)
            {
                plg.Detach();
            }
        }

        // Loading from an XML configuration file
        internal void LoadConfig(XmlNode cfg)
        {
            // Each element is optional and a missing one keeps the constructor default. enable
            // holds an integer, so any nonzero value such as "1" gives true and "0" gives false;
            // int.Parse throws on non-numeric text.
            XmlElement xe = cfg["enable"];

            if (xe != null)
            {
                Enable = Convert.ToBoolean(int.Parse(xe.InnerText));
            }

            if ((xe = cfg["map"]) != null)
            {
                Map = xe.InnerText;
            }

            if ((xe = cfg["comment"]) != null)
            {
                Comment = xe.InnerText;
            }

            if ((xe = cfg["stop"]) != null)
            {
                StopOnError = int.Parse(xe.InnerText);
            }

            if ((xe = cfg["size"]) != null)
            {
                LogSize = int.Parse(xe.InnerText);
            }

            if ((xe = cfg["file"]) != null)
            {
                LogFile = xe.InnerText;
            }

            // A "./" prefix is resolved against the data path. Example: with data path "C:\Data\"
            // and file "./logs/s.log", the trailing backslash is trimmed and the leading dot
            // dropped, giving "C:\Data/logs/s.log".
            if (LogFile.StartsWith("./")) // relative path
            {
                LogFile = Owner.Owner.Owner.Settings.DataPath.TrimEnd('\\') + LogFile.TrimStart('.');
            }

            if ((xe = cfg["joberrors"]) != null)
            {
                JobErrorsPath = xe.InnerText;
            }

            if ((xe = cfg["prioritylevel"]) != null)
            {
                PriorityLevel = int.Parse(xe.InnerText);
            }

            // Each plugin element names a module in its name attribute; names that the
            // application's plugin catalogue does not contain are skipped without any message.
            XmlNodeList plgs = cfg.SelectNodes("plugin");

            if (plgs != null)
            {
                int i = 0;
                XmlElement xe2 = null;

                while (i < plgs.Count)
                {
                    XmlAttributeCollection xac = (xe2 = (XmlElement)plgs[i]).Attributes;

                    if (xac != null)
                    {
                        string plgname = xac["name"].Value;

                        if ((!string.IsNullOrEmpty(plgname)) && Owner.Owner.Owner.InfoPlugins.Exists(plgname))
                        {
                            // Runs before Add so that a form module can switch the programmer
                            // plugin setting on before Add and ProcessPlugins read that setting.
                            this.CheckProgrammerPlugin(plgname);

                            // The role text is lowercased and trimmed, and the words "input" and
                            // "output" and line breaks are removed before RoleFromString parses
                            // it.
                            PurposeFlag role = StringHelper.RoleFromString(xe2.InnerText.ToLower().Trim().Replace("input", string.Empty).Replace("output", string.Empty).Replace(Environment.NewLine, string.Empty));

                            // The parsed role may combine several flags. One entry is added for
                            // each flag that is set, so a plugin with two roles becomes two
                            // entries; an enum member with value zero never matches.
                            foreach (PurposeFlag r in Enum.GetValues(typeof(PurposeFlag)))
                            {

                                if ((role & r) != 0)
                                    Add(Owner.Owner.Owner.InfoPlugins[plgname], r);

                            }
                        }
                    }

                    i++;
                }
            }

            // A sentinel still in construction after its plugins and map are loaded is forced off,
            // so Start ignores it until the configuration is complete.
            if ((State & SentinelStates.Construction) != 0)
            {
                Enable = false;
            }
        }

        // Saving to an XML configuration file
        internal void SaveConfig(XmlDocument doc, XmlNode parent)
        {
            // Writes one Sentinel element with the settings, the free-text values in CDATA so
            // paths and comments need no escaping, then one plugin element per entry. enable is
            // written as 0 or 1, the form LoadConfig reads back.
            TraceManager.Instance.WriteInfo(statusSource, TracingLevel.Maximum, Dravenex.ServiceMetadata.ServiceName, Resources.StartSentinelSaveToCfgLog, Name);

            XmlElement ele = doc.CreateElement("Sentinel");
            ele.SetAttribute("name", Name);

            XmlNode node = parent.AppendChild(ele);

            node.AppendChild(doc.CreateElement("map")).AppendChild(doc.CreateCDataSection(Map));
            node.AppendChild(doc.CreateElement("stop")).InnerText = StopOnError.ToString();
            node.AppendChild(doc.CreateElement("size")).InnerText = LogSize.ToString();
            node.AppendChild(doc.CreateElement("file")).AppendChild(doc.CreateCDataSection(LogFile));
            node.AppendChild(doc.CreateElement("comment")).AppendChild(doc.CreateCDataSection(Comment));
            node.AppendChild(doc.CreateElement("enable")).InnerText = Convert.ToInt32(Enable).ToString();
            node.AppendChild(doc.CreateElement("joberrors")).AppendChild(doc.CreateCDataSection(JobErrorsPath));
            node.AppendChild(doc.CreateElement("prioritylevel")).InnerText = PriorityLevel.ToString();

            // A module entered under two roles produces two plugin elements, which LoadConfig
            // reads back as two entries again.
            foreach (Plugin p in plugins)
            {
                XmlElement plg = doc.CreateElement("plugin");
                plg.SetAttribute("name", p.Item.Module);

                node.AppendChild(plg).AppendChild(doc.CreateElement("role")).InnerText = StringHelper.RoleToString(p.Role);

                TraceManager.Instance.WriteInfo(statusSource, TracingLevel.Maximum, Dravenex.ServiceMetadata.ServiceName, Resources.SentinelPluginSaveToCfgLog, p.Item.Module);

            }

            TraceManager.Instance.WriteInfo(statusSource, TracingLevel.Maximum, Dravenex.ServiceMetadata.ServiceName, Resources.SentinelPluginSaved);
        }

        // Sentinel -------------------------

        internal void SetState(SentinelStates state)
        {
            // All state changes go through here so the application receives the Id, the new state
            // and the current processed and error counts.
            State = state;

            App.OnSentinelState(new SentinelStateEventArgs(Id, State, Processed, Errors));
        }

        /// <summary>
        /// The module lookup ignores case and returns the first entry with that module, whatever
        /// its role. A missing module is written to the application log and then raises
        /// ArgumentException.
        /// </summary>
        public Plugin this[string module]
        {
            get
            {
                foreach (Plugin plugin in this.plugins)
                {
                    if (string.Compare(plugin.Item.Module, module, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        return plugin;
                    }
                }

                string reason = string.Format(CultureInfo.CurrentCulture, Resources.Diag_PluginModuleNotFound, module);

                Owner.Owner.Owner.Log.WriteEntry(reason, EventLogEntryType.Error);

                throw new ArgumentException(reason);
            }
        }

        /// <summary>
        /// With the programmer plugin setting on, the named module is refused and null is returned,
        /// so callers must allow for a null result.
        /// </summary>
        public Plugin Add(InfoPlugin item, PurposeFlag role)
        {
            if(App.Settings.IsProgPluginEnable)
                if (string.Compare(item.Module, "eDocsPrgPlugin", StringComparison.OrdinalIgnoreCase) == 0)
                    return null;

            // Adding the same module with the same role again returns the existing entry. The same
            // module under another role gets a new entry.
            foreach (Plugin plugin in this.plugins)
            {
                if (plugin.Role == role && string.Compare(item.Module, plugin.Item.Module, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return plugin;
            }

            Plugin plugin1 = new Plugin(this, item, role);

            this.plugins.Add(plugin1);

            // Any addition may complete the sentinel, so NeedMap and the construction state are
            // recomputed.
            this.UpdateMapRequirement();

            return plugin1;
        }

        /// <summary>
        /// Only empties the list. NeedMap and State keep their values until the next Add or Map
        /// assignment runs UpdateMapRequirement again.
        /// </summary>
        public void Clear()
        {
            this.plugins.Clear();
        }

        /// <summary>
        /// Map rule: an input whose Format is 3 needs no map. Any other input needs one only if a
        /// process plugin is configured. With no input, a map is always required.
        /// </summary>
        internal void UpdateMapRequirement()
        {
            SentinelStates state;

            if (InputPlugin != null)
            {
                if (InputPlugin.Format == 3)
                {
                    this.NeedMap = false;
                }
                else if (this.ProcessPlugins.Count() > 0)
                {
                    this.NeedMap = true;
                }
                else
                {
                    this.NeedMap = false;
                }
            }
            else
            {
                this.NeedMap = true;
            }

            // Construction remains while there is no input, while a needed map is unset, or while
            // fewer than two entries exist. Example: input plus one output, Format not 3 and no
            // process plugin, gives NeedMap false and Count 2, so the state becomes plain Stopped.
            if (InputPlugin == null || (this.NeedMap && string.IsNullOrEmpty(Map)) || Count < 2)
            {
                state = SentinelStates.Stopped | SentinelStates.Construction;
            }
            else
            {
                state = SentinelStates.Stopped;
            }

            // The state event is raised only on a real change.
            if (State != state)
            {
                SetState(state);
            }
        }

        /// <summary>
        /// Marks Error, then escalates by StopOnError. Bit 2 is tested first and stops every
        /// sentinel of the group, bit 4 stops the group's owner, otherwise only this sentinel
        /// stops. Example: 6 has both bits, so bit 2 wins and StopAll runs.
        /// </summary>
        internal void HandleFailure()
        {
            TraceManager.Instance.WriteInfo(initSource, TracingLevel.Maximum, statusSource, "Enter - KillProcess");

            State |= SentinelStates.Error;

            if ((StopOnError & 2) == 2)
            {
                Owner.StopAll();
                return;
            }

            if ((StopOnError & 4) == 4)
            {
                Owner.Owner.Stop();
                return;
            }
            else
            {
                Stop();
            }
        }

        /// <summary>
        /// The shutdown runs on a pool thread, so callers such as HandleFailure during job
        /// processing do not wait for it. Sentinels that are disabled, in construction or not
        /// started are ignored.
        /// </summary>
        public void Stop()
        {
            if ((State & SentinelStates.Construction) != SentinelStates.Construction
                && (State & SentinelStates.Started) == SentinelStates.Started && Enable)
            {
                Task.Factory.StartNew(this.StopWorker);
            }
        }

        private void StopWorker()
        {
            lock (stopLock)
            {
                // The conditions are checked again under the lock because the state may have
                // changed since Stop queued this work; a second queued stop finds Started cleared
                // by the first and returns.
                if ((State & SentinelStates.Construction) == SentinelStates.Construction
                    || (State & SentinelStates.Started) != SentinelStates.Started || !Enable)
                {
                    return;
                }

                try
                {
                    // The input source is cancelled first so the input stops delivering jobs. Then
                    // the kernel source is cancelled, which ends preparation and processing at
                    // their next check.
                    if (inputTask != null)
                    {
                        inputCancellation.Cancel();
                    }

                    kernelCancellation.Cancel();

                    // When the input's name contains "Kerberos" and that input reports an error,
                    // the TCP/IP report server is left running. In every other case it is stopped
                    // by sentinel name.
                    var kerberosServer = false;

                    if (input != null)
                         if (input.Name.IndexOf("Kerberos", StringComparison.Ordinal) >= 0)
                           kerberosServer = !string.IsNullOrEmpty(input.LastError);


                    Plugin plugin;

                    if ((plugin = plugins.FirstOrDefault(p => p.Role == PurposeFlag.Report && string.Equals(p.Item.Module, "TcpIpReportPlugin", StringComparison.OrdinalIgnoreCase))) != null)
                    {
                        IPluginTcpIp tcpIp = plugin.PluginObject.Cast<IPluginTcpIp>();

                        if (!kerberosServer)
                        {
                            tcpIp.StopServer(Name);
                        }
                    }
                    

                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.SentinelManager_StopPlugins);

                    if (input != null)
                    {
                        input.Stop();
                    }

                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.SentinelManager_StopOutput);

                    foreach (IPluginProcess plugin2 in processes)
                    {
                        plugin2.StopProcess();

                        TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.SentinelManager_StopOutputProcess, plugin2.Name);
                    }

                    OnLogEvent(string.Empty, Resources.ResourceManager.GetString("StopMessage", App.CurrentCulture), EventType.System);

                    TraceManager.Instance.WriteInfo(initSource, TracingLevel.High, statusSource, "Sentinel {0} stopped", Id);

                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, "Stop completed");
                }
                catch (Exception ex)
                {
                    App.Log.WriteEntry(ex.ToString(), EventLogEntryType.Error);

                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Maximum, statusSource, Resources.SentinelUnexpectedEx, ex.Message);
                }
                finally
                {
                    // & binds tighter than |, so only the Error bit survives and Stopped is added.
                    // Example: Started|Waiting|Error becomes Stopped|Error. This runs even when
                    // the steps above threw.
                    SetState(State & SentinelStates.Error | SentinelStates.Stopped);

                    // Print engines are shut down only when the application reports no active
                    // printing.
                    if (!App.HasActivePrinting)
                    {
                        App.QuitAllPrintEngines();
                    }
                }
            }
        }

        /// <summary>
        /// Start returns without doing anything when there is no license, when the license service
        /// reports IsSBS and emergency mode is off, when the sentinel is in construction, already
        /// started or initializing, or when it is disabled.
        /// </summary>
        public void Start()
        {
            if (App.LicenseService.IsNoLicense)
                return;

            if (App.LicenseService.IsSBS)
            {
                if( App.Settings.EmergencyMode == false)
                {
                    return;
                }
            }

            if ((State & SentinelStates.Construction) == SentinelStates.Construction
                || (State & SentinelStates.Started) == SentinelStates.Started
                || State == SentinelStates.Initialize)
            {
                return;
            }

            if (Enable == false)
            {
                return;
            }

            // Initialize is set before the worker is queued, so a second Start made in the
            // meantime stops at the guard above.
            SetState(SentinelStates.Initialize);
            
            {
                TraceManager.Instance.WriteInfo(initSource, TracingLevel.Maximum, statusSource, Resources.SentinelManager_InitStart, Id);

                kernelCancellation = new CancellationTokenSource();

                // The same source is later cancelled by StopWorker. Passing its token means a task
                // whose token is already cancelled before it begins does not run.
                Task.Factory.StartNew(this.RunWorker, kernelCancellation.Token);
            }
        }

        /// <summary>
        /// Startup order: plugin objects are built and activated, an input is required, the map is
        /// loaded when needed, the input is started, an optional report input is started, then the
        /// state becomes Started|Waiting. Each early failure ends in Stopped|Error.
        /// </summary>
        private void RunWorker()
        {
            try
            {
                TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.SentinelManager_Init_Load_Sentinel, Name);

                if (!this.PreparePlugins())
                {
                    return;
                }

                if (input == null)
                {
                    OnLogEvent(string.Empty, Resources.ResourceManager.GetString("SentinelManager_InputMissing", App.CurrentCulture), EventType.SystemError);

                    SetState(SentinelStates.Stopped | SentinelStates.Error);

                    return;
                }

                // The analyzer gets this instance as its callback, so its Start calls in
                // ProcessData reach OnDataReady. A nonzero LastError after SetMap is reported as a
                // map load failure, with the map path as the id.
                if (NeedMap)
                {
                    MapPath = App.Settings.MapFileFullPath(Map);

                    MinerObject = new DataAnalyzer(this, 0);

                    MinerObject.SetMap(MapPath);

                    int iRC = MinerObject.LastError;

                    if (iRC != 0)
                    {
                        ReportMinerError(iRC, Resources.Miner_SetMapFile, MapPath, String.Empty, DataType.FileLocation, false);

                        SetState(SentinelStates.Stopped | SentinelStates.Error);

                        return;
                    }
                }

                if (kernelCancellation.Token.IsCancellationRequested)
                {
                    kernelCancellation.Token.ThrowIfCancellationRequested();
                }

                // A new input source for each run, kept in the field so StopWorker and
                // AttachProcesses can reach it.
                var ds = new CancellationTokenSource();

                inputCancellation = ds;

                inputTask = input.StartInput(ds);

                // A null task counts as a failure only when the input reports LastError. A null
                // task without an error still continues to the started state.
                if (inputTask == null)
                {
                    if (!string.IsNullOrEmpty(input.LastError))
                    {
                        OnLogEvent(input.Name, input.LastError, EventType.SentinelError);
                        SetState(SentinelStates.Stopped | SentinelStates.Error);
                        return;
                    }
                }

                // Inputs whose name contains "Export" skip this step. Otherwise a report entry
                // with that module, if one is configured, is also started as an input on the
                // kernel source, so StopWorker's cancel reaches it as well.
                if (input.Name.IndexOf("Export", StringComparison.Ordinal) < 0)
                {
                    Plugin output;

                    if ((output = plugins.FirstOrDefault(p => p.Role == PurposeFlag.Report && string.Equals(p.Item.Module, "TcpIpServerReportPlugin", StringComparison.OrdinalIgnoreCase))) != null)
                    {
                        output.PluginObject.Cast<IPluginInput>().StartInput(kernelCancellation);
                    }
                }

                SetState(SentinelStates.Started | SentinelStates.Waiting);

                OnLogEvent(string.Empty, Resources.ResourceManager.GetString("SentinelManager_Stopping", App.CurrentCulture), EventType.Initialization);

                // A stop that arrived during startup becomes OperationCanceledException here and
                // is caught below, where the stop message is logged.
                if (kernelCancellation.Token.IsCancellationRequested)
                {
                    throw new OperationCanceledException(kernelCancellation.Token);
                }
            }
            catch (Exception ex)
            {
                // Cancellation logs the localized stop message, and other exceptions go to the
                // application log. In both cases the state keeps only its Error bit plus Stopped.
                if (ex is OperationCanceledException)
                {
                    OnLogEvent(string.Empty, Resources.ResourceManager.GetString("StopMessage", App.CurrentCulture), EventType.System);
                }
                else
                {
                    Owner.Owner.Owner.Log.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }

                SetState(State & SentinelStates.Error | SentinelStates.Stopped);
            }
        }

        /// <summary>
        /// Turns an analyzer return code into a localized log message, then counts an error. Codes
        /// not listed in the switch log nothing here but are still counted.
        /// </summary>
        private FunctionResult ReportMinerError(int iRC, string msg, string id, object data, DataType type, bool subPath)
        {
            switch (iRC)
            {
                case 1:
                    OnLogEvent(string.Empty, string.Format(CultureInfo.CurrentCulture, Resources.ResourceManager.GetString("EngineLicenseMessage", App.CurrentCulture), id), EventType.SentinelError);
                    break;
                case 2:
                    OnLogEvent(string.Empty, string.Format(CultureInfo.CurrentCulture, Resources.ResourceManager.GetString("EngineNotFoundMessage", App.CurrentCulture), id), EventType.SentinelError);
                    break;
                case 3:
                    OnLogEvent(string.Empty, string.Format(CultureInfo.CurrentCulture, Resources.ResourceManager.GetString("EngineUknownMessage", App.CurrentCulture), id), EventType.SentinelError);
                    break;
                case 4:
                    OnLogEvent(string.Empty, string.Format(CultureInfo.CurrentCulture, Resources.ResourceManager.GetString(subPath ? "EngineNotFoundMessage" : "EngineFileNotFound", App.CurrentCulture), id), EventType.SentinelError);
                    break;
                case 12:
                    OnLogEvent(string.Empty, Resources.ResourceManager.GetString("MapEndTag", App.CurrentCulture), EventType.SentinelError);
                    break;
                case 13:
                    OnLogEvent(string.Empty, Resources.ResourceManager.GetString("MapNotFound", App.CurrentCulture), EventType.SentinelError);
                    break;
                case 14:
                    OnLogEvent(string.Empty, Resources.ResourceManager.GetString("MapFileNotFound", App.CurrentCulture), EventType.SentinelError);
                    break;
                case 15:
                    OnLogEvent(string.Empty, Resources.ResourceManager.GetString("MapInvalid", App.CurrentCulture), EventType.SentinelError);
                    break;
                case 16:
                    OnLogEvent(string.Empty, Resources.ResourceManager.GetString("MapMessageNotFound", App.CurrentCulture), EventType.SentinelError);
                    break;
                case 17:
                    OnLogEvent(string.Empty, string.Format(CultureInfo.CurrentCulture, Resources.ResourceManager.GetString("TargetFailed", App.CurrentCulture), id), EventType.SentinelError);
                    break;
                // Code 11 with aborted set returns Abort before the error count changes, so a job
                // cancelled during analysis is not counted as failed.
                case 11:
                    OnLogEvent(string.Empty, string.Format(CultureInfo.CurrentCulture, Resources.ResourceManager.GetString("TargetErrorOccured", App.CurrentCulture), id, this.targetCount), EventType.SentinelError);

                    if (aborted)
                    {
                        return FunctionResult.Abort;
                    }

                    break;
                case 18:
                    // Code 18 reads the analyzer's last exception and logs its full type name and
                    // message.
                    Exception exception = MinerObject.LastException;
                    OnLogEvent(string.Empty, string.Format(CultureInfo.CurrentCulture, "{0}: {1}", exception.GetType().FullName, exception.Message), EventType.SentinelError);
                    break;
                default:
                    break;
            }

            ++Errors;

            // When msg equals the JsonFormatType resource text, HandleFailure runs whatever
            // StopOnError holds, and outputs are not notified.
            if (msg == Resources.JsonFormatType)
            {
                this.HandleFailure();
                return FunctionResult.Failed;
            }

            // Otherwise outputs receive the data in Error state and the id is logged as an Error
            // event. Bit 1 of StopOnError then decides between HandleFailure and staying started
            // with the Error flag.
            this.NotifyOutputs(data, id, type, DataState.Error);

            OnLogEvent(string.Empty, id, EventType.Error);

            if ((StopOnError & 1) == 1)
            {
                this.HandleFailure();
            }
            else
            {
                SetState(SentinelStates.Started | SentinelStates.Waiting | SentinelStates.Error);
            }

            return FunctionResult.Failed;
        }

        /// <summary>
        /// Calls DataDone on each output in list order. The first result other than Continue stops
        /// the loop, logs that output's LastError as a warning or an error, applies StopOnError bit
        /// 1 and returns Error whatever the plugin returned; later outputs are not called.
        /// </summary>
        private FunctionResult NotifyOutputs(object data, string msg, DataType type, DataState state)
        {
            FunctionResult result = FunctionResult.Continue;
            TraceManager.Instance.WriteInfo(Id, TracingLevel.Maximum, statusSource, Resources.SentinelSendReport, msg, type, state);
            foreach (IPluginOutput plugin in outputs)
            {
                // Every output is preceded by a Warning log event that carries the message.
                OnLogEvent(plugin.Name, msg, EventType.Warning);

                TraceManager.Instance.WriteInfo(Id, TracingLevel.Maximum, Name, "Calling output plugin");

                result = plugin.DataDone(data, msg, type, state);

                TraceManager.Instance.WriteInfo(Id, TracingLevel.Maximum, statusSource, "Output plugin done");

                if (result != FunctionResult.Continue)
                {
                    string error = plugin.LastError;

                    OnLogEvent(plugin.Name, error, result == FunctionResult.Warning ? EventType.SentinelWarning : EventType.SentinelError);

                    if ((StopOnError & 1) == 1)
                    {
                        HandleFailure();
                    }
                    else
                    {
                        SetState(SentinelStates.Started | SentinelStates.Waiting | SentinelStates.Error);
                    }

                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Maximum, statusSource, "Exit - NotifyOutputs");

                    return FunctionResult.Error;
                }
            }

            TraceManager.Instance.WriteInfo(Id, TracingLevel.Maximum, statusSource, "Exit - NotifyOutputs");

            return FunctionResult.Continue;
        }

        /// <summary>
        /// Builds the live plugin objects for one run. Each entry is created from its module and
        /// initialized with the application and Id, then sorted into input, process, output or
        /// report. Returns false at the first activation failure, leaving Stopped|Error;
        /// cancellation throws to RunWorker.
        /// </summary>
        private bool PreparePlugins()
        {

            // The previous run's objects are dropped from every role, so nothing from an earlier
            // start stays attached.
            inputTask = null;

            input = null;
            fileCapture = null;
            webServerApi = null;

            int index = 0;
            while (index < processes.Count)
            {
                processes[index] = null;
                index++;
            }
            processes.Clear();

            index = 0;
            while (index < outputs.Count)
            {
                outputs[index] = null;
                index++;
            }
            outputs.Clear();

            index = 0;
            while (index < reporters.Count)
            {
                reporters[index] = null;
                index++;
            }
            reporters.Clear();

            if (kernelCancellation.Token.IsCancellationRequested)
            {
                kernelCancellation.Token.ThrowIfCancellationRequested();
            }

            TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.LoadPlugins);

            foreach (Plugin plugin in this.plugins)
            {
                if (TraceManager.Instance.TracingLevel > 0)
                {
                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.CreateInstance, plugin.Item.Module, Id, plugin.Item.Purpose);
                }
                
                plugin.PluginObject = App.CreatePlugin(plugin.Item.Module);
                plugin.PluginObject.Cast<IPlugin>().Initialize(App, Id);

                // The input slot needs both the input interface and the Input role. The same
                // object is also cast to the file capture and web server interfaces.
                if (plugin.PluginObject.Is<IPluginInput>() && plugin.Role == PurposeFlag.Input)
                {
                    input = plugin.PluginObject.Cast<IPluginInput>();

                    fileCapture = plugin.PluginObject.Cast<IPluginFileCapture>();

                    webServerApi = plugin.PluginObject.Cast<IPluginWebServerRestApi>();

                }
                else
                {
                    // Other entries are sorted by interface in the order process, output, report.
                    // An object that implements several interfaces lands only in the first
                    // matching list, whatever its configured role.
                    if (plugin.PluginObject.Is<IPluginProcess>())
                    {
                        processes.Add(plugin.PluginObject.Cast<IPluginProcess>());
                    }
                    else if (plugin.PluginObject.Is<IPluginOutput>())
                    {
                        outputs.Add(plugin.PluginObject.Cast<IPluginOutput>());
                    }
                    else if (plugin.PluginObject.Is<IPluginReport>() && plugin.Role == PurposeFlag.Report)
                    {
                        // A TCP/IP report on a sentinel whose input name contains "webserverinput"
                        // registers the input object itself as the reporter. This depends on the
                        // input entry coming earlier in the list, because input is assigned within
                        // this same loop.
                        if (input != null && plugin.PluginObject.Is<IPluginTcpIp>() && input.Name.Contains("webserverinput"))
                        {
                            reporters.Add((IPluginReport)input);
                        }
                        else
                        {
                            // Any other TCP/IP reporter is switched to report-only before it is
                            // added.
                            IPluginTcpIp tcpIp = plugin.PluginObject.Cast<IPluginReport>() as IPluginTcpIp;

                            if (tcpIp != null)
                            {
                                tcpIp.ReportOnly = true;
                            }

                            reporters.Add(plugin.PluginObject.Cast<IPluginReport>());
                        }
                    }
                }

                if (kernelCancellation.Token.IsCancellationRequested)
                {
                    kernelCancellation.Token.ThrowIfCancellationRequested();
                }
            }

            TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.ActivePlugins);

            // Activation runs only after every entry exists and covers all of them, input
            // included. Each plugin receives the sentinel's PriorityLevel first.
            foreach (IPlugin plugin in this.plugins.Select(p => p.PluginObject.Cast<IPlugin>()))
            {
                plugin.PriorityLevel = PriorityLevel;

                if (plugin.Activation() != FunctionResult.Continue)
                {
                    string error = plugin.LastError;

                    OnLogEvent(plugin.Name, error, EventType.SystemError);

                    OnLogEvent(string.Empty, Resources.ResourceManager.GetString("SentinelManager_ActivationError", App.CurrentCulture), EventType.SystemError);

                    SetState(SentinelStates.Stopped | SentinelStates.Error);

                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteWarning(Id, TracingLevel.High, statusSource, Resources.SentinelManager_ActivationWarning, plugin.Name, error);
                    }

                    return false;
                }

                if (kernelCancellation.Token.IsCancellationRequested)
                {
                    kernelCancellation.Token.ThrowIfCancellationRequested();
                }
            }
            return true;
        }

        /// <summary>
        /// Handles one job. Data is loaded into the analyzer by type, the job takes the JSON,
        /// notification or map path, outputs learn the outcome, and counters and state are updated.
        /// Returns Continue, Abort or Failed; any exception is written to the application log and
        /// gives Failed.
        /// </summary>
        internal FunctionResult ProcessData(object data, string id, DataType type)
        {
            try
            {
                FunctionResult result = FunctionResult.Continue;
                aborted = false;
                // A missing id is replaced by the current local short date and short time joined
                // by " - ".
                if (string.IsNullOrEmpty(id))
                {
                    DateTime now = DateTime.Now;
                    id = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", now.ToShortDateString(), now.ToShortTimeString());
                }
                // With a job errors folder set, the first SentinelError of this job is written to
                // a .bin file named from the cleaned id. OnDataReady may replace the name using
                // the job's own id variable.
                if (!string.IsNullOrEmpty(JobErrorsPath))
                {
                    JobErrorsFile = Path.Combine(this.JobErrorsPath, $"{StringHelper.ToValidFileName(id)}.bin");
                }
                // Uses input.Name, so this relies on RunWorker having found an input.
                if (type != DataType.Nothing && type != DataType.None)
                {
                    OnLogEvent(input.Name, id, EventType.HighVerbose);
                }

                switch (type)
                {
                    // When a map is needed, stream and file location data go to SetData and buffer
                    // text goes to SetBuffer. A refusal is reported with the analyzer's code, and
                    // the job fails before any plugin runs.
                    case DataType.Stream:
                        TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.ProducerSentBuffer, data);

                        if (NeedMap && !MinerObject.SetData(data as Stream))
                        {
                            ReportMinerError(MinerObject.LastError, Resources.Miner_SetBuffer, id, data, type, true);
                            return FunctionResult.Failed;
                        }

                        break;

                    case DataType.FileLocation:
                        TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.ProducerSentBuffer, data);

                        if (NeedMap && !MinerObject.SetData(data as string))
                        {
                            ReportMinerError(MinerObject.LastError, Resources.Miner_SetBuffer, id, data, type, true);
                            return FunctionResult.Failed;
                        }

                        break;
                    case DataType.Buffer:
                        TraceManager.Instance.WriteInfo(Id, TracingLevel.Maximum, statusSource, Resources.ProducerSentBuffer, data.ToString().Replace(Environment.NewLine, "\\n"));

                        if (NeedMap)
                        {
                            if (!MinerObject.SetBuffer(data as string))
                            {
                                ReportMinerError(MinerObject.LastError, Resources.Miner_SetBuffer, id, data, type, true);
                                return FunctionResult.Failed;
                            }

                            // For buffers, the job id also becomes the analyzer's data file name.
                            MinerObject.DataFilename = id;
                        }

                        break;

                    case DataType.JsonFormat:
                    case DataType.Nothing:
                        TraceManager.Instance.WriteInfo(Id, TracingLevel.Maximum, statusSource, Resources.ProducerSentBuffer, data.ToString().Replace(Environment.NewLine, "\\n"));
                        break;
                    default:
                        break;
                }

                // A stop requested while the data was loading returns Abort before the state
                // changes.
                if (kernelCancellation.Token.IsCancellationRequested)
                {
                    return FunctionResult.Abort;
                }

                // Analysing replaces Waiting, but an Error flag left by an earlier job is kept.
                bool bSet = (State & SentinelStates.Error) == SentinelStates.Error;

                SentinelStates ss = SentinelStates.Started | SentinelStates.Analysing;
                if (bSet)
                {
                    ss |= SentinelStates.Error;
                }

                SetState(ss);

                targetCount = 0;

                // JSON jobs do not use the analyzer. A string goes to ProcessText and a key/value
                // row array goes to ProcessKeyValueTable. Blank text, an empty array or any other
                // data type gives Abort.
                if (type == DataType.JsonFormat)
                {
                    if (data is string)
                    {
                        var strValue = data as string;

                        if (string.IsNullOrWhiteSpace(strValue))
                        {
                            result = FunctionResult.Abort;
                        }
                        else
                        {
                            result = this.ProcessText(strValue, id, type);
                        }

                    }
                    else if (data is KeyValuePair<string, string>[][])
                    {
                        var strValue = data as KeyValuePair<string, string>[][];

                        if (strValue.Length == 0)
                        {
                            result = FunctionResult.Abort;
                        }
                        else
                        {
                            result = this.ProcessKeyValueTable(strValue, id, type);
                        }

                    }
                    else
                    {
                        result = FunctionResult.Abort;
                    }

                }
                else
                {
                    // Notification-only jobs give Failed with targetCount 1. That skips the
                    // no-target message, and the failure path below still counts an error for
                    // them.
                    if (type == DataType.Nothing)  // Process notification only
                    {
                        result = FunctionResult.Failed;
                        targetCount = 1;
                    }
                    else
                    {
                        // Without a map, non-JSON data runs no process plugins and result stays
                        // Continue, so outputs are told Processed.
                        if (NeedMap)
                        {
                            // Process plugins are prepared, then Start walks the map and calls
                            // OnDataReady once per target, which either runs processes or queues a
                            // chained map. The queues are emptied first so that only this run's
                            // requests remain.
                            result = ProcessDocument(data, id, type);

                            TraceManager.Instance.WriteInfo(Id, TracingLevel.Maximum, statusSource, Resources.ProducerSentBuffer, data, id, type);

                            if (result == FunctionResult.Continue)
                            {
                                nextMapFiles.Clear();
                                nextBuffers.Clear();
                                nextBufferCounts.Clear();

                                var start = MinerObject.Start(null);

                                // Process plugins are unprepared before the Start code is checked,
                                // so they are released even when the run failed.
                                result = UnprepareProcessPlugins();

                                if (start != 0)
                                {
                                    return ReportMinerError(start, Resources.Miner_Execution, id, data, type, false);
                                }

                                // Variables from the first run are cleared before any chained map
                                // runs.
                                MinerObject.ClearVariables();

                                // Each round prepares processes, takes one queued request, loads
                                // its map and runs it over the stored buffer as many times as the
                                // queued count says. OnDataReady inside those runs can queue
                                // further rounds, which extends the loop.
                                while (nextMapFiles.Count > 0 && result == FunctionResult.Continue)
                                {
                                    if (kernelCancellation.Token.IsCancellationRequested)
                                    {
                                        return FunctionResult.Abort;
                                    }

                                    result = ProcessDocument(data, id, type);

                                    // On a prepare failure the sentinel's map is restored, and
                                    // continue goes back to the loop condition, which now fails
                                    // because result is not Continue, so the loop ends.
                                    if (result != FunctionResult.Continue)
                                    {
                                        MinerObject.SetMap(MapPath);
                                        continue;
                                    }

                                    string strfile = nextMapFiles.Dequeue();

                                    // The count is queued as text, defaulting to "1" in
                                    // OnDataReady; text that does not parse gives 0, so that round
                                    // loads the map but runs nothing.
                                    if (!int.TryParse(nextBufferCounts.Dequeue(), out int bufferl))
                                    {
                                        bufferl = 0;
                                    }

                                    string buffer = nextBuffers.Dequeue();

                                    string mapPath = App.Settings.MapFileFullPath(strfile);

                                    MinerObject.SetMap(mapPath);

                                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Maximum, statusSource, Resources.Miner_SetMapFile, mapPath);

                                    int map;
                                    if ((map = MinerObject.LastError) != 0)
                                    {
                                        UnprepareProcessPlugins();

                                        ReportMinerError(map, Resources.Miner_SetMapFile, mapPath, String.Empty, type, false);

                                        result = FunctionResult.Failed;

                                        TraceManager.Instance.WriteError(Id, TracingLevel.Maximum, statusSource, Resources.MinerSetMap, new object[] { mapPath, map });
                                    }
                                    else
                                    {

                                        // Example: a count of "3" runs SetBuffer and Start three
                                        // times over the same buffer. The first failure is
                                        // reported and ends the remaining runs of this round.
                                        for (int i = 0; i < bufferl; i++)
                                        {
                                            if (!MinerObject.SetBuffer(buffer))
                                            {

                                                ReportMinerError(MinerObject.LastError, Resources.Miner_SetBuffer, id, data, type, true);

                                                result = FunctionResult.Failed;

                                                if (TraceManager.Instance.TracingLevel > 0)
                                                {
                                                    TraceManager.Instance.WriteError(Id, TracingLevel.Maximum, statusSource, Resources.MinerSetData, new object[] { mapPath, MinerObject.LastError });
                                                }

                                                break;
                                            }

                                            var restart = MinerObject.Start(null);

                                            if (restart != 0)
                                            {

                                                ReportMinerError(MinerObject.LastError, Resources.Miner_SetBuffer, id, data, type, true);

                                                result = FunctionResult.Failed;

                                                TraceManager.Instance.WriteError(Id, TracingLevel.Maximum, statusSource, Resources.MinerExec, new object[] { mapPath, restart });

                                                break;
                                            }
                                        }
                                    }

                                    UnprepareProcessPlugins();

                                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Maximum, statusSource, Resources.MinerRetry);

                                    // After the last chained map, or a failed round, the
                                    // sentinel's own map is restored, so the next job starts
                                    // from MapPath.
                                    if (nextMapFiles.Count == 0 || result != FunctionResult.Continue)
                                    {
                                        MinerObject.SetMap(MapPath);
                                    }
                                }
                            }
                        }
                    }

                }

                // When OnDataReady set aborted during any run, the job returns Abort without
                // notifying outputs or counting it.
                if (aborted)
                {
                    return FunctionResult.Abort;
                }

                // A mapped or JSON job that produced no target logs an informational message and
                // returns to Waiting. It still goes on to notify outputs below.
                if (targetCount == 0 && (NeedMap || type == DataType.JsonFormat))
                {
                    OnLogEvent(string.Empty, Resources.ResourceManager.GetString("TargetProcessMsg", App.CurrentCulture), EventType.Information);
                    SetState(SentinelStates.Started | SentinelStates.Waiting);
                }

                // Outputs are told Processed only for Continue; any other result is sent as Error.
                if (this.NotifyOutputs(data, id, type, (result == FunctionResult.Continue ? DataState.Processed : DataState.Error)) == FunctionResult.Continue)
                {
                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Maximum, statusSource, Resources.ProducerDone, id);

                    // On success Processed is incremented, and an Error flag from an earlier job
                    // is kept in the new state.
                    if (result == FunctionResult.Continue)
                    {
                        ++Processed;
                        OnLogEvent(string.Empty, id, EventType.Verbose);

                        if ((State & SentinelStates.Error) == SentinelStates.Error)
                        {
                            SetState(SentinelStates.Started | SentinelStates.Waiting | SentinelStates.Error);
                        }
                        else
                        {
                            SetState(SentinelStates.Started | SentinelStates.Waiting);
                        }
                    }
                    else
                    {
                        if (result == FunctionResult.Abort)
                        {
                            SetState(SentinelStates.Started | SentinelStates.Waiting);
                        }
                        else
                        {
                            SetState(SentinelStates.Started | SentinelStates.Waiting | SentinelStates.Error);
                        }

                        OnLogEvent(string.Empty, id, EventType.Error);
                    }

                    // Continue, Abort and other results that are not Failed return here. A Failed
                    // result, or a failed output notification, falls through to count an error.
                    if (result != FunctionResult.Failed)
                    {
                        return result;
                    }
                }

                ++Errors;

                SetState(SentinelStates.Started | SentinelStates.Waiting | SentinelStates.Error);

                // Here StopOnError bit 1 is applied only to notification and JSON jobs that ended
                // Failed.
                if (type == DataType.Nothing || type == DataType.JsonFormat)
                {
                    if (result == FunctionResult.Failed && (StopOnError & 1) == 1)
                    {
                        TraceManager.Instance.WriteWarning(Id, TracingLevel.Normal, statusSource, Resources.SentinelManager_AbortingOnException);

                        this.HandleFailure();
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                App.Log.WriteEntry(ex.ToString(), EventLogEntryType.Error);
            }

            return FunctionResult.Failed;
        }

        /// <summary>
        /// Splits the text into records on the quote-comma-quote sequence, turns each record's
        /// key=value lines into variables, and runs the process plugins once per record, all
        /// between one prepare and one unprepare.
        /// </summary>
        internal FunctionResult ProcessText(string json, string id, DataType type)
        {

            FunctionResult status = this.ProcessDocument(json, id, type);

            // if the processed json has errors we give up
            if (status != FunctionResult.Continue)
            {
                UnprepareProcessPlugins();

                return status;
            }

            string[] str = json.Split(new string[] { "\",\"" }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < str.Length; i++)
            {
                if (kernelCancellation.Token.IsCancellationRequested)
                {
                    return FunctionResult.Abort;
                }

                // Lines without '=' are dropped, and each line is split at its first '=' so a
                // value may itself contain '='. The key is trimmed, and the value is trimmed only
                // when the untrimmed key begins with a quote. Example: lines NAME=Bob and QTY= 3
                // give NAME "Bob" and QTY " 3".
                List<Pair<string, string>> result = str[i]
                    .Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(s => s.Contains("="))
                    .Select(s => s.Split(new char[] { '=' }, 2))
                    .Select(s => new Pair<string, string>(s[0].Trim(), (s[0].StartsWith("\"") ? s[1].Trim() : s[1])))
                    .ToList();

                // A _BUFFERID_ variable carrying the job id is added unless the record has a
                // ProductName key.
                if (result.All(p => string.Compare(p.First, "ProductName", StringComparison.OrdinalIgnoreCase) != 0))
                {
                    result.Add(new Pair<string, string>("_BUFFERID_", id));
                }

                if (result.Count > 0)
                {
                    targetCount += 1;

                    // Keys are grouped ignoring case and the first value of each group wins, so
                    // NAME=a followed by name=b keeps "a". The dictionary ignores case, so kernel
                    // variables added later replace keys of the same name.
                    status = RunProcessPlugins(
                        result
                        .GroupBy(p => p.First.ToUpper())
                        .ToDictionary(p => p.Key, p => new global::PluginInterface.VarItem(p.First().Second, 3, 0), StringComparer.OrdinalIgnoreCase)
                        );

                    // The first record whose processing does not return Continue ends the job
                    // after the process plugins are unprepared.
                    if (status != FunctionResult.Continue)
                    {
                        UnprepareProcessPlugins();

                        return status;
                    }
                }
            }

            return UnprepareProcessPlugins();
        }

        /// <summary>
        /// Works like ProcessText, but the rows arrive already split into key/value pairs.
        /// </summary>
        internal FunctionResult ProcessKeyValueTable(KeyValuePair<string, string>[][] rows, string id, DataType type)
        {
            string json;

            // Builds text with one KEY="value line per pair and a blank line between rows. The
            // text is only passed to ProcessDocument, which uses it in its trace line and in
            // NotifyOutputs when a prepare fails.
            if (rows.Length != 0)
            {
                StringBuilder str = new StringBuilder();

                foreach (KeyValuePair<string, string>[] row in rows)
                {
                    foreach (KeyValuePair<string, string> p in row)
                    {
                        str.AppendLine($"{p.Key.ToUpper()}=\"{p.Value}");
                    }

                    if (row != rows.Last())
                    {
                        str.AppendLine();
                    }
                }

                json = str.ToString();
            }
            else
            {
                json = string.Empty;
            }

            FunctionResult status = ProcessDocument(json, id, type);

            // if the processed json has errors we give up
            if (status != FunctionResult.Continue)
            {
                UnprepareProcessPlugins();

                return status;
            }

            for (int j = 0; j < rows.Length; j++)
            {
                if (kernelCancellation.Token.IsCancellationRequested)
                {
                    return FunctionResult.Abort;
                }

                // A value is trimmed only when its key starts with an underscore. Keys are
                // uppercased by the grouping below, not here.
                List<Pair<string, string>> result = rows[j]
                    .Select(p => new Pair<string, string>(p.Key, (p.Key.StartsWith("_") ? p.Value.Trim() : p.Value)))
                    .ToList();

                if (result.All(p => string.Compare(p.First, "ProductName", StringComparison.OrdinalIgnoreCase) != 0))
                {
                    result.Add(new Pair<string, string>("_BUFFERID_", id));
                }

                if (result.Count > 0)
                {

                    targetCount += 1;
                     
                    status = RunProcessPlugins(
                        result
                        .GroupBy(p => p.First.ToUpper())
                        .ToDictionary(p => p.Key, p => new global::PluginInterface.VarItem(p.First().Second, 3, 0), StringComparer.OrdinalIgnoreCase)
                        );

                    if (status != FunctionResult.Continue)
                    {
                        UnprepareProcessPlugins();

                        return status;
                    }
                }
            }

            return UnprepareProcessPlugins();
        }

        /// <summary>
        /// Central logging path. Verbose and Error messages are wrapped in localized templates. The
        /// first SentinelError of a job is also written to the job error file. The message then
        /// goes either straight to the log file or to the reporters, and a daemon input can also
        /// receive it directly.
        /// </summary>
        public void OnLogEvent(string module, string message, EventType type)
        {
            if (type == EventType.Verbose)
            {
                message = string.Format(CultureInfo.CurrentCulture, Resources.ResourceManager.GetString("EngineErrorMessage", App.CurrentCulture), message);
            }
            else if (type == EventType.Error)
            {
                message = string.Format(CultureInfo.CurrentCulture, Resources.ResourceManager.GetString("EngineEventMessage", App.CurrentCulture), message);
            }

            // The file name is cleared after the first write attempt, even when the write fails,
            // so only one error per job is written. WriteAllText replaces any content the file
            // already had.
            if (type == EventType.SentinelError && !string.IsNullOrEmpty(JobErrorsFile))
            {
                try
                {
                    File.WriteAllText(JobErrorsFile, message + Environment.NewLine);
                }
                catch (Exception) { }

                JobErrorsFile = string.Empty;
            }

            // Without reporters, non-empty messages go to the size-limited log file, prefixed with
            // the module name when one is given.
            if (reporters.Count == 0)
            {
                if (!string.IsNullOrEmpty(message))
                {
                    if (!string.IsNullOrEmpty(module))
                    {
                        LogManager.NewLogEvent(string.Format(CultureInfo.CurrentCulture, "{0}: {1}", module, message), Id, type, LogSize, LogFile);
                    }
                    else
                    {
                        LogManager.NewLogEvent(message, Id, type, LogSize, LogFile);
                    }
                }
            }
            else
            {
                // Exactly one reporter also writes the local log file: the one whose name matches
                // the resource text, or else the first reporter.
                IPluginReport ireport = reporters.FirstOrDefault(p => string.Compare(p.Name, Resources.SentinelReportModuleType, StringComparison.InvariantCultureIgnoreCase) == 0);

                if (ireport == null)
                {
                    ireport = reporters[0];
                }

                foreach (IPluginReport report in reporters)
                {
                    // Event types are flags tested against each reporter's EventFilter. Alert
                    // events are sent to every reporter whatever its filter.
                    if ((report.EventFilter & type) == 0 && type != EventType.Alert)
                    {
                        continue;
                    }

                    if (report == ireport)
                    {
                        if (!string.IsNullOrEmpty(message))
                        {
                            if (!string.IsNullOrEmpty(module))
                            {
                                LogManager.NewLogEvent(string.Format(CultureInfo.CurrentCulture, "{0}: {1}", module, message), Id, type, LogSize, LogFile);
                            }
                            else
                            {
                                LogManager.NewLogEvent(message, Id, type, LogSize, LogFile);
                            }
                        }
                    }

                    // When a reporter does not return Continue, its LastError is written to the
                    // local log file.
                    if (report.Report(type, module, message) != FunctionResult.Continue)
                    {
                        message = report.LastError;

                        if (!string.IsNullOrEmpty(message))
                        {
                            LogManager.NewLogEvent(string.IsNullOrEmpty(module) ? message : string.Format(CultureInfo.CurrentCulture, "{0}: {1}", module, message), Id, type, LogSize, LogFile);
                        }
                    }
                }
            }


            // An input with that module name also receives the event directly when its own filter
            // matches, in addition to the routing above.
            if (input != null && string.Compare(input.Name, "DaemonPrgPlugin", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                IPluginReport directReporter = (IPluginReport)input;

                if ((directReporter.EventFilter & type) != 0)
                {
                    directReporter.Report(type, module, message);
                }
            }
        }

        /// <summary>
        /// Prepares every process plugin in order before a document or record set runs. Only Failed
        /// stops the loop: it logs, notifies outputs with Error, applies StopOnError bit 1 and
        /// returns Failed; other results from Prepare are ignored. A stop requested between plugins
        /// unprepares earlier ones and returns Abort.
        /// </summary>
        internal FunctionResult ProcessDocument(object data, string id, DataType type)
        {
            if (kernelCancellation.Token.IsCancellationRequested)
            {
                return FunctionResult.Abort;
            }

            TraceManager.Instance.WriteInfo(initSource, TracingLevel.High, statusSource, Resources.SentinelManager_StartPluginProcess, data, id, type);

            for (int i = 0; i < processes.Count; i++)
            {
                IPluginProcess process = processes[i];

                if (TraceManager.Instance.TracingLevel > 0)
                {
                    TraceManager.Instance.WriteInfo(initSource, TracingLevel.High, statusSource, Resources.SentinelManager_ProcessPrepare, process.Name);
                }

                FunctionResult status;
                if ((status = process.Prepare()) == FunctionResult.Failed)
                {
                    TraceManager.Instance.WriteError(initSource, TracingLevel.Maximum, statusSource, Resources.SentinelPluginError, process.Name, process.LastError);

                    OnLogEvent(process.Name, process.LastError, EventType.SentinelError);

                    NotifyOutputs(data, id, type, DataState.Error);

                    if ((StopOnError & 1) == 1)
                    {
                        HandleFailure();
                    }
                    else
                    {
                        SetState(SentinelStates.Started | SentinelStates.Waiting | SentinelStates.Error);
                    }

                    TraceManager.Instance.WriteInfo(initSource, TracingLevel.Maximum, statusSource, Resources.ProcessInit_Error);

                    return status;
                }

                if (kernelCancellation.Token.IsCancellationRequested)
                {
                    for (int j = i; 0 < j; j--)
                    {
                        processes[j].UnPrepare();
                    }

                    TraceManager.Instance.WriteInfo(initSource, TracingLevel.Maximum, statusSource, Resources.ProcessInit_Error);

                    return FunctionResult.Abort;
                }
            }

            TraceManager.Instance.WriteInfo(initSource, TracingLevel.High, statusSource, Resources.ProcessInit_Error);

            return FunctionResult.Continue;
        }

        /// <summary>
        /// Unprepares each process plugin. A Failed result counts only from plugins whose name
        /// contains "mfile.": that logs, applies StopOnError bit 1 and returns Failed at once, so
        /// later plugins in the list get no UnPrepare on this call. Every other case returns
        /// Continue.
        /// </summary>
        internal FunctionResult UnprepareProcessPlugins()
        {
            FunctionResult result = FunctionResult.Continue;
            TraceManager.Instance.WriteInfo(initSource, TracingLevel.Maximum, statusSource, Resources.ProcessStop);

            foreach (IPluginProcess plugin in processes)
            {
                result = plugin.UnPrepare();

                if (TraceManager.Instance.TracingLevel > 0)
                {
                    TraceManager.Instance.WriteInfo(initSource, TracingLevel.Maximum, statusSource, Resources.DumpPluginReturned, plugin.Name, result.ToString());
                }

                if (result == FunctionResult.Failed)
                {
                    if (plugin.Name.Contains("mfile."))
                    {
                        var strErr = plugin.LastError;

                        OnLogEvent(plugin.Name, strErr, EventType.SentinelError);

                        if ((StopOnError & 1) == 1)
                        {
                            HandleFailure();
                        }
                        else
                        {
                            SetState(SentinelStates.Started | SentinelStates.Waiting | SentinelStates.Error);
                        }

                        TraceManager.Instance.WriteInfo(initSource, TracingLevel.Maximum, statusSource, Resources.ProcessInit_Error);

                        return FunctionResult.Failed;
                    }
                }
            }

            TraceManager.Instance.WriteInfo(initSource, TracingLevel.Maximum, statusSource, Resources.ProcessInit_OK);

            return FunctionResult.Continue;
        }

        /// <summary>
        /// Runs every process plugin on one target's variables, after the kernel variables are
        /// added. The first result other than Continue logs the plugin's LastError, copies it to
        /// the web server input when there is one, and is returned.
        /// </summary>
        internal FunctionResult RunProcessPlugins(Dictionary<string, global::PluginInterface.VarItem> variables)
        {
            FunctionResult status = FunctionResult.Continue;

            TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, "Enter - RunProcessPlugins");

            AddKernelVariables(variables);

            foreach (IPluginProcess plugin in processes)
            {
                // A Minimum event with an empty message: with no reporters nothing is written,
                // while reporters receive it according to their filters.
                OnLogEvent(plugin.Name, string.Empty, EventType.Minimum);

                if (MinerObject != null)
                {
                    string target = plugin.TargetKey;

                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.CallProcess);
                    // Each plugin gets the analyzer's current target document for its TargetKey,
                    // or empty text when the analyzer has no such target or no analyzer exists.
                    status = plugin.Process(variables, (MinerObject.CurrentTargets.HasKey(target)) ? MinerObject.CurrentTargets.Find(target, null).Document : string.Empty);
                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.DoneProcess);
                }
                else
                {
                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.CallProcess);
                    status = plugin.Process(variables, string.Empty);
                    TraceManager.Instance.WriteInfo(Id, TracingLevel.Normal, statusSource, Resources.DoneProcess);
                }

                if (status != FunctionResult.Continue)
                {
                    string message = plugin.LastError;

                    OnLogEvent(plugin.Name, message, EventType.SentinelError);

                    if(webServerApi != null)
                        webServerApi.LastProcessErrorMessage = message;

                    return status;
                }
            }

            return status;
        }

        /// <summary>
        /// Adds the sentinel and group names to every target's variables, and for the two input
        /// modules tested below also the map name, input file path and printer. Entries with the
        /// same names are overwritten.
        /// </summary>
        private void AddKernelVariables(Dictionary<string, global::PluginInterface.VarItem> variables)
        {
            variables["_KERNEL_SENTINEL_"] = new global::PluginInterface.VarItem(this.Name, 3, 0);

            variables["_KERNEL_NETWORK_"] = new global::PluginInterface.VarItem(Owner.Name, 3, 0);

            if (string.Compare(InputPlugin.Module, "LpmHotFolderInputPlugin", StringComparison.OrdinalIgnoreCase) == 0
                || string.Compare(InputPlugin.Module, "LpmSharedMemoryInputPlugin", StringComparison.OrdinalIgnoreCase) == 0)
            {
                string str = string.Empty;

                // The map name is the file name without extension of the LPM_PARAM_FILE variable,
                // or else of Map. Example: "C:\maps\invoice.map" gives "invoice". Other inputs get
                // an empty map name.
                if (variables.Keys.Contains("LPM_PARAM_FILE"))
                {
                    str = Path.GetFileNameWithoutExtension(variables["LPM_PARAM_FILE"].Value);
                }
                else if (!string.IsNullOrEmpty(Map))
                {
                    str = Path.GetFileNameWithoutExtension(Map);
                }

                variables["_KERNEL_MAP_NAME_"] = new global::PluginInterface.VarItem(str, 3, 0);
            }
            else
            {
                variables["_KERNEL_MAP_NAME_"] = new global::PluginInterface.VarItem(string.Empty, 3, 0);
            }

            if (string.Compare(InputPlugin.Module, "LpmHotFolderInputPlugin", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // For this input the path is the first element of the input's Settings when that
                // is an array, and the printer is empty. For the shared memory input below, the
                // printer comes from the spool interface and the path is empty.
                Array settings = input.Settings as Array;

                if (settings != null)
                {
                    string inputPath = settings.GetValue(0) as string;
                    variables["_KERNEL_INPUT_FILE_PATH_"] = new global::PluginInterface.VarItem(inputPath, 3, 0);
                }

                variables["_KERNEL_PRINTER_"] = new global::PluginInterface.VarItem(string.Empty, 3, 0);
            }

            if (string.Compare(InputPlugin.Module, "LpmSharedMemoryInputPlugin", StringComparison.OrdinalIgnoreCase) == 0)
            {
                ISpoolPluginInput plugin = input as ISpoolPluginInput;

                if (plugin != null)
                {
                    string printer = plugin.Printer;

                    variables["_KERNEL_PRINTER_"] = new global::PluginInterface.VarItem(printer, 3, 0);
                }

                variables["_KERNEL_INPUT_FILE_PATH_"] = new global::PluginInterface.VarItem(string.Empty, 3, 0);
            }
        }

        /// <summary>
        /// Switches the programmer plugin setting on only when it is off, the settings have no
        /// programmer node, and the module is the form plugin named below; in every other case
        /// nothing changes.
        /// </summary>
        private void CheckProgrammerPlugin(string plugin)
        {
            if (string.IsNullOrEmpty(plugin))
                return;

            if (App.Settings.IsProgPluginEnable)
                return;

            if (!App.Settings.ProgrammerNodeExist)
            {
                if (string.Compare(plugin, "progformPlugin", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    App.Settings.IsProgPluginEnable = true;
                }
            }
        }


        /// <summary>
        /// Analyzer callback, called once per target while Start runs. Setting cancel to true asks
        /// the analyzer to stop, and aborted makes ProcessData return Abort. A target either runs
        /// the process plugins on its variables or, when __X_NEXTFILE__ is set, queues a chained
        /// map request.
        /// </summary>
        public void OnDataReady(ref bool cancel)
        {
            Dictionary<string, global::PluginInterface.VarItem> dic = null;

            if (kernelCancellation.Token.IsCancellationRequested)
            {
                cancel = true;
                aborted = true;
                return;
            }

            ++targetCount;

            // A _JOBID_ variable, when present, replaces the job error file name set from the
            // buffer id.
            if (!string.IsNullOrEmpty(JobErrorsPath))
            {
                var jobid = MinerObject.Variables.HasKey("_JOBID_")
                    ? MinerObject.Variables.Find("_JOBID_", null).Value : string.Empty;
                if (!string.IsNullOrEmpty(jobid))
                {
                    JobErrorsFile = Path.Combine(JobErrorsPath, $"{StringHelper.ToValidFileName(jobid)}.bin");
                }
            }

            // The chained map path is lowercased and given a trailing backslash. Example:
            // "Maps\Next" becomes "maps\next\".
            var strfile = MinerObject.Variables.HasKey("__X_NEXTFILE__")
                ? MinerObject.Variables.Find("__X_NEXTFILE__", null).Value.ToLower()
                : string.Empty;

            if (string.IsNullOrEmpty(strfile))
            {
                vars.Clear();

                dic = new Dictionary<string, global::PluginInterface.VarItem>(StringComparer.OrdinalIgnoreCase);

                int num = 0;

                while (num < MinerObject.Variables.Count)
                {
                    // Variables are copied under uppercase names. Dictionary.Add throws when two
                    // names differ only by case. The type argument is 1 plus one each for Found
                    // and New, so a variable that is both found and new gives 3.
                    dic.Add(MinerObject.Variables[num].Name.ToUpper(), new global::PluginInterface.VarItem(MinerObject.Variables[num].Value, 1 + Convert.ToInt32(MinerObject.Variables[num].Found) + Convert.ToInt32(MinerObject.Variables[num].New), MinerObject.Variables[num].Level));

                    vars.Add(new global::PluginInterface.VarItem(MinerObject.Variables[num].Value, MinerObject.Variables[num].Name, 1 + Convert.ToInt32(MinerObject.Variables[num].Found) + Convert.ToInt32(MinerObject.Variables[num].New), MinerObject.Variables[num].Level));

                    num++;
                }

                FunctionResult result = RunProcessPlugins(dic);

                // Any result other than Continue cancels the rest of the analyzer run, and Abort
                // also marks the job as aborted.
                if (result != FunctionResult.Continue)
                {
                    cancel = true;
                }

                if (result == FunctionResult.Abort)
                {
                    aborted = true;
                    return;
                }
            }
            else
            {
                if (!strfile.EndsWith("\\"))
                {
                    strfile += "\\";
                }
                nextMapFiles.Enqueue(strfile);
                // The buffer text comes from __X_NEXTMAPNAME__ or is empty, and the run count
                // comes from __X_BUFFERLEN__ or defaults to "1"; ProcessData parses it later.
                nextBuffers.Enqueue(MinerObject.Variables.HasKey("__X_NEXTMAPNAME__") ? MinerObject.Variables.Find("__X_NEXTMAPNAME__", null).Value : string.Empty);
                nextBufferCounts.Enqueue(MinerObject.Variables.HasKey("__X_BUFFERLEN__") ? MinerObject.Variables.Find("__X_BUFFERLEN__", null).Value : "1");
            }
        }
    }
}
