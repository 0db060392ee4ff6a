/*
 * Exposes four completion events for the duplex client's input, process, output and report plugin
 * queries. Each event keeps its subscribers in a delegate field of the class and updates that
 * field without a lock. Each accessor snapshots the field, builds a new delegate from the
 * snapshot, and publishes it with Interlocked.CompareExchange only if the field still holds the
 * snapshot, retrying otherwise. Because delegates are immutable, subscriptions made at the same
 * time on different threads are kept rather than overwritten.
 */
namespace WcfLauncher.RemoteManager {
    using System;
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<WcfLauncher.RemoteManager.IRemoteManager>, WcfLauncher.RemoteManager.IRemoteManager {

        /// <summary>
        /// Subscribers are stored in getInputPluginsCompleted, and the add and remove accessors
        /// replace that field atomically.
        /// </summary>
        public event System.EventHandler<GetInputPluginsCompletedEventArgs> GetInputPluginsCompleted {
            add {
                System.EventHandler<GetInputPluginsCompletedEventArgs> inHandler;
                System.EventHandler<GetInputPluginsCompletedEventArgs> tmpHandler;
                // This snapshot is the value the swap below checks against; each retry reuses the
                // value that CompareExchange returned instead of reading the field again.
                System.EventHandler<GetInputPluginsCompletedEventArgs> originalHandler = this.getInputPluginsCompleted;
                do {
                    inHandler = originalHandler;
                    // Combine builds a new delegate and leaves the snapshot untouched; if the
                    // snapshot is null, the result is just value.
                    tmpHandler = ((System.EventHandler<GetInputPluginsCompletedEventArgs>)(System.Delegate.Combine(inHandler, value)));
                    // CompareExchange writes tmpHandler only if the field still equals inHandler,
                    // and it returns what the field held. For example, threads X and Y both
                    // snapshot A; X stores A+X; Y's swap then returns A+X, which is not A, so Y
                    // loops and stores A+X+Y.
                    originalHandler = System.Threading.Interlocked.CompareExchange(ref this.getInputPluginsCompleted, tmpHandler, inHandler);
                } while ((object)originalHandler != (object)inHandler);
            }
            remove {
                // Removal uses the same retry loop as add, so a concurrent add is not lost.
                System.EventHandler<GetInputPluginsCompletedEventArgs> inHandler;
                System.EventHandler<GetInputPluginsCompletedEventArgs> tmpHandler;
                System.EventHandler<GetInputPluginsCompletedEventArgs> originalHandler = this.getInputPluginsCompleted;
                do {
                    inHandler = originalHandler;
                    // Remove drops the last occurrence of value from the list and returns the
                    // snapshot unchanged if value is absent; removing the only handler yields
                    // null.
                    tmpHandler = ((System.EventHandler<GetInputPluginsCompletedEventArgs>)(System.Delegate.Remove(inHandler, value)));
                    // The loop test casts to object, so it compares references rather than
                    // delegate equality, which would match any two delegates with equal invocation
                    // lists. Only the exact instance this thread read counts as unchanged.
                    originalHandler = System.Threading.Interlocked.CompareExchange(ref this.getInputPluginsCompleted, tmpHandler, inHandler);
                } while ((object)originalHandler != (object)inHandler);
            }
        }

        /// <summary>
        /// Same lock-free pattern, backed by getProcessPluginsCompleted.
        /// </summary>
        public event System.EventHandler<GetProcessPluginsCompletedEventArgs> GetProcessPluginsCompleted {
            add {
                System.EventHandler<GetProcessPluginsCompletedEventArgs> inHandler;
                System.EventHandler<GetProcessPluginsCompletedEventArgs> tmpHandler;
                System.EventHandler<GetProcessPluginsCompletedEventArgs> originalHandler = this.getProcessPluginsCompleted;
                do {
                    inHandler = originalHandler;
                    tmpHandler = ((System.EventHandler<GetProcessPluginsCompletedEventArgs>)(System.Delegate.Combine(inHandler, value)));
                    // The loop ends only when this swap saw the snapshot still in the field.
                    originalHandler = System.Threading.Interlocked.CompareExchange(ref this.getProcessPluginsCompleted, tmpHandler, inHandler);
                } while ((object)originalHandler != (object)inHandler);
            }
            remove {
                System.EventHandler<GetProcessPluginsCompletedEventArgs> inHandler;
                System.EventHandler<GetProcessPluginsCompletedEventArgs> tmpHandler;
                System.EventHandler<GetProcessPluginsCompletedEventArgs> originalHandler = this.getProcessPluginsCompleted;
                do {
                    inHandler = originalHandler;
                    // A handler that was never added leaves the field as it is, and the loop exits
                    // after one pass.
                    tmpHandler = ((System.EventHandler<GetProcessPluginsCompletedEventArgs>)(System.Delegate.Remove(inHandler, value)));
                    originalHandler = System.Threading.Interlocked.CompareExchange(ref this.getProcessPluginsCompleted, tmpHandler, inHandler);
                } while ((object)originalHandler != (object)inHandler);
            }
        }

        /// <summary>
        /// Same lock-free pattern, backed by getOutputPluginsCompleted.
        /// </summary>
        public event System.EventHandler<GetOutputPluginsCompletedEventArgs> GetOutputPluginsCompleted {
            add {
                System.EventHandler<GetOutputPluginsCompletedEventArgs> inHandler;
                System.EventHandler<GetOutputPluginsCompletedEventArgs> tmpHandler;
                System.EventHandler<GetOutputPluginsCompletedEventArgs> originalHandler = this.getOutputPluginsCompleted;
                do {
                    inHandler = originalHandler;
                    // A null value passed to Combine leaves the list unchanged.
                    tmpHandler = ((System.EventHandler<GetOutputPluginsCompletedEventArgs>)(System.Delegate.Combine(inHandler, value)));
                    originalHandler = System.Threading.Interlocked.CompareExchange(ref this.getOutputPluginsCompleted, tmpHandler, inHandler);
                } while ((object)originalHandler != (object)inHandler);
            }
            remove {
                System.EventHandler<GetOutputPluginsCompletedEventArgs> inHandler;
                System.EventHandler<GetOutputPluginsCompletedEventArgs> tmpHandler;
                System.EventHandler<GetOutputPluginsCompletedEventArgs> originalHandler = this.getOutputPluginsCompleted;
                do {
                    inHandler = originalHandler;
                    tmpHandler = ((System.EventHandler<GetOutputPluginsCompletedEventArgs>)(System.Delegate.Remove(inHandler, value)));
                    originalHandler = System.Threading.Interlocked.CompareExchange(ref this.getOutputPluginsCompleted, tmpHandler, inHandler);
                } while ((object)originalHandler != (object)inHandler);
            }
        }

        /// <summary>
        /// Same lock-free pattern, backed by getReportPluginsCompleted.
        /// </summary>
        public event System.EventHandler<GetReportPluginsCompletedEventArgs> GetReportPluginsCompleted {
            add {
                System.EventHandler<GetReportPluginsCompletedEventArgs> inHandler;
                System.EventHandler<GetReportPluginsCompletedEventArgs> tmpHandler;
                System.EventHandler<GetReportPluginsCompletedEventArgs> originalHandler = this.getReportPluginsCompleted;
                do {
                    inHandler = originalHandler;
                    tmpHandler = ((System.EventHandler<GetReportPluginsCompletedEventArgs>)(System.Delegate.Combine(inHandler, value)));
                    // A handler added twice appears twice and will be invoked twice.
                    originalHandler = System.Threading.Interlocked.CompareExchange(ref this.getReportPluginsCompleted, tmpHandler, inHandler);
                } while ((object)originalHandler != (object)inHandler);
            }
            remove {
                System.EventHandler<GetReportPluginsCompletedEventArgs> inHandler;
                System.EventHandler<GetReportPluginsCompletedEventArgs> tmpHandler;
                System.EventHandler<GetReportPluginsCompletedEventArgs> originalHandler = this.getReportPluginsCompleted;
                do {
                    inHandler = originalHandler;
                    // After a handler added twice is removed once, one copy remains.
                    tmpHandler = ((System.EventHandler<GetReportPluginsCompletedEventArgs>)(System.Delegate.Remove(inHandler, value)));
                    originalHandler = System.Threading.Interlocked.CompareExchange(ref this.getReportPluginsCompleted, tmpHandler, inHandler);
                } while ((object)originalHandler != (object)inHandler);
            }
        }
    }
}
