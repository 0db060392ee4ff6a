/*
 * Detects a plugin that stays in one non-idle state for too many checks in a row. A caller polls
 * IsPrintEngineFreezed with the latest state. A repeat of the stored state raises a counter, while
 * a different state replaces the stored one and clears the counter. A freeze is reported once the
 * counter passes PrintingTimeout while in Printing, or OperationTimeout in any other non-idle
 * state. The timeouts are therefore counts of repeated polls, and a lock covers the counter
 * updates.
 */
using System.Globalization;
using PluginInterface;

namespace SyvaTor;

public class PluginStateMonitor
{
    private int istatecounter;

    private object SyncObj = new object();

    /// <summary>
    /// Default owner label used in trace messages until a caller assigns OwnerName.
    /// </summary>
    private string m_owner = "unknown";

    public int OperationTimeout { get; set; }

    public int PrintingTimeout { get; set; }

    public int StateCounter
    {
        get
        {
            return istatecounter;
        }
        private set
        {
            istatecounter = value;
        }
    }

    public string OwnerName
    {
        get
        {
            return m_owner;
        }
        set
        {
            m_owner = value;
        }
    }

    public SyvaTorPluginState CurrentState { get; set; }

    public PluginStateMonitor(SyvaTorPluginState state)
    {
        if (TraceManager.Instance.TracingLevel > 0)
        {
            // During construction OwnerName can only still be the default label.
            TraceManager.Instance.WriteInfo("IN", TracingLevel.Verbose, OwnerName, "PluginStateMonitor::PluginStateMonitor");
        }
        CurrentState = state;
    }

    public bool IsPrintEngineFreezed(SyvaTorPluginState state)
    {
        // Idle is never a freeze, and this early return leaves the stored state and the counter
        // untouched.
        if (state == SyvaTorPluginState.Idle)
        {
            return false;
        }
        lock (SyncObj)
        {
            switch (state == CurrentState ? 1 : 0)
            {
            case 1:
                StateCounter++;
                if (TraceManager.Instance.TracingLevel > 0)
                {
                    TraceManager.Instance.WriteInfo("IsPrintEngineFreezed", TracingLevel.Verbose, OwnerName, string.Format(CultureInfo.InvariantCulture, "state {0}/{1} not changed. PluginStateMonitor::StateCounter {2}", CurrentState, state, StateCounter));
                }
                // Example with PrintingTimeout 3: the first Printing poll stores the state with
                // the counter at 0, and repeats raise it to 1, 2, 3 and 4, so the fourth repeat is
                // the first to return true.
                return (state == SyvaTorPluginState.Printing) ? (StateCounter > PrintingTimeout) : (StateCounter > OperationTimeout);
            default:
                // A state change resets the count; for example, going from Printing to another
                // state starts counting again from zero.
                CurrentState = state;
                StateCounter = 0;
                return false;
            }
        }
    }

    /// <summary>
    /// Clears only the counter and keeps CurrentState, so the next poll with the same state counts
    /// from 1.
    /// </summary>
    public void ResetMonitoring()
    {
        lock (SyncObj)
        {
            StateCounter = 0;
        }
    }
}
