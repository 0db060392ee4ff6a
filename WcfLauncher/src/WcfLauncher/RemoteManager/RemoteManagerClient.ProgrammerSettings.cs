/*
 * Exposes the remote service's settings, compile and task-listing operations as client calls, and
 * each path ends in a call on the duplex channel held by the base class. Most operations come in
 * three shapes: a blocking call, a Begin/End pair that passes straight through to the channel's
 * asynchronous methods, and an event-based XAsync method. The event-based shape goes through
 * ClientBase.InvokeAsync. InvokeAsync calls a private OnBegin adapter with the arguments packed in
 * an object array, then an OnEnd adapter that packs the result, then an OnCompleted callback that
 * raises the matching Completed event if anyone subscribed. The adapter delegates are created on
 * first use and cached in fields of the client, so later calls reuse them.
 */
namespace WcfLauncher.RemoteManager {
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {

        /// <remarks/>
        public event System.EventHandler<GetDatabaseSettingsCompletedEventArgs> GetDatabaseSettingsCompleted {
            // Adds the handler without a lock. It reads the current delegate list, builds a
            // combined list, and stores it only if the field still holds the list it read; if not,
            // it retries from the value that CompareExchange returned.
            add {
                System.EventHandler<GetDatabaseSettingsCompletedEventArgs> current = this.getDatabaseSettingsCompleted;
                System.EventHandler<GetDatabaseSettingsCompletedEventArgs> previous;
                do {
                    previous = current;
                    System.EventHandler<GetDatabaseSettingsCompletedEventArgs> combined = ((System.EventHandler<GetDatabaseSettingsCompletedEventArgs>)(System.Delegate.Combine(previous, value)));
                    // Example: thread 1 reads null and builds A while thread 2 stores B first.
                    // Thread 1's exchange returns B, which differs from null, so thread 1 loops
                    // and stores B+A instead of overwriting B.
                    current = System.Threading.Interlocked.CompareExchange(ref this.getDatabaseSettingsCompleted, combined, previous);
                } while ((current != previous));
            }
            // Uses the same compare-and-retry loop as the add accessor, so a removal racing with
            // an add on another thread cannot lose the other thread's change.
            remove {
                System.EventHandler<GetDatabaseSettingsCompletedEventArgs> current = this.getDatabaseSettingsCompleted;
                System.EventHandler<GetDatabaseSettingsCompletedEventArgs> previous;
                do {
                    previous = current;
                    // Delegate.Remove takes off the last occurrence of value. If value was never
                    // added, the list comes back unchanged and the exchange stores the same list
                    // again.
                    System.EventHandler<GetDatabaseSettingsCompletedEventArgs> reduced = ((System.EventHandler<GetDatabaseSettingsCompletedEventArgs>)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getDatabaseSettingsCompleted, reduced, previous);
                } while ((current != previous));
            }
        }

        /// <summary>
        /// Blocking call: the caller waits until the service replies, and a fault or communication
        /// failure is thrown from the channel call here.
        /// </summary>
        public void PutDatabaseSettings(string module, string id, string tasksPath, string taskName) {
            this.Channel.PutDatabaseSettings(module, id, tasksPath, taskName);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutDatabaseSettings(string module, string id, string tasksPath, string taskName, System.AsyncCallback callback, object asyncState) {
            // Hands the callback and state straight to the channel. The returned IAsyncResult must
            // later go to EndPutDatabaseSettings to finish the call and observe any error.
            return this.Channel.BeginPutDatabaseSettings(module, id, tasksPath, taskName, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutDatabaseSettings(System.IAsyncResult result) {
            // Finishes the call begun by BeginPutDatabaseSettings, and errors that arise after
            // Begin returned are thrown from here.
            this.Channel.EndPutDatabaseSettings(result);
        }

        /// <summary>
        /// InvokeAsync calls this adapter. It unpacks the array in the exact order
        /// PutDatabaseSettingsAsync builds it. All four values are strings, so reordering either
        /// side would swap module, id, path and name without any cast failing.
        /// </summary>
        private System.IAsyncResult OnBeginPutDatabaseSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            string tasksPath = ((string)(inValues[2]));
            string taskName = ((string)(inValues[3]));
            return this.BeginPutDatabaseSettings(module, id, tasksPath, taskName, callback, asyncState);
        }

        private object[] OnEndPutDatabaseSettings(System.IAsyncResult result) {
            this.EndPutDatabaseSettings(result);
            // The operation has no result, so null is returned, and the completion callback
            // reports only error, cancellation and user state.
            return null;
        }

        /// <summary>
        /// InvokeAsync posts this as the completion callback, and state is the
        /// InvokeAsyncCompletedEventArgs it created for this call.
        /// </summary>
        private void OnPutDatabaseSettingsCompleted(object state) {
            // With no subscribers, the outcome of the call, including any error, is not reported
            // anywhere.
            if ((this.putDatabaseSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // A plain AsyncCompletedEventArgs is enough because there is no result, so
                // handlers must check Error before treating the put as successful.
                this.putDatabaseSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void PutDatabaseSettingsAsync(string module, string id, string tasksPath, string taskName) {
            // Passes a null userState, so handlers cannot use state to tell overlapping calls
            // apart.
            this.PutDatabaseSettingsAsync(module, id, tasksPath, taskName, null);
        }

        /// <remarks/>
        public void PutDatabaseSettingsAsync(string module, string id, string tasksPath, string taskName, object userState) {
            // The three delegates are built once and cached in fields, so repeated calls reuse the
            // same instances instead of allocating new ones.
            if ((this.onBeginPutDatabaseSettingsDelegate == null)) {
                this.onBeginPutDatabaseSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutDatabaseSettings);
            }
            if ((this.onEndPutDatabaseSettingsDelegate == null)) {
                this.onEndPutDatabaseSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutDatabaseSettings);
            }
            if ((this.onPutDatabaseSettingsCompletedDelegate == null)) {
                this.onPutDatabaseSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutDatabaseSettingsCompleted);
            }
            // Example: PutDatabaseSettingsAsync("m", "7", "p", "t") packs {"m", "7", "p", "t"},
            // and OnBeginPutDatabaseSettings reads indexes 0 to 3 back in that order. This method
            // returns before the service replies, and the outcome arrives through the completion
            // callback.
            this.InvokeAsync(this.onBeginPutDatabaseSettingsDelegate, new object[] {
                        module,
                        id,
                        tasksPath,
                        taskName}, this.onEndPutDatabaseSettingsDelegate, this.onPutDatabaseSettingsCompletedDelegate, userState);
        }

        /// <summary>
        /// Returns the string exactly as the service sends it for the module and id, and nothing
        /// here parses or checks it.
        /// </summary>
        public string GetProgrammerSettings(string module, string id) {
            return this.Channel.GetProgrammerSettings(module, id);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetProgrammerSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            // Passes module and id with the caller's callback, and the string result is only
            // available from EndGetProgrammerSettings.
            return this.Channel.BeginGetProgrammerSettings(module, id, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetProgrammerSettings(System.IAsyncResult result) {
            return this.Channel.EndGetProgrammerSettings(result);
        }

        /// <summary>
        /// Reads module at index 0 and id at index 1, matching the two-element array that
        /// GetProgrammerSettingsAsync builds.
        /// </summary>
        private System.IAsyncResult OnBeginGetProgrammerSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetProgrammerSettings(module, id, callback, asyncState);
        }

        private object[] OnEndGetProgrammerSettings(System.IAsyncResult result) {
            // Wraps the single string in a one-element array. This array is what the completion
            // callback later receives as e.Results.
            string retVal = this.EndGetProgrammerSettings(result);
            return new object[] {
                    retVal};
        }

        private void OnGetProgrammerSettingsCompleted(object state) {
            if ((this.getProgrammerSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Passes Results together with error, cancellation flag and user state to
                // GetProgrammerSettingsCompletedEventArgs, which handlers receive.
                this.getProgrammerSettingsCompleted(this, new GetProgrammerSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetProgrammerSettingsAsync(string module, string id) {
            // Passes a null userState, as the other short overloads do.
            this.GetProgrammerSettingsAsync(module, id, null);
        }

        /// <remarks/>
        public void GetProgrammerSettingsAsync(string module, string id, object userState) {
            // Uses the same lazy caching as the other XAsync methods, with its own three delegate
            // fields for this operation.
            if ((this.onBeginGetProgrammerSettingsDelegate == null)) {
                this.onBeginGetProgrammerSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetProgrammerSettings);
            }
            if ((this.onEndGetProgrammerSettingsDelegate == null)) {
                this.onEndGetProgrammerSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetProgrammerSettings);
            }
            if ((this.onGetProgrammerSettingsCompletedDelegate == null)) {
                this.onGetProgrammerSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProgrammerSettingsCompleted);
            }
            // Packs module then id, and OnBeginGetProgrammerSettings depends on this order.
            this.InvokeAsync(this.onBeginGetProgrammerSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetProgrammerSettingsDelegate, this.onGetProgrammerSettingsCompletedDelegate, userState);
        }

        /// <summary>
        /// The sourcecode text is forwarded unchanged, and this client neither validates nor
        /// compiles it before the call.
        /// </summary>
        public void PutProgrammerSettings(string module, string id, string sourcecode) {
            this.Channel.PutProgrammerSettings(module, id, sourcecode);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutProgrammerSettings(string module, string id, string sourcecode, System.AsyncCallback callback, object asyncState) {
            // Forwards all three strings and the caller's callback to the channel's Begin method.
            return this.Channel.BeginPutProgrammerSettings(module, id, sourcecode, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutProgrammerSettings(System.IAsyncResult result) {
            // Completes the put and throws any error the service or channel reported for it.
            this.Channel.EndPutProgrammerSettings(result);
        }

        private System.IAsyncResult OnBeginPutProgrammerSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            // The array holds three elements in the order module, id, sourcecode, exactly as
            // PutProgrammerSettingsAsync builds it.
            string sourcecode = ((string)(inValues[2]));
            return this.BeginPutProgrammerSettings(module, id, sourcecode, callback, asyncState);
        }

        private object[] OnEndPutProgrammerSettings(System.IAsyncResult result) {
            this.EndPutProgrammerSettings(result);
            // Returns null for the same reason as the other put operations: no result travels
            // back.
            return null;
        }

        private void OnPutProgrammerSettingsCompleted(object state) {
            if ((this.putProgrammerSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Completion carries only error, cancellation and user state, so a failed put is
                // seen only through e.Error.
                this.putProgrammerSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void PutProgrammerSettingsAsync(string module, string id, string sourcecode) {
            // Passes a null userState.
            this.PutProgrammerSettingsAsync(module, id, sourcecode, null);
        }

        /// <remarks/>
        public void PutProgrammerSettingsAsync(string module, string id, string sourcecode, object userState) {
            // Creates the begin, end and completion delegates on first use and reuses them after
            // that.
            if ((this.onBeginPutProgrammerSettingsDelegate == null)) {
                this.onBeginPutProgrammerSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutProgrammerSettings);
            }
            if ((this.onEndPutProgrammerSettingsDelegate == null)) {
                this.onEndPutProgrammerSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutProgrammerSettings);
            }
            if ((this.onPutProgrammerSettingsCompletedDelegate == null)) {
                this.onPutProgrammerSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutProgrammerSettingsCompleted);
            }
            // The packing order here must stay in step with the index reads in
            // OnBeginPutProgrammerSettings.
            this.InvokeAsync(this.onBeginPutProgrammerSettingsDelegate, new object[] {
                        module,
                        id,
                        sourcecode}, this.onEndPutProgrammerSettingsDelegate, this.onPutProgrammerSettingsCompletedDelegate, userState);
        }

        /// <summary>
        /// Returns the CompilerError array as the service sent it, and this method neither filters
        /// nor interprets the entries.
        /// </summary>
        public System.CodeDom.Compiler.CompilerError[] Compile(string source) {
            return this.Channel.Compile(source);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCompile(string source, System.AsyncCallback callback, object asyncState) {
            // Sends the source text with the caller's callback and state, and the errors are
            // retrieved through EndCompile.
            return this.Channel.BeginCompile(source, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.CodeDom.Compiler.CompilerError[] EndCompile(System.IAsyncResult result) {
            // Returns the array for the call started by BeginCompile, or throws if that call
            // failed.
            return this.Channel.EndCompile(result);
        }

        private System.IAsyncResult OnBeginCompile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The single argument sits at index 0 of the array built by CompileAsync.
            string source = ((string)(inValues[0]));
            return this.BeginCompile(source, callback, asyncState);
        }

        private object[] OnEndCompile(System.IAsyncResult result) {
            System.CodeDom.Compiler.CompilerError[] retVal = this.EndCompile(result);
            // Wraps the array as the only element, so e.Results has one entry even when the error
            // array itself is empty.
            return new object[] {
                    retVal};
        }

        private void OnCompileCompleted(object state) {
            if ((this.compileCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // CompileCompletedEventArgs receives the packed results, so handlers get the
                // compiler errors along with error, cancellation and state.
                this.compileCompleted(this, new CompileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void CompileAsync(string source) {
            // Passes a null userState.
            this.CompileAsync(source, null);
        }

        /// <remarks/>
        public void CompileAsync(string source, object userState) {
            // Builds and caches the compile delegates once per client instance.
            if ((this.onBeginCompileDelegate == null)) {
                this.onBeginCompileDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginCompile);
            }
            if ((this.onEndCompileDelegate == null)) {
                this.onEndCompileDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndCompile);
            }
            if ((this.onCompileCompletedDelegate == null)) {
                this.onCompileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCompileCompleted);
            }
            // Packs the source as the only element, and OnBeginCompile reads it back at index 0.
            this.InvokeAsync(this.onBeginCompileDelegate, new object[] {
                        source}, this.onEndCompileDelegate, this.onCompileCompletedDelegate, userState);
        }

        /// <summary>
        /// Returns the service's string for the given tasks path unchanged.
        /// </summary>
        public string GetAllTask(string tasksPath) {
            return this.Channel.GetAllTask(tasksPath);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllTask(string tasksPath, System.AsyncCallback callback, object asyncState) {
            // Starts the task listing on the channel, and the string result comes from
            // EndGetAllTask.
            return this.Channel.BeginGetAllTask(tasksPath, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetAllTask(System.IAsyncResult result) {
            // Throws here if the listing call failed after Begin returned.
            return this.Channel.EndGetAllTask(result);
        }

        private System.IAsyncResult OnBeginGetAllTask(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads tasksPath from index 0, where GetAllTaskAsync places it.
            string tasksPath = ((string)(inValues[0]));
            return this.BeginGetAllTask(tasksPath, callback, asyncState);
        }

        private object[] OnEndGetAllTask(System.IAsyncResult result) {
            string retVal = this.EndGetAllTask(result);
            // Puts the string in a one-element array, which becomes e.Results for the completion
            // callback.
            return new object[] {
                    retVal};
        }

        private void OnGetAllTaskCompleted(object state) {
            // The event is raised only when a handler is attached, otherwise the listing and any
            // error are discarded.
            if ((this.GetAllTaskCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // The event args carry the packed result, error, cancellation flag and the user
                // state passed to GetAllTaskAsync.
                this.GetAllTaskCompleted(this, new GetAllTaskCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetAllTaskAsync(string tasksPath) {
            // Passes a null userState.
            this.GetAllTaskAsync(tasksPath, null);
        }

        /// <remarks/>
        public void GetAllTaskAsync(string tasksPath, object userState) {
            // Caches the begin, end and completion delegates on first use.
            if ((this.onBeginGetAllTaskDelegate == null)) {
                this.onBeginGetAllTaskDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetAllTask);
            }
            if ((this.onEndGetAllTaskDelegate == null)) {
                this.onEndGetAllTaskDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetAllTask);
            }
            if ((this.onGetAllTaskCompletedDelegate == null)) {
                this.onGetAllTaskCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllTaskCompleted);
            }
            // Packs tasksPath as the only argument for OnBeginGetAllTask.
            this.InvokeAsync(this.onBeginGetAllTaskDelegate, new object[] {
                        tasksPath}, this.onEndGetAllTaskDelegate, this.onGetAllTaskCompletedDelegate, userState);
        }

        /// <summary>
        /// Returns the service's FenritorWebServerSettings object for the given module and id, or
        /// throws if the channel call fails.
        /// </summary>
        public WcfLauncher.RemoteManager.FenritorWebServerSettings GetWebServerSettings(string module, string id) {
            return this.Channel.GetWebServerSettings(module, id);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetWebServerSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            // Begins the lookup for module and id, and the settings object is returned from
            // EndGetWebServerSettings.
            return this.Channel.BeginGetWebServerSettings(module, id, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WcfLauncher.RemoteManager.FenritorWebServerSettings EndGetWebServerSettings(System.IAsyncResult result) {
            // Returns the settings object for the call begun by BeginGetWebServerSettings, or
            // throws if that call failed.
            return this.Channel.EndGetWebServerSettings(result);
        }

        private System.IAsyncResult OnBeginGetWebServerSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads module then id back from indexes 0 and 1, the order that
            // GetWebServerSettingsAsync packs them.
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetWebServerSettings(module, id, callback, asyncState);
        }

        private object[] OnEndGetWebServerSettings(System.IAsyncResult result) {
            WcfLauncher.RemoteManager.FenritorWebServerSettings retVal = this.EndGetWebServerSettings(result);
            // Wraps the settings object as the single element of the results array.
            return new object[] {
                    retVal};
        }

        private void OnGetWebServerSettingsCompleted(object state) {
            if ((this.GetWebServerSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Raised only with a subscriber, and GetWebServerSettingsCompletedEventArgs
                // receives the results array together with error, cancellation and state.
                this.GetWebServerSettingsCompleted(this, new GetWebServerSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetWebServerSettingsAsync(string module, string id) {
            // Passes a null userState.
            this.GetWebServerSettingsAsync(module, id, null);
        }

        /// <remarks/>
        public void GetWebServerSettingsAsync(string module, string id, object userState) {
            // Builds the three web-server delegates once and keeps them for later calls.
            if ((this.onBeginGetWebServerSettingsDelegate == null)) {
                this.onBeginGetWebServerSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetWebServerSettings);
            }
            if ((this.onEndGetWebServerSettingsDelegate == null)) {
                this.onEndGetWebServerSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetWebServerSettings);
            }
            if ((this.onGetWebServerSettingsCompletedDelegate == null)) {
                this.onGetWebServerSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetWebServerSettingsCompleted);
            }
            // Packs module then id, the order OnBeginGetWebServerSettings relies on.
            this.InvokeAsync(this.onBeginGetWebServerSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetWebServerSettingsDelegate, this.onGetWebServerSettingsCompletedDelegate, userState);
        }

        /// <summary>
        /// Address and port go out as given. Port is a plain int with no range check on this side,
        /// so any value, negative or above 65535, reaches the service.
        /// </summary>
        public void PutWebServerSettings(string module, string id, string address, int port) {
            this.Channel.PutWebServerSettings(module, id, address, port);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutWebServerSettings(string module, string id, string address, int port, System.AsyncCallback callback, object asyncState) {
            // Forwards address and port unchanged with the caller's callback and state.
            return this.Channel.BeginPutWebServerSettings(module, id, address, port, callback, asyncState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutWebServerSettings(System.IAsyncResult result) {
            // Finishes the put begun by BeginPutWebServerSettings and throws if the service or
            // channel failed.
            this.Channel.EndPutWebServerSettings(result);
        }
    }
}
