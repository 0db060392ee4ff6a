/*
 * Exposes the remote manager service's port, certificate, license, user-account and spool-settings
 * operations to client code over a duplex WCF channel, as one partial piece of the client proxy
 * class. Most operations come in three forms: a blocking call, a Begin/End pair, and an
 * event-based XxxAsync method, and the first two forward straight to base.Channel. The XxxAsync
 * form stores three delegates in per-instance fields and hands them to ClientBase.InvokeAsync.
 * InvokeAsync packs the arguments into an object[], calls the OnBeginXxx adapter to unpack them
 * and start the channel call, then calls OnEndXxx to pack the reply into an object[]. It then
 * posts OnXxxCompleted, which raises the matching completion event with the caller's userState.
 */
using System;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ComponentModel;

namespace WcfLauncher.RemoteManager {
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts once the end step has run, so it
        /// executes on the synchronization context captured when UpdateTcpIpPortsAsync was called,
        /// such as a UI thread. It raises the event only when at least one handler is attached.
        /// </summary>
        private void OnUpdateTcpIpPortsCompleted(object state) {
            System.EventHandler<UpdateTcpIpPortsCompletedEventArgs> handler = updateTcpIpPortsCompleted;
            if ((handler != null)) {
                // The cast holds only because InvokeAsync always supplies an
                // InvokeAsyncCompletedEventArgs as the state; passing any other object to this
                // callback would throw InvalidCastException.
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Results is whatever object[] the end adapter returned, or null if the call
                // failed. Error, Cancelled and UserState are copied through unchanged, so a
                // handler must check Error before reading any result.
                this.updateTcpIpPortsCompleted((this), new UpdateTcpIpPortsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes null as userState, so handlers cannot tell this call apart from other calls of
        /// the same operation that also passed null.
        /// </summary>
        public void UpdateTcpIpPortsAsync(string[] ports) {
            this.UpdateTcpIpPortsAsync(ports, null);
        }
        
        /// <summary>
        /// Returns at once and reports the outcome only through the completion event; exceptions
        /// from the service arrive in the event's Error property instead of being thrown here.
        /// </summary>
        public void UpdateTcpIpPortsAsync(string[] ports, object userState) {
            // Each of the three delegates is built on the first call and kept in its field, so
            // later calls on the same client instance reuse them instead of allocating new ones.
            if ((this.onBeginUpdateTcpIpPortsDelegate == null)) {
                this.onBeginUpdateTcpIpPortsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginUpdateTcpIpPorts);
            }
            if ((this.onEndUpdateTcpIpPortsDelegate == null)) {
                this.onEndUpdateTcpIpPortsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndUpdateTcpIpPorts);
            }
            if ((this.onUpdateTcpIpPortsCompletedDelegate == null)) {
                this.onUpdateTcpIpPortsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateTcpIpPortsCompleted);
            }
            // The ports array is wrapped as the single element of a new object[]. Because string[]
            // converts implicitly to object[], passing ports directly would spread its entries
            // across the inValues slots. For example, {"80","443"} would become two arguments
            // instead of one array.
            this.InvokeAsync(this.onBeginUpdateTcpIpPortsDelegate, new object[] {
                        ports}, this.onEndUpdateTcpIpPortsDelegate, this.onUpdateTcpIpPortsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocks until the service replies. Any fault or communication error is thrown straight to
        /// the caller, and the one-way or request-reply behaviour comes from the IRemoteManager
        /// contract.
        /// </summary>
        public void ChangePort(string oldFullName, string port) {
            base.Channel.ChangePort(oldFullName, port);
        }

        /// <summary>
        /// The Begin/End pair is the APM form of ChangePort. The EditorBrowsable Advanced attribute
        /// hides it from IntelliSense in editors that honour that setting, which steers callers
        /// toward the blocking or event-based forms.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginChangePort(string oldFullName, string port, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangePort(oldFullName, port, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndChangePort(System.IAsyncResult result) {
            base.Channel.EndChangePort(result);
        }
        
        /// <summary>
        /// The slot indices must match the array built in ChangePortAsync: 0 is oldFullName and 1
        /// is port. Both are strings, so swapping them would still compile and cast but would send
        /// the values to the wrong parameters.
        /// </summary>
        private System.IAsyncResult OnBeginChangePort(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string oldFullName = ((string)(inValues[0]));
            string port = ((string)(inValues[1]));
            return this.BeginChangePort(oldFullName, port, callback, asyncState);
        }
        
        /// <summary>
        /// ChangePort returns nothing, so null is returned as the results array. The completion
        /// callback below therefore never reads Results.
        /// </summary>
        private object[] OnEndChangePort(System.IAsyncResult result) {
            this.EndChangePort(result);
            return null;
        }
        
        /// <summary>
        /// Uses the plain AsyncCompletedEventArgs because a void operation carries no results.
        /// Subscribers get only Error, Cancelled and UserState.
        /// </summary>
        private void OnChangePortCompleted(object state) {
            System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> handler = this.changePortCompleted;
            if ((handler != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.changePortCompleted((this), new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ChangePortAsync(string oldFullName, string port) {
            this.ChangePortAsync(oldFullName, port, null);
        }
        
        /// <summary>
        /// Same lazy delegate setup as the other XxxAsync methods. Its fields are separate from the
        /// UpdateTcpIpPorts ones, so each operation keeps its own trio.
        /// </summary>
        public void ChangePortAsync(string oldFullName, string port, object userState) {
            if ((this.onBeginChangePortDelegate == null)) {
                this.onBeginChangePortDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginChangePort);
            }
            if ((this.onEndChangePortDelegate == null)) {
                this.onEndChangePortDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndChangePort);
            }
            if ((this.onChangePortCompletedDelegate == null)) {
                this.onChangePortCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangePortCompleted);
            }
            // Argument order here defines the inValues layout that OnBeginChangePort reads back by
            // index.
            this.InvokeAsync(this.onBeginChangePortDelegate, new object[] {
                        oldFullName,
                        port}, this.onEndChangePortDelegate, this.onChangePortCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the service's array as deserialized. Nothing on this side checks it for null or
        /// empty.
        /// </summary>
        public string[] GetCertificateNames() {
            return base.Channel.GetCertificateNames();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCertificateNames(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCertificateNames(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetCertificateNames(System.IAsyncResult result) {
            return base.Channel.EndGetCertificateNames(result);
        }
        
        /// <summary>
        /// inValues is ignored, which is why GetCertificateNamesAsync can pass null instead of an
        /// empty array.
        /// </summary>
        private System.IAsyncResult OnBeginGetCertificateNames(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetCertificateNames(callback, asyncState);
        }
        
        /// <summary>
        /// The single return value is wrapped in a one-element object[]. If the service returns
        /// {"a","b"}, Results is an object[1] whose only element is that string[], not an object[2]
        /// holding the names.
        /// </summary>
        private object[] OnEndGetCertificateNames(System.IAsyncResult result) {
            string[] retVal = this.EndGetCertificateNames(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Unlike the void operations, this builds GetCertificateNamesCompletedEventArgs from
        /// e.Results, so the typed args receive the one-element array built in
        /// OnEndGetCertificateNames.
        /// </summary>
        private void OnGetCertificateNamesCompleted(object state) {
            System.EventHandler<GetCertificateNamesCompletedEventArgs> handler = this.GetCertificateNamesCompleted;
            if ((handler != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCertificateNamesCompleted((this), new GetCertificateNamesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCertificateNamesAsync() {
            this.GetCertificateNamesAsync(null);
        }
        
        public void GetCertificateNamesAsync(object userState) {
            if ((this.onBeginGetCertificateNamesDelegate == null)) {
                this.onBeginGetCertificateNamesDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetCertificateNames);
            }
            if ((this.onEndGetCertificateNamesDelegate == null)) {
                this.onEndGetCertificateNamesDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetCertificateNames);
            }
            if ((this.onGetCertificateNamesCompletedDelegate == null)) {
                this.onGetCertificateNamesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCertificateNamesCompleted);
            }
            // null is passed as inValues because OnBeginGetCertificateNames takes no arguments
            // from it.
            this.InvokeAsync(this.onBeginGetCertificateNamesDelegate, null, this.onEndGetCertificateNamesDelegate, this.onGetCertificateNamesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call. The LicenseProductInfo array comes back from the channel untouched.
        /// </summary>
        public LicenseProductInfo[] GetInstalledProducts() {
            return base.Channel.GetInstalledProducts();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetInstalledProducts(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetInstalledProducts(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LicenseProductInfo[] EndGetInstalledProducts(System.IAsyncResult result) {
            return base.Channel.EndGetInstalledProducts(result);
        }
        
        /// <summary>
        /// Ignores inValues, so GetInstalledProductsAsync passes null for them.
        /// </summary>
        private System.IAsyncResult OnBeginGetInstalledProducts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetInstalledProducts(callback, asyncState);
        }
        
        /// <summary>
        /// Packs the product array as element 0 for GetInstalledProductsCompletedEventArgs, in the
        /// same way as the certificate-names adapter.
        /// </summary>
        private object[] OnEndGetInstalledProducts(System.IAsyncResult result) {
            LicenseProductInfo[] retVal = this.EndGetInstalledProducts(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Dispatches on the captured context and wraps e.Results into the typed
        /// GetInstalledProductsCompletedEventArgs.
        /// </summary>
        private void OnGetInstalledProductsCompleted(object state) {
            System.EventHandler<GetInstalledProductsCompletedEventArgs> handler = this.GetInstalledProductsCompleted;
            if ((handler != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetInstalledProductsCompleted((this), new GetInstalledProductsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetInstalledProductsAsync() {
            this.GetInstalledProductsAsync(null);
        }
        
        /// <summary>
        /// No per-call arguments: only userState varies between calls, and it comes back unchanged
        /// in the completion event.
        /// </summary>
        public void GetInstalledProductsAsync(object userState) {
            if ((this.onBeginGetInstalledProductsDelegate == null)) {
                this.onBeginGetInstalledProductsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetInstalledProducts);
            }
            if ((this.onEndGetInstalledProductsDelegate == null)) {
                this.onEndGetInstalledProductsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetInstalledProducts);
            }
            if ((this.onGetInstalledProductsCompletedDelegate == null)) {
                this.onGetInstalledProductsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetInstalledProductsCompleted);
            }
            this.InvokeAsync(this.onBeginGetInstalledProductsDelegate, null, this.onEndGetInstalledProductsDelegate, this.onGetInstalledProductsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the same LicenseProductInfo[] shape as GetInstalledProducts, so callers can
        /// handle both replies with the same code.
        /// </summary>
        public LicenseProductInfo[] UpdateLicenseInfo() {
            return base.Channel.UpdateLicenseInfo();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateLicenseInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateLicenseInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LicenseProductInfo[] EndUpdateLicenseInfo(System.IAsyncResult result) {
            return base.Channel.EndUpdateLicenseInfo(result);
        }
        
        /// <summary>
        /// Parameterless like the other query operations, so inValues is unused.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateLicenseInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginUpdateLicenseInfo(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the product array in a one-element object[] for
        /// UpdateLicenseInfoCompletedEventArgs.
        /// </summary>
        private object[] OnEndUpdateLicenseInfo(System.IAsyncResult result) {
            LicenseProductInfo[] retVal = this.EndUpdateLicenseInfo(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises UpdateLicenseInfoCompleted with the typed args. If no handler is attached, the
        /// result is dropped.
        /// </summary>
        private void OnUpdateLicenseInfoCompleted(object state) {
            System.EventHandler<UpdateLicenseInfoCompletedEventArgs> handler = this.UpdateLicenseInfoCompleted;
            if ((handler != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateLicenseInfoCompleted((this), new UpdateLicenseInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateLicenseInfoAsync() {
            this.UpdateLicenseInfoAsync(null);
        }
        
        /// <summary>
        /// Uses its own three delegate fields, so it can run alongside the other queries with no
        /// shared state.
        /// </summary>
        public void UpdateLicenseInfoAsync(object userState) {
            if ((this.onBeginUpdateLicenseInfoDelegate == null)) {
                this.onBeginUpdateLicenseInfoDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginUpdateLicenseInfo);
            }
            if ((this.onEndUpdateLicenseInfoDelegate == null)) {
                this.onEndUpdateLicenseInfoDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndUpdateLicenseInfo);
            }
            if ((this.onUpdateLicenseInfoCompletedDelegate == null)) {
                this.onUpdateLicenseInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateLicenseInfoCompleted);
            }
            this.InvokeAsync(this.onBeginUpdateLicenseInfoDelegate, null, this.onEndUpdateLicenseInfoDelegate, this.onUpdateLicenseInfoCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that returns the UserListItem array from the service.
        /// </summary>
        public UserListItem[] GetUsers() {
            return base.Channel.GetUsers();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUsers(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUsers(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public UserListItem[] EndGetUsers(System.IAsyncResult result) {
            return base.Channel.EndGetUsers(result);
        }
        
        /// <summary>
        /// inValues is unused, which matches the null passed in GetUsersAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetUsers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetUsers(callback, asyncState);
        }
        
        /// <summary>
        /// The user array becomes element 0 of the results array read by
        /// GetUsersCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetUsers(System.IAsyncResult result) {
            UserListItem[] retVal = this.EndGetUsers(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posts GetUsersCompleted with Results, Error, Cancelled and UserState copied from the
        /// InvokeAsync state.
        /// </summary>
        private void OnGetUsersCompleted(object state) {
            System.EventHandler<GetUsersCompletedEventArgs> handler = this.GetUsersCompleted;
            if ((handler != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUsersCompleted((this), new GetUsersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUsersAsync() {
            this.GetUsersAsync(null);
        }
        
        /// <summary>
        /// Lazily creates and caches the GetUsers delegates, then starts the call with no argument
        /// array.
        /// </summary>
        public void GetUsersAsync(object userState) {
            if ((this.onBeginGetUsersDelegate == null)) {
                this.onBeginGetUsersDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetUsers);
            }
            if ((this.onEndGetUsersDelegate == null)) {
                this.onEndGetUsersDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetUsers);
            }
            if ((this.onGetUsersCompletedDelegate == null)) {
                this.onGetUsersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUsersCompleted);
            }
            this.InvokeAsync(this.onBeginGetUsersDelegate, null, this.onEndGetUsersDelegate, this.onGetUsersCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call. name, password and level are passed to the channel exactly as given, with
        /// no checks on this side.
        /// </summary>
        public void AddUser(string name, string password, int level) {
            base.Channel.AddUser(name, password, level);
        }

        /// <summary>
        /// APM start for AddUser. Pair each call with EndAddUser to collect the outcome.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddUser(string name, string password, int level, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddUser(name, password, level, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndAddUser(System.IAsyncResult result) {
            base.Channel.EndAddUser(result);
        }
        
        /// <summary>
        /// Reads the slots in the order AddUserAsync packs them: 0 name, 1 password, 2 level. level
        /// arrives boxed, and the (int) unboxing cast succeeds only for a boxed int. Boxing another
        /// numeric type into that slot, such as a long, would throw InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginAddUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int level = ((int)(inValues[2]));
            return this.BeginAddUser(name, password, level, callback, asyncState);
        }
        
        /// <summary>
        /// Void operation, so a null results array reaches OnAddUserCompleted.
        /// </summary>
        private object[] OnEndAddUser(System.IAsyncResult result) {
            this.EndAddUser(result);
            return null;
        }
        
        /// <summary>
        /// Raises the addUserCompleted event through its field with a plain
        /// AsyncCompletedEventArgs, since no result is returned.
        /// </summary>
        private void OnAddUserCompleted(object state) {
            System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> handler = this.addUserCompleted;
            if ((handler != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.addUserCompleted((this), new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddUserAsync(string name, string password, int level) {
            this.AddUserAsync(name, password, level, null);
        }
        
        /// <summary>
        /// Packs three arguments; the int level is boxed by the object[] initializer and unboxed
        /// again in OnBeginAddUser.
        /// </summary>
        public void AddUserAsync(string name, string password, int level, object userState) {
            if ((this.onBeginAddUserDelegate == null)) {
                this.onBeginAddUserDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginAddUser);
            }
            if ((this.onEndAddUserDelegate == null)) {
                this.onEndAddUserDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndAddUser);
            }
            if ((this.onAddUserCompletedDelegate == null)) {
                this.onAddUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddUserCompleted);
            }
            // The order here, name, password, level, is the contract that OnBeginAddUser relies
            // on.
            this.InvokeAsync(this.onBeginAddUserDelegate, new object[] {
                        name,
                        password,
                        level}, this.onEndAddUserDelegate, this.onAddUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that forwards the account name and new password unchanged to the channel.
        /// </summary>
        public void SetUserPassword(string name, string password) {
            base.Channel.SetUserPassword(name, password);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetUserPassword(string name, string password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetUserPassword(name, password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetUserPassword(System.IAsyncResult result) {
            base.Channel.EndSetUserPassword(result);
        }
        
        /// <summary>
        /// Slot 0 is name and slot 1 is password, matching SetUserPasswordAsync. Both are strings,
        /// so a swapped order would compile and fail only in behaviour.
        /// </summary>
        private System.IAsyncResult OnBeginSetUserPassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return this.BeginSetUserPassword(name, password, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because SetUserPassword has no result.
        /// </summary>
        private object[] OnEndSetUserPassword(System.IAsyncResult result) {
            this.EndSetUserPassword(result);
            return null;
        }
        
        /// <summary>
        /// Posts setUserPasswordCompleted with only the error, cancellation flag and user state.
        /// </summary>
        private void OnSetUserPasswordCompleted(object state) {
            System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> handler = this.setUserPasswordCompleted;
            if ((handler != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.setUserPasswordCompleted((this), new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetUserPasswordAsync(string name, string password) {
            this.SetUserPasswordAsync(name, password, null);
        }
        
        /// <summary>
        /// Wraps name and password into the inValues array and hands the cached delegates to
        /// InvokeAsync.
        /// </summary>
        public void SetUserPasswordAsync(string name, string password, object userState) {
            if ((this.onBeginSetUserPasswordDelegate == null)) {
                this.onBeginSetUserPasswordDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginSetUserPassword);
            }
            if ((this.onEndSetUserPasswordDelegate == null)) {
                this.onEndSetUserPasswordDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndSetUserPassword);
            }
            if ((this.onSetUserPasswordCompletedDelegate == null)) {
                this.onSetUserPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetUserPasswordCompleted);
            }
            this.InvokeAsync(this.onBeginSetUserPasswordDelegate, new object[] {
                        name,
                        password}, this.onEndSetUserPasswordDelegate, this.onSetUserPasswordCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that forwards name and the integer level unchanged to the channel.
        /// </summary>
        public void SetUserLevel(string name, int level) {
            base.Channel.SetUserLevel(name, level);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetUserLevel(string name, int level, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetUserLevel(name, level, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetUserLevel(System.IAsyncResult result) {
            base.Channel.EndSetUserLevel(result);
        }
        
        /// <summary>
        /// Here level is at index 1, unlike AddUser where it sits at index 2 after password. Each
        /// adapter reads its own layout, so the two must not be shared.
        /// </summary>
        private System.IAsyncResult OnBeginSetUserLevel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            int level = ((int)(inValues[1]));
            return this.BeginSetUserLevel(name, level, callback, asyncState);
        }
        
        /// <summary>
        /// No result to forward, so the results array is null.
        /// </summary>
        private object[] OnEndSetUserLevel(System.IAsyncResult result) {
            this.EndSetUserLevel(result);
            return null;
        }
        
        /// <summary>
        /// Raises setUserLevelCompleted using plain AsyncCompletedEventArgs.
        /// </summary>
        private void OnSetUserLevelCompleted(object state) {
            System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> handler = this.setUserLevelCompleted;
            if ((handler != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.setUserLevelCompleted((this), new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetUserLevelAsync(string name, int level) {
            this.SetUserLevelAsync(name, level, null);
        }
        
        /// <summary>
        /// Boxes level into slot 1 of the argument array read by OnBeginSetUserLevel.
        /// </summary>
        public void SetUserLevelAsync(string name, int level, object userState) {
            if ((this.onBeginSetUserLevelDelegate == null)) {
                this.onBeginSetUserLevelDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginSetUserLevel);
            }
            if ((this.onEndSetUserLevelDelegate == null)) {
                this.onEndSetUserLevelDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndSetUserLevel);
            }
            if ((this.onSetUserLevelCompletedDelegate == null)) {
                this.onSetUserLevelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetUserLevelCompleted);
            }
            this.InvokeAsync(this.onBeginSetUserLevelDelegate, new object[] {
                        name,
                        level}, this.onEndSetUserLevelDelegate, this.onSetUserLevelCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Blocking call that removes the named user on the service side.
        /// </summary>
        public void RemoveUser(string name) {
            base.Channel.RemoveUser(name);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveUser(string name, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveUser(name, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndRemoveUser(System.IAsyncResult result) {
            base.Channel.EndRemoveUser(result);
        }
        
        /// <summary>
        /// Single argument: slot 0 is the user name, packed by RemoveUserAsync.
        /// </summary>
        private System.IAsyncResult OnBeginRemoveUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            return this.BeginRemoveUser(name, callback, asyncState);
        }
        
        /// <summary>
        /// Void operation; the completion callback ignores Results.
        /// </summary>
        private object[] OnEndRemoveUser(System.IAsyncResult result) {
            this.EndRemoveUser(result);
            return null;
        }
        
        /// <summary>
        /// Raises removeUserCompleted with plain AsyncCompletedEventArgs when a handler is
        /// attached.
        /// </summary>
        private void OnRemoveUserCompleted(object state) {
            System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> handler = this.removeUserCompleted;
            if ((handler != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.removeUserCompleted((this), new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RemoveUserAsync(string name) {
            this.RemoveUserAsync(name, null);
        }
        
        /// <summary>
        /// Same lazy-delegate and InvokeAsync sequence as the other operations, with a one-element
        /// argument array holding name.
        /// </summary>
        public void RemoveUserAsync(string name, object userState) {
            if ((this.onBeginRemoveUserDelegate == null)) {
                this.onBeginRemoveUserDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginRemoveUser);
            }
            if ((this.onEndRemoveUserDelegate == null)) {
                this.onEndRemoveUserDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndRemoveUser);
            }
            if ((this.onRemoveUserCompletedDelegate == null)) {
                this.onRemoveUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveUserCompleted);
            }
            this.InvokeAsync(this.onBeginRemoveUserDelegate, new object[] {
                        name}, this.onEndRemoveUserDelegate, this.onRemoveUserCompletedDelegate, userState);
        }

        /// <summary>
        /// Blocking call that returns the FenritorSpoolSettings object built from the service's
        /// reply for the given module and id.
        /// </summary>
        public FenritorSpoolSettings GetFenritorSpoolSettings(string module, string id) {
            return base.Channel.GetFenritorSpoolSettings(module, id);
        }
        
        /// <summary>
        /// APM start; the reply is retrieved with EndGetFenritorSpoolSettings using the returned
        /// IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFenritorSpoolSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFenritorSpoolSettings(module, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FenritorSpoolSettings EndGetFenritorSpoolSettings(System.IAsyncResult result) {
            return base.Channel.EndGetFenritorSpoolSettings(result);
        }
        
        /// <summary>
        /// Slot 0 is module and slot 1 is id. Both are strings, so the packing side must keep this
        /// order or the service receives them swapped.
        /// </summary>
        private System.IAsyncResult OnBeginGetFenritorSpoolSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetFenritorSpoolSettings(module, id, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single settings object as element 0 of the results array, in the same shape
        /// the other value-returning operations use.
        /// </summary>
        private object[] OnEndGetFenritorSpoolSettings(System.IAsyncResult result) {
            FenritorSpoolSettings retVal = this.EndGetFenritorSpoolSettings(result);
            return new object[] {
                    retVal};
        }
    }
}
