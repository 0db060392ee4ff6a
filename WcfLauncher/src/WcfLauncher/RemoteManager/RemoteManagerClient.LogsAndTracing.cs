/*
 * Client-side proxy members for the duplex IRemoteManager service, covering web server and web
 * service settings, log listing and deletion, a printer settings update, tracing info and ReVerse
 * settings. Most operations come in three forms: a blocking call forwarded to base.Channel, a
 * Begin/End pair for the IAsyncResult pattern, and an event-based XxxAsync method. On the
 * event-based path, XxxAsync packs its arguments into an object array and hands three cached
 * delegates to ClientBase.InvokeAsync. InvokeAsync calls OnBeginXxx, which unpacks the array by
 * position and starts the call. When the call finishes it runs OnEndXxx, which wraps any result in
 * an object array, and then posts OnXxxCompleted, which raises the XxxCompleted event. The only
 * state shared between calls is the per-instance cache of those delegates.
 */
namespace WcfLauncher.RemoteManager {
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {

        /// <summary>
        /// Begin adapter that InvokeAsync calls with the array built by PutWebServerSettingsAsync,
        /// read by position: 0 module, 1 id, 2 address, 3 port. Unlike the other Begin adapters
        /// here, it goes through this class's own BeginPutWebServerSettings instead of straight to
        /// base.Channel, so whatever that method does also applies on the event-based path.
        /// </summary>
        private System.IAsyncResult OnBeginPutWebServerSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            string address = ((string)(inValues[2]));
            // This is an unbox, not a conversion: index 3 must hold a boxed int. A boxed long
            // would throw InvalidCastException and a null would throw NullReferenceException.
            // PutWebServerSettingsAsync boxes its int port parameter (for example 8080), so the
            // cast matches.
            int port = ((int)(inValues[3]));
            return this.BeginPutWebServerSettings(module, id, address, port, callback, asyncState);
        }
        
        /// <summary>
        /// The End call is still needed for a void operation: it completes the call and rethrows
        /// any fault or communication error. InvokeAsync catches that exception into the
        /// completion's Error. Null is returned because there are no results to carry.
        /// </summary>
        private object[] OnEndPutWebServerSettings(System.IAsyncResult result) {
            this.EndPutWebServerSettings(result);
            return null;
        }
        
        /// <summary>
        /// Posted by InvokeAsync through the synchronization context captured when
        /// PutWebServerSettingsAsync was called, so with a UI context it runs on that thread. Only
        /// Error, Cancelled and UserState are forwarded, since the operation has no result. If no
        /// handler is attached, the outcome, including any error, is dropped.
        /// </summary>
        private void OnPutWebServerSettingsCompleted(object state) {
            if ((this.PutWebServerSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PutWebServerSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so a Completed handler cannot tell overlapping calls apart by
        /// UserState.
        /// </summary>
        public void PutWebServerSettingsAsync(string module, string id, string address, int port) {
            this.PutWebServerSettingsAsync(module, id, address, port, null);
        }
        
        /// <summary>
        /// Returns at once; the outcome arrives only through PutWebServerSettingsCompleted. Each of
        /// the three delegates is created the first time it is needed and kept in a field of this
        /// client instance, so later calls reuse the same instances.
        /// </summary>
        public void PutWebServerSettingsAsync(string module, string id, string address, int port, object userState) {
            if ((this.onBeginPutWebServerSettingsDelegate == null)) {
                this.onBeginPutWebServerSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutWebServerSettings);
            }
            if ((this.onEndPutWebServerSettingsDelegate == null)) {
                this.onEndPutWebServerSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutWebServerSettings);
            }
            if ((this.onPutWebServerSettingsCompletedDelegate == null)) {
                this.onPutWebServerSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutWebServerSettingsCompleted);
            }
            // The element order here is the contract with OnBeginPutWebServerSettings. If a
            // parameter is reordered or added, both places must change together. userState is
            // carried through to the UserState of the completed event.
            base.InvokeAsync(this.onBeginPutWebServerSettingsDelegate, new object[] {
                        module,
                        id,
                        address,
                        port}, this.onEndPutWebServerSettingsDelegate, this.onPutWebServerSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service replies. A failed call surfaces here as an exception thrown
        /// from the channel.
        /// </summary>
        public string[] GetLogsList(string sentinelId) {
            return base.Channel.GetLogsList(sentinelId);
        }
        
        /// <summary>
        /// EditorBrowsableState.Advanced hides this Begin/End pair from default IntelliSense
        /// listings but does not restrict use. The IAsyncResult returned here must be passed to
        /// EndGetLogsList to obtain the result or the error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLogsList(string sentinelId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLogsList(sentinelId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetLogsList(System.IAsyncResult result) {
            return base.Channel.EndGetLogsList(result);
        }
        
        /// <summary>
        /// Goes directly to base.Channel; index 0 of the array from GetLogsListAsync is sentinelId.
        /// </summary>
        private System.IAsyncResult OnBeginGetLogsList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sentinelId = ((string)(inValues[0]));
            return base.Channel.BeginGetLogsList(sentinelId, callback, asyncState);
        }
        
