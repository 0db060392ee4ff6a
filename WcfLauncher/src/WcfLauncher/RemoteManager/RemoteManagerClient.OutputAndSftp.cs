namespace WcfLauncher.RemoteManager {
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {

        /// <summary>
        /// Unpacks the array built by PutFenritorInputSettingsAsync by position. Each index must match
        /// the order used there, or values land in the wrong parameters without any compile error.
        /// </summary>
        private System.IAsyncResult OnBeginPutFenritorInputSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            string folder = ((string)(inValues[2]));
            string filter = ((string)(inValues[3]));
            // This is an unboxing cast, so a null or differently typed element throws here.
            // InvokeAsync catches the exception and reports it as the completion's Error instead
            // of throwing to the caller.
            int period = ((int)(inValues[4]));
            bool signed = ((bool)(inValues[5]));
            string publicKey = ((string)(inValues[6]));
            int keyType = ((int)(inValues[7]));
            return this.BeginPutFenritorInputSettings(module, id, folder, filter, period, signed, publicKey, keyType, callback, asyncState);
        }
        
        /// <summary>
        /// The operation returns nothing, so null is handed on as the result list. The completion
        /// callback never reads it.
        /// </summary>
        private object[] OnEndPutFenritorInputSettings(System.IAsyncResult result) {
            this.EndPutFenritorInputSettings(result);
            return null;
        }
        
        /// <summary>
        /// InvokeAsync posts this callback to the synchronization context captured when the call
        /// started. In Windows Forms or WPF it therefore runs on the thread that started the call.
        /// </summary>
        private void OnPutFenritorInputSettingsCompleted(object state) {
            // If no handler is attached, the completion is dropped, including any error in
            // e.Error. A failed call made with no handler goes unnoticed.
            if ((this.PutFenritorInputSettingsCompleted != null)) {
                // InvokeAsync passes InvokeAsyncCompletedEventArgs as the state. Any other state
                // type would make this cast throw.
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Only the error, the cancel flag and the user state are forwarded. There is no
                // result to pass on.
                this.PutFenritorInputSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        private System.IAsyncResult OnBeginGetFenritorSFTPSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetFenritorSFTPSettings(module, id, callback, asyncState);
        }
        
        private object[] OnEndGetFenritorSFTPSettings(System.IAsyncResult result) {
            SFTPSettings retVal = this.EndGetFenritorSFTPSettings(result);
            // The single element becomes e.Results, which the completion hands unchanged to
            // GetFenritorSFTPSettingsCompletedEventArgs.
            return new object[] {
                    retVal};
        }
        
        private void OnGetFenritorSFTPSettingsCompleted(object state) {
            if ((this.GetFenritorSFTPSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // e.Results is passed even when e.Error is set. In that case it is null, because
                // the end delegate threw before returning an array.
                this.GetFenritorSFTPSettingsCompleted(this, new GetFenritorSFTPSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Fifteen values in the order built by PutFenritorSFTPSettingsAsync. port, usePrivateKey,
        /// period, signed and keyType are unboxed and throw on a null element.
        /// </summary>
        private System.IAsyncResult OnBeginPutFenritorSFTPSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            string serverName = ((string)(inValues[2]));
            int port = ((int)(inValues[3]));
            string user = ((string)(inValues[4]));
            string password = ((string)(inValues[5]));
            bool usePrivateKey = ((bool)(inValues[6]));
            string privateKeyPath = ((string)(inValues[7]));
            string passphrase = ((string)(inValues[8]));
            string folder = ((string)(inValues[9]));
            string filter = ((string)(inValues[10]));
            int period = ((int)(inValues[11]));
            bool signed = ((bool)(inValues[12]));
            string publicKey = ((string)(inValues[13]));
            int keyType = ((int)(inValues[14]));
            // Password, private key path and passphrase are all passed on whatever usePrivateKey
            // holds. This client does not choose between them.
            return this.BeginPutFenritorSFTPSettings(module, id, serverName, port, user, password, usePrivateKey, privateKeyPath, passphrase, folder, filter, period, signed, publicKey, keyType, callback, asyncState);
        }
        
        private object[] OnEndPutFenritorSFTPSettings(System.IAsyncResult result) {
            this.EndPutFenritorSFTPSettings(result);
            return null;
        }
        
        private void OnPutFenritorSFTPSettingsCompleted(object state) {
            if ((this.PutFenritorSFTPSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PutFenritorSFTPSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The order here differs from PutFenritorSFTPSettings, where user and password come before
        /// usePrivateKey. Keep each index matched to its own Async method, not to the other
        /// operation.
        /// </summary>
        private System.IAsyncResult OnBeginTestSFTPConnection(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string serverName = ((string)(inValues[0]));
            int serverPort = ((int)(inValues[1]));
            bool usePrivateKey = ((bool)(inValues[2]));
            string userLogin = ((string)(inValues[3]));
            string userPassword = ((string)(inValues[4]));
            string privateKeyPath = ((string)(inValues[5]));
            string passphrase = ((string)(inValues[6]));
            return this.BeginTestSFTPConnection(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, callback, asyncState);
        }
        
        private object[] OnEndTestSFTPConnection(System.IAsyncResult result) {
            // The bool is boxed into a one-element array, which becomes e.Results for
            // TestSFTPConnectionCompletedEventArgs.
            bool retVal = this.EndTestSFTPConnection(result);
            return new object[] {
                    retVal};
        }

        private void OnTestSFTPConnectionCompleted(object state) {
            if ((this.TestSFTPConnectionCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // As with the settings read, e.Results is null when e.Error is set.
                this.TestSFTPConnectionCompleted(this, new TestSFTPConnectionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Indexes follow PutFenritorOutputSettingsAsync. days, isOkChecked and isFailChecked are
        /// unboxed and throw on a null element.
        /// </summary>
        private System.IAsyncResult OnBeginPutFenritorOutputSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            string pathOnOk = ((string)(inValues[2]));
            string pathOnFail = ((string)(inValues[3]));
            int days = ((int)(inValues[4]));
            bool isOkChecked = ((bool)(inValues[5]));
            bool isFailChecked = ((bool)(inValues[6]));
            return this.BeginPutFenritorOutputSettings(module, id, pathOnOk, pathOnFail, days, isOkChecked, isFailChecked, callback, asyncState);
        }
        
        private object[] OnEndPutFenritorOutputSettings(System.IAsyncResult result) {
            this.EndPutFenritorOutputSettings(result);
            return null;
        }
        
        private void OnPutFenritorOutputSettingsCompleted(object state) {
            if ((this.PutFenritorOutputSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PutFenritorOutputSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        private System.IAsyncResult OnBeginGetFenritorOutputSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetFenritorOutputSettings(module, id, callback, asyncState);
        }

        /// <summary>
        /// The one-element array becomes the completion's result list for this operation.
        /// </summary>
        private object[] OnEndGetFenritorOutputSettings(System.IAsyncResult result) {
            OutputPluginSettings retVal = this.EndGetFenritorOutputSettings(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Invokes an asynchronous call to the PutFenritorInputSettings operation.
        /// </summary>
        public void PutFenritorInputSettingsAsync(string module, string id, string folder, string filter, int period, bool signed, string publicKey, int keyType) {
            // Passes a null user state, so completions of calls made through this overload cannot
            // be told apart by e.UserState.
            this.PutFenritorInputSettingsAsync(module, id, folder, filter, period, signed, publicKey, keyType, null);
        }
        
        /// <summary>
        /// Invokes an asynchronous call to the PutFenritorInputSettings operation.
        /// </summary>
        public void PutFenritorInputSettingsAsync(string module, string id, string folder, string filter, int period, bool signed, string publicKey, int keyType, object userState) {
            // Each delegate is built on the first call and kept in a field. Later calls reuse it
            // and allocate only the argument array.
            if ((this.onBeginPutFenritorInputSettingsDelegate == null)) {
                this.onBeginPutFenritorInputSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutFenritorInputSettings);
            }
            if ((this.onEndPutFenritorInputSettingsDelegate == null)) {
                this.onEndPutFenritorInputSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutFenritorInputSettings);
            }
            if ((this.onPutFenritorInputSettingsCompletedDelegate == null)) {
                this.onPutFenritorInputSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutFenritorInputSettingsCompleted);
            }
            // The order of this array defines the indexes read in OnBeginPutFenritorInputSettings.
            // period and keyType are boxed as int, and signed as bool.
            base.InvokeAsync(this.onBeginPutFenritorInputSettingsDelegate, new object[] {
                        module,
                        id,
                        folder,
                        filter,
                        period,
                        signed,
                        publicKey,
                        keyType}, this.onEndPutFenritorInputSettingsDelegate, this.onPutFenritorInputSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks the calling thread until the reply arrives, and a service fault is thrown here.
        /// Called from a UI thread, it holds the UI for the whole round trip.
        /// </summary>
        public SFTPSettings GetFenritorSFTPSettings(string module, string id) {
            return base.Channel.GetFenritorSFTPSettings(module, id);
        }
        
        /// <summary>
        /// Begins an asynchronous operation to invoke the GetFenritorSFTPSettings operation.
        /// </summary>
        /// <param name="module">Value of module argument for the request message.</param>
        /// <param name="id">Value of id argument for the request message.</param>
        /// <param name="callback">The callback to be invoked upon completion of the asynchronous operation.</param>
        /// <param name="asyncState">A userdefined state to be passed to the callback.</param>
        /// <returns>Returns the status of the operation (completed synchronously).</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFenritorSFTPSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult must be passed to EndGetFenritorSFTPSettings. Errors from the
            // call surface there, not here.
            return base.Channel.BeginGetFenritorSFTPSettings(module, id, callback, asyncState);
        }
        
        /// <summary>
        /// Completes an asynchronous operation of a request to the GetFenritorSFTPSettings operation.
        /// </summary>
        /// <param name="result">The result of the asynchronous operation.</param>
        /// <returns>Returns the return value of the operation.</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SFTPSettings EndGetFenritorSFTPSettings(System.IAsyncResult result) {
            // Blocks if the call has not finished yet, and rethrows any fault the service
            // returned.
            return base.Channel.EndGetFenritorSFTPSettings(result);
        }
        
        /// <summary>
        /// Invokes an asynchronous call to the GetFenritorSFTPSettings operation.
        /// </summary>
        public void GetFenritorSFTPSettingsAsync(string module, string id) {
            // Null user state, as with the other short overloads.
            this.GetFenritorSFTPSettingsAsync(module, id, null);
        }
        
        /// <summary>
        /// Invokes an asynchronous call to the GetFenritorSFTPSettings operation.
        /// </summary>
        public void GetFenritorSFTPSettingsAsync(string module, string id, object userState) {
            // Lazily created and then reused, like the delegates of the other operations.
            if ((this.onBeginGetFenritorSFTPSettingsDelegate == null)) {
                this.onBeginGetFenritorSFTPSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetFenritorSFTPSettings);
            }
            if ((this.onEndGetFenritorSFTPSettingsDelegate == null)) {
                this.onEndGetFenritorSFTPSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetFenritorSFTPSettings);
            }
            if ((this.onGetFenritorSFTPSettingsCompletedDelegate == null)) {
                this.onGetFenritorSFTPSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFenritorSFTPSettingsCompleted);
            }
            // The two-element order must match the indexes read in OnBeginGetFenritorSFTPSettings.
            base.InvokeAsync(this.onBeginGetFenritorSFTPSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetFenritorSFTPSettingsDelegate, this.onGetFenritorSFTPSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call carrying fifteen positional arguments. A service fault is thrown here.
        /// </summary>
        public void PutFenritorSFTPSettings(string module, string id, string serverName, int port, string user, string password, bool usePrivateKey, string privateKeyPath, string passphrase, string folder, string filter, int period, bool signed, string publicKey, int keyType) {
            base.Channel.PutFenritorSFTPSettings(module, id, serverName, port, user, password, usePrivateKey, privateKeyPath, passphrase, folder, filter, period, signed, publicKey, keyType);
        }
        
        /// <summary>
        /// Begins an asynchronous operation to invoke the PutFenritorSFTPSettings operation.
        /// </summary>
        /// <param name="module">Value of module argument for the request message.</param>
        /// <param name="id">Value of id argument for the request message.</param>
        /// <param name="serverName">Value of serverName argument for the request message.</param>
        /// <param name="port">Value of port argument for the request message.</param>
        /// <param name="user">Value of user argument for the request message.</param>
        /// <param name="password">Value of password argument for the request message.</param>
        /// <param name="usePrivateKey">Value of use private key for the request message.</param>
        /// <param name="privateKeyPath">Value of privateKeyPath argument for the request message.</param>
        /// <param name="passphrase">Value of passphrase argument for the request message.</param>
        /// <param name="folder">Value of folder argument for the request message.</param>
        /// <param name="filter">Value of filter argument for the request message.</param>
        /// <param name="period">Value of period argument for the request message.</param>
        /// <param name="signed">Value of signed argument for the request message.</param>
        /// <param name="publicKey">Value of publicKey argument for the request message.</param>
        /// <param name="keyType">Value of keyType argument for the request message.</param>
        /// <param name="callback">The callback to be invoked upon completion of the asynchronous operation.</param>
        /// <param name="asyncState">A userdefined state to be passed to the callback.</param>
        /// <returns>Returns the status of the operation (completed synchronously).</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutFenritorSFTPSettings(string module, string id, string serverName, int port, string user, string password, bool usePrivateKey, string privateKeyPath, string passphrase, string folder, string filter, int period, bool signed, string publicKey, int keyType, System.AsyncCallback callback, object asyncState) {
            // Arguments pass straight through in contract order. Pair the result with
            // EndPutFenritorSFTPSettings to observe failures.
            return base.Channel.BeginPutFenritorSFTPSettings(module, id, serverName, port, user, password, usePrivateKey, privateKeyPath, passphrase, folder, filter, period, signed, publicKey, keyType, callback, asyncState);
        }
        
        /// <summary>
        /// Completes an asynchronous operation of a request to the PutFenritorSFTPSettings operation.
        /// </summary>
        /// <param name="result">The result of the asynchronous operation.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutFenritorSFTPSettings(System.IAsyncResult result) {
            // No value is returned, so calling this is the only way to learn whether the save
            // failed.
            base.Channel.EndPutFenritorSFTPSettings(result);
        }
        
        /// <summary>
        /// Invokes an asynchronous call to the PutFenritorSFTPSettings operation.
        /// </summary>
        public void PutFenritorSFTPSettingsAsync(string module, string id, string serverName, int port, string user, string password, bool usePrivateKey, string privateKeyPath, string passphrase, string folder, string filter, int period, bool signed, string publicKey, int keyType) {
            // Null user state, as with the other short overloads.
            this.PutFenritorSFTPSettingsAsync(module, id, serverName, port, user, password, usePrivateKey, privateKeyPath, passphrase, folder, filter, period, signed, publicKey, keyType, null);
        }
        
        /// <summary>
        /// Invokes an asynchronous call to the PutFenritorSFTPSettings operation.
        /// </summary>
        public void PutFenritorSFTPSettingsAsync(string module, string id, string serverName, int port, string user, string password, bool usePrivateKey, string privateKeyPath, string passphrase, string folder, string filter, int period, bool signed, string publicKey, int keyType, object userState) {
            // Lazily created and then reused, like the delegates of the other operations.
            if ((this.onBeginPutFenritorSFTPSettingsDelegate == null)) {
                this.onBeginPutFenritorSFTPSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutFenritorSFTPSettings);
            }
            if ((this.onEndPutFenritorSFTPSettingsDelegate == null)) {
                this.onEndPutFenritorSFTPSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutFenritorSFTPSettings);
            }
            if ((this.onPutFenritorSFTPSettingsCompletedDelegate == null)) {
                this.onPutFenritorSFTPSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutFenritorSFTPSettingsCompleted);
            }
            // The order of these fifteen elements must match the indexes read in
            // OnBeginPutFenritorSFTPSettings. Value types are boxed here and unboxed there.
            base.InvokeAsync(this.onBeginPutFenritorSFTPSettingsDelegate, new object[] {
                        module,
                        id,
                        serverName,
                        port,
                        user,
                        password,
                        usePrivateKey,
                        privateKeyPath,
                        passphrase,
                        folder,
                        filter,
                        period,
                        signed,
                        publicKey,
                        keyType}, this.onEndPutFenritorSFTPSettingsDelegate, this.onPutFenritorSFTPSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service answers.
        /// </summary>
        public bool TestSFTPConnection(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase) {
            // A false result is a value returned by the service. Transport failures and faults
            // throw instead, so the two outcomes need separate handling.
            return base.Channel.TestSFTPConnection(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase);
        }
        
        /// <summary>
        /// Begins an asynchronous operation to invoke the TestSFTPConnection operation.
        /// </summary>
        /// <param name="serverName">Value of serverName argument for the request message.</param>
        /// <param name="serverPort">Value of serverPort argument for the request message.</param>
        /// <param name="usePrivateKey">Value of use private key for the request message.</param>
        /// <param name="userLogin">Value of userLogin argument for the request message.</param>
        /// <param name="userPassword">Value of userPassword argument for the request message.</param>
        /// <param name="privateKeyPath">Value of privateKeyPath argument for the request message.</param>
        /// <param name="passphrase">Value of passphrase argument for the request message.</param>
        /// <param name="callback">The callback to be invoked upon completion of the asynchronous operation.</param>
        /// <param name="asyncState">A userdefined state to be passed to the callback.</param>
        /// <returns>Returns the status of the operation (completed synchronously).</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginTestSFTPConnection(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, System.AsyncCallback callback, object asyncState) {
            // Pair the result with EndTestSFTPConnection, where the boolean and any failure
            // surface.
            return base.Channel.BeginTestSFTPConnection(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, callback, asyncState);
        }
        
        /// <summary>
        /// Completes an asynchronous operation of a request to the TestSFTPConnection operation.
        /// </summary>
        /// <param name="result">The result of the asynchronous operation.</param>
        /// <returns>Returns the return value of the operation.</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndTestSFTPConnection(System.IAsyncResult result) {
            // Blocks if the call has not finished yet, and rethrows any fault from the service.
            return base.Channel.EndTestSFTPConnection(result);
        }
        
        /// <summary>
        /// Invokes an asynchronous call to the TestSFTPConnection operation.
        /// </summary>
        public void TestSFTPConnectionAsync(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase) {
            // Null user state, as with the other short overloads.
            this.TestSFTPConnectionAsync(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, null);
        }
        
        /// <summary>
        /// Invokes an asynchronous call to the TestSFTPConnection operation.
        /// </summary>
        public void TestSFTPConnectionAsync(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, object userState) {
            // Lazily created and then reused, like the delegates of the other operations.
            if ((this.onBeginTestSFTPConnectionDelegate == null)) {
                this.onBeginTestSFTPConnectionDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginTestSFTPConnection);
            }
            if ((this.onEndTestSFTPConnectionDelegate == null)) {
                this.onEndTestSFTPConnectionDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndTestSFTPConnection);
            }
            if ((this.onTestSFTPConnectionCompletedDelegate == null)) {
                this.onTestSFTPConnectionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTestSFTPConnectionCompleted);
            }
            // The order must match OnBeginTestSFTPConnection, not PutFenritorSFTPSettingsAsync.
            base.InvokeAsync(this.onBeginTestSFTPConnectionDelegate, new object[] {
                        serverName,
                        serverPort,
                        usePrivateKey,
                        userLogin,
                        userPassword,
                        privateKeyPath,
                        passphrase}, this.onEndTestSFTPConnectionDelegate, this.onTestSFTPConnectionCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call. A fault from the service is thrown here.
        /// </summary>
        public void PutFenritorOutputSettings(string module, string id, string pathOnOk, string pathOnFail, int days, bool isOkChecked, bool isFailChecked) {
            base.Channel.PutFenritorOutputSettings(module, id, pathOnOk, pathOnFail, days, isOkChecked, isFailChecked);
        }
        
        /// <summary>
        /// Begins an asynchronous operation to invoke the PutFenritorOutputSettings operation.
        /// </summary>
        /// <param name="module">Value of module argument for the request message.</param>
        /// <param name="id">Value of id argument for the request message.</param>
        /// <param name="pathOnOk">Value of pathOnOk argument for the request message.</param>
        /// <param name="pathOnFail">Value of pathOnFail argument for the request message.</param>
        /// <param name="days">Value of days argument for the request message.</param>
        /// <param name="isOkChecked">Value of is ok checked for the request message.</param>
        /// <param name="isFailChecked">Value of is fail checked for the request message.</param>
        /// <param name="callback">The callback to be invoked upon completion of the asynchronous operation.</param>
        /// <param name="asyncState">A userdefined state to be passed to the callback.</param>
        /// <returns>Returns the status of the operation (completed synchronously).</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutFenritorOutputSettings(string module, string id, string pathOnOk, string pathOnFail, int days, bool isOkChecked, bool isFailChecked, System.AsyncCallback callback, object asyncState) {
            // Pair the result with EndPutFenritorOutputSettings to observe failures.
            return base.Channel.BeginPutFenritorOutputSettings(module, id, pathOnOk, pathOnFail, days, isOkChecked, isFailChecked, callback, asyncState);
        }
        
        /// <summary>
        /// Completes an asynchronous operation of a request to the PutFenritorOutputSettings operation.
        /// </summary>
        /// <param name="result">The result of the asynchronous operation.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutFenritorOutputSettings(System.IAsyncResult result) {
            // No value is returned, so this is where a failed save shows up.
            base.Channel.EndPutFenritorOutputSettings(result);
        }
        
        /// <summary>
        /// Invokes an asynchronous call to the PutFenritorOutputSettings operation.
        /// </summary>
        public void PutFenritorOutputSettingsAsync(string module, string id, string pathOnOk, string pathOnFail, int days, bool isOkChecked, bool isFailChecked) {
            // Null user state, as with the other short overloads.
            this.PutFenritorOutputSettingsAsync(module, id, pathOnOk, pathOnFail, days, isOkChecked, isFailChecked, null);
        }
        
        /// <summary>
        /// Invokes an asynchronous call to the PutFenritorOutputSettings operation.
        /// </summary>
        public void PutFenritorOutputSettingsAsync(string module, string id, string pathOnOk, string pathOnFail, int days, bool isOkChecked, bool isFailChecked, object userState) {
            // Lazily created and then reused, like the delegates of the other operations.
            if ((this.onBeginPutFenritorOutputSettingsDelegate == null)) {
                this.onBeginPutFenritorOutputSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutFenritorOutputSettings);
            }
            if ((this.onEndPutFenritorOutputSettingsDelegate == null)) {
                this.onEndPutFenritorOutputSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutFenritorOutputSettings);
            }
            if ((this.onPutFenritorOutputSettingsCompletedDelegate == null)) {
                this.onPutFenritorOutputSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutFenritorOutputSettingsCompleted);
            }
            // The order must match the indexes read in OnBeginPutFenritorOutputSettings.
            base.InvokeAsync(this.onBeginPutFenritorOutputSettingsDelegate, new object[] {
                        module,
                        id,
                        pathOnOk,
                        pathOnFail,
                        days,
                        isOkChecked,
                        isFailChecked}, this.onEndPutFenritorOutputSettingsDelegate, this.onPutFenritorOutputSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking read. The settings object comes back from the service as the return value.
        /// </summary>
        public OutputPluginSettings GetFenritorOutputSettings(string module, string id) {
            return base.Channel.GetFenritorOutputSettings(module, id);
        }
        
        /// <summary>
        /// Begins an asynchronous operation to invoke the GetFenritorOutputSettings operation.
        /// </summary>
        /// <param name="module">Value of module argument for the request message.</param>
        /// <param name="id">Value of id argument for the request message.</param>
        /// <param name="callback">The callback to be invoked upon completion of the asynchronous operation.</param>
        /// <param name="asyncState">A userdefined state to be passed to the callback.</param>
        /// <returns>Returns the status of the operation (completed synchronously).</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFenritorOutputSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            // Pair the result with EndGetFenritorOutputSettings.
            return base.Channel.BeginGetFenritorOutputSettings(module, id, callback, asyncState);
        }
        
        /// <summary>
        /// Completes an asynchronous operation of a request to the GetFenritorOutputSettings operation.
        /// </summary>
        /// <param name="result">The result of the asynchronous operation.</param>
        /// <returns>Returns the return value of the operation.</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public OutputPluginSettings EndGetFenritorOutputSettings(System.IAsyncResult result) {
            // Blocks if the call has not finished yet, and rethrows any fault from the service.
            return base.Channel.EndGetFenritorOutputSettings(result);
        }
    }
}
