/*
 * Provides four completion events for user-management operations on a duplex client, each backed
 * by its own delegate field whose subscriber list is changed without locks. Every add and remove
 * accessor reads the field, builds a new delegate with the handler combined in or removed, and
 * publishes it with Interlocked.CompareExchange, retrying if another thread changed the field in
 * the meantime. Delegates are immutable, so code that copies a field always sees a whole
 * subscriber list and never a half-built one.
 */
namespace WcfLauncher.RemoteManager {
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<WcfLauncher.RemoteManager.IRemoteManager>, WcfLauncher.RemoteManager.IRemoteManager {
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> AddUserCompleted {
            add {
                // The loop compares against this snapshot of the field, not a fresh read, so it
                // can detect a change made by another thread.
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> current = addUserCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> original;
                do {
                    original = current;
                    // Combine returns a new delegate and leaves the old one untouched. A null
                    // original gives back value, and a null value gives back original. For
                    // example, with A subscribed, adding B yields A+B, invoked in that order.
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> updated = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Combine(original, value);
                    // The field gets updated only if it still holds original. The call returns the
                    // value the field had before, so a mismatch means another thread won the race
                    // and the loop rebuilds from that newer list, keeping both changes.
                    current = System.Threading.Interlocked.CompareExchange(ref addUserCompleted, updated, original);
                } while (current != original);
            }
            // Removal uses the same retry loop as add, so a concurrent subscribe and unsubscribe
            // cannot overwrite each other.
            remove {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> current = addUserCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> original;
                do {
                    original = current;
                    // Remove drops the last occurrence of value, so with A+B+A, removing A leaves
                    // A+B. If value is not subscribed, original comes back unchanged, the exchange
                    // succeeds and the loop ends. Removing the only handler yields null.
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> updated = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref addUserCompleted, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// Same lock-free pattern as AddUserCompleted, but over the setUserPasswordCompleted field.
        /// Each ref must name this event's own field, or subscribers would land on another event.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetUserPasswordCompleted {
            add {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> current = setUserPasswordCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> original;
                do {
                    original = current;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> updated = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Combine(original, value);
                    // A failed exchange sets current to the newer list, which becomes original on
                    // the next pass.
                    current = System.Threading.Interlocked.CompareExchange(ref setUserPasswordCompleted, updated, original);
                } while (current != original);
            }
            // Unsubscribing a handler that was never added leaves the field as it was.
            remove {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> current = setUserPasswordCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> original;
                do {
                    original = current;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> updated = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref setUserPasswordCompleted, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// Same pattern again, bound to setUserLevelCompleted in both accessors.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetUserLevelCompleted {
            add {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> current = setUserLevelCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> original;
                do {
                    original = current;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> updated = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Combine(original, value);
                    // The loop normally runs once; it repeats only under contention.
                    current = System.Threading.Interlocked.CompareExchange(ref setUserLevelCompleted, updated, original);
                } while (current != original);
            }
            remove {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> current = setUserLevelCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> original;
                do {
                    original = current;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> updated = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref setUserLevelCompleted, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// Same pattern, bound to removeUserCompleted in both accessors.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RemoveUserCompleted {
            add {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> current = removeUserCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> original;
                do {
                    original = current;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> updated = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref removeUserCompleted, updated, original);
                } while (current != original);
            }
            // Like the other remove accessors, this one can leave the field null once the last
            // subscriber is gone.
            remove {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> current = removeUserCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> original;
                do {
                    original = current;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> updated = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref removeUserCompleted, updated, original);
                } while (current != original);
            }
        }
    }
}
