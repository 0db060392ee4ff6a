/*
 * Keeps a bounded pool of print engines of one type and lends them to callers. WaitNext polls
 * TryGetNext every DefaultWaitInterval ms; TryGetNext reuses the most recently released idle item,
 * or creates a new engine while the created count is below Limit. Each InternalPoolItem is frozen
 * while lent out. Maintenance commands (printer cache clearing, option updates, disposal) sent to
 * a frozen item are queued and run on Unfreeze, which then hands the item back to the idle list.
 * Pool state is guarded by _syncRoot and item state by the item's _lock; code that holds both
 * takes _syncRoot first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using PluginInterface;

using SyvaTor.Enums;
using SyvaTor.Entities;
using SyvaTor.QuaneTra;
using SyvaTor.Structures;
using SyvaTor.Interfaces.Entities;
using SyvaTor.Interfaces.Services;
using SyvaTor.Interfaces.Shared;

using Timer = System.Timers.Timer;

namespace SyvaTor.Services
{

    public partial class PrintEnginesPool : IPrintEnginesPool
    {

        /// <summary>
        /// Sleep in milliseconds between failed attempts in WaitNext.
        /// </summary>
        public const int DefaultWaitInterval = 50;

        /// <summary>
        /// Every live item, lent out or idle; items leave only through Remove.
        /// </summary>
        private List<InternalPoolItem> _items;
        /// <summary>
        /// Items free for reuse, a subset of _items; TryGetNext takes from the end, so the last
        /// released is reused first.
        /// </summary>
        private List<InternalPoolItem> _idleItems;
        private object _syncRoot;
        /// <summary>
        /// Items created plus items being created. It is raised before an engine is built, so the
        /// slot counts against Limit while the engine starts.
        /// </summary>
        private int _count;
        private int _attempts;
        private int _closeLabelInterval;
        private int _disposeEngineInterval;
        private IPrintEnginesHost _enginesHost;
        private int _limit;

        /// <summary>
        /// Arguments are clamped: limit and attempts to at least 1, the intervals to at least 0.
        /// For example, limit 0 becomes Limit 1 and closeLabelInterval -5 becomes 0.
        /// </summary>
        public PrintEnginesPool(IPrintEnginesHost enginesHost, EngineType type, int limit, int attempts, int closeLabelInterval, int disposeEngineInterval)
        {
            _items = new List<InternalPoolItem>();
            _idleItems = new List<InternalPoolItem>();

            _syncRoot = new object();

            _enginesHost = enginesHost;

            Type = type;
            Limit = Math.Max(limit, 1);

            _attempts = Math.Max(attempts, 1);

            _closeLabelInterval = Math.Max(closeLabelInterval, 0);
            _disposeEngineInterval = Math.Max(disposeEngineInterval, 0);
        }

        public EngineType Type
        {
            get;
            private set;
        }

        public int Limit
        {
            get { return _limit; }
            private set { _limit = value; }
        }

        /// <summary>
        /// Returns a lent engine, or null once more than timeout ms have passed with none
        /// available; a null timeout waits until one is free or the token is cancelled. With
        /// timeout 0, the first failed attempt sees an elapsed time of about 0 (not above 0),
        /// sleeps once, then returns null on the next failure. With timeout 120, checks after
        /// failures at about 0, 50 and 100 ms pass, and the one at about 150 ms returns null.
        /// </summary>
        public IPrintEngineItem WaitNext(string name, int? timeout = null, CancellationToken token = default)
        {
            TraceManager.Instance.WriteInfo(name, TracingLevel.DEVELOP, nameof(PrintEnginesPool), nameof(WaitNext), $"{{");
            try
            {
                PrintEngineItem item = null;
                DateTime start = DateTime.Now;


                token.ThrowIfCancellationRequested();
                // A false result covers both "nothing free and Limit reached" and "the item's
                // engine is already disposed"; either way the loop waits and tries again.
                while (!TryGetNext(name, out item))
                {
                    if (timeout.HasValue)
                    {
                        // The timeout is checked only after a failed attempt, so the actual wait
                        // can exceed it by up to one DefaultWaitInterval plus the time of one
                        // attempt.
                        TimeSpan ts = DateTime.Now - start;
                        if (ts.TotalMilliseconds > timeout.Value)
                        {
                            return null;
                        }
                    }

                    token.ThrowIfCancellationRequested();

                    Thread.Sleep(DefaultWaitInterval);

                    token.ThrowIfCancellationRequested();
                }

                return item;
            }
            finally
            {
                TraceManager.Instance.WriteInfo(name, TracingLevel.DEVELOP, nameof(PrintEnginesPool), nameof(WaitNext));
            }
        }

        /// <summary>
        /// Asks every item to clear its printer cache; the engine argument is not used. Frozen
        /// items queue the request until they are unfrozen.
        /// </summary>
        public void SynchronizePrinters(PrintEngine engine)
        {
            lock (_syncRoot)
            {
                // The loop runs over a copy, so it is unaffected if a command leads to Remove on
                // this thread; the re-entrant lock would allow that.
                InternalPoolItem[] items = _items.ToArray();
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].SynchronizePrinterCache(engine);
                }
            }
        }

        /// <summary>
        /// Pushes the given path options to every item's engine, at once or on Unfreeze for items
        /// that are lent out.
        /// </summary>
        public void SynchronizeSettings(OptionsModel options)
        {
            lock (_syncRoot)
            {
                if (_items.Count == 0)
                {
                    return;
                }

                InternalPoolItem[] items = _items.ToArray();
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].SynchronizeSettings(options);
                }
            }
        }

        /// <summary>
        /// Asks every item to dispose its engine. Idle engines are disposed now; engines that are
        /// lent out are disposed when their user unfreezes them.
        /// </summary>
        public void ForceEnginesStop()
        {
            lock (_syncRoot)
            {
                InternalPoolItem[] items = _items.ToArray();
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].DisposeEngine();
                }
            }
        }

        /// <summary>
        /// Reserving a slot and building the engine are split: _count is raised under the lock, but
        /// the engine is created outside it, so other callers are not blocked while an engine
        /// starts. Example with Limit 2 and _count 1: caller A raises _count to 2 and builds;
        /// caller B then sees 2, not below 2, gets nothing and WaitNext sleeps.
        /// </summary>
        private bool TryGetNext(string name, out PrintEngineItem item)
        {
            item = null;

            InternalPoolItem result = null;
            bool create = false;
            lock (_syncRoot)
            {
                // Taking the item off the idle list under the lock ensures two callers never
                // receive the same item.
                result = _idleItems.LastOrDefault();
                if (result != null)
                {
                    TraceManager.Instance.WriteInfo(name, TracingLevel.DEVELOP, nameof(PrintEnginesPool), "- Get Internal Item from Pool with engine Pid:{0}", result.Engine.Pid);
                    _idleItems.Remove(result);
                }
                else if (_count < Limit)
                {
                    TraceManager.Instance.WriteInfo(name, TracingLevel.DEVELOP, nameof(PrintEnginesPool), "- Create a new item because Limit is not exceeded");
                    _count += 1;
                    create = true;
                }
            }

            // A new item goes into _items only, not _idleItems, because it is handed straight to
            // this caller.
            if (create)
            {
                // Create New Internal Engine and Internal Engine

                PrintEngine engine = null;
                try
                {
                    // Only LPPA engines are built with the application type argument; every other
                    // type is built as a QuaneTra engine.
                    if (Type == EngineType.LPPA)
                    {
                        engine = _enginesHost.CreateLppa(_attempts, ApplicationType.ENTERPRISE_CS_PRO_LV);
                    }
                    else
                    {
                        engine = _enginesHost.CreateQuaneTra(_attempts);
                    }

                    result = new InternalPoolItem(this, engine, _closeLabelInterval, _disposeEngineInterval);
                    lock (_syncRoot)
                    {
                        _items.Add(result);
                    }
                }
                catch
                {
                    lock (_syncRoot)
                    {
                        _count -= 1;
                    }
                    throw;
                }
            }

            if (result != null)
            {
                item = new PrintEngineItem(Type, result);
            }

            // An idle item whose engine was disposed has already been taken off the idle list; the
            // false result makes WaitNext try again.
            return (item != null) && (!item.Engine.IsDisposed);
        }

        /// <summary>
        /// Returns an item to the idle list unless its engine is disposed. The while loop returns
        /// at once, so it acts as an if.
        /// </summary>
        private void Release(InternalPoolItem item)
        {
            while (item.Engine.IsDisposed)
            {
                return;
            }

            lock (_syncRoot)
            {
                _idleItems.Add(item);
            }
        }

        /// <summary>
        /// Removes the item from the pool and frees its slot in _count, so a later TryGetNext may
        /// create a replacement.
        /// </summary>
        private void Remove(InternalPoolItem item)
        {
            lock (_syncRoot)
            {
                _count -= 1;
                _idleItems.Remove(item);
                _items.Remove(item);
            }
        }

        public partial class InternalPoolItem : IFreezable, IFreezeIndication
        {
            private Timer _closeLabelTimer, _disposeEngineTimer;

            private object _lock;

            /// <summary>
            /// Commands queued while the item is frozen. Being a set, equal delegates are held
            /// once; repeated ClearPrintersCache requests, bound to the same item, collapse to one
            /// entry.
            /// </summary>
            private HashSet<Action> _delayedCommands;

            private PrintEnginesPool _owner;
            private PrintEngine _engine;
            private DateTime _creationTime;
            private DateTime _lastUsedTime;
            private bool _isFrozen;

            public PrintEnginesPool Owner
            {
                get { return _owner; }
                private set { _owner = value; }
            }

            public PrintEngine Engine
            {
                get { return _engine; }
                private set { _engine = value; }
            }

            public DateTime CreationTime
            {
                get { return _creationTime; }
                private set { _creationTime = value; }
            }

            public DateTime LastUsedTime
            {
                get { return _lastUsedTime; }
                private set { _lastUsedTime = value; }
            }

            public bool IsFrozen
            {
                get { return _isFrozen; }
                private set { _isFrozen = value; }
            }

            /// <summary>
            /// Marks the item as in use and stops the close-label timer, so an open document is not
            /// closed during use. The dispose timer is left running; its command is then queued by
            /// Execute.
            /// </summary>
            public void Freeze()
            {
                lock (_lock)
                {
                    IsFrozen = true;
                    TraceManager.Instance.WriteInfo("DoPrint", TracingLevel.DEVELOP, nameof(InternalPoolItem), "Engine Pid:{0} is frozen", Engine.Pid);

                    Timer timer = _closeLabelTimer;
                    if (timer == null)
                    {
                        return;
                    }
                    timer.Stop();
                }
            }

            /// <summary>
            /// The pool lock is taken before the item lock, the same order as in
            /// OnDisposeEngineTimerElapsed and the pool's synchronize methods, so these paths
            /// cannot wait on each other in reverse.
            /// </summary>
            public void Unfreeze()
            {
                lock (Owner._syncRoot)
                lock (_lock)
                {
                    LastUsedTime = DateTime.Now;
                    TraceManager.Instance.WriteInfo("DoPrint", TracingLevel.DEVELOP, nameof(InternalPoolItem), "Unfreeze Engine Pid:{0}", Engine.Pid);
                    if (_delayedCommands.Count > 0)
                    {
                        TraceManager.Instance.WriteInfo("DoPrint", TracingLevel.DEVELOP, nameof(InternalPoolItem), "Execute Delayed Commands Engine Pid:{0} and flush them", Engine.Pid);
                        foreach (Action action in _delayedCommands)
                        {
                            // Once a queued command has disposed the engine, the remaining
                            // commands are skipped; they are still cleared below.
                            if (Engine.IsDisposed)
                            {
                                break;
                            }
                            action();
                        }
                    }
                    TraceManager.Instance.WriteInfo("DoPrint", TracingLevel.DEVELOP, nameof(InternalPoolItem), "Delayed Commands Engine Pid:{0} flushed", Engine.Pid);
                    _delayedCommands.Clear();

                    Timer timer = _closeLabelTimer;
                    if (timer == null)
                    {
                        // no timer
                    }
                    else
                    {
                        // The close-label countdown restarts from release, so an idle engine's
                        // document is closed only after a full interval without use.
                        timer.Start();
                    }

                    IsFrozen = false;
                }

                // Called after both locks are released. Release takes _syncRoot again and skips
                // disposed engines.
                Owner.Release(this);
            }

            public void SynchronizePrinterCache(PrintEngine from)
            {
                TraceManager.Instance.WriteInfo(nameof(SynchronizePrinterCache), TracingLevel.DEVELOP, nameof(InternalPoolItem), "Synchronize Printers Cache Pid:{0} {1}", Engine.Pid, "{");

                Execute(ClearPrintersCache, nameof(SynchronizePrinterCache));
            }

            public void SynchronizeSettings(OptionsModel from)
            {
                TraceManager.Instance.WriteInfo(nameof(Unfreeze), TracingLevel.DEVELOP, nameof(InternalPoolItem), "- Synchronize Settings Pid:{0} {1}", Engine.Pid, "{");
                Execute(() => UpdateOptions(from), nameof(Unfreeze));
            }

            /// <summary>
            /// Stops the dispose timer first, so it cannot fire a second disposal, then disposes
            /// now or, if frozen, on Unfreeze.
            /// </summary>
            public void DisposeEngine()
            {
                TraceManager.Instance.WriteInfo(nameof(SynchronizePrinterCache), TracingLevel.DEVELOP, nameof(InternalPoolItem), "Abort Synchronize Printers Cache Pid:{0} because engine is busy {1}", Engine.Pid, "{");

                lock (_lock)
                {
                    Timer timer = _disposeEngineTimer;
                    if (timer == null)
                    {
                        // no timer
                    }
                    else
                    {
                        timer.Stop();
                    }
                    Execute(DoDisposeEngine, nameof(DisposeEngine));
                }
            }

            /// <summary>
            /// The timer is stopped while the handler runs and restarted in finally. The early
            /// return sits before the try, so a frozen item or disposed engine leaves the timer
            /// stopped; Unfreeze restarts it.
            /// </summary>
            private void OnCloseLabelTimerElapsed(Object sender, System.Timers.ElapsedEventArgs e)
            {
                lock (_lock)
                {
                    _closeLabelTimer.Stop();

                    if (IsFrozen || Engine.IsDisposed)
                    {
                        return;
                    }
                    try
                    {
                        // A document is closed and cleared only when present and valid. Errors
                        // from Close are logged and do not stop the timer restart.
                        if (Engine.Doc != null)
                        {
                            if (Engine.Doc.IsValid)
                            {
                                TraceManager.Instance.WriteInfo(nameof(OnCloseLabelTimerElapsed), TracingLevel.DEVELOP, nameof(DocumentContext), "Clean Document Pid:{0}", Engine.Pid);

                                Engine.Doc.Close(false);

                                Engine.Doc = null;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        TraceManager.Instance.WriteError(nameof(OnCloseLabelTimerElapsed), TracingLevel.ERROR, nameof(DocumentContext), nameof(OnCloseLabelTimerElapsed), "- ERROR {");
                        TraceManager.Instance.WriteError(nameof(OnCloseLabelTimerElapsed), TracingLevel.DEBUG, nameof(DocumentContext), ex.BuildExceptionMessage());
                    }
                    finally
                    {
                        _closeLabelTimer.Start();
                    }
                }
            }

            /// <summary>
            /// Disposes an idle engine when its interval elapses. Execute queues the disposal
            /// instead if the item was frozen meanwhile, and the timer is not restarted either way.
            /// </summary>
            private void OnDisposeEngineTimerElapsed(Object sender, System.Timers.ElapsedEventArgs e)
            {
                lock (Owner._syncRoot)
                lock (_lock)
                {
                    _disposeEngineTimer.Stop();

                    if (Engine.IsDisposed)
                    {
                        return;
                    }

                    Execute(DoDisposeEngine, nameof(OnDisposeEngineTimerElapsed));
                }
            }

            /// <summary>
            /// Stops and disposes both timers, then removes the item from the pool. Errors are
            /// written to the diagnostics trace, and the finally block nulls the fields, so the
            /// null checks elsewhere see no timer afterwards.
            /// </summary>
            private void OnEngineDisposed(Object sender, EventArgs e)
            {
                try
                {
                    Timer timer = _closeLabelTimer;
                    if (timer == null)
                    {
                    }
                    else
                    {
                        timer.Stop();
                    }
                    Timer timer2 = _closeLabelTimer;
                    if (timer2 == null)
                    {
                    }
                    else
                    {
                        timer2.Dispose();
                    }
                    Timer timer3 = _disposeEngineTimer;
                    if (timer3 == null)
                    {
                    }
                    else
                    {
                        timer3.Stop();
                    }
                    Timer timer4 = _disposeEngineTimer;
                    if (timer4 == null)
                    {
                    }
                    else
                    {
                        timer4.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    System.Diagnostics.Trace.WriteLine(ex.StackTrace);
                }
                finally
                {
                    _closeLabelTimer = null;
                    _disposeEngineTimer = null;
                }

                TraceManager.Instance.WriteInfo("Dispose", TracingLevel.DEVELOP, nameof(PrintEngine), "Dispose Engine Pid:{0}", Engine.Pid);

                // Remove frees the slot even if timer cleanup threw, because the exception is
                // caught above.
                Owner.Remove(this);
            }

            /// <summary>
            /// Runs a command now under the item lock, or queues it while the item is frozen.
            /// eosProc is used only in the trace message.
            /// </summary>
            private void Execute(Action command, string eosProc)
            {
                lock (_lock)
                {
                    if (IsFrozen)
                    {
                        TraceManager.Instance.WriteInfo("DoPrint", TracingLevel.DEVELOP, nameof(InternalPoolItem), "Command Delayed Engine Pid:{0} and flair:{1}", Engine.Pid, eosProc);
                        _delayedCommands.Add(command);
                    }
                    else
                    {
                        TraceManager.Instance.WriteInfo("DoPrint", TracingLevel.DEVELOP, nameof(InternalPoolItem), "Execute Command Engine Pid:{0} and flair:{1}", Engine.Pid, eosProc);
                        command();
                    }
                }
            }

            /// <summary>
            /// Errors are logged and swallowed, so one engine's failure does not stop the pool's
            /// loop over the other items.
            /// </summary>
            private void ClearPrintersCache()
            {
                try
                {
                    using (var ps = Engine.PrinterSystem())
                    {
                        ps.ClearPrintersCache();
                    }
                }
                catch (Exception ex)
                {
                    TraceManager.Instance.WriteError(nameof(ClearPrintersCache), TracingLevel.ERROR, nameof(InternalPoolItem), nameof(ClearPrintersCache), $"- ERROR {{");
                    TraceManager.Instance.WriteError(nameof(ClearPrintersCache), TracingLevel.DEBUG, nameof(InternalPoolItem), ex.BuildExceptionMessage());
                }
            }

            /// <summary>
            /// Copies five default path settings onto this engine's options. A failure partway
            /// leaves the earlier assignments in place and is only logged.
            /// </summary>
            private void UpdateOptions(OptionsModel from)
            {
                try
                {
                    Engine.Options.DefaultDocumentPath = from.DefaultDocumentPath;
                    Engine.Options.DefaultSpecificFormulasPath = from.DefaultSpecificFormulasPath;
                    Engine.Options.DefaultUserSettingsPath = from.DefaultUserSettingsPath;
                    Engine.Options.DefaultImagePath = from.DefaultImagePath;
                    Engine.Options.DefaultSharedVarPath = from.DefaultSharedVarPath;
                }
                catch (Exception ex)
                {
                    TraceManager.Instance.WriteError(nameof(UpdateOptions), TracingLevel.ERROR, nameof(DocumentContext), nameof(UpdateOptions), $"Unable to update document option: {{");
                    TraceManager.Instance.WriteError(nameof(UpdateOptions), TracingLevel.DEBUG, nameof(DocumentContext), ex.BuildExceptionMessage());
                }
            }

            /// <summary>
            /// Exceptions from Dispose are logged rather than thrown, so callers such as
            /// ForceEnginesStop can go on to the next item.
            /// </summary>
            private void DoDisposeEngine()
            {
                try
                {
                    Engine.Dispose();
                }
                catch (Exception ex)
                {
                    TraceManager.Instance.WriteError(nameof(DoDisposeEngine), TracingLevel.ERROR, nameof(InternalPoolItem), nameof(DoDisposeEngine), $"- ERROR {{");
                    TraceManager.Instance.WriteError(nameof(DoDisposeEngine), TracingLevel.DEBUG, nameof(InternalPoolItem), ex.BuildExceptionMessage());
                }
            }
        }
    }
}
