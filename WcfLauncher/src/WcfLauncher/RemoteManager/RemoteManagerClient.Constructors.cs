/*
 * Builds a duplex WCF client proxy for the IRemoteManager contract and exposes thread-safe
 * completion events for four of its operations. Each constructor only forwards its arguments to
 * DuplexClientBase, which needs an InstanceContext so the service can call back into the client on
 * the same channel. Each event keeps its subscribers in a backing delegate field and updates that
 * field with a compare-and-swap loop instead of a lock. This lets handlers be added or removed
 * from any thread. All four events follow the same pattern and differ only in field and argument
 * type.
 */
namespace WcfLauncher.RemoteManager
{
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager
    {

        /// <summary>
        /// Uses the base class's default endpoint lookup from configuration; callbackInstance wraps
        /// the object that receives the service's callback calls.
        /// </summary>
        public RemoteManagerClient(System.ServiceModel.InstanceContext callbackInstance) :
                base(callbackInstance)
        {
        }

        /// <summary>
        /// endpointConfigurationName picks a named client endpoint from configuration, and that
        /// endpoint's binding and address are then used.
        /// </summary>
        public RemoteManagerClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) :
                base(callbackInstance, endpointConfigurationName)
        {
        }

        /// <summary>
        /// Takes the binding from the named configuration endpoint but overrides its address with
        /// remoteAddress, given as a string.
        /// </summary>
        public RemoteManagerClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) :
                base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Works like the string overload, except the address comes as an EndpointAddress, which
        /// can carry identity and headers as well as the URI.
        /// </summary>
        public RemoteManagerClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Builds the channel wholly from code: the binding and address passed here are used, and
        /// no endpoint configuration is read.
        /// </summary>
        public RemoteManagerClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(callbackInstance, binding, remoteAddress)
        {
        }

        /// <summary>
        /// Subscribers receive only AsyncCompletedEventArgs, so this put operation reports
        /// completion, error, cancellation and user state but no result value.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutDatabaseSettingsCompleted
        {
            add
            {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> handler;
                // The field is read once to get the first snapshot; after that, the loop reuses
                // the value CompareExchange hands back instead of reading the field again.
                handler = this.putDatabaseSettingsCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> assumed;
                // Lock-free subscribe. A new combined delegate is built from a snapshot and
                // published only if putDatabaseSettingsCompleted still holds that snapshot. If another thread changed putDatabaseSettingsCompleted
                // meanwhile, CompareExchange returns the newer value and the loop retries from it,
                // so no concurrent add or remove is lost. The exit test casts to object so it
                // compares references. Delegate equality compares invocation lists by content, so
                // an equal but different list would end the loop even though the swap failed.
                do
                {
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> prev = handler;
                    // If prev is null, Combine yields value itself, so the first subscriber
                    // becomes the whole list. If value is null, Combine yields prev, so the swap
                    // stores the same reference and nothing changes.
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> curr = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)global::System.Delegate.Combine(prev, value);
                    // Example: the field holds [A] and B is added. prev is [A], curr is [A, B],
                    // and CompareExchange returns [A], so the loop ends. Had another thread stored
                    // [A, C] in between, CompareExchange would return [A, C], the test would fail,
                    // and the next pass would build [A, C, B].
                    handler = System.Threading.Interlocked.CompareExchange(ref this.putDatabaseSettingsCompleted, curr, prev);
                    assumed = prev;
                }
                while ((object)assumed != (object)handler);
            }
            // Unsubscribing uses the same retry as the add accessor, with Delegate.Remove in place
            // of Combine.
            remove
            {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> handler;
                handler = this.putDatabaseSettingsCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> assumed;
                do
                {
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> prev = handler;
                    // Remove drops the last occurrence of value's invocation list, so a handler
                    // added twice stays subscribed once. Removing the only handler gives null, and
                    // removing one that is not present returns prev unchanged.
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> curr = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)global::System.Delegate.Remove(prev, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.putDatabaseSettingsCompleted, curr, prev);
                    assumed = prev;
                }
                while ((object)assumed != (object)handler);
            }
        }

        /// <summary>
        /// Unlike the put events, this event passes GetProgrammerSettingsCompletedEventArgs, a type
        /// of its own, to subscribers.
        /// </summary>
        public event System.EventHandler<GetProgrammerSettingsCompletedEventArgs> GetProgrammerSettingsCompleted
        {
            add
            {
                System.EventHandler<GetProgrammerSettingsCompletedEventArgs> handler;
                handler = this.getProgrammerSettingsCompleted;
                System.EventHandler<GetProgrammerSettingsCompletedEventArgs> assumed;
                // This is the same compare-and-swap retry as PutDatabaseSettingsCompleted, applied
                // to getProgrammerSettingsCompleted.
                do
                {
                    System.EventHandler<GetProgrammerSettingsCompletedEventArgs> prev = handler;
                    System.EventHandler<GetProgrammerSettingsCompletedEventArgs> curr = (System.EventHandler<GetProgrammerSettingsCompletedEventArgs>)global::System.Delegate.Combine(prev, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.getProgrammerSettingsCompleted, curr, prev);
                    assumed = prev;
                }
                while ((object)assumed != (object)handler);
            }
            remove
            {
                System.EventHandler<GetProgrammerSettingsCompletedEventArgs> handler;
                handler = this.getProgrammerSettingsCompleted;
                System.EventHandler<GetProgrammerSettingsCompletedEventArgs> assumed;
                // This is the same retry as the add accessor, applied to getProgrammerSettingsCompleted.
                do
                {
                    System.EventHandler<GetProgrammerSettingsCompletedEventArgs> prev = handler;
                    System.EventHandler<GetProgrammerSettingsCompletedEventArgs> curr = (System.EventHandler<GetProgrammerSettingsCompletedEventArgs>)global::System.Delegate.Remove(prev, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.getProgrammerSettingsCompleted, curr, prev);
                    assumed = prev;
                }
                while ((object)assumed != (object)handler);
            }
        }

        /// <summary>
        /// As with PutDatabaseSettingsCompleted, subscribers get plain AsyncCompletedEventArgs with
        /// no result value.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutProgrammerSettingsCompleted
        {
            add
            {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> handler;
                handler = this.putProgrammerSettingsCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> assumed;
                // This is the same compare-and-swap retry as PutDatabaseSettingsCompleted, applied
                // to putProgrammerSettingsCompleted.
                do
                {
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> prev = handler;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> curr = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)global::System.Delegate.Combine(prev, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.putProgrammerSettingsCompleted, curr, prev);
                    assumed = prev;
                }
                while ((object)assumed != (object)handler);
            }
            remove
            {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> handler;
                handler = this.putProgrammerSettingsCompleted;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> assumed;
                // This is the same retry as the add accessor, applied to putProgrammerSettingsCompleted.
                do
                {
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> prev = handler;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> curr = (System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)global::System.Delegate.Remove(prev, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.putProgrammerSettingsCompleted, curr, prev);
                    assumed = prev;
                }
                while ((object)assumed != (object)handler);
            }
        }

        /// <summary>
        /// Passes CompileCompletedEventArgs to subscribers. Its add and remove accessors keep the
        /// same lock-free rule as the other three events, so concurrent subscribe and unsubscribe
        /// calls on compileCompleted do not overwrite each other.
        /// </summary>
        public event System.EventHandler<CompileCompletedEventArgs> CompileCompleted
        {
            add
            {
                System.EventHandler<CompileCompletedEventArgs> handler;
                handler = this.compileCompleted;
                System.EventHandler<CompileCompletedEventArgs> assumed;
                // This is the same compare-and-swap retry as PutDatabaseSettingsCompleted, applied
                // to compileCompleted.
                do
                {
                    System.EventHandler<CompileCompletedEventArgs> prev = handler;
                    System.EventHandler<CompileCompletedEventArgs> curr = (System.EventHandler<CompileCompletedEventArgs>)global::System.Delegate.Combine(prev, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.compileCompleted, curr, prev);
                    assumed = prev;
                }
                while ((object)assumed != (object)handler);
            }
            remove
            {
                System.EventHandler<CompileCompletedEventArgs> handler;
                handler = this.compileCompleted;
                System.EventHandler<CompileCompletedEventArgs> assumed;
                // This is the same retry as the add accessor, applied to compileCompleted.
                do
                {
                    System.EventHandler<CompileCompletedEventArgs> prev = handler;
                    // Because the loop retries on any reference mismatch, a removal that races
                    // with an add still ends with both changes applied to compileCompleted.
                    System.EventHandler<CompileCompletedEventArgs> curr = (System.EventHandler<CompileCompletedEventArgs>)global::System.Delegate.Remove(prev, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.compileCompleted, curr, prev);
                    assumed = prev;
                }
                while ((object)assumed != (object)handler);
            }
        }
    }
}
