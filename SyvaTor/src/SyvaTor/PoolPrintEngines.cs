/*
 * Keeps a pool of print engines in two forms: a list handed out by slot number and a dictionary of
 * engines held under a string key. PrintEgnineQueueTask runs Get on one of three shared queues.
 * Get returns a free slot, creates an engine up to Plugin.MaxEngines, waits on _freeEvent, or
 * returns -1 while a higher priority request is still pending. Each slot taken must go back
 * through Free, which clears InUse, may reload an engine its reboot timer has marked, and wakes
 * waiting Get calls. A timer closes labels left open on idle engines. All pool state is guarded by
 * _syncObject, and the static IsOneOfEngineRebooting flag stops a reload from starting while
 * another is flagged as running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PluginInterface;
using SyvaTor.QuaneTra;

namespace SyvaTor
{
    /// <summary>
    /// Slot-based callers use an index from Get and must return it through Free. Keyed callers use
    /// Get(String) and Free(String). Both routes share one lock, the close-label timer and the
    /// reboot rules of PrintEngineItem.
    /// </summary>
    public class PoolPrintEngines
    {
        /// <summary>
        /// The index Get returns is a position in this list. Entries are replaced in place by
        /// Recovery, RestartAllEngines and FirstQuaneTra and only removed by QuitAll, so an index
        /// that was handed out keeps pointing at the same slot until then.
        /// </summary>
        readonly List<PrintEngineItem> _listEngines = new List<PrintEngineItem>();
        /// <summary>
        /// Engines are created on demand by Get(String) the first time a key is seen and stay in
        /// the dictionary until QuitAll clears it.
        /// </summary>
        readonly Dictionary<string, PrintEngineItem> _listOwnEngines = new Dictionary<string, PrintEngineItem>();        
        /// <summary>
        /// Guards both collections and the Priority*Task properties. Every public member takes it
        /// except the string indexer, SetFreeEvent and the timer watcher check.
        /// </summary>
        readonly object _syncObject = new object();        
        /// <summary>
        /// Manual-reset event that starts unsignaled. Free(Int32) and SetFreeEvent set it, and Get
        /// resets it after waking, so a single Set releases every Get that is currently waiting.
        /// </summary>
        readonly ManualResetEvent _freeEvent = new ManualResetEvent(false);
        /// <summary>
        /// Created once by SetupCloseLabelTimer when the first engine appears, and disposed and set
        /// back to null by QuitAll.
        /// </summary>
        Timer _closeLabelTimer;
        readonly string _app = "LabelPrintManager";

        public PoolPrintEngines()
        {
        }

        /// <summary>
        /// These fields are static, so every instance shares one scheduler and its three queues.
        /// Each queue is wrapped in a TaskFactory&lt;Int32&gt; so that the queued Get calls return
        /// slot numbers.
        /// </summary>
        private static QueuedTaskScheduler qts = new QueuedTaskScheduler(TaskScheduler.Default, 1);
        protected static TaskScheduler PriorityHigh = qts.ActivateNewQueue(0);
        protected static TaskScheduler PriorityMed = qts.ActivateNewQueue(1);
        protected static TaskScheduler PriorityLow = qts.ActivateNewQueue(2);
        protected static TaskFactory<Int32> PrintersPoolP1TaskFactory = new TaskFactory<Int32>(PriorityHigh);
        protected static TaskFactory<Int32> PrintersPoolP2TaskFactory = new TaskFactory<Int32>(PriorityMed);
        protected static TaskFactory<Int32> PrintersPoolP3TaskFactory = new TaskFactory<Int32>(PriorityLow);
        
        /// <summary>
        /// Only the most recent task for each priority is kept, because each call overwrites it.
        /// IsAcessGranted reads these under the lock to decide whether a lower priority may take an
        /// engine.
        /// </summary>
        private Task<Int32> Priority1Task { get; set; }
        private Task<Int32> Priority2Task { get; set; }        
        private Task<Int32> Priority3Task { get; set; }

        public KernelModel.PluginInterface.IKernel Kernel { get; set; }

        public const Int16 ADDON_SPECIFIC_DRIVER_PACK = 32;
        /// <summary>
        /// Bit test on the add-on mask. With SentinelAddOn 97 (64+32+1) the result is true. With 65
        /// (64+1) the result is false. The result is also false when Kernel is null. The value is
        /// passed to every new engine.
        /// </summary>
        private bool IsSDPAvailable
        {
            get { return (Kernel != null && (Kernel.LicenseService.SentinelAddOn & ADDON_SPECIFIC_DRIVER_PACK) == ADDON_SPECIFIC_DRIVER_PACK); }
        }

        /// <summary>
        /// Priorities 1 and 3 use their own factories. Every other value, including 2, goes to the
        /// medium queue, and only values other than 2 are traced as errors. The lambda passes the
        /// original number to Get, so a priority of 5 is also treated as 2 there. The token given
        /// to StartNew keeps a task that is cancelled before it starts from running Get at all.
        /// </summary>
        public Task<Int32> PrintEgnineQueueTask(String sentinelName, Int32 priority, CancellationToken token)
        {   lock (_syncObject)
            {
                switch(priority)
                {
                    case 1 : return Priority1Task = PrintersPoolP1TaskFactory.StartNew(() => { return Get(token, priority); }, token);
                    case 3 : return Priority3Task = PrintersPoolP3TaskFactory.StartNew(() => { return Get(token, priority); }, token);
                    default:
                        if( (TraceManager.Instance.TracingLevel > 0) && (priority != 2) )
                        {
                            TraceManager.Instance.WriteError(_app, TracingLevel.Level1, "Quanerel process", "PrintEgnineQueueTask received unexpected priority: {0}. Processing priority as 2, ThreadId {1}", priority, Thread.CurrentThread.ManagedThreadId);
                        }
                        return Priority2Task = PrintersPoolP2TaskFactory.StartNew(() => { return Get(token, priority); }, token);
                }                
            }            
        }

        /// <summary>
        /// IsClosingLabel stays true while CloseLabelEvent is scanning under the lock.
        /// ClosingLabelStateCount counts the watcher ticks that find it still true.
        /// </summary>
        bool IsClosingLabel { get; set; }
        Int32 ClosingLabelStateCount { get; set; }
        /// <summary>
        /// Timer callback that visits idle slot engines first, then idle keyed engines. A label is
        /// closed when the document is valid, is not Plugin.BlankDoc (compared ignoring case), has
        /// a print time, and has been idle for at least Plugin.CloseLabelsOnTimer seconds. With a
        /// setting of 60, a label last printed 75 s ago is closed, while one printed 40 s ago stays
        /// open until a later tick.
        /// </summary>
        private void CloseLabelEvent(object obj)
        {
            lock (_syncObject)
            {
                // Set before the scan so that CheckLabelCloseState can tell a pass that never
                // finishes from one that is idle.
                IsClosingLabel = true;
                                                                                                          
                for (int i = 0; i < _listEngines.Count; i++)
                {                    
                    if (!_listEngines[i].InUse)
                    {
                        // Engines in use are skipped so that a label is never closed while a job
                        // is printing on it.
                        Document doc = _listEngines[i].Engine.Doc;
                        if (doc != null && doc.IsValid && (String.Compare(doc.Name, Plugin.BlankDoc, StringComparison.InvariantCultureIgnoreCase) != 0))
                        {
                            
                            if (TraceManager.Instance.TracingLevel > 0)
                            {
                                TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: Checking opened labels : PID {0}", _listEngines[i].Engine.Pid);
                            }

                            // DateTime.MinValue means nothing has been printed yet, and such a
                            // document is left open however long it has been loaded.
                            if (_listEngines[i].Engine.LastPrintTime != DateTime.MinValue)
                            {
                                if ((DateTime.Now - _listEngines[i].Engine.LastPrintTime).TotalSeconds >= Plugin.CloseLabelsOnTimer)
                                {
                                    // Any exception from closing is swallowed so one engine cannot
                                    // stop the rest of the pass. Doc is set to null only when
                                    // CloseLabel returns normally.
                                    try
                                    {
                                        if (TraceManager.Instance.TracingLevel > 0)
                                        {
                                            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: Checking opened labels: Closing label: {1} by timer, Engine PID {0} ", _listEngines[i].Engine.Pid, _listEngines[i].Engine.Doc.FullName);
                                        }

                                        _listEngines[i].Engine.CloseLabel();
                                        _listEngines[i].Engine.Doc = null;
                                    }
                                    catch (Exception)
                                    {   ;   }
                                }
                            }                                                        
                        }
                    }                    
                }

                //separate engines watching
                foreach (KeyValuePair<string, PrintEngineItem> entry in _listOwnEngines)
                {
                    if (!entry.Value.InUse)
                    {
                        Document doc = entry.Value.Engine.Doc;
                        if (doc != null && doc.IsValid && (String.Compare(doc.Name, Plugin.BlankDoc, StringComparison.InvariantCultureIgnoreCase) != 0))
                        {

                            if (TraceManager.Instance.TracingLevel > 0)
                            {
                                TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: Checking opened labels : PID {0}", entry.Value.Engine.Pid);
                            }

                            if (entry.Value.Engine.LastPrintTime != DateTime.MinValue)
                            {
                                if ((DateTime.Now - entry.Value.Engine.LastPrintTime).TotalSeconds >= Plugin.CloseLabelsOnTimer)
                                {
                                    try
                                    {
                                        if (TraceManager.Instance.TracingLevel > 0)
                                        {
                                            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: Checking opened labels: Closing label: {1} by timer, Engine PID {0} ", entry.Value.Engine.Pid, entry.Value.Engine.Doc.FullName);
                                        }

                                        entry.Value.Engine.CloseLabel();
                                        entry.Value.Engine.Doc = null;
                                    }
                                    catch (Exception)
                                    {   ;   }
                                }
                            }
                        }
                    }
                }
                                
                // Reset only after both loops end. If the pass blocks before reaching this point,
                // the flag stays true and the watcher ticks keep counting.
                ClosingLabelStateCount = 0;
                IsClosingLabel = false;
            }
        }                

        /// <summary>
        /// Does work only the first time and only when CloseLabelsOnTimer is positive. The seconds
        /// are turned into milliseconds for both the first delay and the period, so 30 becomes
        /// 30000. The watcher handler is subscribed together with the timer.
        /// </summary>
        private void SetupCloseLabelTimer()
        {
            if (_closeLabelTimer == null && Plugin.CloseLabelsOnTimer > 0)
            {   
                _closeLabelTimer = new Timer(CloseLabelEvent, null, Plugin.CloseLabelsOnTimer * 1000, Plugin.CloseLabelsOnTimer * 1000);
                Plugin.PrintEngineWatcher.CustomElapsed += PrintEngineWatcher_CustomElapsed;
            }
        }
        
        /// <summary>
        /// Each watcher tick starts a task for the check and adds it to the watcher's
        /// InputPluginsTasks collection.
        /// </summary>
        void PrintEngineWatcher_CustomElapsed(object sender, EventArgs e)
        {
            Task t = new Task(CheckLabelCloseState);
            t.Start();
            Plugin.PrintEngineWatcher.InputPluginsTasks.Add(t);
        }

        /// <summary>
        /// Counts consecutive ticks while a close pass is running. Once the count exceeds
        /// Plugin.OperationTimeout, the state is reset and every idle slot engine is force-shut.
        /// With OperationTimeout 3, the fourth tick in a row does this. Keyed engines are not
        /// touched. The method does not take _syncObject, which the pass being watched is holding.
        /// </summary>
        void CheckLabelCloseState()
        {
            if (IsClosingLabel)
            {
                ClosingLabelStateCount++;

                if (ClosingLabelStateCount > Plugin.OperationTimeout)
                {
                    ClosingLabelStateCount = 0;
                    IsClosingLabel = false;

                    for (int i = 0; i < _listEngines.Count; i++)
                    {
                        if (!_listEngines[i].InUse)
                        {
                            _listEngines[i].Engine.ForceShutdown();                            
                        }
                    }                    
                }
            }
            else
            {
                // Any tick with no pass running restarts the count, so only ticks in a row lead to
                // a shutdown.
                ClosingLabelStateCount = 0;                
            }
        }
        
        /// <summary>
        /// Returns the engine in a slot without checking or changing InUse. An index outside the
        /// list, including -1 from Get, throws from the List indexer.
        /// </summary>
        public QuaneTraEngineManager this[Int32 id]
        {
            get
            {
                lock (_syncObject)
                {
                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: Engine PID {0} captured", _listEngines[id].Engine.Pid);
                    }
                    return _listEngines[id].Engine;
                }
            }
        }

        /// <summary>
        /// Reads the dictionary without the lock. A key never passed to Get(String) throws
        /// KeyNotFoundException.
        /// </summary>
        public QuaneTraEngineManager this[String id]
        {
            get
            {
                if (TraceManager.Instance.TracingLevel > 0)
                {
                    TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: Engine PID {0} Owner {1}", _listOwnEngines[id].Engine.Pid, id);
                }
                return _listOwnEngines[id].Engine;
            }
        }

        /// <summary>
        /// Priority 1 is always granted. Priority 2, and any unknown value, is granted only when
        /// the last priority-1 task is missing or finished. Priority 3 also needs the last
        /// priority-2 task finished. IsCompleted is true for faulted and cancelled tasks as well,
        /// so a failed higher-priority task does not block lower ones.
        /// </summary>
        Boolean IsAcessGranted(Int32 priority)
        {
            switch(priority)
            {
                case 1 : 
                    return true;

                case 3 :
                    return     (Priority1Task == null || Priority1Task.IsCanceled || Priority1Task.IsCompleted) 
                            && (Priority2Task == null || Priority2Task.IsCanceled || Priority2Task.IsCompleted);
                default:
                    if ((TraceManager.Instance.TracingLevel > 0) && (priority != 2))
                    {
                        TraceManager.Instance.WriteError(_app, TracingLevel.Level1, "Quanerel process", "IsAcessGranted received unexpected priority: {0},  ThreadId {1}. Processing priority as 2", priority, Thread.CurrentThread.ManagedThreadId);
                    }
                    return Priority1Task == null || Priority1Task.IsCanceled || Priority1Task.IsCompleted;
            }            
        }    

        /// <summary>
        /// Returns a slot whose InUse flag this call set, or -1 when access is denied. Under the
        /// lock it checks for cancellation and access, then takes the first idle slot that is not
        /// rebooting, and otherwise adds an engine. When none of these succeed, it leaves the lock
        /// and waits for _freeEvent.
        /// </summary>
        public Int32 Get(CancellationToken token, Int32 priority)
        {
            while( true )
            {
                lock( _syncObject )
                {                    
                    if (token.IsCancellationRequested)
                    {
                        if (TraceManager.Instance.TracingLevel > 0)
                        {
                            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "Get: begin Stop");
                        }

                        // Throwing with the task's own token makes the queued task end as Canceled
                        // rather than Faulted.
                        token.ThrowIfCancellationRequested();
                    }                    
                                                                
                    // A lower-priority request gives up instead of waiting while a higher one is
                    // pending. -1 is not a valid slot, so the result has to be checked before it
                    // is used as an index. Free ignores -1 through its range check.
                    if(!IsAcessGranted(priority))
                    {
                        return -1;
                    }
                    
                    for( int i = 0; i < _listEngines.Count; i++ )
                    {
                        // A slot that is rebooting is skipped even when it is idle, because its
                        // Engine is still being replaced on another thread.
                        if( !_listEngines[i].InUse && !_listEngines[i].IsRebooting)
                        {                            
                            _listEngines[i].InUse = true;
                            return i;
                        }
                    }

                    // Reached only when every slot is busy or rebooting. With two busy slots and
                    // MaxEngines 4, a third engine is added and index 2 is returned. New items
                    // start with InUse true, so the slot is already claimed.
                    if(_listEngines.Count < Plugin.MaxEngines)
                    {
                        // Only the first engine is created with false as the first constructor
                        // flag; every later engine uses true. FirstQuaneTra and Recovery keep
                        // that distinction for slot 0 and for other slots respectively.
                        if (_listEngines.Count == 0)
                        {
                            _listEngines.Add( new PrintEngineItem(new QuaneTraEngineManager(false, Plugin.UseLppa, IsSDPAvailable), true ));
                        }
                        else
                        {
                            _listEngines.Add(new PrintEngineItem(new QuaneTraEngineManager(true, Plugin.UseLppa, IsSDPAvailable), true));
                        }
                        SetupCloseLabelTimer(); 
                        return _listEngines.Count - 1;
                    }
                }

                // Waits outside the lock so that Free can take it and signal. After waking,
                // cancellation and access are checked again. Then the method pauses, resets the
                // event and scans again. Because the event is manual-reset, every waiting Get
                // wakes on one Set. Only one of them can claim a freed slot, and the others add an
                // engine, find another slot, or wait again.
                _freeEvent.WaitOne();                
                if(token.IsCancellationRequested)
                {
                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "Get: begin Stop");
                    }

                    token.ThrowIfCancellationRequested();
                }
                if (!IsAcessGranted(priority))
                {
                    return -1;
                }
                Thread.Sleep(50);
                _freeEvent.Reset();
            }

        }

        /// <summary>
        /// Creates the keyed engine on first use (with LPPA off and InUse true), or marks an
        /// existing entry in use whatever its previous state. It then returns the engine once the
        /// entry is not rebooting, polling every 50 ms while it is.
        /// </summary>
        public QuaneTraEngineManager Get(String id)
        {
            lock (_syncObject)
            {
                while (true)
                {
                    if (!_listOwnEngines.ContainsKey(id))
                    {
                        _listOwnEngines.Add(id, new PrintEngineItem(new QuaneTraEngineManager(true, false, IsSDPAvailable), true));
                    }
                    else
                    {
                        _listOwnEngines[id].InUse = true;
                    }

                    if (!_listOwnEngines[id].IsRebooting)
                    {
                        return _listOwnEngines[id].Engine;
                    }
                    else
                    {
                        Thread.Sleep(50);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the slot-0 engine and creates it when the pool is empty. If no process with that
        /// engine's Pid exists, GetProcessById throws and the slot is rebuilt with the old LPPA
        /// setting. Items created here start with InUse false, unlike those from Get.
        /// </summary>
        public QuaneTraEngineManager FirstQuaneTra()
        {
            lock (_syncObject)
            {
                if (_listEngines.Count > 0)
                {
                    try
                    {
                        System.Diagnostics.Process.GetProcessById(_listEngines[0].Engine.Pid);
                    }
                    catch (Exception)
                    {
                        _listEngines[0] = new PrintEngineItem(new QuaneTraEngineManager(false, _listEngines[0].Engine.IsLppa, IsSDPAvailable), false);
                        SetupCloseLabelTimer();
                    }

                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: FirstQuaneTra Engine PID {0}, count > 0", _listEngines[0].Engine.Pid);
                    }

                    return _listEngines[0].Engine;                    
                }                
                 
                _listEngines.Add(new PrintEngineItem(new QuaneTraEngineManager(false, Plugin.UseLppa, IsSDPAvailable), false));
                if (TraceManager.Instance.TracingLevel > 0)
                {
                    TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: FirstQuaneTra Engine PID {0} created", _listEngines[0].Engine.Pid);
                }
                SetupCloseLabelTimer();
                
                return _listEngines[0].Engine;                
            }
        }

        /// <summary>
        /// Ids outside the list, including -1, are ignored, and the event is not signaled for them.
        /// Otherwise InUse is cleared, a pending reboot may start, and waiting Get calls are woken.
        /// </summary>
        public void Free(Int32 id)
        {
            lock(_syncObject)
            {
                if (id >= 0 && id < _listEngines.Count)
                {
                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: Engine PID {0} is free", _listEngines[id].Engine.Pid);
                    }
            
                    _listEngines[id].InUse = false;                    

                    // If another reload is flagged as running, the mark is kept and the reload
                    // waits for a later Free of this slot.
                    if(_listEngines[id].IsRebootRequired && !IsOneOfEngineRebooting)
                    {
                        if (TraceManager.Instance.TracingLevel > 0)
                        {
                            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: Reboot PID {0}", _listEngines[id].Engine.Pid);
                        }

                        _listEngines[id].ReloadEngine();                        
                    }

                    _freeEvent.Set();
                }                
            }            
        }

        /// <summary>
        /// Does not signal _freeEvent, because the keyed Get never waits on it.
        /// </summary>
        public void Free(String id)
        {
            lock (_syncObject)
            {
                if (_listOwnEngines.ContainsKey(id))
                {                    
                    _listOwnEngines[id].InUse = false;                                      
                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: Engine PID {0} is free", _listOwnEngines[id].Engine.Pid);
                    }

                    if(_listOwnEngines[id].IsRebootRequired && !IsOneOfEngineRebooting)
                    {
                        if (TraceManager.Instance.TracingLevel > 0)
                        {
                            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: Reboot PID {0}", _listOwnEngines[id].Engine.Pid);
                        }

                        _listOwnEngines[id].ReloadEngine();
                    }                    
                }
            }
        }

        /// <summary>
        /// Wakes waiting Get calls without freeing a slot. Each one then checks its token and
        /// throws if cancelled, and otherwise rescans.
        /// </summary>
        public void SetFreeEvent()
        {
            if (TraceManager.Instance.TracingLevel > 0)
            {
                TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "PoolPrintEngine: Sending freeEvent.set to cancel process");
            }

            _freeEvent.Set();
        }
        
        /// <summary>
        /// Replaces the slot with a new engine that keeps the old LPPA setting. The new item is
        /// created with InUse true, so the slot stays claimed until Free. Out-of-range ids do
        /// nothing.
        /// </summary>
        public void Recovery(Int32 id)
        {
            lock(_syncObject)
            {
                if (id >= 0 && id < _listEngines.Count)
                {
                    bool lppa = _listEngines[id].Engine.IsLppa;

                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE:Recovery Engine PID {0} will be recovered", _listEngines[id].Engine.Pid);
                    }

                    _listEngines[id] = new PrintEngineItem(new QuaneTraEngineManager(true, lppa, IsSDPAvailable), true);

                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE:Recovery Engine updated PID {0}", _listEngines[id].Engine.Pid);
                    }
                }
            }
        }

        /// <summary>
        /// Keyed version that always creates the replacement with LPPA off, as Get(String) does.
        /// </summary>
        public void Recovery(String id)
        {
            lock (_syncObject)
            {
                if (_listOwnEngines.ContainsKey(id))
                {
                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE:Recovery Engine PID {0} will be recovered", _listOwnEngines[id].Engine.Pid);
                    }

                    _listOwnEngines[id] = new PrintEngineItem(new QuaneTraEngineManager(true, false, IsSDPAvailable), true);

                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE:Recovery Engine updated PID {0}", _listOwnEngines[id].Engine.Pid);
                    }
                }
            }
        }

        /// <summary>
        /// Only sets the flag. The reload happens at the next Free of this slot, provided no other
        /// reload is flagged then.
        /// </summary>
        public void MarkForReboot(Int32 id)
        {
            lock(_syncObject)
            {
                if (id >= 0 && id < _listEngines.Count)
                {
                    _listEngines[id].IsRebootRequired = true;

                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: MarkForReboot Engine PID {0}", _listEngines[id].Engine.Pid);
                    }
                }
            }
        }
        
        /// <summary>
        /// Quits every engine in both collections and empties them, so any slot index handed out
        /// earlier becomes out of range. The timer is stopped and disposed after the lock is
        /// released, and setting it to null lets a later engine creation set it up again.
        /// </summary>
        internal void QuitAll()
        {
            lock (_syncObject)
            {
                foreach (PrintEngineItem printEngine in _listEngines)
                {
                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: Quit PID {0} will", printEngine.Engine.Pid);
                    }
                    
                    printEngine.Engine.Quit();
                }
                _listEngines.Clear();

                foreach (KeyValuePair<string, PrintEngineItem> entry in _listOwnEngines)
                {
                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: Quit PID {0} will be stopped", entry.Value.Engine.Pid);
                    }

                    entry.Value.Engine.Quit();
                }
                _listOwnEngines.Clear();
            }
            
            if (_closeLabelTimer != null)
            {
                // Timeout values of -1 disable further callbacks before the timer is disposed.
                _closeLabelTimer.Change(-1, -1);
                _closeLabelTimer.Dispose();
                _closeLabelTimer = null;
            }            
        }
        
        /// <summary>
        /// Copies the current Plugin settings onto the options of every existing engine in both
        /// collections. This includes busy engines.
        /// </summary>
        internal void UpdateDefaultValues()
        {
            lock (_syncObject)
            {
                foreach (PrintEngineItem ei in _listEngines)
                {
                    ei.Engine.Opts.LoadPrinter = Plugin.LoadLabelPrinter;
                    ei.Engine.IsLoadPrinter = Plugin.LoadLabelPrinter;
                    ei.Engine.Opts.LoadPrinterSetup = Plugin.LoadPrinterSetup;
                    ei.Engine.Opts.DefaultDocumentPath = Plugin.PathLabel;
                    ei.Engine.Opts.DefaultImagePath = Plugin.PathPicture;
                    ei.Engine.Opts.DefaultSharedVarPath = Plugin.PathGlobalVar;
                    ei.Engine.Opts.DefaultSpecificFormulasPath = Plugin.PathDll;
                    ei.Engine.Opts.DefaultUserSettingsPath = Plugin.PathIniFiles;
                }

                foreach (KeyValuePair<string, PrintEngineItem> entry in _listOwnEngines)
                {
                    entry.Value.Engine.Opts.LoadPrinter = Plugin.LoadLabelPrinter;
                    entry.Value.Engine.IsLoadPrinter = Plugin.LoadLabelPrinter;
                    entry.Value.Engine.Opts.LoadPrinterSetup = Plugin.LoadPrinterSetup;
                    entry.Value.Engine.Opts.DefaultDocumentPath = Plugin.PathLabel;
                    entry.Value.Engine.Opts.DefaultImagePath = Plugin.PathPicture;
                    entry.Value.Engine.Opts.DefaultSharedVarPath = Plugin.PathGlobalVar;
                    entry.Value.Engine.Opts.DefaultSpecificFormulasPath = Plugin.PathDll;
                    entry.Value.Engine.Opts.DefaultUserSettingsPath = Plugin.PathIniFiles;
                }
            }
        }

        /// <summary>
        /// Restarts every engine between two trace lines that are written whatever the tracing
        /// level.
        /// </summary>
        internal void UpdatePrinterSettings(String docName, String printerName, List<PrinterItem> list)
        {
            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "[in]~PE: UpdatePrinter Settings");            
            RestartAllEngines();
            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "[out]");
        }

        /// <summary>
        /// Busy engines are only marked, so Free reloads them later. Idle slot engines are quit and
        /// replaced by a new item with InUse false, a fresh reboot timer and the old LPPA setting.
        /// For idle keyed engines, only the Engine inside the existing item is swapped, so that
        /// item keeps its timer and flags.
        /// </summary>
        internal void RestartAllEngines()
        {
            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "RestartAllEngines");
            lock (_syncObject)
            {
                for (Int32 id = 0; id < _listEngines.Count; id++)
                {
                    if (_listEngines[id].InUse)
                    {
                        _listEngines[id].IsRebootRequired = true;
                    } else
                    {
                        
                        if (TraceManager.Instance.TracingLevel > 0)
                        {
                            // A failure while building the trace text is ignored so that the
                            // restart still goes ahead.
                            try
                            {
                                TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "Engine <PID={0}, isLppa={1}> will be closed", _listEngines[id].Engine.Pid, _listEngines[id].Engine.IsLppa);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        bool lppa = _listEngines[id].Engine.IsLppa;
                        _listEngines[id].Engine.Quit();                        
                        _listEngines[id] = new PrintEngineItem( new QuaneTraEngineManager(true, lppa, IsSDPAvailable), false);
                        if (TraceManager.Instance.TracingLevel > 0)
                        {
                            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "Created engine PID {0}", _listEngines[id].Engine.Pid);
                        }
                    }
                }


                foreach (KeyValuePair<string, PrintEngineItem> entry in _listOwnEngines)
                {
                    if (entry.Value.InUse)
                    {
                        entry.Value.IsRebootRequired = true;
                    } 
                    else
                    {
                        if (TraceManager.Instance.TracingLevel > 0)
                        {
                            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "Engine PID={0} will be closed", entry.Value.Engine.Pid);
                        }

                        entry.Value.Engine.Quit();
                        entry.Value.Engine = new QuaneTraEngineManager(true, false, IsSDPAvailable);

                        if (TraceManager.Instance.TracingLevel > 0)
                        {
                            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "Created engine PID {0}", entry.Value.Engine.Pid);
                        }
                    }
                }
            }
        }
       
        /// <summary>
        /// Clears the printer cache of every engine, busy or idle, in both collections.
        /// </summary>
        public void ClearPrintersCacheOfPrintEngines()
        {
            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "Clearing printer's cache");
            lock (_syncObject)
            {
                for (Int32 id = 0; id < _listEngines.Count; id++)
                {
                    _listEngines[id].Engine.PrinterSystem().ClearPrintersCache();
                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "Engine PID {0} cleared the printers cache", _listEngines[id].Engine.Pid);
                    }
                }
                foreach (KeyValuePair<string, PrintEngineItem> entry in _listOwnEngines) 
                {
                    entry.Value.Engine.PrinterSystem().ClearPrintersCache();
                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "Engine PID {0} cleared the printers cache", entry.Value.Engine.Pid);
                    }
                }
            }
        }

        /// <summary>
        /// The index is not range-checked, so an invalid slot throws from the list. A busy engine
        /// is left alone.
        /// </summary>
        internal void StopEngineIfFree(Int32 engineId)
        {
            lock (_syncObject)
            {
                if (!_listEngines[engineId].InUse)
                {
                    QuaneTraEngineManager engine = _listEngines[engineId].Engine;                    
                    StopEngine(engine);
                }
            }
        }

        /// <summary>
        /// Unknown keys and busy engines are ignored.
        /// </summary>
        internal void StopEngineIfFree(String id)
        {
            lock (_syncObject)
            {
                if (_listOwnEngines.ContainsKey(id))
                {
                    if (!_listOwnEngines[id].InUse)
                    {
                        QuaneTraEngineManager engineManager = _listOwnEngines[id].Engine;
                        StopEngine(engineManager);
                    }
                }
            }
        }

        /// <summary>
        /// Raises the stop event when a valid document is open. The label is closed only when the
        /// document name starts with @:\, so a name like @:\Labels\a.lab is closed and C:\a.lab
        /// stays open. If the engine is connected to a label archive, the archive is disconnected
        /// and disposed, and the connection flag is cleared.
        /// </summary>
        private void StopEngine(QuaneTraEngineManager engine)
        {
            if (engine != null && engine.Doc != null && engine.Doc.IsValid)
            {
                engine.RaiseStopEventProcessing();
            }

            if (engine.Doc != null && engine.Doc.IsValid && engine.Doc.Name.StartsWith("@:\\"))
            {
                engine.CloseLabel();                
                engine.Doc = null;
            }

            if (engine.LasConnected)
            {
                LabelArchive laba = engine.LabelArchive();
                laba.Disconnect();
                laba.Dispose();

                engine.LasConnected = false;
            }
        }

        /// <summary>
        /// Static, so it is shared by every pool and every item. ReloadEngine sets it and
        /// PrepareFreshEngine clears it, and Free checks it before starting another reload.
        /// </summary>
        public static Boolean IsOneOfEngineRebooting { get; set; }        
    }

    /// <summary>
    /// Holds one engine together with its use and reboot state. The constructor arms a one-shot
    /// timer that marks the engine for a reload after Plugin.EngineRebootInterval seconds.
    /// </summary>
    public class PrintEngineItem
    {
        public QuaneTraEngineManager Engine { get; set; }
        public bool InUse { get; set; }
        /// <summary>
        /// One-shot timer. Firing only sets IsRebootRequired, and ReloadEngine arms it again.
        /// </summary>
        public Timer RebootTimer { get; private set; }
        public bool IsRebootRequired { get; set; }
        public bool IsRebooting { get; set; }
        private bool IsSDPAvailable { get; set; }
    
        readonly String _app = "LabelPrintManager";
        readonly object _syncPrintItemObject = new object();
        /// <summary>
        /// The old engine's LPPA setting, saved before it is quit so that PrepareFreshEngine can
        /// apply it on another thread.
        /// </summary>
        private bool _reloadLppa;

        /// <summary>
        /// Copies IsSDPAvailable from the engine so that later replacements reuse it. With
        /// EngineRebootInterval 3600, the timer fires once after 3,600,000 ms, and a period of -1
        /// means it does not repeat.
        /// </summary>
        internal PrintEngineItem(QuaneTraEngineManager engine, Boolean inUse)
        {
            Engine = engine;
            InUse = inUse;
            IsSDPAvailable = Engine.IsSDPAvailable;

            RebootTimer = new System.Threading.Timer(SetReloadEngineState, null, Plugin.EngineRebootInterval * 1000, -1);
            if (TraceManager.Instance.TracingLevel > 0)
            {
                TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE: ctor engine item with PID {0} created", engine.Pid);
            }
        }

        /// <summary>
        /// Runs on a timer thread without any lock and only raises the flag. The reload itself
        /// happens in Free.
        /// </summary>
        void SetReloadEngineState(Object obj)
        {
            if (TraceManager.Instance.TracingLevel > 0)
            {
                TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE:The print engine's live time is up with PID {0}. Begin ", Engine.Pid);
            }

            IsRebootRequired = true;            
        }

        /// <summary>
        /// Under the item lock, if no reload is flagged, this saves the LPPA setting, quits the
        /// engine, sets both rebooting flags and builds the replacement on a background task. It
        /// returns before the new engine exists, and Get skips the slot meanwhile. If another
        /// reload is flagged, nothing happens and IsRebootRequired stays true. The reboot timer is
        /// armed again in every case.
        /// </summary>
        public void ReloadEngine()
        {
            if (TraceManager.Instance.TracingLevel > 0)
            {
                TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE:ReloadEngine Engine PID {0} Begin reload", Engine.Pid);
            }

            try
            {
                lock (_syncPrintItemObject)
                {
                    if (!PoolPrintEngines.IsOneOfEngineRebooting)
                    {
                        _reloadLppa = Engine != null && Engine.IsLppa;
                        Engine?.Quit();
                        IsRebooting = true;
                        PoolPrintEngines.IsOneOfEngineRebooting = true;
                        // PrepareFreshEngine takes the same lock, so it cannot start building
                        // until this block has released it.
                        System.Threading.Tasks.Task.Factory.StartNew(() => { PrepareFreshEngine();
                        });                        
                    }
                }
            }
            catch (Exception ex)
            {
                if (TraceManager.Instance.TracingLevel > 0)
                {
                    TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE:ReloadEngine Engine PID {0} reload failed: {1}", Engine.Pid, ex.Message);
                }               
            }

            RebootTimer.Change(Plugin.EngineRebootInterval * 1000, -1);
        }

        /// <summary>
        /// Builds the replacement engine with the old engine's LPPA setting. All flags are cleared
        /// even when creation fails, so Engine can then
        /// still refer to the quit process.
        /// </summary>
        void PrepareFreshEngine()
        {
            lock(_syncPrintItemObject)
            {
                if (TraceManager.Instance.TracingLevel > 0)
                {
                    TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE:Preparing fresh engine");
                }

                try
                {
                    if (IsRebooting)
                    {
                        Engine = new QuaneTraEngineManager(true, _reloadLppa, IsSDPAvailable);
                        if (TraceManager.Instance.TracingLevel > 0)
                        {
                            TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE:Fresh engine with PID {0} created", Engine.Pid);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (TraceManager.Instance.TracingLevel > 0)
                    {
                        TraceManager.Instance.WriteInfo(_app, TracingLevel.Level1, "Quanerel process", "~PE:Fresh engine preparing failed: {0}", ex.Message);
                    }                    
                    PoolPrintEngines.IsOneOfEngineRebooting = false;
                }

                // Clearing IsRebootRequired here means the next reload needs the timer to fire
                // again or another mark. Clearing IsRebooting lets Get hand out the slot again.
                IsRebooting = false;
                IsRebootRequired = false;
                PoolPrintEngines.IsOneOfEngineRebooting = false;                                
            }
        }
    }
}
