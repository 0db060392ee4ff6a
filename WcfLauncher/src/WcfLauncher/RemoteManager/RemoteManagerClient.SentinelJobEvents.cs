/*
 * Keeps the subscriber lists for four completion events of the client without a lock. Each event
 * stores its handlers in one delegate field. An add or remove builds a new delegate from a
 * snapshot of that field. Interlocked.CompareExchange then publishes it only if the field still
 * holds the snapshot. Otherwise the loop retries from the value another thread wrote, so
 * concurrent subscribes and unsubscribes are never lost. All four events repeat the same pattern
 * and differ only in field and argument type.
 */
namespace WcfLauncher.RemoteManager {
    using System.ServiceModel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public partial class RemoteManagerClient : DuplexClientBase<IRemoteManager>, IRemoteManager {

        /// <summary>
        /// Subscribers to this event receive GetSentinelInfoCompletedEventArgs, so it is the only
        /// event here whose arguments differ from AsyncCompletedEventArgs.
        /// </summary>
        public event EventHandler<GetSentinelInfoCompletedEventArgs> GetSentinelInfoCompleted {
            add {
                EventHandler<GetSentinelInfoCompletedEventArgs> eh;
                // Start from a snapshot of the current list; delegates are immutable, so Combine
                // yields a new instance and the snapshot itself never changes.
                EventHandler<GetSentinelInfoCompletedEventArgs> eh2 = getSentinelInfoCompleted;
                // The object casts force reference comparison, matching how CompareExchange tests
                // the field; delegate equality would compare invocation lists instead.
                do {
                    eh = eh2;
                    // If the field holds A and B is added, Combine gives A+B and the exchange
                    // returns A, ending the loop. If another thread had already stored A+C, it
                    // returns A+C, so the next pass yields A+C+B.
                    eh2 = System.Threading.Interlocked.CompareExchange(ref getSentinelInfoCompleted, (EventHandler<GetSentinelInfoCompletedEventArgs>)Delegate.Combine(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
            remove {
                EventHandler<GetSentinelInfoCompletedEventArgs> eh;
                EventHandler<GetSentinelInfoCompletedEventArgs> eh2 = getSentinelInfoCompleted;
                do {
                    eh = eh2;
                    // Delegate.Remove drops the last matching occurrence, returns the list
                    // unchanged if the handler is absent, and yields null when the last handler
                    // goes.
                    eh2 = System.Threading.Interlocked.CompareExchange(ref getSentinelInfoCompleted, (EventHandler<GetSentinelInfoCompletedEventArgs>)Delegate.Remove(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
        }
        
        /// <summary>
        /// Same lock-free add and remove as above, over refreshJobsCompleted; handlers get only
        /// error, cancellation and user state.
        /// </summary>
        public event EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RefreshJobsCompleted {
            add {
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh;
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh2 = refreshJobsCompleted;
                do {
                    eh = eh2;
                    eh2 = System.Threading.Interlocked.CompareExchange(ref refreshJobsCompleted, (EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)Delegate.Combine(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
            remove {
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh;
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh2 = refreshJobsCompleted;
                do {
                    eh = eh2;
                    eh2 = System.Threading.Interlocked.CompareExchange(ref refreshJobsCompleted, (EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)Delegate.Remove(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
        }
        
        /// <summary>
        /// Same pattern over deleteJobCompleted; adding a handler twice makes it run twice until
        /// removed twice.
        /// </summary>
        public event EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteJobCompleted {
            add {
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh;
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh2 = deleteJobCompleted;
                do {
                    eh = eh2;
                    eh2 = System.Threading.Interlocked.CompareExchange(ref deleteJobCompleted, (EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)Delegate.Combine(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
            remove {
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh;
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh2 = deleteJobCompleted;
                do {
                    eh = eh2;
                    eh2 = System.Threading.Interlocked.CompareExchange(ref deleteJobCompleted, (EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)Delegate.Remove(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
        }
        
        /// <summary>
        /// Same pattern over deleteSentinelCompleted.
        /// </summary>
        public event EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteSentinelCompleted {
            add {
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh;
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh2 = deleteSentinelCompleted;
                do {
                    eh = eh2;
                    eh2 = System.Threading.Interlocked.CompareExchange(ref deleteSentinelCompleted, (EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)Delegate.Combine(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
            remove {
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh;
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh2 = deleteSentinelCompleted;
                do {
                    eh = eh2;
                    eh2 = System.Threading.Interlocked.CompareExchange(ref deleteSentinelCompleted, (EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)Delegate.Remove(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
        }
    }
}
