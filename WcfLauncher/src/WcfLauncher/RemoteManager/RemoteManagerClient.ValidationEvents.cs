/*
 * Gives the remote manager client four completion events, one each for folder validity, folder
 * presence, user validity and server responsiveness, so callers can subscribe to them. Each
 * event's add and remove accessors update that event's own delegate field without a lock. They
 * read a snapshot, build a new combined or reduced delegate, and publish it with a
 * compare-and-swap, retrying until no other thread changed the field in between. Because delegates
 * are immutable, code that later reads one of these fields gets a consistent invocation list even
 * while subscriptions are changing.
 */
namespace WcfLauncher.RemoteManager {
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        
        /// <summary>
        /// Subscribers are stored in the isFolderValidCompleted field. Add and remove may run
        /// concurrently from any thread.
        /// </summary>
        public event System.EventHandler<IsFolderValidCompletedEventArgs> IsFolderValidCompleted {
            add {
                // Take one snapshot before the loop. Later passes reuse the value returned by
                // CompareExchange, so the field is not read twice per attempt.
                System.EventHandler<IsFolderValidCompletedEventArgs> iFolderValidCompleted = this.isFolderValidCompleted;
                System.EventHandler<IsFolderValidCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = iFolderValidCompleted;
                    // Delegate.Combine never changes eventHandler2 and returns a new delegate.
                    // When the field is still null, Combine(null, value) returns value itself, so
                    // the first subscriber becomes the whole list.
                    System.EventHandler<IsFolderValidCompletedEventArgs> value2 = (System.EventHandler<IsFolderValidCompletedEventArgs>) System.Delegate.Combine((System.Delegate) eventHandler2, (System.Delegate) value);
                    // The new list is stored only if the field still holds eventHandler2, and the
                    // value actually found there is returned. For example, this thread reads H1
                    // while another thread stores H1+H2. The swap then fails and returns H1+H2,
                    // which differs from eventHandler2, so the loop retries and combines onto
                    // H1+H2 instead of dropping H2.
                    iFolderValidCompleted = System.Threading.Interlocked.CompareExchange<System.EventHandler<IsFolderValidCompletedEventArgs>>(ref this.isFolderValidCompleted, value2, eventHandler2);
                }
                while ((object) iFolderValidCompleted != (object) eventHandler2);
            }
            remove {
                System.EventHandler<IsFolderValidCompletedEventArgs> iFolderValidCompleted = this.isFolderValidCompleted;
                System.EventHandler<IsFolderValidCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = iFolderValidCompleted;
                    // Delegate.Remove takes out the last matching occurrence of value. If value is
                    // not subscribed it returns the list unchanged. If value was the only handler
                    // it returns null, leaving the field empty again.
                    System.EventHandler<IsFolderValidCompletedEventArgs> value2 = (System.EventHandler<IsFolderValidCompletedEventArgs>) System.Delegate.Remove((System.Delegate) eventHandler2, (System.Delegate) value);
                    // Same swap-and-retry as in add, so a removal racing with another add or
                    // remove is not lost. The swap happens even when Remove changed nothing.
                    iFolderValidCompleted = System.Threading.Interlocked.CompareExchange<System.EventHandler<IsFolderValidCompletedEventArgs>>(ref this.isFolderValidCompleted, value2, eventHandler2);
                }
                while ((object) iFolderValidCompleted != (object) eventHandler2);
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, storing subscribers in the isFolderPresentCompleted field.
        /// </summary>
        public event System.EventHandler<IsFolderPresentCompletedEventArgs> IsFolderPresentCompleted {
            add {
                System.EventHandler<IsFolderPresentCompletedEventArgs> iFolderPresentCompleted = this.isFolderPresentCompleted;
                System.EventHandler<IsFolderPresentCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = iFolderPresentCompleted;
                    // Combining onto a null field yields value alone, as in the folder-valid
                    // event.
                    System.EventHandler<IsFolderPresentCompletedEventArgs> value2 = (System.EventHandler<IsFolderPresentCompletedEventArgs>) System.Delegate.Combine((System.Delegate) eventHandler2, (System.Delegate) value);
                    iFolderPresentCompleted = System.Threading.Interlocked.CompareExchange<System.EventHandler<IsFolderPresentCompletedEventArgs>>(ref this.isFolderPresentCompleted, value2, eventHandler2);
                }
                while ((object) iFolderPresentCompleted != (object) eventHandler2);
            }
            remove {
                System.EventHandler<IsFolderPresentCompletedEventArgs> iFolderPresentCompleted = this.isFolderPresentCompleted;
                System.EventHandler<IsFolderPresentCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = iFolderPresentCompleted;
                    // Removing a handler that was never added leaves the list unchanged, and
                    // removing the last one sets the field to null.
                    System.EventHandler<IsFolderPresentCompletedEventArgs> value2 = (System.EventHandler<IsFolderPresentCompletedEventArgs>) System.Delegate.Remove((System.Delegate) eventHandler2, (System.Delegate) value);
                    iFolderPresentCompleted = System.Threading.Interlocked.CompareExchange<System.EventHandler<IsFolderPresentCompletedEventArgs>>(ref this.isFolderPresentCompleted, value2, eventHandler2);
                }
                while ((object) iFolderPresentCompleted != (object) eventHandler2);
            }
        }

        /// <summary>
        /// Same lock-free pattern, storing subscribers in the isUserValidCompleted field.
        /// </summary>
        public event System.EventHandler<IsUserValidCompletedEventArgs> IsUserValidCompleted {
            add {
                System.EventHandler<IsUserValidCompletedEventArgs> iUserValidCompleted = this.isUserValidCompleted;
                System.EventHandler<IsUserValidCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = iUserValidCompleted;
                    System.EventHandler<IsUserValidCompletedEventArgs> value2 = (System.EventHandler<IsUserValidCompletedEventArgs>) System.Delegate.Combine((System.Delegate) eventHandler2, (System.Delegate) value);
                    // Retries while another thread changed the field between the snapshot and this
                    // swap.
                    iUserValidCompleted = System.Threading.Interlocked.CompareExchange<System.EventHandler<IsUserValidCompletedEventArgs>>(ref this.isUserValidCompleted, value2, eventHandler2);
                }
                while ((object) iUserValidCompleted != (object) eventHandler2);
            }
            remove {
                System.EventHandler<IsUserValidCompletedEventArgs> iUserValidCompleted = this.isUserValidCompleted;
                System.EventHandler<IsUserValidCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = iUserValidCompleted;
                    System.EventHandler<IsUserValidCompletedEventArgs> value2 = (System.EventHandler<IsUserValidCompletedEventArgs>) System.Delegate.Remove((System.Delegate) eventHandler2, (System.Delegate) value);
                    // Publishes the reduced list only if the field still matches the snapshot.
                    // Otherwise it loops with the newer value.
                    iUserValidCompleted = System.Threading.Interlocked.CompareExchange<System.EventHandler<IsUserValidCompletedEventArgs>>(ref this.isUserValidCompleted, value2, eventHandler2);
                }
                while ((object) iUserValidCompleted != (object) eventHandler2);
            }
        }

        /// <summary>
        /// Same lock-free pattern, storing subscribers in the isServerRespondingCompleted field.
        /// </summary>
        public event System.EventHandler<IsServerRespondingCompletedEventArgs> IsServerRespondingCompleted {
            add {
                System.EventHandler<IsServerRespondingCompletedEventArgs> iServerRespondingCompleted = this.isServerRespondingCompleted;
                System.EventHandler<IsServerRespondingCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = iServerRespondingCompleted;
                    System.EventHandler<IsServerRespondingCompletedEventArgs> value2 = (System.EventHandler<IsServerRespondingCompletedEventArgs>) System.Delegate.Combine((System.Delegate) eventHandler2, (System.Delegate) value);
                    // Compare-and-swap publish. A lost race returns the newer list, and the loop
                    // rebuilds on top of it.
                    iServerRespondingCompleted = System.Threading.Interlocked.CompareExchange<System.EventHandler<IsServerRespondingCompletedEventArgs>>(ref this.isServerRespondingCompleted, value2, eventHandler2);
                }
                while ((object) iServerRespondingCompleted != (object) eventHandler2);
            }
            remove {
                System.EventHandler<IsServerRespondingCompletedEventArgs> iServerRespondingCompleted = this.isServerRespondingCompleted;
                System.EventHandler<IsServerRespondingCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = iServerRespondingCompleted;
                    // Delegate.Remove yields null when the removed handler was the only
                    // subscriber.
                    System.EventHandler<IsServerRespondingCompletedEventArgs> value2 = (System.EventHandler<IsServerRespondingCompletedEventArgs>) System.Delegate.Remove((System.Delegate) eventHandler2, (System.Delegate) value);
                    // Retries until the reduced list is stored against an unchanged field, so
                    // concurrent unsubscriptions are each applied once.
                    iServerRespondingCompleted = System.Threading.Interlocked.CompareExchange<System.EventHandler<IsServerRespondingCompletedEventArgs>>(ref this.isServerRespondingCompleted, value2, eventHandler2);
                }
                while ((object) iServerRespondingCompleted != (object) eventHandler2);
            }
        }
    }
}
