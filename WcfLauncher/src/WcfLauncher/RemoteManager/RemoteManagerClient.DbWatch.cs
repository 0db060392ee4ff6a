/*
 * Forwards remote manager operations to the WCF duplex channel in three forms each: a blocking
 * call, a Begin/End pair, and an event-based Async method. For the event-based form, each XxxAsync
 * method packs its arguments into an object array and passes three cached delegates to
 * ClientBase.InvokeAsync. InvokeAsync calls OnBeginXxx, which unpacks the array by index and calls
 * BeginXxx on the channel. When the reply arrives, OnEndXxx calls EndXxx and wraps any return
 * value in an array, and OnXxxCompleted turns that into the typed Completed event. The order in
 * which XxxAsync fills the array must match the indices OnBeginXxx reads.
 */
namespace WcfLauncher.RemoteManager {
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        
        /// <summary>
        /// Runs as the SendOrPostCallback handed to InvokeAsync, so it is raised through the
        /// synchronization context captured when GetFenritorSpoolSettingsAsync was called. When the call
        /// starts on a Windows Forms or WPF UI thread, handlers run on that thread and may touch
        /// controls directly.
        /// </summary>
        private void OnGetFenritorSpoolSettingsCompleted(object state) {
            // Handlers are checked before anything is built, so a finished call with no subscriber
            // is dropped here, including any Error it carries; nothing in this method rethrows it.
            if ((this.GetFenritorSpoolSettingsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // e.Results is the array the end delegate returned and is handed on whole to the
                // typed args. When the end step threw, InvokeAsync leaves Results null and sets
                // Error instead.
                this.GetFenritorSpoolSettingsCompleted(this, new GetFenritorSpoolSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState. Without a token, handlers of GetFenritorSpoolSettingsCompleted
        /// cannot tell apart two calls that are in flight at the same time.
        /// </summary>
        public void GetFenritorSpoolSettingsAsync(string module, string id) {
            this.GetFenritorSpoolSettingsAsync(module, id, null);
        }
        
        public void GetFenritorSpoolSettingsAsync(string module, string id, object userState) {
            // The three delegates are built on first use and kept in instance fields, so later
            // calls on this client reuse the same instances instead of allocating new ones each
            // time.
            if ((this.onBeginGetFenritorSpoolSettingsDelegate == null)) {
                this.onBeginGetFenritorSpoolSettingsDelegate = new BeginOperationDelegate(this.OnBeginGetFenritorSpoolSettings);
            }
            if ((this.onEndGetFenritorSpoolSettingsDelegate == null)) {
                this.onEndGetFenritorSpoolSettingsDelegate = new EndOperationDelegate(this.OnEndGetFenritorSpoolSettings);
            }
            if ((this.onGetFenritorSpoolSettingsCompletedDelegate == null)) {
                this.onGetFenritorSpoolSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFenritorSpoolSettingsCompleted);
            }
            // module goes in slot 0 and id in slot 1 of the array that the begin delegate unpacks
            // by position. The completion delegate is posted through the synchronization context
            // that InvokeAsync captures on this call.
            this.InvokeAsync(this.onBeginGetFenritorSpoolSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetFenritorSpoolSettingsDelegate, this.onGetFenritorSpoolSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks the calling thread until the service replies. A fault or channel failure comes
        /// back as an exception from this call rather than as an event.
        /// </summary>
        public void PutFenritorSpoolSettings(string module, string id, string printer) {
            base.Channel.PutFenritorSpoolSettings(module, id, printer);
        }
        
        /// <summary>
        /// EditorBrowsable Advanced only hides this from default IntelliSense listings; it stays
        /// public and callable. Each Begin must be paired with exactly one End call that takes the
        /// IAsyncResult it returned.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutFenritorSpoolSettings(string module, string id, string printer, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutFenritorSpoolSettings(module, id, printer, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutFenritorSpoolSettings(System.IAsyncResult result) {
            // The End call is where a fault from the service is thrown for the Begin/End form, so
            // skipping it leaves a failure unobserved.
            base.Channel.EndPutFenritorSpoolSettings(result);
        }
        
        /// <summary>
        /// Unpacks the positional array built in PutFenritorSpoolSettingsAsync. Indices 0, 1 and 2 must
        /// stay module, id and printer in that order. All three are strings, so a reordering fails
        /// no cast and silently sends the values under the wrong names.
        /// </summary>
        private System.IAsyncResult OnBeginPutFenritorSpoolSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            string printer = ((string)(inValues[2]));
            return this.BeginPutFenritorSpoolSettings(module, id, printer, callback, asyncState);
        }
        
        /// <summary>
        /// Used as the end delegate for PutFenritorSpoolSettingsAsync. It runs after the reply
        /// arrives and before the completion callback is posted.
        /// </summary>
        private object[] OnEndPutFenritorSpoolSettings(System.IAsyncResult result) {
            // End still has to be called even with nothing to return, because it completes the
            // call and raises any fault, which InvokeAsync then records as Error.
            this.EndPutFenritorSpoolSettings(result);
            // Null instead of an empty array is enough here because
            // OnPutFenritorSpoolSettingsCompleted never reads e.Results.
            return null;
        }
        
        private void OnPutFenritorSpoolSettingsCompleted(object state) {
            if ((this.PutFenritorSpoolSettingsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Plain AsyncCompletedEventArgs is used since there is no result to pass on; only
                // Error, Cancelled and UserState reach the handler.
                this.PutFenritorSpoolSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PutFenritorSpoolSettingsAsync(string module, string id, string printer) {
            this.PutFenritorSpoolSettingsAsync(module, id, printer, null);
        }
        
        /// <summary>
        /// Same delegate caching and InvokeAsync path as GetFenritorSpoolSettingsAsync, but with
        /// three string arguments and no return value.
        /// </summary>
        public void PutFenritorSpoolSettingsAsync(string module, string id, string printer, object userState) {
            if ((this.onBeginPutFenritorSpoolSettingsDelegate == null)) {
                this.onBeginPutFenritorSpoolSettingsDelegate = new BeginOperationDelegate(this.OnBeginPutFenritorSpoolSettings);
            }
            if ((this.onEndPutFenritorSpoolSettingsDelegate == null)) {
                this.onEndPutFenritorSpoolSettingsDelegate = new EndOperationDelegate(this.OnEndPutFenritorSpoolSettings);
            }
            if ((this.onPutFenritorSpoolSettingsCompletedDelegate == null)) {
                this.onPutFenritorSpoolSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutFenritorSpoolSettingsCompleted);
            }
            // Slots 0, 1 and 2 here are what OnBeginPutFenritorSpoolSettings reads as module, id
            // and printer.
            this.InvokeAsync(this.onBeginPutFenritorSpoolSettingsDelegate, new object[] {
                        module,
                        id,
                        printer}, this.onEndPutFenritorSpoolSettingsDelegate, this.onPutFenritorSpoolSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns whatever string the service sends back, unchanged; this client does no checking
        /// of name or of the reply.
        /// </summary>
        public string AddSentinelPrinter(string name) {
            return base.Channel.AddSentinelPrinter(name);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddSentinelPrinter(string name, System.AsyncCallback callback, object asyncState) {
            // The callback passed here runs when the reply arrives, on whatever thread the channel
            // completes on; unlike the Async form, no synchronization context is applied.
            return base.Channel.BeginAddSentinelPrinter(name, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndAddSentinelPrinter(System.IAsyncResult result) {
            return base.Channel.EndAddSentinelPrinter(result);
        }
        
        /// <summary>
        /// Reads a single slot: index 0 must hold the name packed by AddSentinelPrinterAsync.
        /// </summary>
        private System.IAsyncResult OnBeginAddSentinelPrinter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            return this.BeginAddSentinelPrinter(name, callback, asyncState);
        }
        
        /// <summary>
        /// The returned string becomes element 0 of a one-element array, which reaches
        /// AddSentinelPrinterCompletedEventArgs as e.Results.
        /// </summary>
        private object[] OnEndAddSentinelPrinter(System.IAsyncResult result) {
            string retVal = this.EndAddSentinelPrinter(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddSentinelPrinterCompleted(object state) {
            if ((this.AddSentinelPrinterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Typed args carry the results array together with Error, Cancelled and the
                // caller's userState from AddSentinelPrinterAsync.
                this.AddSentinelPrinterCompleted(this, new AddSentinelPrinterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddSentinelPrinterAsync(string name) {
            this.AddSentinelPrinterAsync(name, null);
        }
        
        public void AddSentinelPrinterAsync(string name, object userState) {
            if ((this.onBeginAddSentinelPrinterDelegate == null)) {
                this.onBeginAddSentinelPrinterDelegate = new BeginOperationDelegate(this.OnBeginAddSentinelPrinter);
            }
            if ((this.onEndAddSentinelPrinterDelegate == null)) {
                this.onEndAddSentinelPrinterDelegate = new EndOperationDelegate(this.OnEndAddSentinelPrinter);
            }
            if ((this.onAddSentinelPrinterCompletedDelegate == null)) {
                this.onAddSentinelPrinterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddSentinelPrinterCompleted);
            }
            // A one-element array holding name, matching the single index read in
            // OnBeginAddSentinelPrinter.
            this.InvokeAsync(this.onBeginAddSentinelPrinterDelegate, new object[] {
                        name}, this.onEndAddSentinelPrinterDelegate, this.onAddSentinelPrinterCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes no arguments and returns the service's bool as is; there is no caching, so each
        /// call is a round trip.
        /// </summary>
        public bool IsAdminHasNotPassword() {
            return base.Channel.IsAdminHasNotPassword();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsAdminHasNotPassword(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsAdminHasNotPassword(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsAdminHasNotPassword(System.IAsyncResult result) {
            return base.Channel.EndIsAdminHasNotPassword(result);
        }
        
        /// <summary>
        /// inValues is ignored. IsAdminHasNotPasswordAsync passes null for it, so this method must
        /// not index into the array.
        /// </summary>
        private System.IAsyncResult OnBeginIsAdminHasNotPassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginIsAdminHasNotPassword(callback, asyncState);
        }
        
        private object[] OnEndIsAdminHasNotPassword(System.IAsyncResult result) {
            // The bool is boxed into element 0, so whoever reads e.Results[0] gets an object that
            // has to be unboxed as bool.
            bool retVal = this.EndIsAdminHasNotPassword(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsAdminHasNotPasswordCompleted(object state) {
            if ((this.IsAdminHasNotPasswordCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Same completion shape as the other operations: handlers get typed args built
                // from Results, Error, Cancelled and UserState.
                this.IsAdminHasNotPasswordCompleted(this, new IsAdminHasNotPasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IsAdminHasNotPasswordAsync() {
            this.IsAdminHasNotPasswordAsync(null);
        }
        
        public void IsAdminHasNotPasswordAsync(object userState) {
            if ((this.onBeginIsAdminHasNotPasswordDelegate == null)) {
                this.onBeginIsAdminHasNotPasswordDelegate = new BeginOperationDelegate(this.OnBeginIsAdminHasNotPassword);
            }
            if ((this.onEndIsAdminHasNotPasswordDelegate == null)) {
                this.onEndIsAdminHasNotPasswordDelegate = new EndOperationDelegate(this.OnEndIsAdminHasNotPassword);
            }
            if ((this.onIsAdminHasNotPasswordCompletedDelegate == null)) {
                this.onIsAdminHasNotPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsAdminHasNotPasswordCompleted);
            }
            // Null for the argument array matches OnBeginIsAdminHasNotPassword ignoring its
            // inValues. Adding a parameter to this operation means changing both places together.
            this.InvokeAsync(this.onBeginIsAdminHasNotPasswordDelegate, null, this.onEndIsAdminHasNotPasswordDelegate, this.onIsAdminHasNotPasswordCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Both keys are sent as given, and the returned DbWatchPluginSettings is the deserialized
        /// reply, with no defaults filled in on this side.
        /// </summary>
        public DbWatchPluginSettings GetDbWatchSettings(string module, string id) {
            return base.Channel.GetDbWatchSettings(module, id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDbWatchSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDbWatchSettings(module, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DbWatchPluginSettings EndGetDbWatchSettings(System.IAsyncResult result) {
            return base.Channel.EndGetDbWatchSettings(result);
        }
        
        /// <summary>
        /// Index 0 is module and index 1 is id, as packed by GetDbWatchSettingsAsync. Both are
        /// strings, so swapping them raises no cast error.
        /// </summary>
        private System.IAsyncResult OnBeginGetDbWatchSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetDbWatchSettings(module, id, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the settings object as element 0, which is the only element
        /// GetDbWatchSettingsCompletedEventArgs receives.
        /// </summary>
        private object[] OnEndGetDbWatchSettings(System.IAsyncResult result) {
            DbWatchPluginSettings retVal = this.EndGetDbWatchSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDbWatchSettingsCompleted(object state) {
            if ((this.GetDbWatchSettingsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDbWatchSettingsCompleted(this, new GetDbWatchSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDbWatchSettingsAsync(string module, string id) {
            this.GetDbWatchSettingsAsync(module, id, null);
        }
        
        public void GetDbWatchSettingsAsync(string module, string id, object userState) {
            if ((this.onBeginGetDbWatchSettingsDelegate == null)) {
                this.onBeginGetDbWatchSettingsDelegate = new BeginOperationDelegate(this.OnBeginGetDbWatchSettings);
            }
            if ((this.onEndGetDbWatchSettingsDelegate == null)) {
                this.onEndGetDbWatchSettingsDelegate = new EndOperationDelegate(this.OnEndGetDbWatchSettings);
            }
            if ((this.onGetDbWatchSettingsCompletedDelegate == null)) {
                this.onGetDbWatchSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDbWatchSettingsCompleted);
            }
            // The two-slot array must keep module before id to line up with
            // OnBeginGetDbWatchSettings.
            this.InvokeAsync(this.onBeginGetDbWatchSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetDbWatchSettingsDelegate, this.onGetDbWatchSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Fifteen positional values go straight to the channel in declared order. Most of them are
        /// strings, so two swapped arguments at a call site still compile and are sent under the
        /// wrong names.
        /// </summary>
        public void PutDbWatchSettings(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy) {
            base.Channel.PutDbWatchSettings(module, id, connection, sqlMode, table, query, alias, detection, unique, status, polyfield, separator, assignment, isOrder, orderBy);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutDbWatchSettings(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy, System.AsyncCallback callback, object asyncState) {
            // Same fifteen values as the blocking form, followed by callback and asyncState, which
            // the channel hands back when the reply arrives.
            return base.Channel.BeginPutDbWatchSettings(module, id, connection, sqlMode, table, query, alias, detection, unique, status, polyfield, separator, assignment, isOrder, orderBy, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutDbWatchSettings(System.IAsyncResult result) {
            base.Channel.EndPutDbWatchSettings(result);
        }
        
        private System.IAsyncResult OnBeginPutDbWatchSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Indices 0 through 14 mirror the array built in PutDbWatchSettingsAsync. Slots 3 and
            // 13 are unboxed as bool and slot 7 as int, so a shift that moves a string or null
            // into those slots makes the cast throw, while a shift among the string slots throws
            // nothing.
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            string connection = ((string)(inValues[2]));
            bool sqlMode = ((bool)(inValues[3]));
            string table = ((string)(inValues[4]));
            string query = ((string)(inValues[5]));
            string alias = ((string)(inValues[6]));
            int detection = ((int)(inValues[7]));
            string unique = ((string)(inValues[8]));
            string status = ((string)(inValues[9]));
            string polyfield = ((string)(inValues[10]));
            string separator = ((string)(inValues[11]));
            string assignment = ((string)(inValues[12]));
            bool isOrder = ((bool)(inValues[13]));
            string orderBy = ((string)(inValues[14]));
            // Hands the unpacked values plus InvokeAsync's own callback and asyncState to the
            // Begin method, which is how completion finds its way back to OnEndPutDbWatchSettings.
            return this.BeginPutDbWatchSettings(module, id, connection, sqlMode, table, query, alias, detection, unique, status, polyfield, separator, assignment, isOrder, orderBy, callback, asyncState);
        }
        
        private object[] OnEndPutDbWatchSettings(System.IAsyncResult result) {
            // End is called only to finish the call and raise any fault; the operation returns
            // nothing.
            this.EndPutDbWatchSettings(result);
            return null;
        }
        
        private void OnPutDbWatchSettingsCompleted(object state) {
            if ((this.PutDbWatchSettingsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // No result is carried, so the untyped AsyncCompletedEventArgs is built from
                // Error, Cancelled and UserState alone.
                this.PutDbWatchSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PutDbWatchSettingsAsync(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy) {
            // Forwards all fifteen values unchanged and adds a null userState.
            this.PutDbWatchSettingsAsync(module, id, connection, sqlMode, table, query, alias, detection, unique, status, polyfield, separator, assignment, isOrder, orderBy, null);
        }
        
        public void PutDbWatchSettingsAsync(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy, object userState) {
            if ((this.onBeginPutDbWatchSettingsDelegate == null)) {
                this.onBeginPutDbWatchSettingsDelegate = new BeginOperationDelegate(this.OnBeginPutDbWatchSettings);
            }
            if ((this.onEndPutDbWatchSettingsDelegate == null)) {
                this.onEndPutDbWatchSettingsDelegate = new EndOperationDelegate(this.OnEndPutDbWatchSettings);
            }
            if ((this.onPutDbWatchSettingsCompletedDelegate == null)) {
                this.onPutDbWatchSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutDbWatchSettingsCompleted);
            }
            // sqlMode, detection and isOrder are boxed into this array at slots 3, 7 and 13.
            // Changing the type of any of them has to be matched by the unboxing casts in
            // OnBeginPutDbWatchSettings.
            this.InvokeAsync(this.onBeginPutDbWatchSettingsDelegate, new object[] {
                        module,
                        id,
                        connection,
                        sqlMode,
                        table,
                        query,
                        alias,
                        detection,
                        unique,
                        status,
                        polyfield,
                        separator,
                        assignment,
                        isOrder,
                        orderBy}, this.onEndPutDbWatchSettingsDelegate, this.onPutDbWatchSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The connection string is sent to the service as an ordinary string argument, and the
        /// array of names comes back as the service returns it.
        /// </summary>
        public string[] GetTables(string connString) {
            return base.Channel.GetTables(connString);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetTables(string connString, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTables(connString, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetTables(System.IAsyncResult result) {
            return base.Channel.EndGetTables(result);
        }
        
        private System.IAsyncResult OnBeginGetTables(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string connString = ((string)(inValues[0]));
            return this.BeginGetTables(connString, callback, asyncState);
        }
        
        private object[] OnEndGetTables(System.IAsyncResult result) {
            // The whole string array stays a single element of the results array and is not spread
            // across its slots.
            string[] retVal = this.EndGetTables(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTablesCompleted(object state) {
            if ((this.GetTablesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTablesCompleted(this, new GetTablesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTablesAsync(string connString) {
            this.GetTablesAsync(connString, null);
        }
        
        public void GetTablesAsync(string connString, object userState) {
            if ((this.onBeginGetTablesDelegate == null)) {
                this.onBeginGetTablesDelegate = new BeginOperationDelegate(this.OnBeginGetTables);
            }
            if ((this.onEndGetTablesDelegate == null)) {
                this.onEndGetTablesDelegate = new EndOperationDelegate(this.OnEndGetTables);
            }
            // The completed delegate is built from OnGetTablesCompleted and posted through the
            // synchronization context captured when this method is called.
            if ((this.onGetTablesCompletedDelegate == null)) {
                this.onGetTablesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTablesCompleted);
            }
            this.InvokeAsync(this.onBeginGetTablesDelegate, new object[] {
                        connString}, this.onEndGetTablesDelegate, this.onGetTablesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// table, sqlMode and query are all passed through together; this client does not choose
        /// between them. The DataTable returned is the deserialized reply.
        /// </summary>
        public System.Data.DataTable GetDataTable(string connString, string table, bool sqlMode, string query) {
            return base.Channel.GetDataTable(connString, table, sqlMode, query);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDataTable(string connString, string table, bool sqlMode, string query, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDataTable(connString, table, sqlMode, query, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Data.DataTable EndGetDataTable(System.IAsyncResult result) {
            return base.Channel.EndGetDataTable(result);
        }
        
        private System.IAsyncResult OnBeginGetDataTable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string connString = ((string)(inValues[0]));
            string table = ((string)(inValues[1]));
            // sqlMode sits at index 2, between the string slots, so the array built in
            // GetDataTableAsync must keep the bool in that position or the unboxing cast throws.
            bool sqlMode = ((bool)(inValues[2]));
            string query = ((string)(inValues[3]));
            return this.BeginGetDataTable(connString, table, sqlMode, query, callback, asyncState);
        }
        
        private object[] OnEndGetDataTable(System.IAsyncResult result) {
            // The DataTable becomes element 0 of the results array handed to
            // GetDataTableCompletedEventArgs.
            System.Data.DataTable retVal = this.EndGetDataTable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDataTableCompleted(object state) {
            if ((this.GetDataTableCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDataTableCompleted(this, new GetDataTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDataTableAsync(string connString, string table, bool sqlMode, string query) {
            this.GetDataTableAsync(connString, table, sqlMode, query, null);
        }
        
        public void GetDataTableAsync(string connString, string table, bool sqlMode, string query, object userState) {
            if ((this.onBeginGetDataTableDelegate == null)) {
                // Names the delegate types by their full ClientBase<IRemoteManager> path; these
                // are the same nested types the other operations use unqualified.
                this.onBeginGetDataTableDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetDataTable);
            }
            if ((this.onEndGetDataTableDelegate == null)) {
                this.onEndGetDataTableDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetDataTable);
            }
            if ((this.onGetDataTableCompletedDelegate == null)) {
                this.onGetDataTableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDataTableCompleted);
            }
            // Slot order is connString, table, sqlMode, query, matching indices 0 to 3 in
            // OnBeginGetDataTable.
            this.InvokeAsync(this.onBeginGetDataTableDelegate, new object[] {
                        connString,
                        table,
                        sqlMode,
                        query}, this.onEndGetDataTableDelegate, this.onGetDataTableCompletedDelegate, userState);
        }
        
        public FenritorDatabaseSettings GetDatabaseSettings(string module, string id) {
            return base.Channel.GetDatabaseSettings(module, id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDatabaseSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDatabaseSettings(module, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FenritorDatabaseSettings EndGetDatabaseSettings(System.IAsyncResult result) {
            return base.Channel.EndGetDatabaseSettings(result);
        }
        
        /// <summary>
        /// Index 0 is module and index 1 is id, as packed by GetDatabaseSettingsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetDatabaseSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetDatabaseSettings(module, id, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the FenritorDatabaseSettings reply as element 0 for
        /// GetDatabaseSettingsCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetDatabaseSettings(System.IAsyncResult result) {
            FenritorDatabaseSettings retVal = this.EndGetDatabaseSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDatabaseSettingsCompleted(object state) {
            // Checks and raises the getDatabaseSettingsCompleted member with typed args built from
            // the completion state.
            if ((this.getDatabaseSettingsCompleted != null)) {
                // This is the same InvokeAsyncCompletedEventArgs type the other handlers cast to,
                // written here with its full ClientBase path.
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.getDatabaseSettingsCompleted(this, new GetDatabaseSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDatabaseSettingsAsync(string module, string id) {
            this.GetDatabaseSettingsAsync(module, id, null);
        }
        
        public void GetDatabaseSettingsAsync(string module, string id, object userState) {
            if ((this.onBeginGetDatabaseSettingsDelegate == null)) {
                this.onBeginGetDatabaseSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetDatabaseSettings);
            }
            if ((this.onEndGetDatabaseSettingsDelegate == null)) {
                this.onEndGetDatabaseSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetDatabaseSettings);
            }
            if ((this.onGetDatabaseSettingsCompletedDelegate == null)) {
                this.onGetDatabaseSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDatabaseSettingsCompleted);
            }
            // The two-slot array keeps module before id, matching OnBeginGetDatabaseSettings, and
            // passes the caller's userState on so handlers can match replies to calls.
            this.InvokeAsync(this.onBeginGetDatabaseSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetDatabaseSettingsDelegate, this.onGetDatabaseSettingsCompletedDelegate, userState);
        }
    }
}
#pragma warning restore 1591
