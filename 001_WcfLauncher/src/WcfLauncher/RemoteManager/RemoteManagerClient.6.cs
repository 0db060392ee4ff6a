namespace WcfLauncher.RemoteManager {
    using System.ServiceModel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public partial class RemoteManagerClient : DuplexClientBase<IRemoteManager>, IRemoteManager {

        /// <summary>
        /// Subscribing and unsubscribing are lock-free, so threads can change handlers at the same
        /// time without losing each other's changes.
        /// </summary>
        public event EventHandler<GetSentinelInfoCompletedEventArgs> GetSentinelInfoCompleted {
            add {
                EventHandler<GetSentinelInfoCompletedEventArgs> eh;
                EventHandler<GetSentinelInfoCompletedEventArgs> eh2 = yy;
                // The casts to object in the loop test compare references rather than using
                // delegate equality, so the loop ends only when this thread's own swap took
                // effect.
                do {
                    eh = eh2;
                    // Delegates are immutable, so Combine builds a new list. CompareExchange
                    // installs it only if nothing changed since the read, and it returns the value
                    // it found. A mismatch means another thread got in first, so the loop retries
                    // against that newer list. Adding the same handler twice makes it run twice.
                    eh2 = System.Threading.Interlocked.CompareExchange(ref yy, (EventHandler<GetSentinelInfoCompletedEventArgs>)Delegate.Combine(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
            remove {
                EventHandler<GetSentinelInfoCompletedEventArgs> eh;
                EventHandler<GetSentinelInfoCompletedEventArgs> eh2 = yy;
                do {
                    eh = eh2;
                    // Remove drops the last matching occurrence. Removing a handler that is absent
                    // leaves the list as is, and removing the final one leaves null.
                    eh2 = System.Threading.Interlocked.CompareExchange(ref yy, (EventHandler<GetSentinelInfoCompletedEventArgs>)Delegate.Remove(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
        }
        
        /// <summary>
        /// Uses the same retry pattern as GetSentinelInfoCompleted, over its own handler list.
        /// </summary>
        public event EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RefreshJobsCompleted {
            add {
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh;
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh2 = yz;
                do {
                    eh = eh2;
                    eh2 = System.Threading.Interlocked.CompareExchange(ref yz, (EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)Delegate.Combine(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
            remove {
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh;
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh2 = yz;
                do {
                    eh = eh2;
                    eh2 = System.Threading.Interlocked.CompareExchange(ref yz, (EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)Delegate.Remove(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
        }
        
        /// <summary>
        /// Uses the same retry pattern as GetSentinelInfoCompleted, over its own handler list.
        /// </summary>
        public event EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteJobCompleted {
            add {
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh;
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh2 = za;
                do {
                    eh = eh2;
                    eh2 = System.Threading.Interlocked.CompareExchange(ref za, (EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)Delegate.Combine(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
            remove {
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh;
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh2 = za;
                do {
                    eh = eh2;
                    eh2 = System.Threading.Interlocked.CompareExchange(ref za, (EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)Delegate.Remove(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
        }
        
        /// <summary>
        /// Uses the same retry pattern as GetSentinelInfoCompleted, over its own handler list.
        /// </summary>
        public event EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteSentinelCompleted {
            add {
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh;
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh2 = zb;
                do {
                    eh = eh2;
                    eh2 = System.Threading.Interlocked.CompareExchange(ref zb, (EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)Delegate.Combine(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
            remove {
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh;
                EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eh2 = zb;
                do {
                    eh = eh2;
                    eh2 = System.Threading.Interlocked.CompareExchange(ref zb, (EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)Delegate.Remove(eh, value), eh2);
                } while ((object)eh != (object)eh2);
            }
        }
    }
}
