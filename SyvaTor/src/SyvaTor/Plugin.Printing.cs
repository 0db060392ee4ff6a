/*
 * Opens, prints and cleans up label documents on a print engine, and manages the plugin's engine
 * items and printer list. OpenLabelDocument either reuses the label already open or closes it and
 * opens a new one, then applies any requested orientation by swapping page height and width. State
 * is set to Printing and then AfterPrinting around engine calls that print, so the plugin's state
 * tracks those calls. Attach takes an engine item from one of two pools and subscribes to the poll
 * timer when an operation timeout is set. Detach disposes that item and unsubscribes under the
 * same timeout test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using PluginInterface;
using SyvaTor.Entities;
using SyvaTor.Enums;
using SyvaTor.Interfaces.Entities;
using SyvaTor.QuaneTra;

namespace SyvaTor
{
    public partial class Plugin : IPrintPluginContract, KernelModel.PluginInterface.IPluginProcess, KernelModel.PluginInterface.IPlugin
    {
        /// <summary>
        /// Returns true only when the argument parses as 0 or 1 and differs from the document's
        /// Portrait flag. For example, "0" with a portrait document gives true, "1" gives false,
        /// and "2" or "abc" give false.
        /// </summary>
        private bool MatchesPortraitOrientation(string value)
        {
            int intValue;
            var parsed = int.TryParse(value, out intValue);
            if (!parsed)
                return false;
            // Only 0 and 1 are accepted because Convert.ToBoolean would turn any nonzero value
            // into true.
            if (intValue != 1 && intValue != 0)
                return false;

            bool flag = Convert.ToBoolean(intValue);
            return _engine.Doc.Format.Portrait != flag;
        }

        /// <summary>
        /// Sets the orientation the same way the argument is read above and returns true only when
        /// it changed. For example, a portrait page 1000 high by 600 wide asked for "0" becomes
        /// landscape, 600 high by 1000 wide.
        /// </summary>
        private bool ApplyFormatSettings(string value)
        {
            int intValue;
            var parsed = int.TryParse(value, out intValue);
            if (!parsed)
                return false;
            if (intValue != 1 && intValue != 0)
                return false;

            bool flag = Convert.ToBoolean(intValue);
            bool orientation = _engine.Doc.Format.Portrait;
            bool changed = orientation != flag;

            if (changed)
            {
                // Both sizes are read before either is written, so the swap does not lose a value.
                int pageHeight = _engine.Doc.Format.PageHeight;
                int pageWidth = _engine.Doc.Format.PageWidth;

                _engine.Doc.Format.Portrait = flag;

                _engine.Doc.Format.PageHeight = pageWidth;
                _engine.Doc.Format.PageWidth = pageHeight;
                return true;
            }

            return false;
        }

        private Document OpenLabelDocument(string label, bool portrait, string formTldFile, List<PrinterItem> printers,
                                      bool forceClone, string copiesArg, string portraitArg)
        {
            // The status is read before anything is closed, because both the same-label check and
            // OpenLabel use it.
            long labelDocStatus = _engine.DocumentStatus(label);
            if (_engine.Doc != null && _engine.Doc.IsValid)
            {
                // The data source is closed here unless the merge database is meant to stay open.
                if (_engine.Doc.Database.IsOpen && !OpenMergeDatabase)
                    _engine.Doc.Database.Close();

                // A requested orientation change forces a full reopen instead of reusing the open
                // label.
                bool portraitChanged = MatchesPortraitOrientation(portraitArg);

                // Same label is printing. Do copying instead of opening.
                if (_engine.IsSameLabelProcessing(label, formTldFile, printers, forceClone, labelDocStatus)
                    && !portraitChanged && !IsTrayChanged && !OpenMergeDatabase)
                    return _engine.PrepareSameLabel(portrait);

                // Pending output of the old label is flushed before it is closed. The copies
                // argument is passed as the form-feed target.
                HandleFormFeed(copiesArg);

                // close currently opened label
                _engine.CloseLabel();
            }

            var doc = _engine.OpenLabel(label, portrait, copiesArg, labelDocStatus);
            // Runs after opening so the new document takes the requested orientation; an
            // unparsable or out-of-range argument leaves it as opened. A label that did not open
            // is left to the caller's opening error.
            if (doc.IsValid)
                ApplyFormatSettings(portraitArg);

            return doc;
        }

        /// <summary>
        /// A failed delete is ignored and rendering still goes ahead. The returned name is the one
        /// CopyImageToFile gives back, which the caller should use instead of the requested name.
        /// </summary>
        private string PrintPageToFile(string filename, string dpi, short grayscaled, int pageIndex)
        {
            try
            {
                if (File.Exists(filename))
                    File.Delete(filename);
            }
            catch (Exception) { }

            State = SyvaTorPluginState.Printing;
            // The rotation angle is looked up in Document.OrientationAngles by the document's
            // current view orientation.
            string resultFilename = _engine.Doc.CopyImageToFile(BitsPerPixel.Bits8, dpi, Document.OrientationAngles[_engine.Doc.ViewOrientation], grayscaled, filename);

            State = SyvaTorPluginState.AfterPrinting;
            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Info, Name, "DoPrint copied file generated: {0}", new object[] { pageIndex });
            return resultFilename;
        }

        public void Attach(CancellationToken token)
        {
            int operationTimeout = SyvaTorMonitor.OperationTimeout;

            if (operationTimeout > 0)
                PollTimer.CustomElapsed += OnStateCheckTimerElapsed;

            // The secondary pool is used only when the plugin has its own engine and does not use
            // LPPA. WaitNext blocks until an item is free or the token is cancelled.
            if (!UseLppa && OwnPrintEngine)
                currentEngineItem = secondaryEnginesPool.WaitNext(Sentinel, null, token);
            else
                currentEngineItem = primaryEnginesPool.WaitNext(Sentinel, null, token);

            if (TraceManager.Instance.TracingLevel > 0)
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Info, Name, "(PEId={0},Sentinel={1})", new object[]{ _engine.Pid, Sentinel});
        }

        public void Detach()
        {
            State = SyvaTorPluginState.Detaching;

            // The field is copied to a local before the null check and cleared after disposal, so
            // a second Detach does not dispose the same item again.
            IPrintEngineItem engineItem = currentEngineItem;
            if (engineItem != null)
                engineItem.Dispose();
            currentEngineItem = null;

            State = SyvaTorPluginState.NotActive;
            SyvaTorMonitor.ResetMonitoring();

            if (SyvaTorMonitor.OperationTimeout > 0)
                PollTimer.CustomElapsed -= OnStateCheckTimerElapsed;
        }

        /// <summary>
        /// Only resets monitoring. Any exception is written to the kernel event log and the trace
        /// and is not rethrown.
        /// </summary>
        public void StopProcess()
        {
            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Info, Name, "PrintProcess.StopProcess()", Array.Empty<object>());
            try
            {
                SyvaTorMonitor.ResetMonitoring();
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Info, Name, "PrintProcess.StopProcess() : END", Array.Empty<object>());
            }
            catch (Exception ex)
            {
                kernel.Log.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Info, Name, "Exception encountered during StopProcess :{0}", new object[]{ ex.Message});
            }
        }

        private bool HandleFormFeed(string formFeedToPrintFile)
        {
            // The message left after a PDF print is logged once and then cleared, so a later form
            // feed does not repeat it.
            if (WasPrintToPdf)
            {
                if (!string.IsNullOrEmpty(pendingMessage))
                {
                    var message = string.Format(Properties.Resources.ResourceManager.GetString("PrintFromFormFeed", kernel.CurrentCulture), pendingMessage);

                    kernel.OnLogEvent(formFeedToPrintFile, Name, message, KernelModel.PluginInterface.EventType.Information);
                    pendingMessage = string.Empty;
                }
            }

            // When no form feed is needed, the engine is called without changing state or
            // resetting the monitor.
            if (!_engine.RequiresFormFeed)
                return _engine.FormFeed(formFeedToPrintFile);

            State = SyvaTorPluginState.Printing;
            bool result = _engine.FormFeed(formFeedToPrintFile);
            State = SyvaTorPluginState.AfterPrinting;
            SyvaTorMonitor.ResetMonitoring();
            return result;
        }

        public string TargetKey => SyvaTorConstants.KernelApplicationSection;

        /// <summary>
        /// Waits up to 500 for a pooled item. If none is free, it wraps a newly created QuaneTra
        /// engine instead. The caller owns the result and must dispose it.
        /// </summary>
        public IPrintEngineItem GetFirstAvailableEngineItem()
        {
            const string sentinel = "TrackJobsProcessor.GetFirstAvailableEngineItem().WaitNext";

            IPrintEngineItem item = primaryEnginesPool.WaitNext(sentinel, 500, default(CancellationToken));
            if (item == null)
                item = new DummyPrintEngineItem(EngineType.QuaneTra, printEnginesHost.CreateQuaneTra(10, default(CancellationToken)));
            return item;
        }

        LasCategory[] IPrintPluginContract.GetCategories(string lasServer, string source)
        {
            // The result stays empty when the archive is unavailable or the connection fails.
            LasCategory[] categories = new LasCategory[0];

            using (IPrintEngineItem firstAvailableEngineItem = this.GetFirstAvailableEngineItem())
            {
                using (LabelArchive labelArchive = firstAvailableEngineItem.Engine.LabelArchive())
                {
                    if (labelArchive.Available)
                    {
                        // An existing archive connection is dropped first, so Connect uses the
                        // given server and source.
                        if (firstAvailableEngineItem.Engine.LasConnected)
                        {
                            labelArchive.Disconnect();
                            firstAvailableEngineItem.Engine.LasConnected = false;
                        }
                        if (labelArchive.Connect(lasServer, source, ""))
                        {
                            categories = labelArchive.GetCategories();
                            labelArchive.Disconnect();
                        }
                    }
                }
            }

            return categories;
        }

        /// <summary>
        /// Both arguments are newline-separated. Each printer record has five fields separated by
        /// '\x1E', and the third and fifth fields are 0/1 flags. The list is rebuilt from the
        /// input, the named printers are removed from the engine, and the refreshed list comes back
        /// newline-joined.
        /// </summary>
        public string RemovePrinter(string printers, string printer)
        {
            var printerToRemove = printer.Split(new char[] { '\n' });
            string[] allPrinters = printers.Split(new char[] { '\n' });
            lock (LockObject)
            {
                Printers.Clear();
                for (var i = 0; i < allPrinters.Length; i++)
                {
                    var printerString = allPrinters[i].Split(new char[] { '\x1E' });

                    // For example, "A\x1EB\x1E1\x1E3\x1E0" becomes PrinterItem("A", "B", true, 3,
                    // false). A non-integer field throws here, before any engine item is taken.
                    Printers.Add(new PrinterItem(printerString[0], printerString[1], Convert.ToBoolean(int.Parse(printerString[2])), int.Parse(printerString[3]), Convert.ToBoolean(int.Parse(printerString[4]))));
                }
            }

            var item = GetFirstAvailableEngineItem();

            try
            {
                var printersz = item.Engine.PrinterSystem();

                for (var i = 0; i < printerToRemove.Length; i++)
                {
                    var remover = printerToRemove[i];

                    TraceManager.Instance.WriteInfo(TraceSource, TracingLevel.Warning, Name, "RemovePrinter {0}", new object[] { remover });
                    printersz.Remove(remover);
                }

                var rval = "";
                lock (LockObject)
                {
                    RefreshPrinterList(printersz);

                    // The result is built from each item's ToString. For example, items X and Y
                    // give "X\nY\n", which is trimmed to "X\nY", and an empty list gives "".
                    rval = Printers.Aggregate("", (current, now) => current + now + "\n").TrimEnd(new char[] { '\n' });
                }
                printersz.Dispose();

                // Both pools are brought in line with the engine that performed the removals.
                primaryEnginesPool.SynchronizePrinters(item.Engine);
                secondaryEnginesPool.SynchronizePrinters(item.Engine);
                return rval;
            }
            finally
            {
                // The borrowed item is disposed even when removal throws.
                if (item != null)
                {
                    item.Dispose();
                }
            }
        }
    }
}