        /// <summary>
        /// The string array is wrapped as a single element, so OnGetLogsListCompleted finds it at
        /// index 0 of e.Results. If the service returns null, the wrapper still has one element,
        /// which is null.
        /// </summary>
        private object[] OnEndGetLogsList(System.IAsyncResult result) {
            string[] retVal = base.Channel.EndGetLogsList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// e.Results is the array built by OnEndGetLogsList. When OnEndGetLogsList threw, there are
        /// no results and Error is set instead.
        /// </summary>
        private void OnGetLogsListCompleted(object state) {
            if ((this.GetLogsListCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetLogsListCompleted(this, new GetLogsListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLogsListAsync(string sentinelId) {
            this.GetLogsListAsync(sentinelId, null);
        }
        
        /// <summary>
        /// Uses its own delegate fields, separate from every other operation, and passes a
        /// one-element array whose only entry is sentinelId.
        /// </summary>
        public void GetLogsListAsync(string sentinelId, object userState) {
            if ((this.onBeginGetLogsListDelegate == null)) {
                this.onBeginGetLogsListDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetLogsList);
            }
            if ((this.onEndGetLogsListDelegate == null)) {
                this.onEndGetLogsListDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetLogsList);
            }
            if ((this.onGetLogsListCompletedDelegate == null)) {
                this.onGetLogsListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLogsListCompleted);
            }
            base.InvokeAsync(this.onBeginGetLogsListDelegate, new object[] {
                        sentinelId}, this.onEndGetLogsListDelegate, this.onGetLogsListCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes the same sentinelId parameter and returns a string array, like GetLogsList. The
        /// array is returned exactly as the channel delivers it.
        /// </summary>
        public string[] DeleteLog(string sentinelId) {
            return base.Channel.DeleteLog(sentinelId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteLog(string sentinelId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteLog(sentinelId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndDeleteLog(System.IAsyncResult result) {
            return base.Channel.EndDeleteLog(result);
        }
        
        /// <summary>
        /// Index 0 is sentinelId, as packed by DeleteLogAsync.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteLog(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sentinelId = ((string)(inValues[0]));
            return base.Channel.BeginDeleteLog(sentinelId, callback, asyncState);
        }
        
        /// <summary>
        /// Same shape as OnEndGetLogsList: the returned array sits at index 0 of the results seen
        /// by OnDeleteLogCompleted.
        /// </summary>
        private object[] OnEndDeleteLog(System.IAsyncResult result) {
            string[] retVal = base.Channel.EndDeleteLog(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises DeleteLogCompleted with the wrapped results. It does nothing when no handler is
        /// attached.
        /// </summary>
        private void OnDeleteLogCompleted(object state) {
            if ((this.DeleteLogCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteLogCompleted(this, new DeleteLogCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteLogAsync(string sentinelId) {
            this.DeleteLogAsync(sentinelId, null);
        }
        
        /// <summary>
        /// Same lazy caching and packing as GetLogsListAsync, against the DeleteLog Begin/End
        /// channel methods.
        /// </summary>
        public void DeleteLogAsync(string sentinelId, object userState) {
            if ((this.onBeginDeleteLogDelegate == null)) {
                this.onBeginDeleteLogDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginDeleteLog);
            }
            if ((this.onEndDeleteLogDelegate == null)) {
                this.onEndDeleteLogDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndDeleteLog);
            }
            if ((this.onDeleteLogCompletedDelegate == null)) {
                this.onDeleteLogCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteLogCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteLogDelegate, new object[] {
                        sentinelId}, this.onEndDeleteLogDelegate, this.onDeleteLogCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the FenritorWebServiceSettings object produced from the service reply. No checks
        /// are made on it here.
        /// </summary>
        public WcfLauncher.RemoteManager.FenritorWebServiceSettings GetWebServiceSettings(string module, string id) {
            return base.Channel.GetWebServiceSettings(module, id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetWebServiceSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetWebServiceSettings(module, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WcfLauncher.RemoteManager.FenritorWebServiceSettings EndGetWebServiceSettings(System.IAsyncResult result) {
            return base.Channel.EndGetWebServiceSettings(result);
        }
        
        /// <summary>
        /// Positions 0 and 1 are module and id. Both are strings, so swapping them in
        /// GetWebServiceSettingsAsync would not fail any cast and would silently send the values
        /// reversed.
        /// </summary>
        private System.IAsyncResult OnBeginGetWebServiceSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return base.Channel.BeginGetWebServiceSettings(module, id, callback, asyncState);
        }
        
        /// <summary>
        /// The single settings object is wrapped so that GetWebServiceSettingsCompletedEventArgs
        /// receives it at index 0 of e.Results.
        /// </summary>
        private object[] OnEndGetWebServiceSettings(System.IAsyncResult result) {
            WcfLauncher.RemoteManager.FenritorWebServiceSettings retVal = base.Channel.EndGetWebServiceSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetWebServiceSettingsCompleted(object state) {
            if ((this.GetWebServiceSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetWebServiceSettingsCompleted(this, new GetWebServiceSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetWebServiceSettingsAsync(string module, string id) {
            this.GetWebServiceSettingsAsync(module, id, null);
        }
        
        public void GetWebServiceSettingsAsync(string module, string id, object userState) {
            if ((this.onBeginGetWebServiceSettingsDelegate == null)) {
                this.onBeginGetWebServiceSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetWebServiceSettings);
            }
            if ((this.onEndGetWebServiceSettingsDelegate == null)) {
                this.onEndGetWebServiceSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetWebServiceSettings);
            }
            if ((this.onGetWebServiceSettingsCompletedDelegate == null)) {
                this.onGetWebServiceSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetWebServiceSettingsCompleted);
            }
            // Packs module then id, matching the unpacking order in OnBeginGetWebServiceSettings.
            base.InvokeAsync(this.onBeginGetWebServiceSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetWebServiceSettingsDelegate, this.onGetWebServiceSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// xml is sent as an opaque string; nothing here parses or validates it before it goes to
        /// the channel.
        /// </summary>
        public void PutWebServiceSettings(string module, string id, string name, string xml) {
            base.Channel.PutWebServiceSettings(module, id, name, xml);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutWebServiceSettings(string module, string id, string name, string xml, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutWebServiceSettings(module, id, name, xml, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutWebServiceSettings(System.IAsyncResult result) {
            base.Channel.EndPutWebServiceSettings(result);
        }
        
        /// <summary>
        /// Four string positions: 0 module, 1 id, 2 name, 3 xml. Because every element is a string,
        /// the casts cannot detect a wrong order.
        /// </summary>
        private System.IAsyncResult OnBeginPutWebServiceSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            string name = ((string)(inValues[2]));
            string xml = ((string)(inValues[3]));
            return base.Channel.BeginPutWebServiceSettings(module, id, name, xml, callback, asyncState);
        }
        
        /// <summary>
        /// No results for a void operation, but the End call still rethrows any failure so it
        /// reaches the Error of the completed event.
        /// </summary>
        private object[] OnEndPutWebServiceSettings(System.IAsyncResult result) {
            base.Channel.EndPutWebServiceSettings(result);
            return null;
        }
        
        private void OnPutWebServiceSettingsCompleted(object state) {
            if ((this.PutWebServiceSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PutWebServiceSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PutWebServiceSettingsAsync(string module, string id, string name, string xml) {
            this.PutWebServiceSettingsAsync(module, id, name, xml, null);
        }
        
        /// <summary>
        /// Packing order must stay module, id, name, xml to match OnBeginPutWebServiceSettings.
        /// </summary>
        public void PutWebServiceSettingsAsync(string module, string id, string name, string xml, object userState) {
            if ((this.onBeginPutWebServiceSettingsDelegate == null)) {
                this.onBeginPutWebServiceSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutWebServiceSettings);
            }
            if ((this.onEndPutWebServiceSettingsDelegate == null)) {
                this.onEndPutWebServiceSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutWebServiceSettings);
            }
            if ((this.onPutWebServiceSettingsCompletedDelegate == null)) {
                this.onPutWebServiceSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutWebServiceSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginPutWebServiceSettingsDelegate, new object[] {
                        module,
                        id,
                        name,
                        xml}, this.onEndPutWebServiceSettingsDelegate, this.onPutWebServiceSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Parameterless void operation; it returns once the channel call returns.
        /// </summary>
        public void UpdatePrinterSettings() {
            base.Channel.UpdatePrinterSettings();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdatePrinterSettings(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdatePrinterSettings(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndUpdatePrinterSettings(System.IAsyncResult result) {
            base.Channel.EndUpdatePrinterSettings(result);
        }
        
        /// <summary>
        /// inValues is null because UpdatePrinterSettingsAsync passes null, so this adapter must
        /// never index it.
        /// </summary>
        private System.IAsyncResult OnBeginUpdatePrinterSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdatePrinterSettings(callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call so any error is observed; returns null because there is nothing to
        /// report.
        /// </summary>
        private object[] OnEndUpdatePrinterSettings(System.IAsyncResult result) {
            base.Channel.EndUpdatePrinterSettings(result);
            return null;
        }
        
        private void OnUpdatePrinterSettingsCompleted(object state) {
            if ((this.UpdatePrinterSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdatePrinterSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdatePrinterSettingsAsync() {
            this.UpdatePrinterSettingsAsync(null);
        }
        
        public void UpdatePrinterSettingsAsync(object userState) {
            if ((this.onBeginUpdatePrinterSettingsDelegate == null)) {
                this.onBeginUpdatePrinterSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginUpdatePrinterSettings);
            }
            if ((this.onEndUpdatePrinterSettingsDelegate == null)) {
                this.onEndUpdatePrinterSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndUpdatePrinterSettings);
            }
            if ((this.onUpdatePrinterSettingsCompletedDelegate == null)) {
                this.onUpdatePrinterSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdatePrinterSettingsCompleted);
            }
            // Null is passed as the input array because the operation has no parameters, which
            // matches OnBeginUpdatePrinterSettings ignoring it.
            base.InvokeAsync(this.onBeginUpdatePrinterSettingsDelegate, null, this.onEndUpdatePrinterSettingsDelegate, this.onUpdatePrinterSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the TracingInfo produced from the service reply.
        /// </summary>
        public WcfLauncher.RemoteManager.TracingInfo GetTracingInfo() {
            return base.Channel.GetTracingInfo();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetTracingInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTracingInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WcfLauncher.RemoteManager.TracingInfo EndGetTracingInfo(System.IAsyncResult result) {
            return base.Channel.EndGetTracingInfo(result);
        }
        
        /// <summary>
        /// Ignores inValues, which GetTracingInfoAsync passes as null.
        /// </summary>
        private System.IAsyncResult OnBeginGetTracingInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTracingInfo(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the TracingInfo so GetTracingInfoCompletedEventArgs receives it at index 0 of
        /// e.Results.
        /// </summary>
        private object[] OnEndGetTracingInfo(System.IAsyncResult result) {
            WcfLauncher.RemoteManager.TracingInfo retVal = base.Channel.EndGetTracingInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTracingInfoCompleted(object state) {
            if ((this.GetTracingInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTracingInfoCompleted(this, new GetTracingInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTracingInfoAsync() {
            this.GetTracingInfoAsync(null);
        }
        
        public void GetTracingInfoAsync(object userState) {
            if ((this.onBeginGetTracingInfoDelegate == null)) {
                this.onBeginGetTracingInfoDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetTracingInfo);
            }
            if ((this.onEndGetTracingInfoDelegate == null)) {
                this.onEndGetTracingInfoDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetTracingInfo);
            }
            if ((this.onGetTracingInfoCompletedDelegate == null)) {
                this.onGetTracingInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTracingInfoCompleted);
            }
            // Null input array, as with UpdatePrinterSettingsAsync, since the operation takes no
            // arguments.
            base.InvokeAsync(this.onBeginGetTracingInfoDelegate, null, this.onEndGetTracingInfoDelegate, this.onGetTracingInfoCompletedDelegate, userState);
        }
        
        /// <summary>
        /// traceLevel and maxTraceSize are passed as given. No range or sign check is made on this
        /// side, so zero or negative values reach the service unchanged.
        /// </summary>
        public void PutTracingInfo(int traceLevel, int maxTraceSize, string tracePath) {
            base.Channel.PutTracingInfo(traceLevel, maxTraceSize, tracePath);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutTracingInfo(int traceLevel, int maxTraceSize, string tracePath, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutTracingInfo(traceLevel, maxTraceSize, tracePath, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutTracingInfo(System.IAsyncResult result) {
            base.Channel.EndPutTracingInfo(result);
        }
        
        /// <summary>
        /// Positions 0 traceLevel, 1 maxTraceSize, 2 tracePath. Both ints unbox without error in
        /// either order, so swapping them in PutTracingInfoAsync would silently exchange the level
        /// and the size, for example sending level 1048576 with size 3.
        /// </summary>
        private System.IAsyncResult OnBeginPutTracingInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int traceLevel = ((int)(inValues[0]));
            int maxTraceSize = ((int)(inValues[1]));
            string tracePath = ((string)(inValues[2]));
            return base.Channel.BeginPutTracingInfo(traceLevel, maxTraceSize, tracePath, callback, asyncState);
        }
        
        /// <summary>
        /// Void End call kept for error propagation into the completion's Error; null marks that
        /// there are no results.
        /// </summary>
        private object[] OnEndPutTracingInfo(System.IAsyncResult result) {
            base.Channel.EndPutTracingInfo(result);
            return null;
        }
        
        private void OnPutTracingInfoCompleted(object state) {
            if ((this.PutTracingInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PutTracingInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PutTracingInfoAsync(int traceLevel, int maxTraceSize, string tracePath) {
            this.PutTracingInfoAsync(traceLevel, maxTraceSize, tracePath, null);
        }
        
        /// <summary>
        /// Boxes the two ints and the path in the order OnBeginPutTracingInfo unboxes them.
        /// </summary>
        public void PutTracingInfoAsync(int traceLevel, int maxTraceSize, string tracePath, object userState) {
            if ((this.onBeginPutTracingInfoDelegate == null)) {
                this.onBeginPutTracingInfoDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutTracingInfo);
            }
            if ((this.onEndPutTracingInfoDelegate == null)) {
                this.onEndPutTracingInfoDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutTracingInfo);
            }
            if ((this.onPutTracingInfoCompletedDelegate == null)) {
                this.onPutTracingInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutTracingInfoCompleted);
            }
            base.InvokeAsync(this.onBeginPutTracingInfoDelegate, new object[] {
                        traceLevel,
                        maxTraceSize,
                        tracePath}, this.onEndPutTracingInfoDelegate, this.onPutTracingInfoCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call returning the ReVersePluginSettings produced from the reply for the given
        /// module and id.
        /// </summary>
        public WcfLauncher.RemoteManager.ReVersePluginSettings GetReVerseSettings(string module, string id) {
            return base.Channel.GetReVerseSettings(module, id);
        }
        
        /// <summary>
        /// Starts the IAsyncResult form; the matching EndGetReVerseSettings must receive the
        /// IAsyncResult returned here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReVerseSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReVerseSettings(module, id, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion if needed and returns the settings, or throws the error the call
        /// ended with.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WcfLauncher.RemoteManager.ReVersePluginSettings EndGetReVerseSettings(System.IAsyncResult result) {
            return base.Channel.EndGetReVerseSettings(result);
        }
    }
}
