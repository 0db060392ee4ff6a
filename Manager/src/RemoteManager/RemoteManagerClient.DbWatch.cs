/*
 * Client-side calls for database-watch settings, table listing and table data, each passed to the
 * IRemoteManager duplex channel. Each operation comes in three forms: a blocking call on
 * base.Channel, a Begin/End pair in the IAsyncResult pattern, and an event-based Async form. The
 * Async form gives ClientBase.InvokeAsync three delegates. A begin handler unpacks an object array
 * back into typed arguments, an end handler packs the result into an object array, and a
 * completion handler raises the matching Completed event. Each delegate field is created on first
 * use and then reused.
 */
namespace Manager.RemoteManager {
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        
        /// <summary>
        /// The three delegates are built only when their fields are still null, so repeated calls
        /// reuse the same instances. module and id travel to the begin delegate packed, in that
        /// order, in an object array.
        /// </summary>
        public void GetDbWatchSettingsAsync(string module, string id, object userState) {
            if ((this.onBeginGetDbWatchSettingsDelegate == null)) {
                this.onBeginGetDbWatchSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetDbWatchSettings);
            }
            if ((this.onEndGetDbWatchSettingsDelegate == null)) {
                this.onEndGetDbWatchSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetDbWatchSettings);
            }
            if ((this.onGetDbWatchSettingsCompletedDelegate == null)) {
                this.onGetDbWatchSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDbWatchSettingsCompleted);
            }
            this.InvokeAsync(this.onBeginGetDbWatchSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetDbWatchSettingsDelegate, this.onGetDbWatchSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks the calling thread until the service finishes the call, and returns nothing.
        /// </summary>
        public void PutDbWatchSettings(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy) {
            base.Channel.PutDbWatchSettings(module, id, connection, sqlMode, table, query, alias, detection, unique, status, polyfield, separator, assignment, isOrder, orderBy);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutDbWatchSettings(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy, System.AsyncCallback callback, object asyncState) {
            // The caller must later pass the returned IAsyncResult to EndPutDbWatchSettings to
            // complete the call and to see any fault.
            return base.Channel.BeginPutDbWatchSettings(module, id, connection, sqlMode, table, query, alias, detection, unique, status, polyfield, separator, assignment, isOrder, orderBy, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutDbWatchSettings(System.IAsyncResult result) {
            base.Channel.EndPutDbWatchSettings(result);
        }
        
        /// <summary>
        /// Reads the boxed arguments back by position, so the indices here must match the array
        /// order built in PutDbWatchSettingsAsync. For example, detection sits at index 7 and is
        /// unboxed as int. Moving one field in either place would make a cast throw or pass a value
        /// under the wrong parameter.
        /// </summary>
        private System.IAsyncResult OnBeginPutDbWatchSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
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
            return this.BeginPutDbWatchSettings(module, id, connection, sqlMode, table, query, alias, detection, unique, status, polyfield, separator, assignment, isOrder, orderBy, callback, asyncState);
        }
        
        /// <summary>
        /// The operation returns no data, so null is the result array.
        /// OnPutDbWatchSettingsCompleted never reads Results.
        /// </summary>
        private object[] OnEndPutDbWatchSettings(System.IAsyncResult result) {
            this.EndPutDbWatchSettings(result);
            return null;
        }
        
        /// <summary>
        /// state is the InvokeAsyncCompletedEventArgs that InvokeAsync passes through the
        /// SendOrPostCallback. With no subscribers nothing happens, and any error or cancellation
        /// is dropped.
        /// </summary>
        private void OnPutDbWatchSettingsCompleted(object state) {
            if ((this.PutDbWatchSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Plain AsyncCompletedEventArgs is enough here because the operation has no return
                // value. Error, Cancelled and UserState are copied straight across.
                this.PutDbWatchSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PutDbWatchSettingsAsync(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy) {
            // Forwards with a null userState, so handlers of the Completed event can't tell this
            // call apart from others.
            this.PutDbWatchSettingsAsync(module, id, connection, sqlMode, table, query, alias, detection, unique, status, polyfield, separator, assignment, isOrder, orderBy, null);
        }
        
        /// <summary>
        /// Each delegate is created once and cached, so concurrent calls share the same handlers.
        /// They are told apart only by userState.
        /// </summary>
        public void PutDbWatchSettingsAsync(string module, string id, string connection, bool sqlMode, string table, string query, string alias, int detection, string unique, string status, string polyfield, string separator, string assignment, bool isOrder, string orderBy, object userState) {
            if ((this.onBeginPutDbWatchSettingsDelegate == null)) {
                this.onBeginPutDbWatchSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutDbWatchSettings);
            }
            if ((this.onEndPutDbWatchSettingsDelegate == null)) {
                this.onEndPutDbWatchSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutDbWatchSettings);
            }
            if ((this.onPutDbWatchSettingsCompletedDelegate == null)) {
                this.onPutDbWatchSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutDbWatchSettingsCompleted);
            }
            // These fifteen arguments are boxed in the exact order that OnBeginPutDbWatchSettings
            // reads them, indices 0 through 14.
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
        /// Blocking call that returns the service's table list for the given connection string.
        /// </summary>
        public System.Collections.Generic.List<string> GetTables(string connString) {
            return base.Channel.GetTables(connString);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetTables(string connString, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTables(connString, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<string> EndGetTables(System.IAsyncResult result) {
            return base.Channel.EndGetTables(result);
        }
        
        private System.IAsyncResult OnBeginGetTables(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string connString = ((string)(inValues[0]));
            // connString is the only argument, so only index 0 of the array is read.
            return this.BeginGetTables(connString, callback, asyncState);
        }
        
        private object[] OnEndGetTables(System.IAsyncResult result) {
            // The list is wrapped in a one-element array. That array becomes e.Results, which
            // GetTablesCompletedEventArgs receives in OnGetTablesCompleted.
            System.Collections.Generic.List<string> retVal = this.EndGetTables(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTablesCompleted(object state) {
            // Without a subscriber the result is discarded.
            if ((this.GetTablesCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTablesCompleted(this, new GetTablesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTablesAsync(string connString) {
            // Forwards with a null userState.
            this.GetTablesAsync(connString, null);
        }
        
        /// <summary>
        /// The delegate fields are created lazily, the same way as for the other Async operations,
        /// and InvokeAsync runs the begin, end and completion steps.
        /// </summary>
        public void GetTablesAsync(string connString, object userState) {
            if ((this.onBeginGetTablesDelegate == null)) {
                this.onBeginGetTablesDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetTables);
            }
            if ((this.onEndGetTablesDelegate == null)) {
                this.onEndGetTablesDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetTables);
            }
            if ((this.onGetTablesCompletedDelegate == null)) {
                this.onGetTablesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTablesCompleted);
            }
            this.InvokeAsync(this.onBeginGetTablesDelegate, new object[] {
                        connString}, this.onEndGetTablesDelegate, this.onGetTablesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the service's DataTable. sqlMode and query are passed through to the service
        /// unchanged, alongside table.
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
            // The indices 0 to 3 follow the order connString, table, sqlMode, query. Any code that
            // builds this array must use the same order.
            string connString = ((string)(inValues[0]));
            string table = ((string)(inValues[1]));
            bool sqlMode = ((bool)(inValues[2]));
            string query = ((string)(inValues[3]));
            return this.BeginGetDataTable(connString, table, sqlMode, query, callback, asyncState);
        }
        
        private object[] OnEndGetDataTable(System.IAsyncResult result) {
            // A one-element array keeps the DataTable as the first entry of e.Results for
            // GetDataTableCompletedEventArgs.
            System.Data.DataTable retVal = this.EndGetDataTable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDataTableCompleted(object state) {
            // The results array is handed over unchanged together with the error and cancellation
            // flags. Handlers should check Error before reading the table.
            if ((this.GetDataTableCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDataTableCompleted(this, new GetDataTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
    }
}
