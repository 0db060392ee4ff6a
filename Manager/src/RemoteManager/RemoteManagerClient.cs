/*
 * A client proxy for a remote manager service, built on WCF's DuplexClientBase. Each operation is
 * exposed in three forms: a blocking call, a Begin/End pair, and an event-based XAsync method. The
 * blocking and Begin/End forms pass straight to base.Channel. The XAsync form packs its arguments
 * into an object array and hands three cached delegates to ClientBase.InvokeAsync. InvokeAsync
 * calls OnBeginX to unpack the arguments and start the call, then OnEndX to wrap the result, and
 * finally OnXCompleted, which raises the XCompleted event on the synchronization context that was
 * current when XAsync was called.
 */
namespace Manager.RemoteManager {
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        
        /// <summary>
        /// Convenience overload that passes a null userState, so handlers see null in e.UserState
        /// and cannot tell concurrent calls apart by that value.
        /// </summary>
        public void IsValidMapFileAsync(string name) {
            this.IsValidMapFileAsync(name, null);
        }
        
        /// <summary>
        /// The three delegates are built on first use and cached in fields, so repeated calls reuse
        /// the same instances instead of allocating new ones each time.
        /// </summary>
        public void IsValidMapFileAsync(string name, object userState) {
            if ((this.onBeginIsValidMapFileDelegate == null)) {
                this.onBeginIsValidMapFileDelegate = new BeginOperationDelegate(this.OnBeginIsValidMapFile);
            }
            if ((this.onEndIsValidMapFileDelegate == null)) {
                this.onEndIsValidMapFileDelegate = new EndOperationDelegate(this.OnEndIsValidMapFile);
            }
            if ((this.onIsValidMapFileCompletedDelegate == null)) {
                this.onIsValidMapFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsValidMapFileCompleted);
            }
            // The one-element array here becomes the inValues that the begin delegate receives, so
            // the begin handler must read the name from index 0.
            this.InvokeAsync(this.onBeginIsValidMapFileDelegate, new object[] {
                        name}, this.onEndIsValidMapFileDelegate, this.onIsValidMapFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that returns whatever the service reports for this name. Channel faults
        /// and communication errors surface as exceptions to the caller.
        /// </summary>
        public bool IsValidFile(string name) {
            return base.Channel.IsValidFile(name);
        }
        
        /// <summary>
        /// Starts the operation on the channel using the APM pattern. The IAsyncResult returned
        /// must later be passed to EndIsValidFile to get the bool result; the callback runs when
        /// the reply arrives. The Advanced browsable state hides this method from default
        /// IntelliSense listings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsValidFile(string name, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsValidFile(name, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginIsValidFile. Any error from the remote call is
        /// rethrown here instead of inside Begin.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsValidFile(System.IAsyncResult result) {
            return base.Channel.EndIsValidFile(result);
        }
        
