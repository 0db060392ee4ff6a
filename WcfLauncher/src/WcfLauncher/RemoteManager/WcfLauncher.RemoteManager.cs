/*
 * Client-side proxy methods that forward remote-manager operations over a WCF duplex channel, each
 * offered as a blocking call through base.Channel, a Begin/End pair passed straight through to the
 * channel, and an event-based XxxAsync method. The event-based path ties the pieces together:
 * XxxAsync builds three delegates on first use, caches them in fields, and hands them to
 * ClientBase.InvokeAsync along with the arguments packed into an object array. The OnBegin
 * delegate unpacks that array in the same order and calls Begin. The OnEnd delegate calls End and
 * packs any return value into a new array, and the OnCompleted callback wraps the outcome in event
 * args and raises the matching Completed event. Operations with no return value hand back null
 * from OnEnd and raise plain AsyncCompletedEventArgs.
 */
namespace WcfLauncher.RemoteManager
{
    /// <remarks/>
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager
    {
        /// <summary>
        /// BeginOperationDelegate target for the modify operation; InvokeAsync calls it with the
        /// array built in the four-argument-plus-state Async overload below, so the casts rely on
        /// that array's element order and types.
        /// </summary>
        private System.IAsyncResult OnBeginModifyFenritorWebServerRestApiConnectionSettings(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Index 0 is module, because the Async overload puts module first; reordering either
            // side without the other would make these casts throw InvalidCastException or silently
            // swap the two strings.
            string module = ((string)(inValues[0]));

            string sentinelIdentifier = ((string)(inValues[1]));

            // Unboxing cast: the array holds a boxed int from the int previousPort parameter, so
            // the cast succeeds; a boxed value of any other numeric type would throw here.
            int previousPort = ((int)(inValues[2]));

            FenritorWebServerConnectionSettings connectionSettings = ((FenritorWebServerConnectionSettings)(inValues[3]));

            // The callback and asyncState come from InvokeAsync, and the base class uses them to
            // run the end delegate once the channel finishes.
            return this.BeginModifyFenritorWebServerRestApiConnectionSettings(module, sentinelIdentifier, previousPort, connectionSettings, callback, asyncState);
        }

        /// <summary>
        /// EndOperationDelegate target: turns the typed result into the object array that
        /// InvokeAsync later exposes to the completed callback as e.Results.
        /// </summary>
        private object[] OnEndModifyFenritorWebServerRestApiConnectionSettings(System.IAsyncResult result)
        {
            // A fault or communication error from the service surfaces when End is called;
            // InvokeAsync catches it and reports it through e.Error instead of throwing to the
            // caller.
            FenritorWebApiResultCode retVal = this.EndModifyFenritorWebServerRestApiConnectionSettings(result);

            // One-element array; for example a result code returned by the service ends up as
            // e.Results[0] for the event args built in the completed callback.
            return new object[] { retVal };
        }

        /// <summary>
        /// SendOrPostCallback target; InvokeAsync posts it to the synchronization context that was
        /// current when the Async call started, so in a UI application the event is raised on the
        /// UI thread.
        /// </summary>
        private void OnModifyFenritorWebServerRestApiConnectionSettingsCompleted(object state)
        {
            // With no subscribers the result, including any error, is dropped without notice.
            if ((ModifyFenritorWebServerRestApiConnectionSettingsCompleted != null))
            {
                // The state argument is the InvokeAsyncCompletedEventArgs the base class assembled
                // from the end delegate's results, the captured error, the cancellation flag and
                // the caller's userState.
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));

                ModifyFenritorWebServerRestApiConnectionSettingsCompleted(this, new ModifyFenritorWebServerRestApiConnectionSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void ModifyFenritorWebServerRestApiConnectionSettingsAsync(string module, string sentinelIdentifier, int previousPort, FenritorWebServerConnectionSettings connectionSettings)
        {
            // Passing null userState means a handler cannot tell apart several overlapping calls
            // to this operation.
            this.ModifyFenritorWebServerRestApiConnectionSettingsAsync(module, sentinelIdentifier, previousPort, connectionSettings, null);
        }

        /// <remarks/>
        public void ModifyFenritorWebServerRestApiConnectionSettingsAsync(string module, string sentinelIdentifier, int previousPort, FenritorWebServerConnectionSettings connectionSettings, object userState)
        {
            // Each of the three delegates is created only the first time any call to this
            // operation needs it, then kept in a field and reused by every later call on this
            // client instance.
            if ((this.onBeginModifyFenritorWebServerRestApiConnectionSettingsDelegate == null))
            {
                this.onBeginModifyFenritorWebServerRestApiConnectionSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginModifyFenritorWebServerRestApiConnectionSettings);
            }

            if ((this.onEndModifyFenritorWebServerRestApiConnectionSettingsDelegate == null))
            {
                this.onEndModifyFenritorWebServerRestApiConnectionSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndModifyFenritorWebServerRestApiConnectionSettings);
            }

            if ((this.onModifyFenritorWebServerRestApiConnectionSettingsCompletedDelegate == null))
            {
                this.onModifyFenritorWebServerRestApiConnectionSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnModifyFenritorWebServerRestApiConnectionSettingsCompleted);
            }

