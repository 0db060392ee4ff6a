/*
 * Wraps a print engine reached through COM IDispatch. A static handshake obtains the engine
 * object; the constructor then caches dispatch IDs, configures the engine's options from Plugin
 * settings and opens a blank or active document. A print cycle runs OpenLabel (or
 * IsSameLabelProcessing plus PrepareSameLabel to reuse the open label), SetVars, RotateLabel,
 * PrintLabel, FormFeed and CloseLabel, and Quit or ForceShutdown ends the engine. In LPPA mode,
 * document count, default extension and opening go through a Documents collection instead of
 * dispatch IDs. Doc, Vars, the variable lists, the per-document rotation map and, with C# events,
 * a stop event and timeout fields read by the paused-printing handler are shared across these
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common;
using PluginInterface;
using Dravenex;

namespace SyvaTor.QuaneTra
{
    public class QuaneTraEngineManager
    {
        #region ------------------------- pinvoke vars
        #region --------------------------- Document
        /// <summary>
        /// Init fills these two IDs and _dispOpenDocument only outside LPPA mode; in LPPA mode they
        /// stay 0, and the matching members use Docs instead.
        /// </summary>
        private int _dispCount;
        private int _dispDefaultExt;
        #endregion

        #region --------------------------- PrintEngine
        /// <summary>
        /// Dispatch IDs resolved once by Init from member names, so later calls skip the name
        /// lookup.
        /// </summary>
        private int _dispPID;
        private int _dispEnableEvents;
        private int _dispOptions;
        private int _dispActiveDocument;
        private int _dispOpenDocument;
        private int _dispPrinterSystem;
        private int _dispGetLastError;
        private int _dispErrorMessage;
        private int _dispProductInfos;
        private int _dispLabelArchive;
        private int _dispDocumentStatus;
        private int _dispUseAsEngine;
        #endregion
        #endregion

        #region --------------- fields
        /// <summary>
        /// The engine object returned by Handshake; every dispatch call in this class goes to it.
        /// </summary>
        private readonly DispatchUtility.IDispatch _fenritorPrintEngine;
        /// <summary>
        /// Read once at construction; Pid and ForceShutdown use it to find the engine process.
        /// </summary>
        private readonly int _pid;
        /// <summary>
        /// Maps a lower-cased document name to the angle RotateLabel last applied. OpenLabel seeds
        /// it with 0, CloseLabel removes it, and IsSameLabelProcessing compares it with the
        /// printer's rotation.
        /// </summary>
        private readonly Dictionary<string, int> _docRotated = new Dictionary<string, int>();
        /// <summary>
        /// Cleared at the start of each print attempt; DocOnPausedPrinting fills it from
        /// _printerErrors when a pause times out.
        /// </summary>
        private string _printerErrorText = string.Empty;
        /// <summary>
        /// One DocVariable per distinct name as read from the label. _clearedVars holds copies of
        /// these with every non-counter value emptied, and SetVars works on one list or the other
        /// depending on clearOnLoad.
        /// </summary>
        private List<DocVariable> _originalVars = new List<DocVariable>();
        private readonly List<DocVariable> _clearedVars = new List<DocVariable>();
        #endregion

        /// <summary>
        /// Handshake runs before the protected constructor, so a failing handshake throws before
        /// any state is set.
        /// </summary>
        public QuaneTraEngineManager(bool loadOptions, bool useLppa = false, bool isSDPAvailable = false)
            : this(Handshake(useLppa), loadOptions, useLppa, isSDPAvailable)
        {
        }

        /// <summary>
        /// Creates the secure COM object from one of two ProgIDs chosen by useLppa and reads an
        /// encrypted token through _pfn1. It decrypts the token with the server password,
        /// re-encrypts it with the client password and passes the result to _pfn2, which returns
        /// the engine object. An unregistered ProgID makes GetTypeFromProgID return null, and
        /// CreateInstance then throws.
        /// </summary>
        private static DispatchUtility.IDispatch Handshake(bool useLppa)
        {
            var crypt = new SecureDecrypt();
            var secure = (DispatchUtility.IDispatch)Activator.CreateInstance(Type.GetTypeFromProgID(useLppa ? "Secure.Application" : "QuaneTraSecure.Application"));
            var encTC = DispatchUtility.InvokeMember<string>(secure, "_pfn1");
            var decTC = crypt.DecryptText(encTC, SecureDecrypt.DecryptPassword.ServerPassword);
            var enc = crypt.EncryptText(decTC, SecureDecrypt.DecryptPassword.ClientPassword);
            return DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(secure, "_pfn2", enc);
        }

        /// <summary>
        /// Starts on the engine object the handshake handed out.
        /// </summary>
        protected QuaneTraEngineManager(DispatchUtility.IDispatch engine, bool loadOptions, bool useLppa, bool isSDPAvailable)
        {
            // IsLppa has to be set before Init, which reads it to decide whether to resolve Count,
            // DefaultExt and OpenDocument.
            IsLppa = useLppa;
            ClientId = string.Empty;
            PrinterMutex = IntPtr.Zero;
            IsMutexActive = false;
            IsSDPAvailable = isSDPAvailable;
            _fenritorPrintEngine = engine;
            // Every _disp field is 0 until this runs, so Init has to come before the PID read
            // below.
            Init(_fenritorPrintEngine);

            _pid = DispatchUtility.GetProperty<int>(_fenritorPrintEngine, _dispPID);
            DispatchUtility.InvokeMember(_fenritorPrintEngine, _dispUseAsEngine, 1);

            if (IsSDPAvailable)
                ProductInfos.SetAddon(ProductInfoAddon.AddonSDP);

            // Docs exists only in LPPA mode; Count, DefaultExt and OpenDocument route through it
            // there.
            if (IsLppa)
                Docs = new Documents(DispatchUtility.GetProperty<DispatchUtility.IDispatch>(_fenritorPrintEngine, "Documents"));

            // Options builds a new wrapper on each access, so Opts is the single instance that
            // gets configured here and disposed in Quit.
            DefExt = DefaultExt;
            Opts = Options;
            // Kept so that in LPPA mode Quit can put the engine's value back if it changed.
            OriginalOpenMergeDatabase = Opts.OpenMergeDatabase;
            Opts.LoadPrinter = Plugin.LoadLabelPrinter;
            Opts.LoadPrinterSetup = Plugin.LoadPrinterSetup;
            // Folder paths are pushed from Plugin only when loadOptions is true; the
            // printer-loading flags above are always set.
            if (loadOptions)
            {
                Opts.DefaultDocumentPath = Plugin.PathLabel;
                Opts.DefaultImagePath = Plugin.PathPicture;
                Opts.DefaultSharedVarPath = Plugin.PathGlobalVar;
                Opts.DefaultSpecificFormulasPath = Plugin.PathDll;
                Opts.DefaultUserSettingsPath = Plugin.PathIniFiles;
            }
            Opts.TrayNotification = true;
            IsLoadPrinter = Opts.LoadPrinter;
            // Here the value flows the other way: the engine's print-out path is copied into
            // Plugin.
            Plugin.PathPrintOut = Opts.DefaultPrintOutPath;
            // The stop event and the event provider exist only when UseCsEvents is on, and the
            // members that use them check UseCsEvents first.
            if (UseCsEvents)
            {
                _stopEvent = new ManualResetEvent(false);
                EnableEvents = UseCsEvents;
                _eventsProvider = new DocumentEventProvider();
                _eventsProvider.PausedPrinting += DocOnPausedPrinting;
            }
            // OpenDocument uses Docs in LPPA mode, so Docs has to be assigned before this line.
            // Plugin.BlankDoc is opened read-only when the file exists; otherwise the engine's
            // active document becomes Doc.
            Doc = System.IO.File.Exists(Plugin.BlankDoc) ? OpenDocument(Plugin.BlankDoc, true) : ActiveDocument;
            LastPrintTime = DateTime.MinValue;
        }

        public DateTime LastPrintTime { get; private set; }

        public bool IsLppa { get; private set; }

        public Documents Docs { get; private set; }

        public bool LasConnected { get; set; }

        public bool RequiresFormFeed { get; set; }

        private Document _doc;
        /// <summary>
        /// Replacing Doc disposes the previous wrapper before storing the new one, so each
        /// OpenLabel attempt releases the wrapper from the attempt before.
        /// </summary>
        public Document Doc
        {
            get { return _doc; }
            set
            {
                if (_doc != null)
                    _doc.Dispose();
                _doc = value;
            }
        }

        public IntPtr PrinterMutex { get; set; }
        public string History { get; set; }
        public string ClientId { get; set; }

        private DocVariables _vars;
        /// <summary>
        /// Disposes the previous variables wrapper on replacement; OpenLabel sets it once per
        /// opened label.
        /// </summary>
        public DocVariables Vars
        {
            get { return _vars; }
            set
            {
                if (_vars != null)
                    _vars.Dispose();
                _vars = value;
            }
        }

        public string DefExt { get; private set; }
        public Options Opts { get; private set; }
        public bool IsLoadPrinter { get; set; }
        private bool OriginalOpenMergeDatabase { get; set; }
        public bool IsMutexActive { get; set; }
        /// <summary>
        /// Holds the currentStatus given to the last successful OpenLabel. IsSameLabelProcessing
        /// reuses the label only while the incoming status is not greater than this value.
        /// </summary>
        public long Status { get; set; }
        public bool IsSDPAvailable { get; private set; }

        /// <summary>
        /// Returns the list instance itself, not a copy. OpenLabel replaces that instance when it
        /// removes duplicates, so callers have to read the property again after each OpenLabel.
        /// </summary>
        public List<DocVariable> OriginalVars
        {
            get { return _originalVars; }
        }

        #region COM Exposed properties
        public bool UseCsEvents
        {
            get { return Plugin.UseCsEvents; }
        }

        /// <summary>
        /// Counts the extra attempts PrintLabel makes after the first one: 0 gives one attempt and
        /// 2 gives up to three.
        /// </summary>
        public int RetryPrint
        {
            get { return Plugin.RetryPrint; }
        }

        public int Count
        {
            get { return IsLppa ? Docs.Count : DispatchUtility.GetProperty<int>(_fenritorPrintEngine, _dispCount); }
        }

        public string DefaultExt
        {
            get { return IsLppa ? Docs.DefaultExt : DispatchUtility.GetProperty<string>(_fenritorPrintEngine, _dispDefaultExt); }
        }

        public int Pid
        {
            get { return _pid; }
        }

        public bool EnableEvents
        {
            get { return DispatchUtility.GetProperty<bool>(_fenritorPrintEngine, _dispEnableEvents); }
            set { DispatchUtility.SetProperty(_fenritorPrintEngine, _dispEnableEvents, value); }
        }

        public Options Options
        {
            get { return new Options(DispatchUtility.GetProperty<DispatchUtility.IDispatch>(_fenritorPrintEngine, _dispOptions)); }
        }



        /// <summary>
        /// Builds a new wrapper on every read; CloseLabel polls it in a loop.
        /// </summary>
        public Document ActiveDocument
        {
            get { return new Document(DispatchUtility.GetProperty<DispatchUtility.IDispatch>(_fenritorPrintEngine, _dispActiveDocument)); }
        }



        public ProductInfos ProductInfos
        {
            get { return new ProductInfos(DispatchUtility.GetProperty<DispatchUtility.IDispatch>(_fenritorPrintEngine, _dispProductInfos)); }
        }
        /// <summary>
        /// PrintLabel applies this tray only when its printer name matches the document printer's
        /// name before the first comma.
        /// </summary>
        public PrinterTrayItem SelectedTray { get; set; }
        /// <summary>
        /// When above 0, the next print attempt goes through PrintLabelEx with this id.
        /// </summary>
        public long TcArchiveLabelId { get; set; }

        #endregion

        /// <summary>
        /// Uses two separate try blocks, so errors during cleanup are only traced and the engine's
        /// own Quit is still attempted. The archive is disconnected only when LasConnected is set;
        /// OpenMergeDatabase is restored only in LPPA mode; Docs are closed only when both
        /// UseCsEvents and LPPA hold.
        /// </summary>
        public void Quit()
        {
            try
            {
                if (LasConnected)
                {
                    var las = LabelArchive();
                    las.Disconnect();
                    las.Dispose();
                }

                if (IsLppa && OriginalOpenMergeDatabase != Opts.OpenMergeDatabase)
                {
                    Opts.OpenMergeDatabase = OriginalOpenMergeDatabase;
                }

                Opts.Dispose();

                if (UseCsEvents)
                {
                    if (_stopEvent != null)
                    {
                        _stopEvent.Dispose();
                        _stopEvent = null;
                    }
                    if (_eventsProvider != null)
                    {
                        // Unsubscribes before disposing, so the handler stops being called on this
                        // instance.
                        _eventsProvider.PausedPrinting -= DocOnPausedPrinting;
                        _eventsProvider.Dispose();
                        _eventsProvider = null;
                    }

                    if (IsLppa)
                    {
                        Docs.CloseAll();
                        Docs.Dispose();
                    }

                }
            }
            catch (Exception e)
            {
                if (TraceManager.Instance.TracingLevel > 0)
                    TraceManager.Instance.WriteInfo("LabelPrintManager", TracingLevel.High, "Quanerel process", "~PE: Error on Quit: {0} PID {1}", e.Message, Pid);
            }

            try
            {
                // This sometimes failed with RPC_E_DISCONNECTED
                DispatchUtility.InvokeMember(_fenritorPrintEngine, "Quit");
            }
            catch (Exception e)
            {
                if (TraceManager.Instance.TracingLevel > 0)
                    TraceManager.Instance.WriteInfo("LabelPrintManager", TracingLevel.High, "Quanerel process", "~PE: Error on ending engine process: {0} PID {1}", e.Message, Pid);
            }
        }

        /// <summary>
        /// Kills the engine process by the PID captured at construction. GetProcessById throws if
        /// that process has already exited; the error is traced and then ignored.
        /// </summary>
        public void ForceShutdown()
        {
            try
            {
                var p = System.Diagnostics.Process.GetProcessById(Pid);
                p.Kill();
            }
            catch (Exception e)
            {
                if (TraceManager.Instance.TracingLevel > 0)
                    TraceManager.Instance.WriteInfo("LabelPrintManager", TracingLevel.High, "Quanerel process", "~PE: Error on force shutdown engine: {0}", e);
            }
        }

        /// <summary>
        /// In LPPA mode, a path starting with @:\ first checks the label archive. If the archive is
        /// available but not connected, it reconnects with the Plugin credentials and stores the
        /// result in LasConnected, then opens the file through Docs. Outside LPPA mode the engine's
        /// OpenDocument is called directly by its dispatch ID.
        /// </summary>
        public Document OpenDocument(string fileName, bool readOnly)
        {
            if (IsLppa)
            {
                if (fileName.StartsWith("@:\\"))
                {
                    var las = LabelArchive();
                    if (las.Available && !las.Connected)
                    {
                        if (TraceManager.Instance.TracingLevel > 0)
                            TraceManager.Instance.WriteInfo("LabelPrintManager", TracingLevel.High, "Quanerel process", "~PE: LAS user {0} has been reconnected - PID {1}", Plugin.LasUser, Pid);
                        LasConnected = las.Connect(Plugin.LasUser, Plugin.LasPassword, "SYVATOR");
                    }
                    // The archive wrapper is disposed whether or not the reconnect happened.
                    las.Dispose();
                }
                return Docs.OpenDocument(fileName, readOnly);
            }
            
            return new Document(DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(_fenritorPrintEngine, _dispOpenDocument, fileName, readOnly));
        }

        public PrinterSystem PrinterSystem()
        {
            return new PrinterSystem(DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(_fenritorPrintEngine, _dispPrinterSystem));
        }

        public short GetLastError()
        {
            return DispatchUtility.InvokeMember<short>(_fenritorPrintEngine, _dispGetLastError);
        }

        public string ErrorMessage(short errorCode)
        {
            return DispatchUtility.InvokeMember<string>(_fenritorPrintEngine, _dispErrorMessage, errorCode);
        }

        public LabelArchive LabelArchive()
        {
            return new LabelArchive(DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(_fenritorPrintEngine, _dispLabelArchive));
        }

        /// <summary>
        /// Converts the untyped result to a long. Null gives 0, and a DateTime gives its Ticks: one
        /// second after DateTime.MinValue gives 10,000,000. Any other value is unboxed as int, so a
        /// type other than int throws InvalidCastException.
        /// </summary>
        public long DocumentStatus(string lpszPathName)
        {
            // we need to handle the DocumentStatus return value correctly
            // it's either an int (formerly) rather than this time a datetime
            object status = DispatchUtility.InvokeMember<object>(_fenritorPrintEngine, _dispDocumentStatus, lpszPathName);
            if (status == null)
                return 0l;

            if (status is DateTime)
            {
                DateTime statusDt = (DateTime) status;
                return statusDt.Ticks;
            }
            //for some reason the old printEngine returns an int, not a datetime
            return Convert.ToInt64((int) status);


        }

        /// <summary>
        /// Returns the raw value's ToString, so a DateTime is formatted in the current culture;
        /// null gives an empty string.
        /// </summary>
        public string DocumentStatusToString(string lpszPathName)
        {
            var status = DispatchUtility.InvokeMember<object>(_fenritorPrintEngine, _dispDocumentStatus, lpszPathName);
            if (status != null)
                return status.ToString();

            return string.Empty;
        }

        /// <summary>
        /// Ends a print cycle and returns false only if the document step throws or Doc.FormFeed
        /// reports failure. The printer mutex is released afterwards even when Doc is missing or
        /// invalid.
        /// </summary>
        public bool FormFeed(string sentinel)
        {
            bool res = true;
            if (Doc != null && Doc.IsValid)
            {
                try
                {
                    if (RequiresFormFeed)
                    {
                        // The flag is cleared before the call, so an exception in FormFeed does
                        // not cause the feed to be repeated on the next cycle.
                        RequiresFormFeed = false;
                        res = Doc.FormFeed();
                    }
                    if (Plugin.JobBuffering != 0)
                    {
                        // On vient d'enlever le papier. On remet l'impression dans l'etat initial.
                        TraceManager.Instance.WriteInfo(sentinel, TracingLevel.High, "QUANEREL Printing", "Set JobBuffering = 0");
                        Doc.Prn.SetParameter("JobBuffering", Convert.ToInt16(0));
                    }
                }
                catch (Exception e)
                {
                    res = false;
                    TraceManager.Instance.WriteInfo(sentinel, TracingLevel.High, "QUANEREL Printing", "Exception in formfeed:{0}", e.Message);
                }
            }
            // Release happens only when a mutex handle is set and marked active. Clearing
            // IsMutexActive stops a second FormFeed from releasing it again. ReleaseMutex fails
            // when the calling thread does not own the mutex, and that result is only traced.
            if (PrinterMutex != IntPtr.Zero && IsMutexActive)
            {
                TraceManager.Instance.WriteInfo(sentinel, TracingLevel.High, "QUANEREL Printing", "beginRelease Mutex");
                var result = NativeMethods.ReleaseMutex(PrinterMutex);
                IsMutexActive = false;
                TraceManager.Instance.WriteInfo(sentinel, TracingLevel.High, "QUANEREL Printing", "endRelease Mutex, result: {0}", result);
            }
            return res;
        }

        /// <summary>
        /// Opens the label read-only, records currentStatus, gives the document a rotation entry of
        /// 0 if it has none, and reloads Vars. It rebuilds _originalVars from the form, free and
        /// database variables, keeping the first of each name, so a form variable wins over a free
        /// one with the same name. _clearedVars gets copies of these with non-counter values
        /// emptied, and they are written to the document only when clearOnLoad is set.
        /// </summary>
        public Document OpenLabel(string fileName, bool clearOnLoad, string sentinel, long currentStatus)
        {
            // Makes up to 5 attempts with a 500 ms pause after each failure, about 2.5 s in all.
            // After five failures the last invalid Doc is returned.
            for (int i = 0; i < 5; i++)
            {
                TraceManager.Instance.WriteInfo(sentinel, TracingLevel.High, "QUANEREL Printing", "~PE : opening label {0}", fileName);
                Doc = OpenDocument(fileName, true);
                if (Doc.IsValid) break;
                Thread.Sleep(500);
            }
            if (Doc != null && Doc.IsValid)
            {
                Status = currentStatus;
                string key = Doc.Name.ToLower();
                // An existing entry for the same name keeps its angle; after CloseLabel removes
                // it, the entry starts again at 0.
                if (!_docRotated.ContainsKey(key))
                    _docRotated.Add(key, 0);
                Vars = Doc.Variables();
                _originalVars.Clear();
                _originalVars.AddRange(Vars.FormVariables());
                _originalVars.AddRange(Vars.FreeVariables());
                _originalVars.AddRange(Vars.DatabaseVariables());
                _originalVars = _originalVars.GroupBy(v => v.Name).Select(g => g.First()).ToList(); // remove duplicates
                _clearedVars.Clear();
                foreach (var i in _originalVars) _clearedVars.Add(new DocVariable(i));
                foreach (var v in _clearedVars) if (!v.IsCounter) v.Value = String.Empty;
                if (clearOnLoad)
                {

                    // Counters and shared variables are never written here. ToDictionary would
                    // throw on a repeated name, which the de-duplication above rules out.
                    Doc.WriteVariables(_clearedVars.Where(v => !v.IsCounter && !v.IsShared).ToDictionary(v => v.Name, v => v.Value));
                }
                // Events are advised on the newly opened document, so DocOnPausedPrinting can fire
                // while it prints.
                if (UseCsEvents)
                    _eventsProvider.AdviseEvents(Doc.IDocument);
            }
            return Doc;
        }

        /// <summary>
        /// Reuses the current Doc without reopening it and without changing Status, the rotation
        /// map or _originalVars. It empties the non-counter values in _clearedVars again, since a
        /// previous SetVars may have filled them, and writes them only when clearOnLoad is set.
        /// </summary>
        public Document PrepareSameLabel(bool clearOnLoad)
        {
            foreach (var v in _clearedVars) if (!v.IsCounter) v.Value = String.Empty;
            if (clearOnLoad)
            {
                Doc.WriteVariables(_clearedVars.Where(v => !v.IsCounter && !v.IsShared).ToDictionary(v => v.Name, v => v.Value));
            }
            return Doc;
        }

        /// <summary>
        /// Returns true only when the current Doc is valid, is the same file, the incoming status
        /// is not greater than Status, a printer matches, and the document's stored rotation equals
        /// that printer's rotation. Any failed check gives false.
        /// </summary>
        public bool IsSameLabelProcessing(string fileName, string printer, List<PrinterItem> printers, bool loadLabelPrinter, long currentStatus)
        {
            if (Doc != null && Doc.IsValid && Doc.IsTheSame(fileName) && currentStatus <= Status)
            {
                // would that print on the same printer (used for reprints)
                var prnName = loadLabelPrinter ? Doc.Prn.Name : printer;

                // Printer lookup order: tray alias, printer alias, name before the first comma,
                // full name; the third step skips names that have no comma.
                var pr = printers.FirstOrDefault(f => f.Trays.FirstOrDefault(tr => tr.Alias.Trim().Trim(';').Split(';').Contains(prnName, StringComparer.InvariantCultureIgnoreCase)) != null)
                         ?? printers.FirstOrDefault(f => f.Alias.Trim().Trim(';').Split(';').Contains(prnName, StringComparer.InvariantCultureIgnoreCase))
                         ?? printers.FirstOrDefault(s => s.Name.IndexOf(',') >= 0 && string.Compare(s.Name.Substring(0, s.Name.IndexOf(',')), prnName, StringComparison.InvariantCultureIgnoreCase) == 0)
                         ?? printers.FirstOrDefault(s => string.Compare(s.Name, prnName, StringComparison.InvariantCultureIgnoreCase) == 0);

                // Aliases are semicolon lists: " A;B; " trims to "A;B" and splits into A and B, so
                // a prnName of "b" matches case-insensitively. A null pr means no lookup step
                // matched, which gives false.
                if (pr != null)
                {
                    var key = Doc.Name.ToLower();
                    // The stored angle is 0 after OpenLabel until RotateLabel changes it.
                    return _docRotated.ContainsKey(key) && _docRotated[key] == pr.GetRotation();
                }
            }
            return false;
        }

        /// <summary>
        /// Manual-reset event: once RaiseStopEventProcessing sets it, it stays signalled until
        /// ResetStopEventProcessing or the paused-printing handler resets it. A stop raised before
        /// printing therefore still cancels the next pause.
        /// </summary>
        private ManualResetEvent _stopEvent;
        private DocumentEventProvider _eventsProvider;
        public void ResetStopEventProcessing()
        {
            if (UseCsEvents && _stopEvent != null)
                _stopEvent.Reset();
        }

        public void RaiseStopEventProcessing()
        {
            if (UseCsEvents && _stopEvent != null)
                _stopEvent.Set();
        }

        /// <summary>
        /// Unadvises events, drops the rotation entry and closes the document with false. In LPPA
        /// mode it then polls ActiveDocument up to 100 times, 200 ms apart (about 20 s), until the
        /// name is empty. Doc still refers to the closed wrapper until it is next assigned.
        /// </summary>
        public void CloseLabel()
        {
            if (Doc != null && Doc.IsValid)
            {
                if (UseCsEvents)
                    _eventsProvider.UnAdviseEvents();
                var key = Doc.Name.ToLower();
                if (_docRotated.ContainsKey(key))
                    _docRotated.Remove(key);
                Doc.Close(false);
                
                if (IsLppa)
                {
                    //21.1 and LPPA: the doc needs to be closed, make sure that it is
                    Document activeDoc = ActiveDocument;
                    for (int i = 0; i < 100; i++)
                    {
                        // A null active document and an empty name both count as closed.
                        if (String.IsNullOrEmpty(activeDoc?.Name))
                        {
                            TraceManager.Instance.WriteInfo("LabelPrintManager", TracingLevel.High, "Label is closed", string.Empty);
                            break;
                        }
                        TraceManager.Instance.WriteInfo("LabelPrintManager", TracingLevel.High, "Label is not closed {0}", ActiveDocument.Name);

                        Thread.Sleep(200);
                        activeDoc = ActiveDocument;
                    }
                }
            }
        }

        /// <summary>
        /// Angles of 0 or below are ignored. The document is rotated by angle times 10, so 90
        /// becomes 900, and only if it has a rotation entry holding a different angle; the new
        /// angle is then stored. Because only positive angles pass, a stored angle goes back to 0
        /// only through CloseLabel followed by OpenLabel.
        /// </summary>
        public void RotateLabel(int angle)
        {
            if (angle > 0)
            {
                var key = Doc.Name.ToLower();
                if (_docRotated.ContainsKey(key) && _docRotated[key] != angle)
                {
                    Doc.Rotate(angle * 10);
                    _docRotated[key] = angle;
                }
            }
        }

        /// <summary>
        /// Per-print state read by DocOnPausedPrinting: the timeout in seconds and when it started,
        /// the trace key, and whether a stop cancelled the pause.
        /// </summary>
        long PrintTimeOut { get; set; }
        DateTime InitPrintTimeout { get; set; }
        string Sentinel { get; set; }
        bool ProcessingAborted { get; set; }
        /// <summary>
        /// Refuses job names starting with '&gt;' when printing to file is not allowed. The name
        /// sent to the engine drops the '&gt;' ("&amp;gt;out.prn" becomes "out.prn"); any other
        /// name gets a '*' prefix ("Job1" becomes "*Job1", and null or empty becomes "*"). It
        /// retries until a success, a cancel through the stop event, or RetryPrint extra attempts,
        /// sleeping 500 ms after each failure.
        /// </summary>
        public PrintResult PrintLabel(int quantity, int labelCopy, int interCut, int pageCopy, int labelNoPrintedFrom, string jobName, long printTimeOut, string sentinel, bool isAllowToPrintInFile = true)
        {
            if (!String.IsNullOrEmpty(jobName) && jobName.StartsWith(">") && !isAllowToPrintInFile)
            {
                return PrintResult.Failed;
            }

            string shortJobName = !String.IsNullOrEmpty(jobName) && jobName.StartsWith(">") ? jobName.Substring(1) : "*" + jobName;
            Sentinel = sentinel;
            int i = 0;
            PrintResult printedOK;
            do
            {
                i++;
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.High, "QUANEREL Process", "~PE : PrintLabel PrintTry #{0}, retries: {1}", i, RetryPrint);
                _printerErrorText = String.Empty;
                LastPrintTime = DateTime.Now;
                ProcessingAborted = false;
                // The timeout window restarts on each attempt. With printTimeOut at 0 the old
                // start time is kept, but it is never consulted because PrintTimeOut is 0.
                if (UseCsEvents)
                {
                    PrintTimeOut = printTimeOut;
                    if (printTimeOut > 0)
                        InitPrintTimeout = DateTime.Now;
                }
                // The comparison is case-insensitive against the name before the first comma, so a
                // tray printer of "P1" matches "P1,LPT1:".
                if (SelectedTray != null && String.Compare(SelectedTray.PrinterName, Doc.Prn.Name.Split(',')[0], StringComparison.InvariantCultureIgnoreCase) == 0)
                    Doc.Prn.SetTray(SelectedTray.Name);

                if (TcArchiveLabelId > 0)
                {
                    
                    // The id is cleared before printing, so a retry goes through PrintLabel
                    // without it.
                    var tcId = TcArchiveLabelId;
                    TcArchiveLabelId = 0;
                    printedOK = Doc.PrintLabelEx(tcId, quantity, labelCopy, interCut, pageCopy, labelNoPrintedFrom, shortJobName) ? PrintResult.Success : PrintResult.Failed;
                }
                else
                {
                    printedOK = Doc.PrintLabel(quantity, labelCopy, interCut, pageCopy, labelNoPrintedFrom, shortJobName) ? PrintResult.Success : PrintResult.Failed;
                }
                if (printedOK == PrintResult.Success)
                {
                    // A success sets RequiresFormFeed, which tells the next FormFeed call to feed
                    // the document.
                    RequiresFormFeed = true;
                    break;
                }

                // ProcessingAborted is set only by the handler when the stop event was signalled.
                // It ends the retries and returns Canceled rather than Failed.
                if (ProcessingAborted)
                {
                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.High, "QUANEREL Process", "~PE : PrintLabel aborted");
                    printedOK = PrintResult.Canceled;
                    break;
                }

                // A pause cancelled by timeout leaves ProcessingAborted false, so if the print
                // fails it is retried like any other failure.
                var error = ErrorMessage(GetLastError());
                TraceManager.Instance.WriteError(Sentinel, TracingLevel.High, "QUANEREL Process", "Error occurred while printing {0}.", error);
                Thread.Sleep(500);

            } while (i <= RetryPrint);

            return printedOK;
        }

        /// <summary>
        /// Runs when the engine pauses a print. A signalled stop event, checked with a 1 ms wait,
        /// comes first: it is reset, ProcessingAborted is set and the pause is cancelled.
        /// Otherwise, when a timeout is set and has passed (for example 31 s elapsed against 30),
        /// the reason is mapped to a message, with unknown reasons getting the generic one, and the
        /// pause is cancelled. In every other case printing continues.
        /// </summary>
        private void DocOnPausedPrinting(object sender, PausedPrintingEventArgs e)
        {
            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.High, "QUANEREL Process", "++++++++ entering OnPausePrinting");
            // either we aborted the process or/and there is a printer error
            if (_stopEvent.WaitOne(1))
            {
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.High, "QUANEREL Process", "++++++++++ event");
                // The reset keeps the same signal from cancelling a later pause.
                _stopEvent.Reset();
                ProcessingAborted = true;
                e.Cancel = true;
            }
            else if (PrintTimeOut > 0 && (DateTime.Now - InitPrintTimeout).TotalSeconds > PrintTimeOut)
            {
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.High, "QUANEREL Process", "++++++++++ timeout");
                PausedPrintingReason reason = e.Reason;
                _printerErrorText = _printerErrors.ContainsKey(reason)
                    ? _printerErrors[reason]
                    : _printerErrors[PausedPrintingReason.GenericError];
                e.Cancel = true;
            }
            else
            {
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.High, "QUANEREL Process", "++++++++++ no signal");
                e.Cancel = false;
            }
            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.High, "QUANEREL Process", "++++++++ leaving OnPausePrinting");
        }

        /// <summary>
        /// Builds ", name='value'" for History. Values over 20 characters are cut to 17 plus "...",
        /// so a 25-character value becomes 20 characters and a 20-character one stays whole.
        /// Newlines become a literal \n, leftover CR and LF are removed, and tabs become spaces.
        /// </summary>
        private static string VarToString(string name, string value)
        {
            var v = value.Length > 20 ? value.Substring(0, 17) + "..." : value;
            return string.Format(", {0}='{1}'", name, v.Replace(Environment.NewLine, @"\n").Replace("\r", string.Empty).Replace("\n", string.Empty).Replace('\t', ' ').ConvertNonPrintableChar());
        }

        public void SetVars(string sentinel, Dictionary<string, VarItem> variables, bool clearOnLoad, bool setOnlyParsedVariables)
        {
            var vars = clearOnLoad ? _clearedVars : _originalVars;
            foreach (var i in vars)
            {

                if (i.Name == "@SENTINEL")
                    i.Value = sentinel;

                else if (variables.ContainsKey(i.Name))
                {
                    var vi = variables[i.Name];
                    if (i.IsCounter || i.IsShared)
                    {
                        // counter/shared variables are set without influence on other variables
                        if (vi.Treshold == (int)VariableTreshold.Forced)
                        {
                            Vars.WriteVariable(i.Name, vi.Value);
                            History += VarToString(i.Name, vi.Value);
                        }
                    }
                    else
                    {
                        if (vi.Treshold == (int)VariableTreshold.ForcedEmpty)
                            vi.Value = String.Empty; // clear the variable explicitely using an empty, but non null value
                        if (vi.Treshold >= (int)VariableTreshold.ForcedEmpty)
                        {
                            i.Value = vi.Value;
                            History += VarToString(i.Name, vi.Value);
                        }
                    }
                }
            }
            // With setOnlyParsedVariables and an open database, only names present in variables
            // are written, so @SENTINEL is written then only if variables also has that key.
            // Otherwise every non-counter, non-shared entry is written, including emptied ones.
            if (setOnlyParsedVariables && Doc != null && Doc.Database != null && Doc.Database.IsOpen)
                Doc.WriteVariables(vars.Where(v => !v.IsCounter && !v.IsShared && variables.ContainsKey(v.Name)).ToDictionary(v => v.Name, v => v.Value));
            else
                Doc.WriteVariables(vars.Where(v => !v.IsCounter && !v.IsShared).ToDictionary(v => v.Name, v => v.Value));
        }

        /// <summary>
        /// Returns the exception's message instead of throwing when either engine call fails.
        /// </summary>
        public string ErrorMessage()
        {
            try
            {
                return ErrorMessage(GetLastError());
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        #region resources
        // Default errors
        private static readonly Dictionary<PausedPrintingReason, string> _printerErrors =
            new Dictionary<PausedPrintingReason, string>
                {
                    {PausedPrintingReason.GenericError, "[msg:218] Generic Error"},
                    {PausedPrintingReason.NoPaper, "[msg:219] No Paper"},
                    {PausedPrintingReason.NoRibbon, "[msg:220] No Ribbon"},
                    {PausedPrintingReason.PortNotAvailable, "[msg:221] Port not available"},
                    {PausedPrintingReason.PrinterNotReady, "[msg:222] Printer not ready"},
                    {PausedPrintingReason.CommunicationError, "[msg:223] Communication error"},                    
                    {PausedPrintingReason.HeadLifted, "[msg:224] Head lifted"},                    
                };

        #endregion

        /// <summary>
        /// Resolves each member name to a dispatch ID once, passing true to every lookup. Count,
        /// DefaultExt and OpenDocument are skipped in LPPA mode because those members go through
        /// Docs there.
        /// </summary>
        private void Init(DispatchUtility.IDispatch obj)
        {
            if (!IsLppa)
            {
                DispatchUtility.GetDispId(obj, "Count", out _dispCount, true);
                DispatchUtility.GetDispId(obj, "DefaultExt", out _dispDefaultExt, true);
                DispatchUtility.GetDispId(obj, "OpenDocument", out _dispOpenDocument, true);
            }
            DispatchUtility.GetDispId(obj, "PID", out _dispPID, true);
            DispatchUtility.GetDispId(obj, "EnableEvents", out _dispEnableEvents, true);
            DispatchUtility.GetDispId(obj, "Options", out _dispOptions, true);
            DispatchUtility.GetDispId(obj, "ActiveDocument", out _dispActiveDocument, true);
            DispatchUtility.GetDispId(obj, "PrinterSystem", out _dispPrinterSystem, true);
            DispatchUtility.GetDispId(obj, "GetLastError", out _dispGetLastError, true);
            DispatchUtility.GetDispId(obj, "ErrorMessage", out _dispErrorMessage, true);
            DispatchUtility.GetDispId(obj, "ProductInfos", out _dispProductInfos, true);
            DispatchUtility.GetDispId(obj, "LabelArchive", out _dispLabelArchive, true);
            DispatchUtility.GetDispId(obj, "DocumentStatus", out _dispDocumentStatus, true);
            DispatchUtility.GetDispId(obj, "SetUseAsEngine", out _dispUseAsEngine, true);
        }
    }
}
