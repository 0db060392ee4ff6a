/*
 * Exposes four completion events on this duplex service client, each stored in its own delegate
 * field that custom add and remove accessors update without locks. Every accessor reads the field,
 * builds a new handler list with Delegate.Combine or Delegate.Remove, and publishes it with
 * Interlocked.CompareExchange. If another thread changed the field in between, the accessor
 * retries from the newer value. Delegates are immutable, so a reader that copies a field gets a
 * complete list, not a half-built one.
 */
namespace WcfLauncher.RemoteManager {
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<WcfLauncher.RemoteManager.IRemoteManager>, WcfLauncher.RemoteManager.IRemoteManager {
        /// <summary>
        /// These accessors replace the compiler-generated ones. When no handler is attached, the
        /// field is null: Delegate.Combine(null, h) yields h, and removing the last handler sets
        /// the field back to null.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetDefaultMapPathCompleted {
            add {
                // The field is read only once, here; later passes reuse the value that
                // CompareExchange returned instead of reading the field again.
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> inst = setDefaultMapPathCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> cmp;
                do {
                    // cmp holds the exact reference the exchange must find. The loop test casts to
                    // object, so it checks reference identity, not delegate equality: any other
                    // list instance, even one with the same handlers, forces a retry.
                    cmp = inst;
                    // Combine returns a new delegate and leaves cmp unchanged, so a failed
                    // exchange just drops val with nothing to undo. Adding the same handler twice
                    // puts it in the list twice, and it then runs twice.
                    var val = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Combine(cmp, value);
                    // Writes val into setDefaultMapPathCompleted only if setDefaultMapPathCompleted still holds cmp, and returns what setDefaultMapPathCompleted held
                    // before. If another thread changed setDefaultMapPathCompleted in between, the loop retries from that
                    // newer value, so no concurrent add or remove is lost.
                    inst = System.Threading.Interlocked.CompareExchange(ref setDefaultMapPathCompleted, val, cmp);
                } while ((object)inst != (object)cmp);
            }
            remove {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> inst = setDefaultMapPathCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    // Remove drops the last occurrence of value. For example, the list A, B, A
                    // minus A gives A, B. If value is null or not subscribed, cmp comes back
                    // unchanged and the exchange writes the same list back.
                    var val = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Remove(cmp, value);
                    // This is the same compare-and-swap as in add. A retry happens only when
                    // another add or remove landed between reading cmp and this exchange.
                    inst = System.Threading.Interlocked.CompareExchange(ref setDefaultMapPathCompleted, val, cmp);
                } while ((object)inst != (object)cmp);
            }
        }

        /// <summary>
        /// Same lock-free add and remove as SetDefaultMapPathCompleted, kept in makeFolderCompleted.
        /// </summary>
        public event System.EventHandler<MakeFolderCompletedEventArgs> MakeFolderCompleted {
            add {
                System.EventHandler<MakeFolderCompletedEventArgs> inst = makeFolderCompleted;
                System.EventHandler<MakeFolderCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    var val = (System.EventHandler<MakeFolderCompletedEventArgs>)System.Delegate.Combine(cmp, value);
                    // Publishes the combined list only if makeFolderCompleted still holds cmp;
                    // otherwise the loop retries from the value returned.
                    inst = System.Threading.Interlocked.CompareExchange(ref makeFolderCompleted, val, cmp);
                } while ((object)inst != (object)cmp);
            }
            remove {
                System.EventHandler<MakeFolderCompletedEventArgs> inst = makeFolderCompleted;
                System.EventHandler<MakeFolderCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    var val = (System.EventHandler<MakeFolderCompletedEventArgs>)System.Delegate.Remove(cmp, value);
                    // Removing a handler that was never added leaves makeFolderCompleted
                    // unchanged.
                    inst = System.Threading.Interlocked.CompareExchange(ref makeFolderCompleted, val, cmp);
                } while ((object)inst != (object)cmp);
            }
        }

        /// <summary>
        /// Same lock-free add and remove, kept in renameFolderCompleted.
        /// </summary>
        public event System.EventHandler<RenameFolderCompletedEventArgs> RenameFolderCompleted {
            add {
                System.EventHandler<RenameFolderCompletedEventArgs> inst = renameFolderCompleted;
                System.EventHandler<RenameFolderCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    var val = (System.EventHandler<RenameFolderCompletedEventArgs>)System.Delegate.Combine(cmp, value);
                    // Publishes the combined list only if renameFolderCompleted still holds cmp;
                    // otherwise the loop retries.
                    inst = System.Threading.Interlocked.CompareExchange(ref renameFolderCompleted, val, cmp);
                } while ((object)inst != (object)cmp);
            }
            remove {
                System.EventHandler<RenameFolderCompletedEventArgs> inst = renameFolderCompleted;
                System.EventHandler<RenameFolderCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    var val = (System.EventHandler<RenameFolderCompletedEventArgs>)System.Delegate.Remove(cmp, value);
                    // This removes the last matching occurrence, so a handler added twice must be
                    // removed twice.
                    inst = System.Threading.Interlocked.CompareExchange(ref renameFolderCompleted, val, cmp);
                } while ((object)inst != (object)cmp);
            }
        }

        /// <summary>
        /// Same lock-free add and remove, kept in makeFolderFromWebCompleted.
        /// </summary>
        public event System.EventHandler<MakeFolderFromWebCompletedEventArgs> MakeFolderFromWebCompleted {
            add {
                System.EventHandler<MakeFolderFromWebCompletedEventArgs> inst = makeFolderFromWebCompleted;
                System.EventHandler<MakeFolderFromWebCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    var val = (System.EventHandler<MakeFolderFromWebCompletedEventArgs>)System.Delegate.Combine(cmp, value);
                    // Publishes the combined list only if makeFolderFromWebCompleted still holds
                    // cmp; otherwise the loop retries.
                    inst = System.Threading.Interlocked.CompareExchange(ref makeFolderFromWebCompleted, val, cmp);
                } while ((object)inst != (object)cmp);
            }
            remove {
                System.EventHandler<MakeFolderFromWebCompletedEventArgs> inst = makeFolderFromWebCompleted;
                System.EventHandler<MakeFolderFromWebCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    var val = (System.EventHandler<MakeFolderFromWebCompletedEventArgs>)System.Delegate.Remove(cmp, value);
                    // Removing the only handler leaves makeFolderFromWebCompleted null.
                    inst = System.Threading.Interlocked.CompareExchange(ref makeFolderFromWebCompleted, val, cmp);
                } while ((object)inst != (object)cmp);
            }
        }
    }
}
