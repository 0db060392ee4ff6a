namespace WcfLauncher.RemoteManager {
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<WcfLauncher.RemoteManager.IRemoteManager>, WcfLauncher.RemoteManager.IRemoteManager {
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetDefaultMapPathCompleted {
            add {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> inst = zw;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> cmp;
                // The casts to object make the exit test compare references. Delegate equality
                // compares invocation lists, so a different list with the same handlers would end
                // the loop even though the swap failed.
                do {
                    cmp = inst;
                    // Delegates are immutable, so Combine builds a new list. With no handlers yet
                    // it returns value alone, and a null value leaves the list unchanged.
                    var val = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Combine(cmp, value);
                    // Writes val into zw only if zw still holds cmp, and returns what zw held
                    // before. If another thread changed zw in between, the loop retries from that
                    // newer value, so no concurrent add or remove is lost.
                    inst = System.Threading.Interlocked.CompareExchange(ref zw, val, cmp);
                } while ((object)inst != (object)cmp);
            }
            remove {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> inst = zw;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    // Remove drops only the last occurrence of value. If value was never added,
                    // the list comes back unchanged and the swap still succeeds. Removing the only
                    // handler leaves null.
                    var val = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)System.Delegate.Remove(cmp, value);
                    inst = System.Threading.Interlocked.CompareExchange(ref zw, val, cmp);
                } while ((object)inst != (object)cmp);
            }
        }

        /// <summary>
        /// Same lock-free add and remove as SetDefaultMapPathCompleted, kept in zx.
        /// </summary>
        public event System.EventHandler<MakeFolderCompletedEventArgs> MakeFolderCompleted {
            add {
                System.EventHandler<MakeFolderCompletedEventArgs> inst = zx;
                System.EventHandler<MakeFolderCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    var val = (System.EventHandler<MakeFolderCompletedEventArgs>)System.Delegate.Combine(cmp, value);
                    inst = System.Threading.Interlocked.CompareExchange(ref zx, val, cmp);
                } while ((object)inst != (object)cmp);
            }
            remove {
                System.EventHandler<MakeFolderCompletedEventArgs> inst = zx;
                System.EventHandler<MakeFolderCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    var val = (System.EventHandler<MakeFolderCompletedEventArgs>)System.Delegate.Remove(cmp, value);
                    inst = System.Threading.Interlocked.CompareExchange(ref zx, val, cmp);
                } while ((object)inst != (object)cmp);
            }
        }

        /// <summary>
        /// Same lock-free add and remove, kept in zy.
        /// </summary>
        public event System.EventHandler<RenameFolderCompletedEventArgs> RenameFolderCompleted {
            add {
                System.EventHandler<RenameFolderCompletedEventArgs> inst = zy;
                System.EventHandler<RenameFolderCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    var val = (System.EventHandler<RenameFolderCompletedEventArgs>)System.Delegate.Combine(cmp, value);
                    inst = System.Threading.Interlocked.CompareExchange(ref zy, val, cmp);
                } while ((object)inst != (object)cmp);
            }
            remove {
                System.EventHandler<RenameFolderCompletedEventArgs> inst = zy;
                System.EventHandler<RenameFolderCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    var val = (System.EventHandler<RenameFolderCompletedEventArgs>)System.Delegate.Remove(cmp, value);
                    inst = System.Threading.Interlocked.CompareExchange(ref zy, val, cmp);
                } while ((object)inst != (object)cmp);
            }
        }

        /// <summary>
        /// Same lock-free add and remove, kept in zz.
        /// </summary>
        public event System.EventHandler<MakeFolderFromWebCompletedEventArgs> MakeFolderFromWebCompleted {
            add {
                System.EventHandler<MakeFolderFromWebCompletedEventArgs> inst = zz;
                System.EventHandler<MakeFolderFromWebCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    var val = (System.EventHandler<MakeFolderFromWebCompletedEventArgs>)System.Delegate.Combine(cmp, value);
                    inst = System.Threading.Interlocked.CompareExchange(ref zz, val, cmp);
                } while ((object)inst != (object)cmp);
            }
            remove {
                System.EventHandler<MakeFolderFromWebCompletedEventArgs> inst = zz;
                System.EventHandler<MakeFolderFromWebCompletedEventArgs> cmp;
                do {
                    cmp = inst;
                    var val = (System.EventHandler<MakeFolderFromWebCompletedEventArgs>)System.Delegate.Remove(cmp, value);
                    inst = System.Threading.Interlocked.CompareExchange(ref zz, val, cmp);
                } while ((object)inst != (object)cmp);
            }
        }
    }
}
