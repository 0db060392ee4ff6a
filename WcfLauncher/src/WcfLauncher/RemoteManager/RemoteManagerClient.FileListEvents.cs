#pragma warning disable 1591

namespace WcfLauncher.RemoteManager {
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    
    
    public partial class RemoteManagerClient : global::System.ServiceModel.DuplexClientBase<global::WcfLauncher.RemoteManager.IRemoteManager>, global::WcfLauncher.RemoteManager.IRemoteManager {
        /// <summary>
        /// Raised handlers are read from getFixedDrivesListCompleted; subscribing and unsubscribing
        /// may happen from any thread while a call is pending.
        /// </summary>
        public event global::System.EventHandler<GetFixedDrivesListCompletedEventArgs> GetFixedDrivesListCompleted {
            add {
                // Snapshot the current list once; later passes of the loop take the value that
                // CompareExchange returned rather than rereading the field.
                global::System.EventHandler<GetFixedDrivesListCompletedEventArgs> current = this.getFixedDrivesListCompleted;
                global::System.EventHandler<GetFixedDrivesListCompletedEventArgs> previous;
                // Example: threads subscribing A and B to an empty event both start with null; one
                // swaps in A, the other gets A back, sees A differ from null, and retries with
                // previous = A to publish A+B.
                do {
                    previous = current;
                    // Delegate.Combine returns a new delegate and leaves previous untouched, so a
                    // failed swap discards nothing shared; a null previous yields value alone, and
                    // a null value yields previous.
                    global::System.EventHandler<GetFixedDrivesListCompletedEventArgs> combined = (global::System.EventHandler<GetFixedDrivesListCompletedEventArgs>)global::System.Delegate.Combine(previous, value);
                    // Swaps in the new list only if getFixedDrivesListCompleted still holds the list the new one was built
                    // from. If another thread changed getFixedDrivesListCompleted in between, the loop rebuilds from the
                    // fresh value, so a concurrent subscribe is never lost.
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.getFixedDrivesListCompleted, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                // Uses the same snapshot and retry loop as add, with Delegate.Remove in place of
                // Combine.
                global::System.EventHandler<GetFixedDrivesListCompletedEventArgs> current = this.getFixedDrivesListCompleted;
                global::System.EventHandler<GetFixedDrivesListCompletedEventArgs> previous;
                do {
                    previous = current;
                    // Remove takes out the last occurrence of value's invocation list; if value is
                    // not subscribed the result equals previous, so the swap succeeds with no
                    // change, and removing the only handler yields null.
                    global::System.EventHandler<GetFixedDrivesListCompletedEventArgs> removed = (global::System.EventHandler<GetFixedDrivesListCompletedEventArgs>)global::System.Delegate.Remove(previous, value);
                    // The loop test casts both sides to object so it compares references; delegate
                    // == would compare invocation lists and could end the loop even though another
                    // thread's equal-looking list was swapped in.
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.getFixedDrivesListCompleted, removed, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Same lock-free pattern as GetFixedDrivesListCompleted, on getDirectoryListCompleted.
        /// </summary>
        public event global::System.EventHandler<GetDirectoryListCompletedEventArgs> GetDirectoryListCompleted {
            // Subscribes to getDirectoryListCompleted; two adds of the same handler leave it in
            // the list twice.
            add {
                global::System.EventHandler<GetDirectoryListCompletedEventArgs> current = this.getDirectoryListCompleted;
                global::System.EventHandler<GetDirectoryListCompletedEventArgs> previous;
                do {
                    previous = current;
                    global::System.EventHandler<GetDirectoryListCompletedEventArgs> combined = (global::System.EventHandler<GetDirectoryListCompletedEventArgs>)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.getDirectoryListCompleted, combined, previous);
                } while ((object)current != (object)previous);
            }
            // Each remove drops one copy of a handler added more than once.
            remove {
                global::System.EventHandler<GetDirectoryListCompletedEventArgs> current = this.getDirectoryListCompleted;
                global::System.EventHandler<GetDirectoryListCompletedEventArgs> previous;
                do {
                    previous = current;
                    global::System.EventHandler<GetDirectoryListCompletedEventArgs> removed = (global::System.EventHandler<GetDirectoryListCompletedEventArgs>)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.getDirectoryListCompleted, removed, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Same lock-free pattern as GetFixedDrivesListCompleted, on getFileListCompleted.
        /// </summary>
        public event global::System.EventHandler<GetFileListCompletedEventArgs> GetFileListCompleted {
            // The retry loop can run more than once under contention but always ends with exactly
            // one change applied.
            add {
                global::System.EventHandler<GetFileListCompletedEventArgs> current = this.getFileListCompleted;
                global::System.EventHandler<GetFileListCompletedEventArgs> previous;
                do {
                    previous = current;
                    global::System.EventHandler<GetFileListCompletedEventArgs> combined = (global::System.EventHandler<GetFileListCompletedEventArgs>)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.getFileListCompleted, combined, previous);
                } while ((object)current != (object)previous);
            }
            // Unsubscribing a handler that was never added leaves getFileListCompleted as it was.
            remove {
                global::System.EventHandler<GetFileListCompletedEventArgs> current = this.getFileListCompleted;
                global::System.EventHandler<GetFileListCompletedEventArgs> previous;
                do {
                    previous = current;
                    global::System.EventHandler<GetFileListCompletedEventArgs> removed = (global::System.EventHandler<GetFileListCompletedEventArgs>)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.getFileListCompleted, removed, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Same lock-free pattern as GetFixedDrivesListCompleted, on isValidMapFileCompleted.
        /// </summary>
        public event global::System.EventHandler<IsValidMapFileCompletedEventArgs> IsValidMapFileCompleted {
            // Subscribes to isValidMapFileCompleted; the published list is never changed in place,
            // so a caller iterating an earlier list still sees every handler it held.
            add {
                global::System.EventHandler<IsValidMapFileCompletedEventArgs> current = this.isValidMapFileCompleted;
                global::System.EventHandler<IsValidMapFileCompletedEventArgs> previous;
                do {
                    previous = current;
                    global::System.EventHandler<IsValidMapFileCompletedEventArgs> combined = (global::System.EventHandler<IsValidMapFileCompletedEventArgs>)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.isValidMapFileCompleted, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                global::System.EventHandler<IsValidMapFileCompletedEventArgs> current = this.isValidMapFileCompleted;
                global::System.EventHandler<IsValidMapFileCompletedEventArgs> previous;
                do {
                    previous = current;
                    // A handler subscribed twice loses only one copy here; a second remove is
                    // needed to drop it entirely.
                    global::System.EventHandler<IsValidMapFileCompletedEventArgs> removed = (global::System.EventHandler<IsValidMapFileCompletedEventArgs>)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange(ref this.isValidMapFileCompleted, removed, previous);
                } while ((object)current != (object)previous);
            }
        }
    }
}
#pragma warning restore 1591
