/*
 * Wraps the remote-manager service operations for email report settings, PriviNix socket settings,
 * Fenritor Modbus settings, LAS categories and test email reports on a WCF duplex client proxy.
 * Synchronous methods and Begin/End pairs forward straight to base.Channel. For the event-based
 * style, an XAsync method packs its arguments into an object array and hands it to
 * ClientBase.InvokeAsync together with cached begin, end and completion delegates. OnBeginX then
 * unpacks the array by position and calls Begin through IRemoteManager, OnEndX calls End and wraps
 * any result, and OnXCompleted raises the matching Completed event. The array order written in
 * XAsync and the index order read in OnBeginX must always agree.
 */
namespace WcfLauncher.RemoteManager {
    using System;
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        
        /// <summary>
        /// Begin adapter for the event-based PutFenritorEmailReportSettingsAsync. The base class passes
        /// back the object array built in PutFenritorEmailReportSettingsAsync, so each index here must
        /// match that array's order: module, sentinel, settings.
        /// </summary>
        private System.IAsyncResult OnBeginPutFenritorEmailReportSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module;
            string sentinel;
            WcfLauncher.RemoteManager.EmailReportSettings settings;
            // The string casts accept null, so a null module or sentinel goes to the service call
            // as null. A value of the wrong type at any index throws InvalidCastException at the
            // cast.
            module = ((string)(inValues[0]));
            sentinel = ((string)(inValues[1]));
            settings = ((WcfLauncher.RemoteManager.EmailReportSettings)(inValues[2]));
            // callback and asyncState come from InvokeAsync and are passed on unchanged, so that
            // InvokeAsync is told when the reply arrives and can run the end delegate.
            return ((IRemoteManager)(this)).BeginPutFenritorEmailReportSettings(module, sentinel, settings, callback, asyncState);
        }
        
        /// <summary>
        /// The operation returns nothing, so this only finishes the call through
        /// EndPutFenritorEmailReportSettings and returns null. A fault from End is caught by
        /// InvokeAsync and reaches the completed event as Error rather than being thrown to the
        /// caller.
        /// </summary>
        private object[] OnEndPutFenritorEmailReportSettings(System.IAsyncResult result) {
            ((IRemoteManager)(this)).EndPutFenritorEmailReportSettings(result);
            return null;
        }
        
        /// <summary>
        /// InvokeAsync posts this callback when the call finishes. If no handler is attached, the
        /// outcome, including any error, is dropped. Only Error, Cancelled and UserState are
        /// forwarded because there is no result to report.
        /// </summary>
        private void OnPutFenritorEmailReportSettingsCompleted(object state) {
            if ((this.PutFenritorEmailReportSettingsCompleted != null)) {
                // The cast holds because InvokeAsync passes its own InvokeAsyncCompletedEventArgs
                // as the posted state.
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PutFenritorEmailReportSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void PutFenritorEmailReportSettingsAsync(string module, string sentinel, WcfLauncher.RemoteManager.EmailReportSettings settings) {
            // With a null userState, handlers cannot tell this call apart from other concurrent
            // calls by e.UserState.
            this.PutFenritorEmailReportSettingsAsync(module, sentinel, settings, null);
        }
        
        /// <remarks/>
        public void PutFenritorEmailReportSettingsAsync(string module, string sentinel, WcfLauncher.RemoteManager.EmailReportSettings settings, object userState) {
            // Each of the three delegates is created on the first call and kept in its field, so
            // later calls reuse the same instances instead of allocating new ones.
            if ((this.onBeginPutFenritorEmailReportSettingsDelegate == null)) {
                this.onBeginPutFenritorEmailReportSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutFenritorEmailReportSettings);
            }
            if ((this.onEndPutFenritorEmailReportSettingsDelegate == null)) {
                this.onEndPutFenritorEmailReportSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutFenritorEmailReportSettings);
            }
            if ((this.onPutFenritorEmailReportSettingsCompletedDelegate == null)) {
                this.onPutFenritorEmailReportSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutFenritorEmailReportSettingsCompleted);
            }
            // OnBeginPutFenritorEmailReportSettings reads this array back by index. userState
            // travels separately and returns as e.UserState in the completed event.
            base.InvokeAsync(this.onBeginPutFenritorEmailReportSettingsDelegate, new object[] {
                        module,
                        sentinel,
                        settings}, this.onEndPutFenritorEmailReportSettingsDelegate, this.onPutFenritorEmailReportSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service replies, then returns the SocketSettings for the given module
        /// and id. A fault from the channel is thrown here to the caller.
        /// </summary>
        public WcfLauncher.RemoteManager.SocketSettings GetPriviNixSettings(string module, string id) {
            return base.Channel.GetPriviNixSettings(module, id);
        }
        
        /// <summary>
        /// EditorBrowsable Advanced hides the Begin/End pair from default IntelliSense lists. The
        /// returned IAsyncResult must later go to EndGetPriviNixSettings to obtain the settings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPriviNixSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPriviNixSettings(module, id, callback, asyncState);
        }
        
        /// <summary>
        /// The reply, or a fault from the service, surfaces here when the IAsyncResult from
        /// BeginGetPriviNixSettings is passed in.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WcfLauncher.RemoteManager.SocketSettings EndGetPriviNixSettings(System.IAsyncResult result) {
            return base.Channel.EndGetPriviNixSettings(result);
        }
        
        /// <summary>
        /// Index order must match GetPriviNixSettingsAsync: module, then id.
        /// </summary>
        private System.IAsyncResult OnBeginGetPriviNixSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module;
            string id;
            // Both values are strings, so if the array order and these indexes ever disagreed, no
            // cast would fail. Module and id would simply be swapped, and the wrong entry would be
            // queried.
            module = ((string)(inValues[0]));
            id = ((string)(inValues[1]));
            return ((IRemoteManager)(this)).BeginGetPriviNixSettings(module, id, callback, asyncState);
        }
        
        /// <summary>
        /// The single returned SocketSettings is wrapped in a one-element array.
        /// GetPriviNixSettingsCompletedEventArgs receives this array as e.Results.
        /// </summary>
        private object[] OnEndGetPriviNixSettings(System.IAsyncResult result) {
            WcfLauncher.RemoteManager.SocketSettings retVal = ((IRemoteManager)(this)).EndGetPriviNixSettings(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// The args object gets the whole results array built by OnEndGetPriviNixSettings. If End
        /// threw, no such array was produced, and Error is set instead.
        /// </summary>
        private void OnGetPriviNixSettingsCompleted(object state) {
            if ((this.GetPriviNixSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPriviNixSettingsCompleted(this, new GetPriviNixSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetPriviNixSettingsAsync(string module, string id) {
            this.GetPriviNixSettingsAsync(module, id, null);
        }
        
        /// <remarks/>
        public void GetPriviNixSettingsAsync(string module, string id, object userState) {
            // These fields stay null until the first GetPriviNixSettingsAsync call. After that,
            // the same delegates serve every later call on this client.
            if ((this.onBeginGetPriviNixSettingsDelegate == null)) {
                this.onBeginGetPriviNixSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetPriviNixSettings);
            }
            if ((this.onEndGetPriviNixSettingsDelegate == null)) {
                this.onEndGetPriviNixSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetPriviNixSettings);
            }
            if ((this.onGetPriviNixSettingsCompletedDelegate == null)) {
                this.onGetPriviNixSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPriviNixSettingsCompleted);
            }
            // module goes at index 0 and id at index 1, the positions OnBeginGetPriviNixSettings
            // casts back.
            base.InvokeAsync(this.onBeginGetPriviNixSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetPriviNixSettingsDelegate, this.onGetPriviNixSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards all seven arguments to the channel in the same order. Nothing is checked or
        /// changed on the client side, so any limits on port, maxUsers or the connection string are
        /// up to the service.
        /// </summary>
        public void PutPriviNixSettings(string module, string id, int port, int maxUsers, string connectionString, string adapter, System.Collections.BitArray array) {
            base.Channel.PutPriviNixSettings(module, id, port, maxUsers, connectionString, adapter, array);
        }
        
        /// <summary>
        /// The BitArray is passed along as the reference the caller supplied, followed by the usual
        /// callback and asyncState.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutPriviNixSettings(string module, string id, int port, int maxUsers, string connectionString, string adapter, System.Collections.BitArray array, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutPriviNixSettings(module, id, port, maxUsers, connectionString, adapter, array, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutPriviNixSettings(System.IAsyncResult result) {
            base.Channel.EndPutPriviNixSettings(result);
        }
        
        /// <summary>
        /// Seven positions that must stay in step with the array in PutPriviNixSettingsAsync.
        /// Reordering either side without the other sends values to the wrong parameters or fails a
        /// cast.
        /// </summary>
        private System.IAsyncResult OnBeginPutPriviNixSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module;
            string id;
            int port;
            int maxUsers;
            string connectionString;
            string adapter;
            System.Collections.BitArray array;
            module = ((string)(inValues[0]));
            id = ((string)(inValues[1]));
            // Unboxing requires the boxed value to be exactly an int. A port of 502 boxed as int
            // comes back as 502, but the same 502 boxed as a long or short at index 2 or 3 throws
            // InvalidCastException. The int-typed parameters of PutPriviNixSettingsAsync rule that
            // out.
            port = ((int)(inValues[2]));
            maxUsers = ((int)(inValues[3]));
            connectionString = ((string)(inValues[4]));
            adapter = ((string)(inValues[5]));
            // Reference types pass through the object array unchanged, so the service call
            // receives the same BitArray instance the caller gave to PutPriviNixSettingsAsync.
            array = ((System.Collections.BitArray)(inValues[6]));
            return ((IRemoteManager)(this)).BeginPutPriviNixSettings(module, id, port, maxUsers, connectionString, adapter, array, callback, asyncState);
        }
        
        /// <summary>
        /// End is called only to finish the call and surface any fault. Null is returned because
        /// PutPriviNixSettingsCompleted carries no result values.
        /// </summary>
        private object[] OnEndPutPriviNixSettings(System.IAsyncResult result) {
            ((IRemoteManager)(this)).EndPutPriviNixSettings(result);
            return null;
        }
        
        /// <summary>
        /// A handler learns that a save failed only by checking Error on the
        /// AsyncCompletedEventArgs raised here. No success value is delivered.
        /// </summary>
        private void OnPutPriviNixSettingsCompleted(object state) {
            if ((this.PutPriviNixSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PutPriviNixSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void PutPriviNixSettingsAsync(string module, string id, int port, int maxUsers, string connectionString, string adapter, System.Collections.BitArray array) {
            this.PutPriviNixSettingsAsync(module, id, port, maxUsers, connectionString, adapter, array, null);
        }
        
        /// <remarks/>
        public void PutPriviNixSettingsAsync(string module, string id, int port, int maxUsers, string connectionString, string adapter, System.Collections.BitArray array, object userState) {
            // Same lazy caching as the other XAsync methods: the delegate fields are filled once
            // per client instance.
            if ((this.onBeginPutPriviNixSettingsDelegate == null)) {
                this.onBeginPutPriviNixSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutPriviNixSettings);
            }
            if ((this.onEndPutPriviNixSettingsDelegate == null)) {
                this.onEndPutPriviNixSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutPriviNixSettings);
            }
            if ((this.onPutPriviNixSettingsCompletedDelegate == null)) {
                this.onPutPriviNixSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutPriviNixSettingsCompleted);
            }
            // The value-type arguments port and maxUsers are boxed into this array and unboxed
            // again in OnBeginPutPriviNixSettings.
            base.InvokeAsync(this.onBeginPutPriviNixSettingsDelegate, new object[] {
                        module,
                        id,
                        port,
                        maxUsers,
                        connectionString,
                        adapter,
                        array}, this.onEndPutPriviNixSettingsDelegate, this.onPutPriviNixSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service returns the ModbusSettings for this module and id pair, or
        /// throws the channel's fault.
        /// </summary>
        public WcfLauncher.RemoteManager.ModbusSettings GetFenritorModbusSettings(string module, string id) {
            return base.Channel.GetFenritorModbusSettings(module, id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFenritorModbusSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFenritorModbusSettings(module, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WcfLauncher.RemoteManager.ModbusSettings EndGetFenritorModbusSettings(System.IAsyncResult result) {
            return base.Channel.EndGetFenritorModbusSettings(result);
        }
        
        /// <summary>
        /// Index order must match GetFenritorModbusSettingsAsync: module, then id.
        /// </summary>
        private System.IAsyncResult OnBeginGetFenritorModbusSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module;
            string id;
            // The two strings are read from the positions where GetFenritorModbusSettingsAsync
            // stored them. Swapping module and id in either place would raise no error, since both
            // are strings, but would request the wrong entry.
            module = ((string)(inValues[0]));
            id = ((string)(inValues[1]));
            return ((IRemoteManager)(this)).BeginGetFenritorModbusSettings(module, id, callback, asyncState);
        }
        
        /// <summary>
        /// The ModbusSettings value is wrapped as the only element of the results array read by
        /// GetFenritorModbusSettingsCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetFenritorModbusSettings(System.IAsyncResult result) {
            WcfLauncher.RemoteManager.ModbusSettings retVal = ((IRemoteManager)(this)).EndGetFenritorModbusSettings(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Wraps the InvokeAsync outcome in GetFenritorModbusSettingsCompletedEventArgs, passing
        /// the one-element results array that holds the ModbusSettings when End succeeded.
        /// </summary>
        private void OnGetFenritorModbusSettingsCompleted(object state) {
            if ((this.GetFenritorModbusSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFenritorModbusSettingsCompleted(this, new GetFenritorModbusSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetFenritorModbusSettingsAsync(string module, string id) {
            this.GetFenritorModbusSettingsAsync(module, id, null);
        }
        
        /// <remarks/>
        public void GetFenritorModbusSettingsAsync(string module, string id, object userState) {
            // Delegates are built once per client instance and shared by every later
            // GetFenritorModbusSettingsAsync call.
            if ((this.onBeginGetFenritorModbusSettingsDelegate == null)) {
                this.onBeginGetFenritorModbusSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetFenritorModbusSettings);
            }
            if ((this.onEndGetFenritorModbusSettingsDelegate == null)) {
                this.onEndGetFenritorModbusSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetFenritorModbusSettings);
            }
            if ((this.onGetFenritorModbusSettingsCompletedDelegate == null)) {
                this.onGetFenritorModbusSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFenritorModbusSettingsCompleted);
            }
            // module at index 0 and id at index 1, matching the reads in
            // OnBeginGetFenritorModbusSettings.
            base.InvokeAsync(this.onBeginGetFenritorModbusSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetFenritorModbusSettingsDelegate, this.onGetFenritorModbusSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The parameter order here differs from PutPriviNixSettings, because adapter comes before
        /// port. The object array in PutFenritorModbusSettingsAsync and the reads in
        /// OnBeginPutFenritorModbusSettings follow this method's order, not the PriviNix one.
        /// </summary>
        public void PutFenritorModbusSettings(string module, string id, string adapter, int port, int minLength, byte modbusErrorCode, bool synched) {
            base.Channel.PutFenritorModbusSettings(module, id, adapter, port, minLength, modbusErrorCode, synched);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutFenritorModbusSettings(string module, string id, string adapter, int port, int minLength, byte modbusErrorCode, bool synched, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutFenritorModbusSettings(module, id, adapter, port, minLength, modbusErrorCode, synched, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutFenritorModbusSettings(System.IAsyncResult result) {
            base.Channel.EndPutFenritorModbusSettings(result);
        }
        
        /// <summary>
        /// Order: module, id, adapter, port, minLength, modbusErrorCode, synched. It must match the
        /// array built in PutFenritorModbusSettingsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginPutFenritorModbusSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module;
            string id;
            string adapter;
            int port;
            int minLength;
            byte modbusErrorCode;
            bool synched;
            module = ((string)(inValues[0]));
            id = ((string)(inValues[1]));
            adapter = ((string)(inValues[2]));
            port = ((int)(inValues[3]));
            minLength = ((int)(inValues[4]));
            // Unboxing to byte works only if index 5 holds a boxed byte. A literal such as 3
            // stored as an object without a byte type would be a boxed int and throw
            // InvalidCastException here. The same exact-type rule applies to the bool at index 6.
            modbusErrorCode = ((byte)(inValues[5]));
            synched = ((bool)(inValues[6]));
            // callback and asyncState are forwarded unchanged, so that InvokeAsync can run
            // OnEndPutFenritorModbusSettings once the reply arrives.
            return ((IRemoteManager)(this)).BeginPutFenritorModbusSettings(module, id, adapter, port, minLength, modbusErrorCode, synched, callback, asyncState);
        }
        
        /// <summary>
        /// No reply value exists, so null is returned after End has completed the call or thrown
        /// its fault.
        /// </summary>
        private object[] OnEndPutFenritorModbusSettings(System.IAsyncResult result) {
            ((IRemoteManager)(this)).EndPutFenritorModbusSettings(result);
            return null;
        }
        
        /// <summary>
        /// Raises PutFenritorModbusSettingsCompleted only when a handler is attached. Error is the
        /// only sign that the service rejected or failed the save.
        /// </summary>
        private void OnPutFenritorModbusSettingsCompleted(object state) {
            if ((this.PutFenritorModbusSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PutFenritorModbusSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void PutFenritorModbusSettingsAsync(string module, string id, string adapter, int port, int minLength, byte modbusErrorCode, bool synched) {
            this.PutFenritorModbusSettingsAsync(module, id, adapter, port, minLength, modbusErrorCode, synched, null);
        }
        
        /// <remarks/>
        public void PutFenritorModbusSettingsAsync(string module, string id, string adapter, int port, int minLength, byte modbusErrorCode, bool synched, object userState) {
            if ((this.onBeginPutFenritorModbusSettingsDelegate == null)) {
                this.onBeginPutFenritorModbusSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutFenritorModbusSettings);
            }
            if ((this.onEndPutFenritorModbusSettingsDelegate == null)) {
                this.onEndPutFenritorModbusSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutFenritorModbusSettings);
            }
            if ((this.onPutFenritorModbusSettingsCompletedDelegate == null)) {
                this.onPutFenritorModbusSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutFenritorModbusSettingsCompleted);
            }
            // Boxing happens here. The byte and bool keep their own types, which the casts in
            // OnBeginPutFenritorModbusSettings depend on.
            base.InvokeAsync(this.onBeginPutFenritorModbusSettingsDelegate, new object[] {
                        module,
                        id,
                        adapter,
                        port,
                        minLength,
                        modbusErrorCode,
                        synched}, this.onEndPutFenritorModbusSettingsDelegate, this.onPutFenritorModbusSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the user and password strings in that order and returns the LasCategory array the
        /// service replies with. The array is passed to the caller without filtering or copying
        /// here.
        /// </summary>
        public PluginInterface.LasCategory[] GetLasCategories(string user, string password) {
            return base.Channel.GetLasCategories(user, password);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLasCategories(string user, string password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLasCategories(user, password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PluginInterface.LasCategory[] EndGetLasCategories(System.IAsyncResult result) {
            return base.Channel.EndGetLasCategories(result);
        }
        
        /// <summary>
        /// user is at index 0 and password at index 1. Both are strings, so an order mismatch with
        /// GetLasCategoriesAsync would fail no cast but would send the two values in swapped roles.
        /// </summary>
        private System.IAsyncResult OnBeginGetLasCategories(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string user;
            string password;
            user = ((string)(inValues[0]));
            password = ((string)(inValues[1]));
            return ((IRemoteManager)(this)).BeginGetLasCategories(user, password, callback, asyncState);
        }
        
        /// <summary>
        /// The whole LasCategory array becomes one element of the results array. For a reply of
        /// three categories, the results array has length 1, and its element 0 is the three-element
        /// array. A null reply still gives a one-element array holding null.
        /// </summary>
        private object[] OnEndGetLasCategories(System.IAsyncResult result) {
            PluginInterface.LasCategory[] retVal = ((IRemoteManager)(this)).EndGetLasCategories(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// e.Results is handed unchanged to GetLasCategoriesCompletedEventArgs, which reads the
        /// category array from that one-element array.
        /// </summary>
        private void OnGetLasCategoriesCompleted(object state) {
            if ((this.GetLasCategoriesCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetLasCategoriesCompleted(this, new GetLasCategoriesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetLasCategoriesAsync(string user, string password) {
            this.GetLasCategoriesAsync(user, password, null);
        }
        
        /// <remarks/>
        public void GetLasCategoriesAsync(string user, string password, object userState) {
            if ((this.onBeginGetLasCategoriesDelegate == null)) {
                this.onBeginGetLasCategoriesDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetLasCategories);
            }
            if ((this.onEndGetLasCategoriesDelegate == null)) {
                this.onEndGetLasCategoriesDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetLasCategories);
            }
            if ((this.onGetLasCategoriesCompletedDelegate == null)) {
                this.onGetLasCategoriesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLasCategoriesCompleted);
            }
            // The strings go into the array in the order OnBeginGetLasCategories reads them: user,
            // then password.
            base.InvokeAsync(this.onBeginGetLasCategoriesDelegate, new object[] {
                        user,
                        password}, this.onEndGetLasCategoriesDelegate, this.onGetLasCategoriesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the sentinel, the EmailReportSettings and the four strings str1 to str4, in
        /// that positional order, and returns the string the service replies with.
        /// </summary>
        public string MakeTestEmailReport(string sentinel, WcfLauncher.RemoteManager.EmailReportSettings settings, string str1, string str2, string str3, string str4) {
            return base.Channel.MakeTestEmailReport(sentinel, settings, str1, str2, str3, str4);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMakeTestEmailReport(string sentinel, WcfLauncher.RemoteManager.EmailReportSettings settings, string str1, string str2, string str3, string str4, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMakeTestEmailReport(sentinel, settings, str1, str2, str3, str4, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndMakeTestEmailReport(System.IAsyncResult result) {
            return base.Channel.EndMakeTestEmailReport(result);
        }
        
        /// <summary>
        /// Six positions: sentinel at index 0, settings at index 1, then str1 to str4 at indexes 2
        /// to 5. The settings cast fails if index 1 holds anything other than an
        /// EmailReportSettings or null.
        /// </summary>
        private System.IAsyncResult OnBeginMakeTestEmailReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string sentinel;
            WcfLauncher.RemoteManager.EmailReportSettings settings;
            string str1;
            string str2;
            string str3;
            string str4;
            sentinel = ((string)(inValues[0]));
            settings = ((WcfLauncher.RemoteManager.EmailReportSettings)(inValues[1]));
            str1 = ((string)(inValues[2]));
            str2 = ((string)(inValues[3]));
            str3 = ((string)(inValues[4]));
            str4 = ((string)(inValues[5]));
            return ((IRemoteManager)(this)).BeginMakeTestEmailReport(sentinel, settings, str1, str2, str3, str4, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned string as the single element of the results array, following the same
        /// pattern as the other operations that return a value. A null string still yields a
        /// one-element array.
        /// </summary>
        private object[] OnEndMakeTestEmailReport(System.IAsyncResult result) {
            string retVal = ((IRemoteManager)(this)).EndMakeTestEmailReport(result);
            return new object[] {
                    retVal};
        }
    }
}