            // InvokeAsync runs the begin delegate with this array, then the end delegate when the
            // channel completes, then posts the completed delegate; the array order here must
            // match the casts in OnBeginModifyFenritorWebServerRestApiConnectionSettings.
            this.InvokeAsync(this.onBeginModifyFenritorWebServerRestApiConnectionSettingsDelegate, new object[] {
                        module,
                        sentinelIdentifier,
                        previousPort,
                        connectionSettings}, this.onEndModifyFenritorWebServerRestApiConnectionSettingsDelegate, this.onModifyFenritorWebServerRestApiConnectionSettingsCompletedDelegate, userState);
        }

        /// <remarks/>
        public FenritorWebApiResultCode RemoveFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, System.Guid connectionIdentifier)
        {
            // Blocking call: returns the service's result code once the reply arrives, and a fault
            // or timeout is thrown to the caller rather than returned.
            return base.Channel.RemoveFenritorWebServerRestApiConnectionSettings(module, sentinelIdentifier, connectionIdentifier);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, System.Guid connectionIdentifier, System.AsyncCallback callback, object asyncState)
        {
            // Asynchronous-pattern entry; the returned IAsyncResult must be passed to the matching
            // End method exactly once to collect the result or the error.
            return base.Channel.BeginRemoveFenritorWebServerRestApiConnectionSettings(module, sentinelIdentifier, connectionIdentifier, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FenritorWebApiResultCode EndRemoveFenritorWebServerRestApiConnectionSettings(System.IAsyncResult result)
        {
            // Blocks if the operation has not finished yet, and rethrows any failure of the call.
            return base.Channel.EndRemoveFenritorWebServerRestApiConnectionSettings(result);
        }

        /// <summary>
        /// Unpacks the three values in the order the matching Async overload stores them: module,
        /// sentinelIdentifier, connectionIdentifier.
        /// </summary>
        private System.IAsyncResult OnBeginRemoveFenritorWebServerRestApiConnectionSettings(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string module = ((string)(inValues[0]));

            string sentinelIdentifier = ((string)(inValues[1]));

            // The Guid is stored boxed in the object array, so it is unboxed here; a null element
            // would throw NullReferenceException because Guid is a value type.
            System.Guid connectionIdentifier = ((System.Guid)(inValues[2]));

            return this.BeginRemoveFenritorWebServerRestApiConnectionSettings(module, sentinelIdentifier, connectionIdentifier, callback, asyncState);
        }

        /// <summary>
        /// Wraps the result code in a one-element array that becomes e.Results for the completed
        /// event.
        /// </summary>
        private object[] OnEndRemoveFenritorWebServerRestApiConnectionSettings(System.IAsyncResult result)
        {
            FenritorWebApiResultCode retVal = this.EndRemoveFenritorWebServerRestApiConnectionSettings(result);

            return new object[] { retVal };
        }

        /// <summary>
        /// Posted back to the caller's synchronization context; it does nothing if nobody
        /// subscribed to the completed event.
        /// </summary>
        private void OnRemoveFenritorWebServerRestApiConnectionSettingsCompleted(object state)
        {
            if ((RemoveFenritorWebServerRestApiConnectionSettingsCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));

                // Error, Cancelled and UserState are copied through, so a handler must check
                // e.Error before relying on the result.
                RemoveFenritorWebServerRestApiConnectionSettingsCompleted(this, new RemoveFenritorWebServerRestApiConnectionSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void RemoveFenritorWebServerRestApiConnectionSettingsAsync(string module, string sentinelIdentifier, System.Guid connectionIdentifier)
        {
            // Delegates to the overload below with no userState.
            this.RemoveFenritorWebServerRestApiConnectionSettingsAsync(module, sentinelIdentifier, connectionIdentifier, null);
        }

        /// <remarks/>
        public void RemoveFenritorWebServerRestApiConnectionSettingsAsync(string module, string sentinelIdentifier, System.Guid connectionIdentifier, object userState)
        {
            // Lazy creation of the cached begin, end and completed delegates for this operation,
            // matching the pattern used for every other event-based call here.
            if ((this.onBeginRemoveFenritorWebServerRestApiConnectionSettingsDelegate == null))
            {
                this.onBeginRemoveFenritorWebServerRestApiConnectionSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginRemoveFenritorWebServerRestApiConnectionSettings);
            }

            if ((this.onEndRemoveFenritorWebServerRestApiConnectionSettingsDelegate == null))
            {
                this.onEndRemoveFenritorWebServerRestApiConnectionSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndRemoveFenritorWebServerRestApiConnectionSettings);
            }

            if ((this.onRemoveFenritorWebServerRestApiConnectionSettingsCompletedDelegate == null))
            {
                this.onRemoveFenritorWebServerRestApiConnectionSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveFenritorWebServerRestApiConnectionSettingsCompleted);
            }

            // Packs the arguments for OnBeginRemoveFenritorWebServerRestApiConnectionSettings; the
            // index order here and there must stay identical.
            this.InvokeAsync(this.onBeginRemoveFenritorWebServerRestApiConnectionSettingsDelegate, new object[] {
                        module,
                        sentinelIdentifier,
                        connectionIdentifier}, this.onEndRemoveFenritorWebServerRestApiConnectionSettingsDelegate, this.onRemoveFenritorWebServerRestApiConnectionSettingsCompletedDelegate, userState);
        }

        /// <remarks/>
        public FenritorWebApiResultCode RemoveFenritorWebServerRestApiConnectionSettingsByOwner(string module, string sentinelIdentifier, System.Guid connectionIdentifier)
        {
            // Same parameter shape as RemoveFenritorWebServerRestApiConnectionSettings, but it
            // invokes a separate channel operation, so the two must not be swapped when
            // refactoring.
            return base.Channel.RemoveFenritorWebServerRestApiConnectionSettingsByOwner(module, sentinelIdentifier, connectionIdentifier);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveFenritorWebServerRestApiConnectionSettingsByOwner(string module, string sentinelIdentifier, System.Guid connectionIdentifier, System.AsyncCallback callback, object asyncState)
        {
            // Begin half of the asynchronous pair for the by-owner removal; pair it with
            // EndRemoveFenritorWebServerRestApiConnectionSettingsByOwner.
            return base.Channel.BeginRemoveFenritorWebServerRestApiConnectionSettingsByOwner(module, sentinelIdentifier, connectionIdentifier, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FenritorWebApiResultCode EndRemoveFenritorWebServerRestApiConnectionSettingsByOwner(System.IAsyncResult result)
        {
            // Blocks until completion and rethrows any fault from the call.
            return base.Channel.EndRemoveFenritorWebServerRestApiConnectionSettingsByOwner(result);
        }

        /// <summary>
        /// Casts mirror the array built in
        /// RemoveFenritorWebServerRestApiConnectionSettingsByOwnerAsync: string, string, then the
        /// boxed Guid.
        /// </summary>
        private System.IAsyncResult OnBeginRemoveFenritorWebServerRestApiConnectionSettingsByOwner(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string module = ((string)(inValues[0]));

            string sentinelIdentifier = ((string)(inValues[1]));

            System.Guid connectionIdentifier = ((System.Guid)(inValues[2]));

            return this.BeginRemoveFenritorWebServerRestApiConnectionSettingsByOwner(module, sentinelIdentifier, connectionIdentifier, callback, asyncState);
        }

        /// <summary>
        /// Converts the typed result code into the object array InvokeAsync passes to the completed
        /// callback.
        /// </summary>
        private object[] OnEndRemoveFenritorWebServerRestApiConnectionSettingsByOwner(System.IAsyncResult result)
        {
            FenritorWebApiResultCode retVal = this.EndRemoveFenritorWebServerRestApiConnectionSettingsByOwner(result);

            return new object[] { retVal };
        }

        /// <summary>
        /// Raises the by-owner completed event with typed args built from the base class's
        /// completion data.
        /// </summary>
        private void OnRemoveFenritorWebServerRestApiConnectionSettingsByOwnerCompleted(object state)
        {
            if ((RemoveFenritorWebServerRestApiConnectionSettingsByOwnerCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));

                RemoveFenritorWebServerRestApiConnectionSettingsByOwnerCompleted(this, new RemoveFenritorWebServerRestApiConnectionSettingsByOwnerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void RemoveFenritorWebServerRestApiConnectionSettingsByOwnerAsync(string module, string sentinelIdentifier, System.Guid connectionIdentifier)
        {
            // Convenience overload with a null userState.
            this.RemoveFenritorWebServerRestApiConnectionSettingsByOwnerAsync(module, sentinelIdentifier, connectionIdentifier, null);
        }

        /// <remarks/>
        public void RemoveFenritorWebServerRestApiConnectionSettingsByOwnerAsync(string module, string sentinelIdentifier, System.Guid connectionIdentifier, object userState)
        {
            // The three delegates are created once per client instance and reused on later calls
            // to this operation.
            if ((this.onBeginRemoveFenritorWebServerRestApiConnectionSettingsByOwnerDelegate == null))
            {
                this.onBeginRemoveFenritorWebServerRestApiConnectionSettingsByOwnerDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginRemoveFenritorWebServerRestApiConnectionSettingsByOwner);
            }

            if ((this.onEndRemoveFenritorWebServerRestApiConnectionSettingsByOwnerDelegate == null))
            {
                this.onEndRemoveFenritorWebServerRestApiConnectionSettingsByOwnerDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndRemoveFenritorWebServerRestApiConnectionSettingsByOwner);
            }

            if ((this.onRemoveFenritorWebServerRestApiConnectionSettingsByOwnerCompletedDelegate == null))
            {
                this.onRemoveFenritorWebServerRestApiConnectionSettingsByOwnerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveFenritorWebServerRestApiConnectionSettingsByOwnerCompleted);
            }

            // Hands the packed arguments and cached delegates to InvokeAsync, which reports
            // success or failure only through the completed event.
            this.InvokeAsync(this.onBeginRemoveFenritorWebServerRestApiConnectionSettingsByOwnerDelegate, new object[] {
                        module,
                        sentinelIdentifier,
                        connectionIdentifier}, this.onEndRemoveFenritorWebServerRestApiConnectionSettingsByOwnerDelegate, this.onRemoveFenritorWebServerRestApiConnectionSettingsByOwnerCompletedDelegate, userState);
        }

        /// <remarks/>
        public bool Ping()
        {
            // Blocking round trip that returns the service's boolean answer; a failed connection
            // throws rather than returning false.
            return base.Channel.Ping();
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState)
        {
            // Ping takes no arguments, so only the callback and state are forwarded.
            return base.Channel.BeginPing(callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndPing(System.IAsyncResult result)
        {
            return base.Channel.EndPing(result);
        }

        /// <summary>
        /// Ping has no parameters, so inValues is ignored; PingAsync passes null for it.
        /// </summary>
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginPing(callback, asyncState);
        }

        /// <summary>
        /// Wraps the boolean so the completed event args can read it from e.Results.
        /// </summary>
        private object[] OnEndPing(System.IAsyncResult result)
        {
            bool retVal = this.EndPing(result);

            return new object[] { retVal };
        }

        /// <summary>
        /// Runs on the caller's synchronization context once the ping finishes or fails.
        /// </summary>
        private void OnPingCompleted(object state)
        {
            if ((PingCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));

                PingCompleted(this, new PingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void PingAsync()
        {
            // Calls the overload below with a null userState.
            this.PingAsync(null);
        }

        /// <remarks/>
        public void PingAsync(object userState)
        {
            // Each delegate is created on first use and cached for later pings on this client.
            if ((this.onBeginPingDelegate == null))
            {
                this.onBeginPingDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPing);
            }

            if ((this.onEndPingDelegate == null))
            {
                this.onEndPingDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPing);
            }

            if ((this.onPingCompletedDelegate == null))
            {
                this.onPingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPingCompleted);
            }

            // null is passed for the argument array because OnBeginPing never reads it.
            this.InvokeAsync(this.onBeginPingDelegate, null, this.onEndPingDelegate, this.onPingCompletedDelegate, userState);
        }

        /// <remarks/>
        public UserInfo Connect(string user, string pwd)
        {
            // Blocking call that sends the user name and password as arguments and returns the
            // UserInfo the service replies with.
            return base.Channel.Connect(user, pwd);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginConnect(string user, string pwd, System.AsyncCallback callback, object asyncState)
        {
            // Begin half of the asynchronous connect; the credentials travel as ordinary operation
            // arguments.
            return base.Channel.BeginConnect(user, pwd, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public UserInfo EndConnect(System.IAsyncResult result)
        {
            return base.Channel.EndConnect(result);
        }

        /// <summary>
        /// Unpacks user then pwd, in the order ConnectAsync places them in the array.
        /// </summary>
        private System.IAsyncResult OnBeginConnect(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string user = ((string)(inValues[0]));

            string pwd = ((string)(inValues[1]));

            return this.BeginConnect(user, pwd, callback, asyncState);
        }

        /// <summary>
        /// Wraps the returned UserInfo so ConnectCompletedEventArgs can expose it from e.Results.
        /// </summary>
        private object[] OnEndConnect(System.IAsyncResult result)
        {
            UserInfo retVal = this.EndConnect(result);

            return new object[] { retVal };
        }

        /// <summary>
        /// Raises ConnectCompleted on the caller's synchronization context; skipped entirely when
        /// no handler is attached.
        /// </summary>
        private void OnConnectCompleted(object state)
        {
            if ((ConnectCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));

                ConnectCompleted(this, new ConnectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void ConnectAsync(string user, string pwd)
        {
            // Delegates to the overload below with no userState.
            this.ConnectAsync(user, pwd, null);
        }

        /// <remarks/>
        public void ConnectAsync(string user, string pwd, object userState)
        {
            // The begin, end and completed delegates for connect are created once and then reused.
            if ((this.onBeginConnectDelegate == null))
            {
                this.onBeginConnectDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginConnect);
            }

            if ((this.onEndConnectDelegate == null))
            {
                this.onEndConnectDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndConnect);
            }

            if ((this.onConnectCompletedDelegate == null))
            {
                this.onConnectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnConnectCompleted);
            }

            // The credentials are held in this array until the begin delegate runs and unpacks
            // them.
            this.InvokeAsync(this.onBeginConnectDelegate, new object[] {
                        user,
                        pwd}, this.onEndConnectDelegate, this.onConnectCompletedDelegate, userState);
        }

        /// <remarks/>
        public void Disconnect(uint id)
        {
            // No return value: the call blocks until the service responds, and any failure is
            // thrown to the caller.
            base.Channel.Disconnect(id);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDisconnect(uint id, System.AsyncCallback callback, object asyncState)
        {
            // Begin half of the disconnect pair; the only payload is the uint id.
            return base.Channel.BeginDisconnect(id, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDisconnect(System.IAsyncResult result)
        {
            base.Channel.EndDisconnect(result);
        }

        /// <summary>
        /// Unboxes the id from index 0; it was boxed from the uint parameter of DisconnectAsync, so
        /// the types match.
        /// </summary>
        private System.IAsyncResult OnBeginDisconnect(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            uint id = ((uint)(inValues[0]));

            return this.BeginDisconnect(id, callback, asyncState);
        }

        /// <summary>
        /// Disconnect has no result, so End is called only to complete the call and surface any
        /// error.
        /// </summary>
        private object[] OnEndDisconnect(System.IAsyncResult result)
        {
            this.EndDisconnect(result);
            // Returning null means the base class has no results to report; the completed callback
            // therefore builds plain AsyncCompletedEventArgs.
            return null;
        }

        /// <summary>
        /// Signals completion of the disconnect with error, cancellation and userState only, since
        /// there is no result value.
        /// </summary>
        private void OnDisconnectCompleted(object state)
        {
            if ((DisconnectCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));

                DisconnectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void DisconnectAsync(uint id)
        {
            // Convenience overload with a null userState.
            this.DisconnectAsync(id, null);
        }

        /// <remarks/>
        public void DisconnectAsync(uint id, object userState)
        {
            // Delegates are created on first use and cached per client instance.
            if ((this.onBeginDisconnectDelegate == null))
            {
                this.onBeginDisconnectDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginDisconnect);
            }

            if ((this.onEndDisconnectDelegate == null))
            {
                this.onEndDisconnectDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndDisconnect);
            }

            if ((this.onDisconnectCompletedDelegate == null))
            {
                this.onDisconnectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDisconnectCompleted);
            }

            // Single-element argument array, matching the single cast in OnBeginDisconnect.
            this.InvokeAsync(this.onBeginDisconnectDelegate, new object[] {
                        id}, this.onEndDisconnectDelegate, this.onDisconnectCompletedDelegate, userState);
        }

        /// <remarks/>
        public void RegisterJobListener(uint id, string name)
        {
            // Blocking one-shot call that returns nothing; any failure arrives as an exception.
            base.Channel.RegisterJobListener(id, name);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRegisterJobListener(uint id, string name, System.AsyncCallback callback, object asyncState)
        {
            // Begin half of the job-listener registration pair; complete it with
            // EndRegisterJobListener.
            return base.Channel.BeginRegisterJobListener(id, name, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndRegisterJobListener(System.IAsyncResult result)
        {
            base.Channel.EndRegisterJobListener(result);
        }

        /// <summary>
        /// Casts follow the order RegisterJobListenerAsync uses: id first, then name.
        /// </summary>
        private System.IAsyncResult OnBeginRegisterJobListener(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            uint id = ((uint)(inValues[0]));

            string name = ((string)(inValues[1]));

            return this.BeginRegisterJobListener(id, name, callback, asyncState);
        }

        /// <summary>
        /// End is called for its side effect of completing the call and rethrowing a failure; there
        /// is no value to pass on.
        /// </summary>
        private object[] OnEndRegisterJobListener(System.IAsyncResult result)
        {
            this.EndRegisterJobListener(result);
            // A null result array pairs with the plain AsyncCompletedEventArgs raised in
            // OnRegisterJobListenerCompleted.
            return null;
        }

        /// <summary>
        /// Runs on the captured synchronization context and reports only error, cancellation and
        /// userState.
        /// </summary>
        private void OnRegisterJobListenerCompleted(object state)
        {
            if ((RegisterJobListenerCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));

                RegisterJobListenerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void RegisterJobListenerAsync(uint id, string name)
        {
            // Calls the overload below with a null userState.
            this.RegisterJobListenerAsync(id, name, null);
        }

        /// <remarks/>
        public void RegisterJobListenerAsync(uint id, string name, object userState)
        {
            // The begin, end and completed delegates are built once per client instance and reused
            // for every later registration call.
            if ((this.onBeginRegisterJobListenerDelegate == null))
            {
                this.onBeginRegisterJobListenerDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginRegisterJobListener);
            }

            if ((this.onEndRegisterJobListenerDelegate == null))
            {
                this.onEndRegisterJobListenerDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndRegisterJobListener);
            }

            if ((this.onRegisterJobListenerCompletedDelegate == null))
            {
                this.onRegisterJobListenerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterJobListenerCompleted);
            }

            // The array order here must match the casts in OnBeginRegisterJobListener.
            this.InvokeAsync(this.onBeginRegisterJobListenerDelegate, new object[] {
                        id,
                        name}, this.onEndRegisterJobListenerDelegate, this.onRegisterJobListenerCompletedDelegate, userState);
        }

        /// <remarks/>
        public void RegisterLogListener(uint id, string name)
        {
            // Blocking call with no return value; failures are thrown to the caller.
            base.Channel.RegisterLogListener(id, name);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRegisterLogListener(uint id, string name, System.AsyncCallback callback, object asyncState)
        {
            // Begin half of the log-listener registration pair, passed straight to the channel.
            return base.Channel.BeginRegisterLogListener(id, name, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndRegisterLogListener(System.IAsyncResult result)
        {
            // Completes the pair and rethrows any failure from the call.
            base.Channel.EndRegisterLogListener(result);
        }

        /// <summary>
        /// Unpacks id then name from the argument array built for the event-based call.
        /// </summary>
        private System.IAsyncResult OnBeginRegisterLogListener(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            uint id = ((uint)(inValues[0]));

            string name = ((string)(inValues[1]));

            return this.BeginRegisterLogListener(id, name, callback, asyncState);
        }

        /// <summary>
        /// No result to return, so this only finishes the call and lets the base class capture an
        /// error.
        /// </summary>
        private object[] OnEndRegisterLogListener(System.IAsyncResult result)
        {
            this.EndRegisterLogListener(result);
            // Null results mean the completion handler builds AsyncCompletedEventArgs without a
            // result value.
            return null;
        }

        /// <summary>
        /// Completion callback for the log-listener registration, posted to the synchronization
        /// context captured at the start of the call.
        /// </summary>
        private void OnRegisterLogListenerCompleted(object state)
        {
            // The check and the raise both use the registerLogListenerCompleted member as it is
            // named here; with no subscriber the outcome is dropped.
            if ((registerLogListenerCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));

                // Copies error, cancellation and userState from the base class's completion args
                // into the event.
                registerLogListenerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void RegisterLogListenerAsync(uint id, string name)
        {
            // Forwards to the overload that also takes userState, passing null so handlers cannot
            // tell calls apart.
            this.RegisterLogListenerAsync(id, name, null);
        }
    }
}
