/*
 * Exposes the file-system and map-file operations of the remote IRemoteManager service in three
 * forms: a blocking call, a Begin/End pair that forwards straight to the duplex WCF channel, and
 * an event-based XxxAsync call. For the event form, each XxxAsync method lazily creates three
 * delegates, caches them in fields, and hands them with the packed arguments to
 * ClientBase.InvokeAsync. The begin adapter unpacks the object array and calls the Begin method.
 * The end adapter calls the End method and wraps its result in an object array. The completed
 * callback raises the matching event with that array as Results. The order in which each XxxAsync
 * packs its arguments must match the indices its OnBegin adapter reads.
 */
namespace WcfLauncher.RemoteManager {
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        /// <summary>
        /// InvokeAsync posts this callback when a GetReportPlugins call finishes, on the
        /// synchronization context captured when the call started, such as a UI thread. If nothing
        /// is subscribed, the outcome is discarded, including any error.
        /// </summary>
        private void OnGetReportPluginsCompleted(object state) {
            if ((this.getReportPluginsCompleted != null)) {
                // InvokeAsync passes its InvokeAsyncCompletedEventArgs as the state, so this cast
                // holds for that path. Results is the array built by the end adapter and is handed
                // on unchanged, along with the error, the cancel flag and the caller's user state.
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.getReportPluginsCompleted(this, new GetReportPluginsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetReportPluginsAsync(int language) {
            // Passes a null user state, so handlers of overlapping calls cannot tell them apart by
            // UserState.
            this.GetReportPluginsAsync(language, null);
        }
        
        /// <remarks/>
        public void GetReportPluginsAsync(int language, object userState) {
            // Each delegate is built on first use and kept in a field, so later calls on the same
            // client reuse it instead of allocating a new one.
            if ((this.onBeginGetReportPluginsDelegate == null)) {
                this.onBeginGetReportPluginsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetReportPlugins);
            }
            if ((this.onEndGetReportPluginsDelegate == null)) {
                this.onEndGetReportPluginsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetReportPlugins);
            }
            if ((this.onGetReportPluginsCompletedDelegate == null)) {
                this.onGetReportPluginsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReportPluginsCompleted);
            }
            // The language value is boxed into a one-element argument array. InvokeAsync starts
            // the begin delegate with that array, runs the end delegate when the channel
            // completes, and posts the completed callback carrying userState. This method returns
            // before the remote call ends.
            this.InvokeAsync(this.onBeginGetReportPluginsDelegate, new object[] {
                        language}, this.onEndGetReportPluginsDelegate, this.onGetReportPluginsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string[] GetFixedDrivesList() {
            // Blocks until the channel call returns. A failed call surfaces as an exception here
            // rather than as a result value.
            return base.Channel.GetFixedDrivesList();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFixedDrivesList(System.AsyncCallback callback, object asyncState) {
            // Forwards directly to the channel's asynchronous pair. The returned IAsyncResult must
            // later be passed to EndGetFixedDrivesList to collect the drive list.
            return base.Channel.BeginGetFixedDrivesList(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetFixedDrivesList(System.IAsyncResult result) {
            // Finishes a call started by BeginGetFixedDrivesList, returns its string array, and
            // rethrows any error the call hit.
            return base.Channel.EndGetFixedDrivesList(result);
        }
        
        /// <summary>
        /// Begin adapter for InvokeAsync. The operation takes no arguments, so inValues, which
        /// GetFixedDrivesListAsync passes as null, is never read.
        /// </summary>
        private System.IAsyncResult OnBeginGetFixedDrivesList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetFixedDrivesList(callback, asyncState);
        }
        
        /// <summary>
        /// End adapter: wraps the drive list in a one-element array, so the completed callback
        /// finds it at e.Results[0].
        /// </summary>
        private object[] OnEndGetFixedDrivesList(System.IAsyncResult result) {
            string[] retVal = this.EndGetFixedDrivesList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetFixedDrivesList completion on the captured context. It does nothing when no
        /// handler is attached, so errors from an unobserved call are lost.
        /// </summary>
        private void OnGetFixedDrivesListCompleted(object state) {
            if ((this.getFixedDrivesListCompleted != null)) {
                // The cast relies on InvokeAsync supplying its own completed-event args as the
                // posted state.
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.getFixedDrivesListCompleted(this, new GetFixedDrivesListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetFixedDrivesListAsync() {
            // Convenience overload with a null user state.
            this.GetFixedDrivesListAsync(null);
        }
        
        /// <remarks/>
        public void GetFixedDrivesListAsync(object userState) {
            // Lazy, per-instance caching of the three delegates, the same pattern used by every
            // XxxAsync method in this class.
            if ((this.onBeginGetFixedDrivesListDelegate == null)) {
                this.onBeginGetFixedDrivesListDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetFixedDrivesList);
            }
            if ((this.onEndGetFixedDrivesListDelegate == null)) {
                this.onEndGetFixedDrivesListDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetFixedDrivesList);
            }
            if ((this.onGetFixedDrivesListCompletedDelegate == null)) {
                this.onGetFixedDrivesListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFixedDrivesListCompleted);
            }
            // Null is passed for the argument array because OnBeginGetFixedDrivesList ignores it.
            this.InvokeAsync(this.onBeginGetFixedDrivesListDelegate, null, this.onEndGetFixedDrivesListDelegate, this.onGetFixedDrivesListCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string[] GetDirectoryList(string path) {
            // Synchronously asks the service for the entries under the given path. The path goes
            // over the channel as given, with no local checks.
            return base.Channel.GetDirectoryList(path);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDirectoryList(string path, System.AsyncCallback callback, object asyncState) {
            // Starts the directory listing on the channel; the caller must pair this with
            // EndGetDirectoryList.
            return base.Channel.BeginGetDirectoryList(path, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetDirectoryList(System.IAsyncResult result) {
            // Returns the string array from a call begun by BeginGetDirectoryList and rethrows its
            // failure.
            return base.Channel.EndGetDirectoryList(result);
        }
        
        /// <summary>
        /// Begin adapter that turns InvokeAsync's argument array back into typed parameters.
        /// </summary>
        private System.IAsyncResult OnBeginGetDirectoryList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is where GetDirectoryListAsync placed the path. A null path passes through
            // the cast as null.
            string path = ((string)(inValues[0]));
            return this.BeginGetDirectoryList(path, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the directory array so InvokeAsync can carry it to the completed callback as
        /// e.Results.
        /// </summary>
        private object[] OnEndGetDirectoryList(System.IAsyncResult result) {
            string[] retVal = this.EndGetDirectoryList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Fires the directory-list completion event only when a handler is attached.
        /// </summary>
        private void OnGetDirectoryListCompleted(object state) {
            if ((this.getDirectoryListCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // The event args receive the whole Results array, whose single element is the
                // string array returned by EndGetDirectoryList.
                this.getDirectoryListCompleted(this, new GetDirectoryListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDirectoryListAsync(string path) {
            // Forwards with a null user state.
            this.GetDirectoryListAsync(path, null);
        }
        
        /// <remarks/>
        public void GetDirectoryListAsync(string path, object userState) {
            // Creates the begin, end and completed delegates once per client and reuses them
            // afterwards.
            if ((this.onBeginGetDirectoryListDelegate == null)) {
                this.onBeginGetDirectoryListDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetDirectoryList);
            }
            if ((this.onEndGetDirectoryListDelegate == null)) {
                this.onEndGetDirectoryListDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetDirectoryList);
            }
            if ((this.onGetDirectoryListCompletedDelegate == null)) {
                this.onGetDirectoryListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDirectoryListCompleted);
            }
            // The path is packed as the only element, matching the index 0 read in
            // OnBeginGetDirectoryList.
            this.InvokeAsync(this.onBeginGetDirectoryListDelegate, new object[] {
                        path}, this.onEndGetDirectoryListDelegate, this.onGetDirectoryListCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string[] GetFileList(string path, string searchPattern) {
            // Synchronously requests the files under path that match searchPattern. Both strings
            // reach the service unchanged.
            return base.Channel.GetFileList(path, searchPattern);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFileList(string path, string searchPattern, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the file listing; the caller must collect the result through
            // EndGetFileList.
            return base.Channel.BeginGetFileList(path, searchPattern, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetFileList(System.IAsyncResult result) {
            // Completes BeginGetFileList and returns the matching file names, or rethrows the
            // call's error.
            return base.Channel.EndGetFileList(result);
        }
        
        /// <summary>
        /// Unpacks two positional arguments. For example, GetFileListAsync("D:\\data", "*.map",
        /// token) packs {"D:\\data", "*.map"}, so index 0 becomes path and index 1 becomes
        /// searchPattern.
        /// </summary>
        private System.IAsyncResult OnBeginGetFileList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string path = ((string)(inValues[0]));
            // Both values are strings, so packing them in the other order would still compile and
            // cast. It would silently send the pattern as the path.
            string searchPattern = ((string)(inValues[1]));
            return this.BeginGetFileList(path, searchPattern, callback, asyncState);
        }
        
        /// <summary>
        /// Places the file-name array at e.Results[0] for the completion event.
        /// </summary>
        private object[] OnEndGetFileList(System.IAsyncResult result) {
            string[] retVal = this.EndGetFileList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posts the file-list result to subscribers; without a subscriber the result and any error
        /// are dropped.
        /// </summary>
        private void OnGetFileListCompleted(object state) {
            if ((this.getFileListCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.getFileListCompleted(this, new GetFileListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetFileListAsync(string path, string searchPattern) {
            // Overload that supplies a null user state.
            this.GetFileListAsync(path, searchPattern, null);
        }
        
        /// <remarks/>
        public void GetFileListAsync(string path, string searchPattern, object userState) {
            // Per-instance lazy creation of the delegates InvokeAsync needs for this operation.
            if ((this.onBeginGetFileListDelegate == null)) {
                this.onBeginGetFileListDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetFileList);
            }
            if ((this.onEndGetFileListDelegate == null)) {
                this.onEndGetFileListDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetFileList);
            }
            if ((this.onGetFileListCompletedDelegate == null)) {
                this.onGetFileListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFileListCompleted);
            }
            // The order path, then searchPattern, must stay in step with the indices read in
            // OnBeginGetFileList.
            this.InvokeAsync(this.onBeginGetFileListDelegate, new object[] {
                        path,
                        searchPattern}, this.onEndGetFileListDelegate, this.onGetFileListCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public bool IsValidMapFile(string name) {
            // Synchronously asks the service whether name is acceptable as a map file and returns
            // its boolean answer.
            return base.Channel.IsValidMapFile(name);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsValidMapFile(string name, System.AsyncCallback callback, object asyncState) {
            // Starts the map-file check on the channel; complete it with EndIsValidMapFile.
            return base.Channel.BeginIsValidMapFile(name, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsValidMapFile(System.IAsyncResult result) {
            // Returns the boolean from a call begun by BeginIsValidMapFile, rethrowing any
            // failure.
            return base.Channel.EndIsValidMapFile(result);
        }
        
        private System.IAsyncResult OnBeginIsValidMapFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads the name from index 0, where IsValidMapFileAsync put it.
            string name = ((string)(inValues[0]));
            return this.BeginIsValidMapFile(name, callback, asyncState);
        }
        
        private object[] OnEndIsValidMapFile(System.IAsyncResult result) {
            // The bool is boxed into the result array; the completion event args are built from
            // that array.
            bool retVal = this.EndIsValidMapFile(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsValidMapFileCompleted(object state) {
            // Skips work entirely when nobody listens to the map-file check.
            if ((this.isValidMapFileCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.isValidMapFileCompleted(this, new IsValidMapFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void IsValidMapFileAsync(string name) {
            // Null user state overload.
            this.IsValidMapFileAsync(name, null);
        }
        
        /// <remarks/>
        public void IsValidMapFileAsync(string name, object userState) {
            // Delegates are created once and reused for later map-file checks on this client.
            if ((this.onBeginIsValidMapFileDelegate == null)) {
                this.onBeginIsValidMapFileDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginIsValidMapFile);
            }
            if ((this.onEndIsValidMapFileDelegate == null)) {
                this.onEndIsValidMapFileDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndIsValidMapFile);
            }
            if ((this.onIsValidMapFileCompletedDelegate == null)) {
                this.onIsValidMapFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsValidMapFileCompleted);
            }
            // One-element argument array holding the name, read back at index 0 by
            // OnBeginIsValidMapFile.
            this.InvokeAsync(this.onBeginIsValidMapFileDelegate, new object[] {
                        name}, this.onEndIsValidMapFileDelegate, this.onIsValidMapFileCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public bool IsValidFile(string name) {
            // Synchronously asks the service whether name is valid as a file and returns the
            // boolean reply.
            return base.Channel.IsValidFile(name);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsValidFile(string name, System.AsyncCallback callback, object asyncState) {
            // Starts the file check asynchronously; EndIsValidFile must be called with the
            // returned IAsyncResult.
            return base.Channel.BeginIsValidFile(name, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsValidFile(System.IAsyncResult result) {
            // Returns the result of a call begun by BeginIsValidFile and rethrows any error it
            // raised.
            return base.Channel.EndIsValidFile(result);
        }
        
        private System.IAsyncResult OnBeginIsValidFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unpacks the name at index 0, matching the array built in IsValidFileAsync.
            string name = ((string)(inValues[0]));
            return this.BeginIsValidFile(name, callback, asyncState);
        }
        
        private object[] OnEndIsValidFile(System.IAsyncResult result) {
            // Boxes the boolean into the array InvokeAsync passes on as e.Results.
            bool retVal = this.EndIsValidFile(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsValidFileCompleted(object state) {
            // This operation's completion event is the field IsValidFileCompleted. Raising happens
            // only when it has subscribers.
            if ((this.IsValidFileCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.IsValidFileCompleted(this, new IsValidFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void IsValidFileAsync(string name) {
            // Null user state overload.
            this.IsValidFileAsync(name, null);
        }
        
        /// <remarks/>
        public void IsValidFileAsync(string name, object userState) {
            // Lazily builds and caches the three delegates for the file check.
            if ((this.onBeginIsValidFileDelegate == null)) {
                this.onBeginIsValidFileDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginIsValidFile);
            }
            if ((this.onEndIsValidFileDelegate == null)) {
                this.onEndIsValidFileDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndIsValidFile);
            }
            if ((this.onIsValidFileCompletedDelegate == null)) {
                this.onIsValidFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsValidFileCompleted);
            }
            // Packs name as the single argument for OnBeginIsValidFile.
            this.InvokeAsync(this.onBeginIsValidFileDelegate, new object[] {
                        name}, this.onEndIsValidFileDelegate, this.onIsValidFileCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string GetHostName() {
            // Synchronously fetches a string from the service. There are no parameters, so
            // repeated calls send identical requests.
            return base.Channel.GetHostName();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetHostName(System.AsyncCallback callback, object asyncState) {
            // Starts the host-name request on the channel; pair it with EndGetHostName.
            return base.Channel.BeginGetHostName(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetHostName(System.IAsyncResult result) {
            // Returns the string from a call begun by BeginGetHostName, rethrowing any failure.
            return base.Channel.EndGetHostName(result);
        }
        
        /// <summary>
        /// No inputs, so inValues, which is null from GetHostNameAsync, is ignored.
        /// </summary>
        private System.IAsyncResult OnBeginGetHostName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetHostName(callback, asyncState);
        }
        
        private object[] OnEndGetHostName(System.IAsyncResult result) {
            // Wraps the returned string so the completion handler reads it from e.Results[0].
            string retVal = this.EndGetHostName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetHostNameCompleted(object state) {
            // Raises GetHostNameCompleted only when a handler is attached.
            if ((this.GetHostNameCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetHostNameCompleted(this, new GetHostNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetHostNameAsync() {
            // Null user state overload.
            this.GetHostNameAsync(null);
        }
        
        /// <remarks/>
        public void GetHostNameAsync(object userState) {
            // Delegates for the host-name request are created on the first call and reused
            // afterwards.
            if ((this.onBeginGetHostNameDelegate == null)) {
                this.onBeginGetHostNameDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetHostName);
            }
            if ((this.onEndGetHostNameDelegate == null)) {
                this.onEndGetHostNameDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetHostName);
            }
            if ((this.onGetHostNameCompletedDelegate == null)) {
                this.onGetHostNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHostNameCompleted);
            }
            // Null arguments are passed because the begin adapter for this operation reads none.
            this.InvokeAsync(this.onBeginGetHostNameDelegate, null, this.onEndGetHostNameDelegate, this.onGetHostNameCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string MapFileFullPath(string name) {
            // Synchronously asks the service to turn a map-file name into a full path string.
            return base.Channel.MapFileFullPath(name);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMapFileFullPath(string name, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the path lookup; complete it with EndMapFileFullPath.
            return base.Channel.BeginMapFileFullPath(name, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndMapFileFullPath(System.IAsyncResult result) {
            // Returns the full path from a call begun by BeginMapFileFullPath, or rethrows its
            // error.
            return base.Channel.EndMapFileFullPath(result);
        }
        
        private System.IAsyncResult OnBeginMapFileFullPath(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The name comes from index 0, the only element MapFileFullPathAsync packs.
            string name = ((string)(inValues[0]));
            return this.BeginMapFileFullPath(name, callback, asyncState);
        }
        
        private object[] OnEndMapFileFullPath(System.IAsyncResult result) {
            // Wraps the resolved path for delivery as e.Results[0].
            string retVal = this.EndMapFileFullPath(result);
            return new object[] {
                    retVal};
        }
        
        private void OnMapFileFullPathCompleted(object state) {
            // Delivers the resolved path only if MapFileFullPathCompleted has subscribers;
            // otherwise the result and any error are lost.
            if ((this.MapFileFullPathCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.MapFileFullPathCompleted(this, new MapFileFullPathCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void MapFileFullPathAsync(string name) {
            // Null user state overload.
            this.MapFileFullPathAsync(name, null);
        }
        
        /// <remarks/>
        public void MapFileFullPathAsync(string name, object userState) {
            // Same lazy delegate caching as the other operations.
            if ((this.onBeginMapFileFullPathDelegate == null)) {
                this.onBeginMapFileFullPathDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginMapFileFullPath);
            }
            if ((this.onEndMapFileFullPathDelegate == null)) {
                this.onEndMapFileFullPathDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndMapFileFullPath);
            }
            if ((this.onMapFileFullPathCompletedDelegate == null)) {
                this.onMapFileFullPathCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMapFileFullPathCompleted);
            }
            // Sends name as the single packed argument.
            this.InvokeAsync(this.onBeginMapFileFullPathDelegate, new object[] {
                        name}, this.onEndMapFileFullPathDelegate, this.onMapFileFullPathCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string MapFileFolder() {
            // Synchronously retrieves a folder string from the service. No arguments are sent.
            return base.Channel.MapFileFolder();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMapFileFolder(System.AsyncCallback callback, object asyncState) {
            // Starts the folder request; the result is collected with EndMapFileFolder.
            return base.Channel.BeginMapFileFolder(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndMapFileFolder(System.IAsyncResult result) {
            // Returns the folder string from a call begun by BeginMapFileFolder and rethrows any
            // failure.
            return base.Channel.EndMapFileFolder(result);
        }
        
        /// <summary>
        /// Argument-free operation, so inValues is not read.
        /// </summary>
        private System.IAsyncResult OnBeginMapFileFolder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginMapFileFolder(callback, asyncState);
        }
        
        private object[] OnEndMapFileFolder(System.IAsyncResult result) {
            // Wraps the folder string so handlers find it at e.Results[0].
            string retVal = this.EndMapFileFolder(result);
            return new object[] {
                    retVal};
        }
        
        private void OnMapFileFolderCompleted(object state) {
            // Raises MapFileFolderCompleted only when it has handlers.
            if ((this.MapFileFolderCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.MapFileFolderCompleted(this, new MapFileFolderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void MapFileFolderAsync() {
            // Null user state overload.
            this.MapFileFolderAsync(null);
        }
        
        /// <remarks/>
        public void MapFileFolderAsync(object userState) {
            // Builds the delegates once per client for the folder request.
            if ((this.onBeginMapFileFolderDelegate == null)) {
                this.onBeginMapFileFolderDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginMapFileFolder);
            }
            if ((this.onEndMapFileFolderDelegate == null)) {
                this.onEndMapFileFolderDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndMapFileFolder);
            }
            if ((this.onMapFileFolderCompletedDelegate == null)) {
                this.onMapFileFolderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMapFileFolderCompleted);
            }
            // Passes null arguments since OnBeginMapFileFolder takes nothing from them.
            this.InvokeAsync(this.onBeginMapFileFolderDelegate, null, this.onEndMapFileFolderDelegate, this.onMapFileFolderCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public void SetDefaultMapPath(string path) {
            // Sends the path to the service and returns no value. A failure surfaces as an
            // exception from the channel call.
            base.Channel.SetDefaultMapPath(path);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetDefaultMapPath(string path, System.AsyncCallback callback, object asyncState) {
            // Starts the path update asynchronously. EndSetDefaultMapPath is still required to
            // finish it and observe errors, even though there is no result.
            return base.Channel.BeginSetDefaultMapPath(path, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetDefaultMapPath(System.IAsyncResult result) {
            // Finishes a call begun by BeginSetDefaultMapPath. Its only visible effect is
            // rethrowing a failure.
            base.Channel.EndSetDefaultMapPath(result);
        }
        
        private System.IAsyncResult OnBeginSetDefaultMapPath(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads the path from index 0 as packed by SetDefaultMapPathAsync.
            string path = ((string)(inValues[0]));
            return this.BeginSetDefaultMapPath(path, callback, asyncState);
        }
        
        /// <summary>
        /// The end adapter must still call EndSetDefaultMapPath so the call completes and errors
        /// reach InvokeAsync. It returns null because there is no result to carry.
        /// </summary>
        private object[] OnEndSetDefaultMapPath(System.IAsyncResult result) {
            this.EndSetDefaultMapPath(result);
            return null;
        }
        
        private void OnSetDefaultMapPathCompleted(object state) {
            // Raises the completion only when setDefaultMapPathCompleted has subscribers.
            if ((this.setDefaultMapPathCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Plain AsyncCompletedEventArgs is used because this operation has no result.
                // e.Results, which is null here, is not read.
                this.setDefaultMapPathCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetDefaultMapPathAsync(string path) {
            // Null user state overload.
            this.SetDefaultMapPathAsync(path, null);
        }
        
        /// <remarks/>
        public void SetDefaultMapPathAsync(string path, object userState) {
            // Lazy caching as elsewhere, but the delegates are kept in fields named
            // onBeginSetDefaultMapPath, onEndSetDefaultMapPath and onSetDefaultMapPathCompleted.
            if ((this.onBeginSetDefaultMapPath == null)) {
                this.onBeginSetDefaultMapPath = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginSetDefaultMapPath);
            }
            if ((this.onEndSetDefaultMapPath == null)) {
                this.onEndSetDefaultMapPath = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndSetDefaultMapPath);
            }
            if ((this.onSetDefaultMapPathCompleted == null)) {
                this.onSetDefaultMapPathCompleted = new System.Threading.SendOrPostCallback(this.OnSetDefaultMapPathCompleted);
            }
            // Sends the path as the single packed argument.
            this.InvokeAsync(this.onBeginSetDefaultMapPath, new object[] {
                        path}, this.onEndSetDefaultMapPath, this.onSetDefaultMapPathCompleted, userState);
        }
        
        /// <remarks/>
        public string MakeFolder(string path, string name) {
            // Synchronously asks the service to create a folder called name under path, and
            // returns the string the service sends back.
            return base.Channel.MakeFolder(path, name);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMakeFolder(string path, string name, System.AsyncCallback callback, object asyncState) {
            // Starts folder creation on the channel; complete it with EndMakeFolder.
            return base.Channel.BeginMakeFolder(path, name, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndMakeFolder(System.IAsyncResult result) {
            // Returns the string from a call begun by BeginMakeFolder and rethrows any failure.
            return base.Channel.EndMakeFolder(result);
        }
        
        private System.IAsyncResult OnBeginMakeFolder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 holds the parent path and index 1 the new name, in the order MakeFolderAsync
            // packs them.
            string path = ((string)(inValues[0]));
            string name = ((string)(inValues[1]));
            // Both values are strings, so swapping the indices would compile but reverse parent
            // and name.
            return this.BeginMakeFolder(path, name, callback, asyncState);
        }
        
        private object[] OnEndMakeFolder(System.IAsyncResult result) {
            // Wraps the returned string so the completion handler reads it at e.Results[0].
            string retVal = this.EndMakeFolder(result);
            return new object[] {
                    retVal};
        }
        
        private void OnMakeFolderCompleted(object state) {
            // Raises makeFolderCompleted only when it has handlers; with no handler, a failed
            // creation goes unreported.
            if ((this.makeFolderCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.makeFolderCompleted(this, new MakeFolderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void MakeFolderAsync(string path, string name) {
            // Null user state overload.
            this.MakeFolderAsync(path, name, null);
        }
        
        /// <remarks/>
        public void MakeFolderAsync(string path, string name, object userState) {
            // Delegates for folder creation are created on first use and cached.
            if ((this.onBeginMakeFolderDelegate == null)) {
                this.onBeginMakeFolderDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginMakeFolder);
            }
            if ((this.onEndMakeFolderDelegate == null)) {
                this.onEndMakeFolderDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndMakeFolder);
            }
            if ((this.onMakeFolderCompletedDelegate == null)) {
                this.onMakeFolderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMakeFolderCompleted);
            }
            // Packs path before name, matching the indices read in OnBeginMakeFolder.
            this.InvokeAsync(this.onBeginMakeFolderDelegate, new object[] {
                        path,
                        name}, this.onEndMakeFolderDelegate, this.onMakeFolderCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public bool RenameFolder(string from, string to) {
            // Synchronously asks the service to rename from to to and returns its boolean reply.
            return base.Channel.RenameFolder(from, to);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRenameFolder(string from, string to, System.AsyncCallback callback, object asyncState) {
            // Starts the rename asynchronously; finish it with EndRenameFolder.
            return base.Channel.BeginRenameFolder(from, to, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndRenameFolder(System.IAsyncResult result) {
            // Returns the boolean from a call begun by BeginRenameFolder and rethrows any failure.
            return base.Channel.EndRenameFolder(result);
        }
        
        private System.IAsyncResult OnBeginRenameFolder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // from is read at index 0 and to at index 1. Both are strings, so the packing order
            // decides which folder is renamed.
            string from = ((string)(inValues[0]));
            string to = ((string)(inValues[1]));
            return this.BeginRenameFolder(from, to, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the rename and boxes the boolean into a one-element array, the shape
        /// InvokeAsync passes on as Results.
        /// </summary>
        private object[] OnEndRenameFolder(System.IAsyncResult result) {
            bool retVal = this.EndRenameFolder(result);
            return new object[] {
                    retVal};
        }
    }
}