        /// <summary>
        /// Begin delegate for InvokeAsync. It reads the name back from position 0 of the array
        /// built in IsValidFileAsync; a non-string value there would throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginIsValidFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            return this.BeginIsValidFile(name, callback, asyncState);
        }
        
        /// <summary>
        /// End delegate for InvokeAsync. It wraps the bool in a one-element array, which
        /// InvokeAsync exposes as e.Results when the completion callback runs.
        /// </summary>
        private object[] OnEndIsValidFile(System.IAsyncResult result) {
            bool retVal = this.EndIsValidFile(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback that InvokeAsync posts through the captured synchronization context.
        /// With no subscribers the result is dropped silently.
        /// </summary>
        private void OnIsValidFileCompleted(object state) {
            if ((this.IsValidFileCompleted != null)) {
                // InvokeAsync always supplies an InvokeAsyncCompletedEventArgs as the state. It
                // carries the Results array from OnEndIsValidFile together with any Error, the
                // Cancelled flag and the caller's UserState.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // The typed event args receive the raw Results array. When Error is set, Results
                // comes from a failed call and should not be read.
                this.IsValidFileCompleted(this, new IsValidFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that forwards with a null userState.
        /// </summary>
        public void IsValidFileAsync(string name) {
            this.IsValidFileAsync(name, null);
        }
        
        /// <summary>
        /// Event-based entry point. It returns at once, and the outcome arrives later through
        /// IsValidFileCompleted.
        /// </summary>
        public void IsValidFileAsync(string name, object userState) {
            // Lazy initialisation keeps one delegate per operation for the lifetime of this client
            // instance.
            if ((this.onBeginIsValidFileDelegate == null)) {
                this.onBeginIsValidFileDelegate = new BeginOperationDelegate(this.OnBeginIsValidFile);
            }
            if ((this.onEndIsValidFileDelegate == null)) {
                this.onEndIsValidFileDelegate = new EndOperationDelegate(this.OnEndIsValidFile);
            }
            if ((this.onIsValidFileCompletedDelegate == null)) {
                this.onIsValidFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsValidFileCompleted);
            }
            // Example trace: IsValidFileAsync("a.map", token) packs {"a.map"}. OnBeginIsValidFile
            // reads inValues[0] as "a.map", OnEndIsValidFile returns {true} or {false}, and the
            // handler gets e.UserState == token.
            this.InvokeAsync(this.onBeginIsValidFileDelegate, new object[] {
                        name}, this.onEndIsValidFileDelegate, this.onIsValidFileCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that takes no arguments and returns the string the service sends back.
        /// </summary>
        public string GetHostName() {
            return base.Channel.GetHostName();
        }
        
        /// <summary>
        /// APM start for the host-name query. Only the callback and state are passed, because the
        /// operation has no inputs.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetHostName(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHostName(callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call begun by BeginGetHostName and returns its string, rethrowing any
        /// remote failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetHostName(System.IAsyncResult result) {
            return base.Channel.EndGetHostName(result);
        }
        
        /// <summary>
        /// inValues is ignored here because GetHostNameAsync passes null for the argument array.
        /// </summary>
        private System.IAsyncResult OnBeginGetHostName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetHostName(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned string so that GetHostNameCompletedEventArgs receives it through
        /// e.Results.
        /// </summary>
        private object[] OnEndGetHostName(System.IAsyncResult result) {
            string retVal = this.EndGetHostName(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetHostNameCompleted only when a handler is attached; otherwise the completion is
        /// discarded.
        /// </summary>
        private void OnGetHostNameCompleted(object state) {
            if ((this.GetHostNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetHostNameCompleted(this, new GetHostNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that forwards with a null userState.
        /// </summary>
        public void GetHostNameAsync() {
            this.GetHostNameAsync(null);
        }
        
        /// <summary>
        /// Same lazy delegate setup as the other XAsync methods, using this operation's own three
        /// fields.
        /// </summary>
        public void GetHostNameAsync(object userState) {
            if ((this.onBeginGetHostNameDelegate == null)) {
                this.onBeginGetHostNameDelegate = new BeginOperationDelegate(this.OnBeginGetHostName);
            }
            if ((this.onEndGetHostNameDelegate == null)) {
                this.onEndGetHostNameDelegate = new EndOperationDelegate(this.OnEndGetHostName);
            }
            if ((this.onGetHostNameCompletedDelegate == null)) {
                this.onGetHostNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHostNameCompleted);
            }
            // null is passed as the argument array since the operation has no parameters, which
            // matches OnBeginGetHostName never reading inValues.
            this.InvokeAsync(this.onBeginGetHostNameDelegate, null, this.onEndGetHostNameDelegate, this.onGetHostNameCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends a name and returns the string path the service produces for it.
        /// </summary>
        public string MapFileFullPath(string name) {
            return base.Channel.MapFileFullPath(name);
        }
        
        /// <summary>
        /// APM start. The name travels to the channel unchanged, and the result must be collected
        /// with EndMapFileFullPath.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMapFileFullPath(string name, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMapFileFullPath(name, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the path string for the matching BeginMapFileFullPath call and rethrows any
        /// remote error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndMapFileFullPath(System.IAsyncResult result) {
            return base.Channel.EndMapFileFullPath(result);
        }
        
        /// <summary>
        /// Unpacks the single name argument from position 0 of the array built in
        /// MapFileFullPathAsync.
        /// </summary>
        private System.IAsyncResult OnBeginMapFileFullPath(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            return this.BeginMapFileFullPath(name, callback, asyncState);
        }
        
        /// <summary>
        /// One-element result array that becomes e.Results for the completed event.
        /// </summary>
        private object[] OnEndMapFileFullPath(System.IAsyncResult result) {
            string retVal = this.EndMapFileFullPath(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the generic completion state into MapFileFullPathCompletedEventArgs, but only
        /// when someone is listening.
        /// </summary>
        private void OnMapFileFullPathCompleted(object state) {
            if ((this.MapFileFullPathCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MapFileFullPathCompleted(this, new MapFileFullPathCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that forwards with a null userState.
        /// </summary>
        public void MapFileFullPathAsync(string name) {
            this.MapFileFullPathAsync(name, null);
        }
        
        /// <summary>
        /// Non-blocking form. The path arrives later through MapFileFullPathCompleted.
        /// </summary>
        public void MapFileFullPathAsync(string name, object userState) {
            if ((this.onBeginMapFileFullPathDelegate == null)) {
                this.onBeginMapFileFullPathDelegate = new BeginOperationDelegate(this.OnBeginMapFileFullPath);
            }
            if ((this.onEndMapFileFullPathDelegate == null)) {
                this.onEndMapFileFullPathDelegate = new EndOperationDelegate(this.OnEndMapFileFullPath);
            }
            if ((this.onMapFileFullPathCompletedDelegate == null)) {
                this.onMapFileFullPathCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMapFileFullPathCompleted);
            }
            // The array order here, with name at index 0, is the contract that
            // OnBeginMapFileFullPath relies on.
            this.InvokeAsync(this.onBeginMapFileFullPathDelegate, new object[] {
                        name}, this.onEndMapFileFullPathDelegate, this.onMapFileFullPathCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking, parameterless call that returns the folder string reported by the service.
        /// </summary>
        public string MapFileFolder() {
            return base.Channel.MapFileFolder();
        }
        
        /// <summary>
        /// APM start with no operation arguments, only the callback and state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMapFileFolder(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMapFileFolder(callback, asyncState);
        }
        
        /// <summary>
        /// Collects the folder string for a BeginMapFileFolder call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndMapFileFolder(System.IAsyncResult result) {
            return base.Channel.EndMapFileFolder(result);
        }
        
        /// <summary>
        /// Ignores inValues because MapFileFolderAsync supplies null as the argument array.
        /// </summary>
        private System.IAsyncResult OnBeginMapFileFolder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginMapFileFolder(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the string result for the completed event.
        /// </summary>
        private object[] OnEndMapFileFolder(System.IAsyncResult result) {
            string retVal = this.EndMapFileFolder(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises MapFileFolderCompleted only when a handler is attached.
        /// </summary>
        private void OnMapFileFolderCompleted(object state) {
            if ((this.MapFileFolderCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MapFileFolderCompleted(this, new MapFileFolderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that forwards with a null userState.
        /// </summary>
        public void MapFileFolderAsync() {
            this.MapFileFolderAsync(null);
        }
        
        /// <summary>
        /// Builds and caches the three delegates on first use, then starts the call without
        /// blocking.
        /// </summary>
        public void MapFileFolderAsync(object userState) {
            if ((this.onBeginMapFileFolderDelegate == null)) {
                this.onBeginMapFileFolderDelegate = new BeginOperationDelegate(this.OnBeginMapFileFolder);
            }
            if ((this.onEndMapFileFolderDelegate == null)) {
                this.onEndMapFileFolderDelegate = new EndOperationDelegate(this.OnEndMapFileFolder);
            }
            if ((this.onMapFileFolderCompletedDelegate == null)) {
                this.onMapFileFolderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMapFileFolderCompleted);
            }
            // null argument array, consistent with the parameterless begin handler.
            this.InvokeAsync(this.onBeginMapFileFolderDelegate, null, this.onEndMapFileFolderDelegate, this.onMapFileFolderCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the path to the service. It returns nothing, so success is seen only as the
        /// absence of an exception.
        /// </summary>
        public void SetDefaultMapPath(string path) {
            base.Channel.SetDefaultMapPath(path);
        }
        
        /// <summary>
        /// APM start for the void operation. The IAsyncResult is still needed so that
        /// EndSetDefaultMapPath can observe completion and errors.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetDefaultMapPath(string path, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetDefaultMapPath(path, callback, asyncState);
        }
        
        /// <summary>
        /// Has no return value; its job is to finish the call and rethrow any failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetDefaultMapPath(System.IAsyncResult result) {
            base.Channel.EndSetDefaultMapPath(result);
        }
        
        /// <summary>
        /// Reads the path back from index 0 of the array packed in SetDefaultMapPathAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSetDefaultMapPath(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string path = ((string)(inValues[0]));
            return this.BeginSetDefaultMapPath(path, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null instead of an array because there is no result to carry; the completed
        /// handler below never reads Results.
        /// </summary>
        private object[] OnEndSetDefaultMapPath(System.IAsyncResult result) {
            this.EndSetDefaultMapPath(result);
            return null;
        }
        
        /// <summary>
        /// Uses the plain AsyncCompletedEventArgs because only Error, Cancelled and UserState are
        /// meaningful for a call with no return value.
        /// </summary>
        private void OnSetDefaultMapPathCompleted(object state) {
            if ((this.SetDefaultMapPathCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetDefaultMapPathCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that forwards with a null userState.
        /// </summary>
        public void SetDefaultMapPathAsync(string path) {
            this.SetDefaultMapPathAsync(path, null);
        }
        
        /// <summary>
        /// Non-blocking form. Completion, or failure through e.Error, is reported by
        /// SetDefaultMapPathCompleted.
        /// </summary>
        public void SetDefaultMapPathAsync(string path, object userState) {
            if ((this.onBeginSetDefaultMapPathDelegate == null)) {
                this.onBeginSetDefaultMapPathDelegate = new BeginOperationDelegate(this.OnBeginSetDefaultMapPath);
            }
            if ((this.onEndSetDefaultMapPathDelegate == null)) {
                this.onEndSetDefaultMapPathDelegate = new EndOperationDelegate(this.OnEndSetDefaultMapPath);
            }
            if ((this.onSetDefaultMapPathCompletedDelegate == null)) {
                this.onSetDefaultMapPathCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDefaultMapPathCompleted);
            }
            // The path is packed at index 0 to match OnBeginSetDefaultMapPath.
            this.InvokeAsync(this.onBeginSetDefaultMapPathDelegate, new object[] {
                        path}, this.onEndSetDefaultMapPathDelegate, this.onSetDefaultMapPathCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with two string arguments that returns the string the service sends back.
        /// </summary>
        public string MakeFolder(string path, string name) {
            return base.Channel.MakeFolder(path, name);
        }
        
        /// <summary>
        /// APM start that forwards path and name in the same order as the blocking form.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMakeFolder(string path, string name, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMakeFolder(path, name, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the string result for a BeginMakeFolder call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndMakeFolder(System.IAsyncResult result) {
            return base.Channel.EndMakeFolder(result);
        }
        
        /// <summary>
        /// Order matters: path is read from index 0 and name from index 1. If the packing in
        /// MakeFolderAsync were swapped, the two strings would be swapped too, with no cast error
        /// to reveal it.
        /// </summary>
        private System.IAsyncResult OnBeginMakeFolder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string path = ((string)(inValues[0]));
            string name = ((string)(inValues[1]));
            return this.BeginMakeFolder(path, name, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned string as the single element of e.Results.
        /// </summary>
        private object[] OnEndMakeFolder(System.IAsyncResult result) {
            string retVal = this.EndMakeFolder(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises MakeFolderCompleted with the wrapped result when subscribed.
        /// </summary>
        private void OnMakeFolderCompleted(object state) {
            if ((this.MakeFolderCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MakeFolderCompleted(this, new MakeFolderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that forwards with a null userState.
        /// </summary>
        public void MakeFolderAsync(string path, string name) {
            this.MakeFolderAsync(path, name, null);
        }
        
        /// <summary>
        /// Example trace: MakeFolderAsync("maps", "new", s) packs {"maps", "new"}.
        /// OnBeginMakeFolder turns that back into path "maps" and name "new", and the handler sees
        /// e.UserState == s.
        /// </summary>
        public void MakeFolderAsync(string path, string name, object userState) {
            if ((this.onBeginMakeFolderDelegate == null)) {
                this.onBeginMakeFolderDelegate = new BeginOperationDelegate(this.OnBeginMakeFolder);
            }
            if ((this.onEndMakeFolderDelegate == null)) {
                this.onEndMakeFolderDelegate = new EndOperationDelegate(this.OnEndMakeFolder);
            }
            if ((this.onMakeFolderCompletedDelegate == null)) {
                this.onMakeFolderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMakeFolderCompleted);
            }
            // Argument order is path, then name, mirroring the indices read in OnBeginMakeFolder.
            this.InvokeAsync(this.onBeginMakeFolderDelegate, new object[] {
                        path,
                        name}, this.onEndMakeFolderDelegate, this.onMakeFolderCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends the two names and returns the bool the service reports.
        /// </summary>
        public bool RenameFolder(string from, string to) {
            return base.Channel.RenameFolder(from, to);
        }
        
        /// <summary>
        /// APM start that forwards from and to in order.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRenameFolder(string from, string to, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRenameFolder(from, to, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the bool for a BeginRenameFolder call and rethrows remote errors.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndRenameFolder(System.IAsyncResult result) {
            return base.Channel.EndRenameFolder(result);
        }
        
        /// <summary>
        /// Both values are strings, so a mix-up in order would pass the casts silently and reverse
        /// the rename arguments.
        /// </summary>
        private System.IAsyncResult OnBeginRenameFolder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string from = ((string)(inValues[0]));
            string to = ((string)(inValues[1]));
            return this.BeginRenameFolder(from, to, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool into a one-element array for the completion event args.
        /// </summary>
        private object[] OnEndRenameFolder(System.IAsyncResult result) {
            bool retVal = this.EndRenameFolder(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises RenameFolderCompleted only when a handler exists.
        /// </summary>
        private void OnRenameFolderCompleted(object state) {
            if ((this.RenameFolderCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RenameFolderCompleted(this, new RenameFolderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that forwards with a null userState.
        /// </summary>
        public void RenameFolderAsync(string from, string to) {
            this.RenameFolderAsync(from, to, null);
        }
        
        /// <summary>
        /// Non-blocking rename. Its outcome arrives through RenameFolderCompleted.
        /// </summary>
        public void RenameFolderAsync(string from, string to, object userState) {
            if ((this.onBeginRenameFolderDelegate == null)) {
                this.onBeginRenameFolderDelegate = new BeginOperationDelegate(this.OnBeginRenameFolder);
            }
            if ((this.onEndRenameFolderDelegate == null)) {
                this.onEndRenameFolderDelegate = new EndOperationDelegate(this.OnEndRenameFolder);
            }
            if ((this.onRenameFolderCompletedDelegate == null)) {
                this.onRenameFolderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenameFolderCompleted);
            }
            // from is placed at index 0 and to at index 1, as OnBeginRenameFolder expects.
            this.InvokeAsync(this.onBeginRenameFolderDelegate, new object[] {
                        from,
                        to}, this.onEndRenameFolderDelegate, this.onRenameFolderCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call shaped like MakeFolder, taking path and name and returning a string, but
        /// routed to a separate service operation.
        /// </summary>
        public string MakeFolderFromWeb(string path, string name) {
            return base.Channel.MakeFolderFromWeb(path, name);
        }
        
        /// <summary>
        /// APM start for the operation, forwarding both strings in order.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMakeFolderFromWeb(string path, string name, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMakeFolderFromWeb(path, name, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string result of a BeginMakeFolderFromWeb call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndMakeFolderFromWeb(System.IAsyncResult result) {
            return base.Channel.EndMakeFolderFromWeb(result);
        }
        
        /// <summary>
        /// Unpacks path from index 0 and name from index 1 of the array built in
        /// MakeFolderFromWebAsync.
        /// </summary>
        private System.IAsyncResult OnBeginMakeFolderFromWeb(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string path = ((string)(inValues[0]));
            string name = ((string)(inValues[1]));
            return this.BeginMakeFolderFromWeb(path, name, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the string result for e.Results.
        /// </summary>
        private object[] OnEndMakeFolderFromWeb(System.IAsyncResult result) {
            string retVal = this.EndMakeFolderFromWeb(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises MakeFolderFromWebCompleted when subscribed and does nothing otherwise.
        /// </summary>
        private void OnMakeFolderFromWebCompleted(object state) {
            if ((this.MakeFolderFromWebCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MakeFolderFromWebCompleted(this, new MakeFolderFromWebCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that forwards with a null userState.
        /// </summary>
        public void MakeFolderFromWebAsync(string path, string name) {
            this.MakeFolderFromWebAsync(path, name, null);
        }
        
        /// <summary>
        /// Same pattern of lazy delegates, with a dedicated set of fields for this operation.
        /// </summary>
        public void MakeFolderFromWebAsync(string path, string name, object userState) {
            if ((this.onBeginMakeFolderFromWebDelegate == null)) {
                this.onBeginMakeFolderFromWebDelegate = new BeginOperationDelegate(this.OnBeginMakeFolderFromWeb);
            }
            if ((this.onEndMakeFolderFromWebDelegate == null)) {
                this.onEndMakeFolderFromWebDelegate = new EndOperationDelegate(this.OnEndMakeFolderFromWeb);
            }
            if ((this.onMakeFolderFromWebCompletedDelegate == null)) {
                this.onMakeFolderFromWebCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMakeFolderFromWebCompleted);
            }
            // Packing order of path and name must stay in step with OnBeginMakeFolderFromWeb.
            this.InvokeAsync(this.onBeginMakeFolderFromWebDelegate, new object[] {
                        path,
                        name}, this.onEndMakeFolderFromWebDelegate, this.onMakeFolderFromWebCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that returns the service's bool answer for the given path.
        /// </summary>
        public bool IsFolderValid(string path) {
            return base.Channel.IsFolderValid(path);
        }
        
        /// <summary>
        /// APM start forwarding the single path argument.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsFolderValid(string path, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsFolderValid(path, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the bool for a BeginIsFolderValid call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsFolderValid(System.IAsyncResult result) {
            return base.Channel.EndIsFolderValid(result);
        }
        
        /// <summary>
        /// Reads the path from position 0 of the argument array.
        /// </summary>
        private System.IAsyncResult OnBeginIsFolderValid(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string path = ((string)(inValues[0]));
            return this.BeginIsFolderValid(path, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool result into the array given to the completed event.
        /// </summary>
        private object[] OnEndIsFolderValid(System.IAsyncResult result) {
            bool retVal = this.EndIsFolderValid(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises IsFolderValidCompleted only when a handler is attached.
        /// </summary>
        private void OnIsFolderValidCompleted(object state) {
            if ((this.IsFolderValidCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IsFolderValidCompleted(this, new IsFolderValidCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that forwards with a null userState.
        /// </summary>
        public void IsFolderValidAsync(string path) {
            this.IsFolderValidAsync(path, null);
        }
        
        /// <summary>
        /// Non-blocking form. The bool arrives later through IsFolderValidCompleted.
        /// </summary>
        public void IsFolderValidAsync(string path, object userState) {
            if ((this.onBeginIsFolderValidDelegate == null)) {
                this.onBeginIsFolderValidDelegate = new BeginOperationDelegate(this.OnBeginIsFolderValid);
            }
            if ((this.onEndIsFolderValidDelegate == null)) {
                this.onEndIsFolderValidDelegate = new EndOperationDelegate(this.OnEndIsFolderValid);
            }
            if ((this.onIsFolderValidCompletedDelegate == null)) {
                this.onIsFolderValidCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsFolderValidCompleted);
            }
            this.InvokeAsync(this.onBeginIsFolderValidDelegate, new object[] {
                        path}, this.onEndIsFolderValidDelegate, this.onIsFolderValidCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call with eight connection and path arguments, all passed through unchanged and
        /// in the same order to the channel.
        /// </summary>
        public bool IsFolderPresent(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath) {
            return base.Channel.IsFolderPresent(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, dirPath);
        }
        
        /// <summary>
        /// APM start forwarding all eight arguments, followed by the callback and state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsFolderPresent(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsFolderPresent(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, dirPath, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the bool for a BeginIsFolderPresent call and rethrows any remote error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsFolderPresent(System.IAsyncResult result) {
            return base.Channel.EndIsFolderPresent(result);
        }
        
        /// <summary>
        /// Each element is cast by position. serverPort at index 1 and usePrivateKey at index 2 are
        /// unboxed, so they must be a boxed int and a boxed bool exactly; any other boxed type
        /// throws InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginIsFolderPresent(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string serverName = ((string)(inValues[0]));
            int serverPort = ((int)(inValues[1]));
            bool usePrivateKey = ((bool)(inValues[2]));
            string userLogin = ((string)(inValues[3]));
            string userPassword = ((string)(inValues[4]));
            string privateKeyPath = ((string)(inValues[5]));
            string passphrase = ((string)(inValues[6]));
            string dirPath = ((string)(inValues[7]));
            // Rebuilds the full argument list and starts the channel call.
            return this.BeginIsFolderPresent(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, dirPath, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the bool result for IsFolderPresentCompletedEventArgs.
        /// </summary>
        private object[] OnEndIsFolderPresent(System.IAsyncResult result) {
            bool retVal = this.EndIsFolderPresent(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises IsFolderPresentCompleted only when subscribed.
        /// </summary>
        private void OnIsFolderPresentCompleted(object state) {
            if ((this.IsFolderPresentCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IsFolderPresentCompleted(this, new IsFolderPresentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that forwards all eight arguments with a null userState.
        /// </summary>
        public void IsFolderPresentAsync(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath) {
            this.IsFolderPresentAsync(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, dirPath, null);
        }
        
        /// <summary>
        /// Non-blocking form of the eight-argument check.
        /// </summary>
        public void IsFolderPresentAsync(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath, object userState) {
            if ((this.onBeginIsFolderPresentDelegate == null)) {
                this.onBeginIsFolderPresentDelegate = new BeginOperationDelegate(this.OnBeginIsFolderPresent);
            }
            if ((this.onEndIsFolderPresentDelegate == null)) {
                this.onEndIsFolderPresentDelegate = new EndOperationDelegate(this.OnEndIsFolderPresent);
            }
            if ((this.onIsFolderPresentCompletedDelegate == null)) {
                this.onIsFolderPresentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsFolderPresentCompleted);
            }
            // The order of these eight values defines indices 0 through 7 in
            // OnBeginIsFolderPresent. Inserting or reordering one shifts every later index.
            this.InvokeAsync(this.onBeginIsFolderPresentDelegate, new object[] {
                        serverName,
                        serverPort,
                        usePrivateKey,
                        userLogin,
                        userPassword,
                        privateKeyPath,
                        passphrase,
                        dirPath}, this.onEndIsFolderPresentDelegate, this.onIsFolderPresentCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that takes the same connection arguments as IsFolderPresent, without
        /// dirPath, and returns a bool.
        /// </summary>
        public bool IsUserValid(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase) {
            return base.Channel.IsUserValid(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase);
        }
        
        /// <summary>
        /// APM start forwarding the seven arguments in declared order.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsUserValid(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsUserValid(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the bool for a BeginIsUserValid call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsUserValid(System.IAsyncResult result) {
            return base.Channel.EndIsUserValid(result);
        }
        
        /// <summary>
        /// Positional unpacking of seven values. Indices 1 and 2 are unboxed to int and bool, so
        /// their types must match exactly.
        /// </summary>
        private System.IAsyncResult OnBeginIsUserValid(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string serverName = ((string)(inValues[0]));
            int serverPort = ((int)(inValues[1]));
            bool usePrivateKey = ((bool)(inValues[2]));
            string userLogin = ((string)(inValues[3]));
            string userPassword = ((string)(inValues[4]));
            string privateKeyPath = ((string)(inValues[5]));
            string passphrase = ((string)(inValues[6]));
            return this.BeginIsUserValid(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool result into a one-element array.
        /// </summary>
        private object[] OnEndIsUserValid(System.IAsyncResult result) {
            bool retVal = this.EndIsUserValid(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises IsUserValidCompleted when a handler exists.
        /// </summary>
        private void OnIsUserValidCompleted(object state) {
            if ((this.IsUserValidCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IsUserValidCompleted(this, new IsUserValidCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload that forwards the seven arguments with a null userState.
        /// </summary>
        public void IsUserValidAsync(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase) {
            this.IsUserValidAsync(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, null);
        }
        
        /// <summary>
        /// Non-blocking form. The bool arrives through IsUserValidCompleted.
        /// </summary>
        public void IsUserValidAsync(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, object userState) {
            if ((this.onBeginIsUserValidDelegate == null)) {
                this.onBeginIsUserValidDelegate = new BeginOperationDelegate(this.OnBeginIsUserValid);
            }
            if ((this.onEndIsUserValidDelegate == null)) {
                this.onEndIsUserValidDelegate = new EndOperationDelegate(this.OnEndIsUserValid);
            }
            if ((this.onIsUserValidCompletedDelegate == null)) {
                this.onIsUserValidCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsUserValidCompleted);
            }
            // This seven-element order must match the indices read in OnBeginIsUserValid.
            this.InvokeAsync(this.onBeginIsUserValidDelegate, new object[] {
                        serverName,
                        serverPort,
                        usePrivateKey,
                        userLogin,
                        userPassword,
                        privateKeyPath,
                        passphrase}, this.onEndIsUserValidDelegate, this.onIsUserValidCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that sends a host name and port and returns the service's bool answer.
        /// </summary>
        public bool IsServerResponding(string serverName, int serverPort) {
            return base.Channel.IsServerResponding(serverName, serverPort);
        }
        
        /// <summary>
        /// APM start forwarding serverName and serverPort in order.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsServerResponding(string serverName, int serverPort, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsServerResponding(serverName, serverPort, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the bool for a BeginIsServerResponding call and rethrows remote errors.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsServerResponding(System.IAsyncResult result) {
            return base.Channel.EndIsServerResponding(result);
        }
        
        /// <summary>
        /// Reads serverName from index 0 and unboxes serverPort from index 1, which must hold a
        /// boxed int.
        /// </summary>
        private System.IAsyncResult OnBeginIsServerResponding(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string serverName = ((string)(inValues[0]));
            int serverPort = ((int)(inValues[1]));
            return this.BeginIsServerResponding(serverName, serverPort, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the bool result in a one-element array, following the same convention as the other
        /// end delegates.
        /// </summary>
        private object[] OnEndIsServerResponding(System.IAsyncResult result) {
            bool retVal = this.EndIsServerResponding(result);
            return new object[] {
                    retVal};
        }
    }
}
