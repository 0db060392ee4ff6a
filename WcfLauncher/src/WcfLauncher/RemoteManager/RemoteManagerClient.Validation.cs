/*
 * Exposes the IRemoteManager service's folder, connection and input-settings operations in three
 * calling styles: synchronous methods, Begin/End pairs that pass straight to the WCF channel, and
 * event-based ...Async methods. Each ...Async method creates three delegates on first use and
 * caches them on the instance, then hands them to ClientBase.InvokeAsync with the arguments boxed
 * in an object array. InvokeAsync calls the OnBegin adapter, which unpacks that array by position
 * into the Begin call. When the operation ends, it calls the OnEnd adapter, which wraps the return
 * value in a one-element array, and then posts the On...Completed handler, which raises the
 * matching event with that array as its results. The packing order in each ...Async method and the
 * unpacking order in its OnBegin adapter must stay in step.
 */
namespace WcfLauncher.RemoteManager {
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        
        /// <summary>
        /// Convenience overload that passes a null user state, so the completion handlers receive a
        /// null UserState for this call.
        /// </summary>
        public void RenameFolderAsync(string from, string to) {
            this.RenameFolderAsync(from, to, null);
        }
        
        public void RenameFolderAsync(string from, string to, object userState) {
            // Each of the three delegates is built only when its field is still null and is then
            // kept, so later calls on the same client reuse the same instances instead of
            // allocating new ones.
            if ((this.onBeginRenameFolderDelegate == null)) {
                this.onBeginRenameFolderDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginRenameFolder);
            }
            if ((this.onEndRenameFolderDelegate == null)) {
                this.onEndRenameFolderDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndRenameFolder);
            }
            if ((this.onRenameFolderCompletedDelegate == null)) {
                this.onRenameFolderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenameFolderCompleted);
            }
            // The array order here, from then to, is the order the begin adapter must read the
            // values back out. InvokeAsync returns at once, and the outcome arrives later through
            // OnRenameFolderCompleted.
            this.InvokeAsync(this.onBeginRenameFolderDelegate, new object[] {
                        from,
                        to}, this.onEndRenameFolderDelegate, this.onRenameFolderCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts when the rename finishes. Its
        /// state is the InvokeAsyncCompletedEventArgs holding the results array, any error, the
        /// cancelled flag and the caller's user state.
        /// </summary>
        private void OnRenameFolderCompleted(object state) {
            // With no subscriber, the outcome is discarded, including any error, and nothing is
            // raised.
            if ((this.renameFolderCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.renameFolderCompleted(this, new RenameFolderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Blocks the calling thread until the service replies. A fault or a communication failure
        /// surfaces as an exception from the channel, not through an event.
        /// </summary>
        public string MakeFolderFromWeb(string path, string name) {
            return base.Channel.MakeFolderFromWeb(path, name);
        }
        
        /// <summary>
        /// The Advanced attribute hides this pair from default editor completion. Anyone who calls
        /// it must pass the returned IAsyncResult to EndMakeFolderFromWeb to get the string result
        /// or see the error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMakeFolderFromWeb(string path, string name, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMakeFolderFromWeb(path, name, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndMakeFolderFromWeb(System.IAsyncResult result) {
            return base.Channel.EndMakeFolderFromWeb(result);
        }
        
        /// <summary>
        /// InvokeAsync calls this adapter as its begin step. inValues is the array built in
        /// MakeFolderFromWebAsync, so index 0 is path and index 1 is name. Both are strings, so
        /// swapping them in either place would send the values to the wrong parameters without any
        /// cast error.
        /// </summary>
        private System.IAsyncResult OnBeginMakeFolderFromWeb(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string path = ((string)(inValues[0]));
            string name = ((string)(inValues[1]));
            return this.BeginMakeFolderFromWeb(path, name, callback, asyncState);
        }
        
        /// <summary>
        /// InvokeAsync calls this adapter as its end step. It wraps the single string return in a
        /// one-element array that reaches OnMakeFolderFromWebCompleted as e.Results. If
        /// EndMakeFolderFromWeb throws here, InvokeAsync delivers the exception as e.Error instead
        /// of results.
        /// </summary>
        private object[] OnEndMakeFolderFromWeb(System.IAsyncResult result) {
            string retVal = this.EndMakeFolderFromWeb(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// InvokeAsync posts this handler to the synchronization context it captured when
        /// MakeFolderFromWebAsync was called, so a caller on a UI thread receives the event on that
        /// thread.
        /// </summary>
        private void OnMakeFolderFromWebCompleted(object state) {
            if ((this.makeFolderFromWebCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.makeFolderFromWebCompleted(this, new MakeFolderFromWebCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void MakeFolderFromWebAsync(string path, string name) {
            this.MakeFolderFromWebAsync(path, name, null);
        }
        
        /// <summary>
        /// Uses the same lazy caching as the rename call: the three fields are filled once per
        /// client and reused after that.
        /// </summary>
        public void MakeFolderFromWebAsync(string path, string name, object userState) {
            if ((this.onBeginMakeFolderFromWebDelegate == null)) {
                this.onBeginMakeFolderFromWebDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginMakeFolderFromWeb);
            }
            if ((this.onEndMakeFolderFromWebDelegate == null)) {
                this.onEndMakeFolderFromWebDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndMakeFolderFromWeb);
            }
            if ((this.onMakeFolderFromWebCompletedDelegate == null)) {
                this.onMakeFolderFromWebCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMakeFolderFromWebCompleted);
            }
            // Example: MakeFolderFromWebAsync("a", "b", token) builds inValues {"a", "b"}.
            // OnBeginMakeFolderFromWeb then reads path "a" from index 0 and name "b" from index 1,
            // and token comes back as UserState in the completion event.
            this.InvokeAsync(this.onBeginMakeFolderFromWebDelegate, new object[] {
                        path,
                        name}, this.onEndMakeFolderFromWebDelegate, this.onMakeFolderFromWebCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends path unchanged and returns the service's answer. No local check is made on the
        /// string before it goes out.
        /// </summary>
        public bool IsFolderValid(string path) {
            return base.Channel.IsFolderValid(path);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsFolderValid(string path, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsFolderValid(path, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsFolderValid(System.IAsyncResult result) {
            return base.Channel.EndIsFolderValid(result);
        }
        
        /// <summary>
        /// This operation packs only one value, so inValues holds just path at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginIsFolderValid(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string path = ((string)(inValues[0]));
            return this.BeginIsFolderValid(path, callback, asyncState);
        }
        
        /// <summary>
        /// The bool result is boxed into element 0 of the array that InvokeAsync later passes to
        /// OnIsFolderValidCompleted as e.Results.
        /// </summary>
        private object[] OnEndIsFolderValid(System.IAsyncResult result) {
            bool retVal = this.EndIsFolderValid(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises isFolderValidCompleted only when a handler is attached. The cast on state holds
        /// because InvokeAsync always posts its InvokeAsyncCompletedEventArgs to this callback.
        /// </summary>
        private void OnIsFolderValidCompleted(object state) {
            if ((this.isFolderValidCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.isFolderValidCompleted(this, new IsFolderValidCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IsFolderValidAsync(string path) {
            this.IsFolderValidAsync(path, null);
        }
        
        /// <summary>
        /// The check-then-create order matters only on first use. After that, the three cached
        /// delegates are passed to InvokeAsync as they are.
        /// </summary>
        public void IsFolderValidAsync(string path, object userState) {
            if ((this.onBeginIsFolderValidDelegate == null)) {
                this.onBeginIsFolderValidDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginIsFolderValid);
            }
            if ((this.onEndIsFolderValidDelegate == null)) {
                this.onEndIsFolderValidDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndIsFolderValid);
            }
            if ((this.onIsFolderValidCompletedDelegate == null)) {
                this.onIsFolderValidCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsFolderValidCompleted);
            }
            // The single-entry array matches OnBeginIsFolderValid, which reads only index 0.
            this.InvokeAsync(this.onBeginIsFolderValidDelegate, new object[] {
                        path}, this.onEndIsFolderValidDelegate, this.onIsFolderValidCompletedDelegate, userState);
        }
        
        /// <summary>
        /// All eight values are sent to the service in one call, whatever usePrivateKey is set to.
        /// The client adds nothing beyond the channel call.
        /// </summary>
        public bool IsFolderPresent(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath) {
            return base.Channel.IsFolderPresent(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, dirPath);
        }
        
        /// <summary>
        /// Begin half of the asynchronous form. The returned IAsyncResult must reach
        /// EndIsFolderPresent to obtain the bool or rethrow the failure.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsFolderPresent(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsFolderPresent(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, dirPath, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsFolderPresent(System.IAsyncResult result) {
            return base.Channel.EndIsFolderPresent(result);
        }
        
        /// <summary>
        /// Unpacks eight values by fixed position. Indices 1 and 2 hold a boxed int and a boxed
        /// bool, and those casts succeed only because IsFolderPresentAsync boxed them from typed
        /// parameters. A long at index 1, for instance, would throw InvalidCastException when
        /// unboxed.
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
            return this.BeginIsFolderPresent(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, dirPath, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call through the Begin/End pair and boxes the bool as the only element of
        /// the results array.
        /// </summary>
        private object[] OnEndIsFolderPresent(System.IAsyncResult result) {
            bool retVal = this.EndIsFolderPresent(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the posted state into IsFolderPresentCompletedEventArgs and raises the event
        /// only if someone subscribed.
        /// </summary>
        private void OnIsFolderPresentCompleted(object state) {
            if ((this.isFolderPresentCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.isFolderPresentCompleted(this, new IsFolderPresentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards all eight values unchanged with a null user state.
        /// </summary>
        public void IsFolderPresentAsync(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath) {
            this.IsFolderPresentAsync(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, dirPath, null);
        }
        
        public void IsFolderPresentAsync(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, string dirPath, object userState) {
            if ((this.onBeginIsFolderPresentDelegate == null)) {
                this.onBeginIsFolderPresentDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginIsFolderPresent);
            }
            if ((this.onEndIsFolderPresentDelegate == null)) {
                this.onEndIsFolderPresentDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndIsFolderPresent);
            }
            if ((this.onIsFolderPresentCompletedDelegate == null)) {
                this.onIsFolderPresentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsFolderPresentCompleted);
            }
            // The array length of eight and this order must match the reads in
            // OnBeginIsFolderPresent, index for index. Adding or moving a parameter means changing
            // both places.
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
        /// Takes the same first seven parameters as IsFolderPresent, without dirPath, and returns
        /// the service's bool unchanged.
        /// </summary>
        public bool IsUserValid(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase) {
            return base.Channel.IsUserValid(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsUserValid(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsUserValid(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsUserValid(System.IAsyncResult result) {
            return base.Channel.EndIsUserValid(result);
        }
        
        /// <summary>
        /// Same layout as OnBeginIsFolderPresent minus dirPath: seven entries at indices 0 to 6,
        /// with the int at 1 and the bool at 2.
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
        /// Wraps the bool reply as element 0 so it travels to OnIsUserValidCompleted inside
        /// e.Results.
        /// </summary>
        private object[] OnEndIsUserValid(System.IAsyncResult result) {
            bool retVal = this.EndIsUserValid(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises isUserValidCompleted with the results, error, cancelled flag and user state
        /// carried over unchanged from InvokeAsync.
        /// </summary>
        private void OnIsUserValidCompleted(object state) {
            if ((this.isUserValidCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.isUserValidCompleted(this, new IsUserValidCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IsUserValidAsync(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase) {
            this.IsUserValidAsync(serverName, serverPort, usePrivateKey, userLogin, userPassword, privateKeyPath, passphrase, null);
        }
        
        /// <summary>
        /// The three delegate fields for this operation are created on first call and reused
        /// afterwards, like those of every other ...Async method here.
        /// </summary>
        public void IsUserValidAsync(string serverName, int serverPort, bool usePrivateKey, string userLogin, string userPassword, string privateKeyPath, string passphrase, object userState) {
            if ((this.onBeginIsUserValidDelegate == null)) {
                this.onBeginIsUserValidDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginIsUserValid);
            }
            if ((this.onEndIsUserValidDelegate == null)) {
                this.onEndIsUserValidDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndIsUserValid);
            }
            if ((this.onIsUserValidCompletedDelegate == null)) {
                this.onIsUserValidCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsUserValidCompleted);
            }
            // This seven-value array must keep the order OnBeginIsUserValid expects. serverPort
            // and usePrivateKey are boxed here from their typed parameters.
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
        /// Asks the service whether the given host and port respond. Only these two values are
        /// sent.
        /// </summary>
        public bool IsServerResponding(string serverName, int serverPort) {
            return base.Channel.IsServerResponding(serverName, serverPort);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsServerResponding(string serverName, int serverPort, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsServerResponding(serverName, serverPort, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsServerResponding(System.IAsyncResult result) {
            return base.Channel.EndIsServerResponding(result);
        }
        
        /// <summary>
        /// Example: IsServerRespondingAsync("srv", 22) builds inValues {"srv", 22}. Index 0 is cast
        /// back to the string "srv", and index 1 is unboxed to int 22.
        /// </summary>
        private System.IAsyncResult OnBeginIsServerResponding(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string serverName = ((string)(inValues[0]));
            int serverPort = ((int)(inValues[1]));
            return this.BeginIsServerResponding(serverName, serverPort, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool reply into a one-element array for the completion step.
        /// </summary>
        private object[] OnEndIsServerResponding(System.IAsyncResult result) {
            bool retVal = this.EndIsServerResponding(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises isServerRespondingCompleted only when a handler is attached. Otherwise the reply
        /// or the error is dropped.
        /// </summary>
        private void OnIsServerRespondingCompleted(object state) {
            if ((this.isServerRespondingCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.isServerRespondingCompleted(this, new IsServerRespondingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IsServerRespondingAsync(string serverName, int serverPort) {
            this.IsServerRespondingAsync(serverName, serverPort, null);
        }
        
        /// <summary>
        /// Caches the begin, end and completion delegates for this operation on first use, then
        /// starts the call through InvokeAsync.
        /// </summary>
        public void IsServerRespondingAsync(string serverName, int serverPort, object userState) {
            if ((this.onBeginIsServerRespondingDelegate == null)) {
                this.onBeginIsServerRespondingDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginIsServerResponding);
            }
            if ((this.onEndIsServerRespondingDelegate == null)) {
                this.onEndIsServerRespondingDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndIsServerResponding);
            }
            if ((this.onIsServerRespondingCompletedDelegate == null)) {
                this.onIsServerRespondingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsServerRespondingCompleted);
            }
            this.InvokeAsync(this.onBeginIsServerRespondingDelegate, new object[] {
                        serverName,
                        serverPort}, this.onEndIsServerRespondingDelegate, this.onIsServerRespondingCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the InputSettings object the channel builds from the service reply for this
        /// module and id.
        /// </summary>
        public InputSettings GetFenritorInputSettings(string module, string id) {
            return base.Channel.GetFenritorInputSettings(module, id);
        }
        
        /// <summary>
        /// Begin half of the asynchronous form. Pass its IAsyncResult to
        /// EndGetFenritorInputSettings to get the InputSettings value.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFenritorInputSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFenritorInputSettings(module, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public InputSettings EndGetFenritorInputSettings(System.IAsyncResult result) {
            return base.Channel.EndGetFenritorInputSettings(result);
        }
        
        /// <summary>
        /// module at index 0, id at index 1, matching GetFenritorInputSettingsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetFenritorInputSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetFenritorInputSettings(module, id, callback, asyncState);
        }
        
        /// <summary>
        /// Stores the InputSettings reply as the only element of the results array handed on to
        /// OnGetFenritorInputSettingsCompleted.
        /// </summary>
        private object[] OnEndGetFenritorInputSettings(System.IAsyncResult result) {
            InputSettings retVal = this.EndGetFenritorInputSettings(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetFenritorInputSettingsCompleted only when a handler is attached, wrapping the
        /// posted results in GetFenritorInputSettingsCompletedEventArgs.
        /// </summary>
        private void OnGetFenritorInputSettingsCompleted(object state) {
            if ((this.GetFenritorInputSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFenritorInputSettingsCompleted(this, new GetFenritorInputSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFenritorInputSettingsAsync(string module, string id) {
            this.GetFenritorInputSettingsAsync(module, id, null);
        }
        
        /// <summary>
        /// Uses the same first-use caching of three delegates as the other ...Async methods before
        /// handing them to InvokeAsync.
        /// </summary>
        public void GetFenritorInputSettingsAsync(string module, string id, object userState) {
            if ((this.onBeginGetFenritorInputSettingsDelegate == null)) {
                this.onBeginGetFenritorInputSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetFenritorInputSettings);
            }
            if ((this.onEndGetFenritorInputSettingsDelegate == null)) {
                this.onEndGetFenritorInputSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetFenritorInputSettings);
            }
            if ((this.onGetFenritorInputSettingsCompletedDelegate == null)) {
                this.onGetFenritorInputSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFenritorInputSettingsCompleted);
            }
            // module goes at index 0 and id at index 1. Both are strings, so reversing them would
            // not fail a cast and would silently query the wrong entry.
            this.InvokeAsync(this.onBeginGetFenritorInputSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetFenritorInputSettingsDelegate, this.onGetFenritorInputSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends all eight settings as separate parameters in this order and returns no value. Any
        /// exception from the channel call propagates to the caller.
        /// </summary>
        public void PutFenritorInputSettings(string module, string id, string folder, string filter, int period, bool signed, string publicKey, int keyType) {
            base.Channel.PutFenritorInputSettings(module, id, folder, filter, period, signed, publicKey, keyType);
        }
        
        /// <summary>
        /// Begin half of the asynchronous form. The caller must later pass the returned
        /// IAsyncResult to EndPutFenritorInputSettings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutFenritorInputSettings(string module, string id, string folder, string filter, int period, bool signed, string publicKey, int keyType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutFenritorInputSettings(module, id, folder, filter, period, signed, publicKey, keyType, callback, asyncState);
        }
        
        /// <summary>
        /// Produces no value but still has to be called: it completes the operation and rethrows
        /// any error the call ended with.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutFenritorInputSettings(System.IAsyncResult result) {
            base.Channel.EndPutFenritorInputSettings(result);
        }
    }
}
