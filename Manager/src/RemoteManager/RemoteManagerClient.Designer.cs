namespace Manager.RemoteManager {
    using System;
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<Manager.RemoteManager.IRemoteManager>, Manager.RemoteManager.IRemoteManager {
        /// <remarks/>
        public void GetCertificateNamesAsync(object userState) {
            if ((this.onBeginGetCertificateNamesDelegate == null)) {
                this.onBeginGetCertificateNamesDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.BeginOperationDelegate(this.OnBeginGetCertificateNames);
            }
            if ((this.onEndGetCertificateNamesDelegate == null)) {
                this.onEndGetCertificateNamesDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.EndOperationDelegate(this.OnEndGetCertificateNames);
            }
            if ((this.onGetCertificateNamesCompletedDelegate == null)) {
                this.onGetCertificateNamesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCertificateNamesCompleted);
            }
            this.InvokeAsync(this.onBeginGetCertificateNamesDelegate, null, this.onEndGetCertificateNamesDelegate, this.onGetCertificateNamesCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.List<Manager.RemoteManager.LicenseProductInfo> GetInstalledProducts() {
            return base.Channel.GetInstalledProducts();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetInstalledProducts(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetInstalledProducts(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Manager.RemoteManager.LicenseProductInfo> EndGetInstalledProducts(System.IAsyncResult result) {
            return base.Channel.EndGetInstalledProducts(result);
        }
        
        private System.IAsyncResult OnBeginGetInstalledProducts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetInstalledProducts(callback, asyncState);
        }
        
        private object[] OnEndGetInstalledProducts(System.IAsyncResult result) {
            System.Collections.Generic.List<Manager.RemoteManager.LicenseProductInfo> retVal = this.EndGetInstalledProducts(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetInstalledProductsCompleted(object state) {
            if ((this.GetInstalledProductsCompleted != null)) {
                System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetInstalledProductsCompleted(this, new GetInstalledProductsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetInstalledProductsAsync() {
            this.GetInstalledProductsAsync(null);
        }
        
        /// <remarks/>
        public void GetInstalledProductsAsync(object userState) {
            if ((this.onBeginGetInstalledProductsDelegate == null)) {
                this.onBeginGetInstalledProductsDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.BeginOperationDelegate(this.OnBeginGetInstalledProducts);
            }
            if ((this.onEndGetInstalledProductsDelegate == null)) {
                this.onEndGetInstalledProductsDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.EndOperationDelegate(this.OnEndGetInstalledProducts);
            }
            if ((this.onGetInstalledProductsCompletedDelegate == null)) {
                this.onGetInstalledProductsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetInstalledProductsCompleted);
            }
            this.InvokeAsync(this.onBeginGetInstalledProductsDelegate, null, this.onEndGetInstalledProductsDelegate, this.onGetInstalledProductsCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.List<Manager.RemoteManager.LicenseProductInfo> UpdateLicenseInfo() {
            return base.Channel.UpdateLicenseInfo();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateLicenseInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateLicenseInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Manager.RemoteManager.LicenseProductInfo> EndUpdateLicenseInfo(System.IAsyncResult result) {
            return base.Channel.EndUpdateLicenseInfo(result);
        }
        
        private System.IAsyncResult OnBeginUpdateLicenseInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginUpdateLicenseInfo(callback, asyncState);
        }
        
        private object[] OnEndUpdateLicenseInfo(System.IAsyncResult result) {
            System.Collections.Generic.List<Manager.RemoteManager.LicenseProductInfo> retVal = this.EndUpdateLicenseInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateLicenseInfoCompleted(object state) {
            if ((this.UpdateLicenseInfoCompleted != null)) {
                System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateLicenseInfoCompleted(this, new UpdateLicenseInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdateLicenseInfoAsync() {
            this.UpdateLicenseInfoAsync(null);
        }
        
        /// <remarks/>
        public void UpdateLicenseInfoAsync(object userState) {
            if ((this.onBeginUpdateLicenseInfoDelegate == null)) {
                this.onBeginUpdateLicenseInfoDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.BeginOperationDelegate(this.OnBeginUpdateLicenseInfo);
            }
            if ((this.onEndUpdateLicenseInfoDelegate == null)) {
                this.onEndUpdateLicenseInfoDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.EndOperationDelegate(this.OnEndUpdateLicenseInfo);
            }
            if ((this.onUpdateLicenseInfoCompletedDelegate == null)) {
                this.onUpdateLicenseInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateLicenseInfoCompleted);
            }
            this.InvokeAsync(this.onBeginUpdateLicenseInfoDelegate, null, this.onEndUpdateLicenseInfoDelegate, this.onUpdateLicenseInfoCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.List<Manager.RemoteManager.UserListItem> GetUsers() {
            return base.Channel.GetUsers();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUsers(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUsers(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<Manager.RemoteManager.UserListItem> EndGetUsers(System.IAsyncResult result) {
            return base.Channel.EndGetUsers(result);
        }
        
        private System.IAsyncResult OnBeginGetUsers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetUsers(callback, asyncState);
        }
        
        private object[] OnEndGetUsers(System.IAsyncResult result) {
            System.Collections.Generic.List<Manager.RemoteManager.UserListItem> retVal = this.EndGetUsers(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUsersCompleted(object state) {
            if ((this.GetUsersCompleted != null)) {
                System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUsersCompleted(this, new GetUsersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUsersAsync() {
            this.GetUsersAsync(null);
        }
        
        /// <remarks/>
        public void GetUsersAsync(object userState) {
            if ((this.onBeginGetUsersDelegate == null)) {
                this.onBeginGetUsersDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.BeginOperationDelegate(this.OnBeginGetUsers);
            }
            if ((this.onEndGetUsersDelegate == null)) {
                this.onEndGetUsersDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.EndOperationDelegate(this.OnEndGetUsers);
            }
            if ((this.onGetUsersCompletedDelegate == null)) {
                this.onGetUsersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUsersCompleted);
            }
            this.InvokeAsync(this.onBeginGetUsersDelegate, null, this.onEndGetUsersDelegate, this.onGetUsersCompletedDelegate, userState);
        }
        
        public void AddUser(string name, string password, int level) {
            base.Channel.AddUser(name, password, level);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddUser(string name, string password, int level, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddUser(name, password, level, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndAddUser(System.IAsyncResult result) {
            base.Channel.EndAddUser(result);
        }
        
        private System.IAsyncResult OnBeginAddUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            int level = ((int)(inValues[2]));
            return this.BeginAddUser(name, password, level, callback, asyncState);
        }
        
        private object[] OnEndAddUser(System.IAsyncResult result) {
            this.EndAddUser(result);
            return null;
        }
        
        private void OnAddUserCompleted(object state) {
            if ((this.AddUserCompleted != null)) {
                System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.AddUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddUserAsync(string name, string password, int level) {
            this.AddUserAsync(name, password, level, null);
        }
        
        /// <remarks/>
        public void AddUserAsync(string name, string password, int level, object userState) {
            if ((this.onBeginAddUserDelegate == null)) {
                this.onBeginAddUserDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.BeginOperationDelegate(this.OnBeginAddUser);
            }
            if ((this.onEndAddUserDelegate == null)) {
                this.onEndAddUserDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.EndOperationDelegate(this.OnEndAddUser);
            }
            if ((this.onAddUserCompletedDelegate == null)) {
                this.onAddUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddUserCompleted);
            }
            this.InvokeAsync(this.onBeginAddUserDelegate, new object[] {
                        name,
                        password,
                        level}, this.onEndAddUserDelegate, this.onAddUserCompletedDelegate, userState);
        }
        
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
        
        private System.IAsyncResult OnBeginSetUserPassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return this.BeginSetUserPassword(name, password, callback, asyncState);
        }
        
        private object[] OnEndSetUserPassword(System.IAsyncResult result) {
            this.EndSetUserPassword(result);
            return null;
        }
        
        private void OnSetUserPasswordCompleted(object state) {
            if ((this.SetUserPasswordCompleted != null)) {
                System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SetUserPasswordCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetUserPasswordAsync(string name, string password) {
            this.SetUserPasswordAsync(name, password, null);
        }
        
        /// <remarks/>
        public void SetUserPasswordAsync(string name, string password, object userState) {
            if ((this.onBeginSetUserPasswordDelegate == null)) {
                this.onBeginSetUserPasswordDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.BeginOperationDelegate(this.OnBeginSetUserPassword);
            }
            if ((this.onEndSetUserPasswordDelegate == null)) {
                this.onEndSetUserPasswordDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.EndOperationDelegate(this.OnEndSetUserPassword);
            }
            if ((this.onSetUserPasswordCompletedDelegate == null)) {
                this.onSetUserPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetUserPasswordCompleted);
            }
            this.InvokeAsync(this.onBeginSetUserPasswordDelegate, new object[] {
                        name,
                        password}, this.onEndSetUserPasswordDelegate, this.onSetUserPasswordCompletedDelegate, userState);
        }
        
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
        
        private System.IAsyncResult OnBeginSetUserLevel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            int level = ((int)(inValues[1]));
            return this.BeginSetUserLevel(name, level, callback, asyncState);
        }
        
        private object[] OnEndSetUserLevel(System.IAsyncResult result) {
            this.EndSetUserLevel(result);
            return null;
        }
        
        private void OnSetUserLevelCompleted(object state) {
            if ((this.SetUserLevelCompleted != null)) {
                System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SetUserLevelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetUserLevelAsync(string name, int level) {
            this.SetUserLevelAsync(name, level, null);
        }
        
        /// <remarks/>
        public void SetUserLevelAsync(string name, int level, object userState) {
            if ((this.onBeginSetUserLevelDelegate == null)) {
                this.onBeginSetUserLevelDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.BeginOperationDelegate(this.OnBeginSetUserLevel);
            }
            if ((this.onEndSetUserLevelDelegate == null)) {
                this.onEndSetUserLevelDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.EndOperationDelegate(this.OnEndSetUserLevel);
            }
            if ((this.onSetUserLevelCompletedDelegate == null)) {
                this.onSetUserLevelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetUserLevelCompleted);
            }
            this.InvokeAsync(this.onBeginSetUserLevelDelegate, new object[] {
                        name,
                        level}, this.onEndSetUserLevelDelegate, this.onSetUserLevelCompletedDelegate, userState);
        }
        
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
        
        private System.IAsyncResult OnBeginRemoveUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            return this.BeginRemoveUser(name, callback, asyncState);
        }
        
        private object[] OnEndRemoveUser(System.IAsyncResult result) {
            this.EndRemoveUser(result);
            return null;
        }
        
        private void OnRemoveUserCompleted(object state) {
            if ((this.RemoveUserCompleted != null)) {
                System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.RemoveUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RemoveUserAsync(string name) {
            this.RemoveUserAsync(name, null);
        }
        
        /// <remarks/>
        public void RemoveUserAsync(string name, object userState) {
            if ((this.onBeginRemoveUserDelegate == null)) {
                this.onBeginRemoveUserDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.BeginOperationDelegate(this.OnBeginRemoveUser);
            }
            if ((this.onEndRemoveUserDelegate == null)) {
                this.onEndRemoveUserDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.EndOperationDelegate(this.OnEndRemoveUser);
            }
            if ((this.onRemoveUserCompletedDelegate == null)) {
                this.onRemoveUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveUserCompleted);
            }
            this.InvokeAsync(this.onBeginRemoveUserDelegate, new object[] {
                        name}, this.onEndRemoveUserDelegate, this.onRemoveUserCompletedDelegate, userState);
        }
        
        public FenritorSpoolSettings GetFenritorSpoolSettings(string module, string id) {
            return base.Channel.GetFenritorSpoolSettings(module, id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFenritorSpoolSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFenritorSpoolSettings(module, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FenritorSpoolSettings EndGetFenritorSpoolSettings(System.IAsyncResult result) {
            return base.Channel.EndGetFenritorSpoolSettings(result);
        }
        
        private System.IAsyncResult OnBeginGetFenritorSpoolSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetFenritorSpoolSettings(module, id, callback, asyncState);
        }
        
        private object[] OnEndGetFenritorSpoolSettings(System.IAsyncResult result) {
            FenritorSpoolSettings retVal = this.EndGetFenritorSpoolSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFenritorSpoolSettingsCompleted(object state) {
            if ((this.GetFenritorSpoolSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFenritorSpoolSettingsCompleted(this, new GetFenritorSpoolSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetFenritorSpoolSettingsAsync(string module, string id) {
            this.GetFenritorSpoolSettingsAsync(module, id, null);
        }
        
        /// <remarks/>
        public void GetFenritorSpoolSettingsAsync(string module, string id, object userState) {
            if ((this.onBeginGetFenritorSpoolSettingsDelegate == null)) {
                this.onBeginGetFenritorSpoolSettingsDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.BeginOperationDelegate(this.OnBeginGetFenritorSpoolSettings);
            }
            if ((this.onEndGetFenritorSpoolSettingsDelegate == null)) {
                this.onEndGetFenritorSpoolSettingsDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.EndOperationDelegate(this.OnEndGetFenritorSpoolSettings);
            }
            if ((this.onGetFenritorSpoolSettingsCompletedDelegate == null)) {
                this.onGetFenritorSpoolSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFenritorSpoolSettingsCompleted);
            }
            this.InvokeAsync(this.onBeginGetFenritorSpoolSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetFenritorSpoolSettingsDelegate, this.onGetFenritorSpoolSettingsCompletedDelegate, userState);
        }
        
        public void PutFenritorSpoolSettings(string module, string id, string printer) {
            base.Channel.PutFenritorSpoolSettings(module, id, printer);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutFenritorSpoolSettings(string module, string id, string printer, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutFenritorSpoolSettings(module, id, printer, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutFenritorSpoolSettings(System.IAsyncResult result) {
            base.Channel.EndPutFenritorSpoolSettings(result);
        }
        
        private System.IAsyncResult OnBeginPutFenritorSpoolSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            string printer = ((string)(inValues[2]));
            return this.BeginPutFenritorSpoolSettings(module, id, printer, callback, asyncState);
        }
        
        private object[] OnEndPutFenritorSpoolSettings(System.IAsyncResult result) {
            this.EndPutFenritorSpoolSettings(result);
            return null;
        }
        
        private void OnPutFenritorSpoolSettingsCompleted(object state) {
            if ((this.PutFenritorSpoolSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PutFenritorSpoolSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void PutFenritorSpoolSettingsAsync(string module, string id, string printer) {
            this.PutFenritorSpoolSettingsAsync(module, id, printer, null);
        }
        
        /// <remarks/>
        public void PutFenritorSpoolSettingsAsync(string module, string id, string printer, object userState) {
            if ((this.onBeginPutFenritorSpoolSettingsDelegate == null)) {
                this.onBeginPutFenritorSpoolSettingsDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.BeginOperationDelegate(this.OnBeginPutFenritorSpoolSettings);
            }
            if ((this.onEndPutFenritorSpoolSettingsDelegate == null)) {
                this.onEndPutFenritorSpoolSettingsDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.EndOperationDelegate(this.OnEndPutFenritorSpoolSettings);
            }
            if ((this.onPutFenritorSpoolSettingsCompletedDelegate == null)) {
                this.onPutFenritorSpoolSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutFenritorSpoolSettingsCompleted);
            }
            this.InvokeAsync(this.onBeginPutFenritorSpoolSettingsDelegate, new object[] {
                        module,
                        id,
                        printer}, this.onEndPutFenritorSpoolSettingsDelegate, this.onPutFenritorSpoolSettingsCompletedDelegate, userState);
        }
        
        public string AddSentinelPrinter(string name) {
            return base.Channel.AddSentinelPrinter(name);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddSentinelPrinter(string name, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddSentinelPrinter(name, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndAddSentinelPrinter(System.IAsyncResult result) {
            return base.Channel.EndAddSentinelPrinter(result);
        }
        
        private System.IAsyncResult OnBeginAddSentinelPrinter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string name = ((string)(inValues[0]));
            return this.BeginAddSentinelPrinter(name, callback, asyncState);
        }
        
        private object[] OnEndAddSentinelPrinter(System.IAsyncResult result) {
            string retVal = this.EndAddSentinelPrinter(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddSentinelPrinterCompleted(object state) {
            if ((this.AddSentinelPrinterCompleted != null)) {
                System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.AddSentinelPrinterCompleted(this, new AddSentinelPrinterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddSentinelPrinterAsync(string name) {
            this.AddSentinelPrinterAsync(name, null);
        }
        
        /// <remarks/>
        public void AddSentinelPrinterAsync(string name, object userState) {
            if ((this.onBeginAddSentinelPrinterDelegate == null)) {
                this.onBeginAddSentinelPrinterDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.BeginOperationDelegate(this.OnBeginAddSentinelPrinter);
            }
            if ((this.onEndAddSentinelPrinterDelegate == null)) {
                this.onEndAddSentinelPrinterDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.EndOperationDelegate(this.OnEndAddSentinelPrinter);
            }
            if ((this.onAddSentinelPrinterCompletedDelegate == null)) {
                this.onAddSentinelPrinterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddSentinelPrinterCompleted);
            }
            this.InvokeAsync(this.onBeginAddSentinelPrinterDelegate, new object[] {
                        name}, this.onEndAddSentinelPrinterDelegate, this.onAddSentinelPrinterCompletedDelegate, userState);
        }
        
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
        
        private System.IAsyncResult OnBeginIsAdminHasNotPassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginIsAdminHasNotPassword(callback, asyncState);
        }
        
        private object[] OnEndIsAdminHasNotPassword(System.IAsyncResult result) {
            bool retVal = this.EndIsAdminHasNotPassword(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsAdminHasNotPasswordCompleted(object state) {
            if ((this.IsAdminHasNotPasswordCompleted != null)) {
                System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.IsAdminHasNotPasswordCompleted(this, new IsAdminHasNotPasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void IsAdminHasNotPasswordAsync() {
            this.IsAdminHasNotPasswordAsync(null);
        }
        
        /// <remarks/>
        public void IsAdminHasNotPasswordAsync(object userState) {
            if ((this.onBeginIsAdminHasNotPasswordDelegate == null)) {
                this.onBeginIsAdminHasNotPasswordDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.BeginOperationDelegate(this.OnBeginIsAdminHasNotPassword);
            }
            if ((this.onEndIsAdminHasNotPasswordDelegate == null)) {
                this.onEndIsAdminHasNotPasswordDelegate = new System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.EndOperationDelegate(this.OnEndIsAdminHasNotPassword);
            }
            if ((this.onIsAdminHasNotPasswordCompletedDelegate == null)) {
                this.onIsAdminHasNotPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsAdminHasNotPasswordCompleted);
            }
            this.InvokeAsync(this.onBeginIsAdminHasNotPasswordDelegate, null, this.onEndIsAdminHasNotPasswordDelegate, this.onIsAdminHasNotPasswordCompletedDelegate, userState);
        }
        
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
        
        private System.IAsyncResult OnBeginGetDbWatchSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetDbWatchSettings(module, id, callback, asyncState);
        }
        
        private object[] OnEndGetDbWatchSettings(System.IAsyncResult result) {
            DbWatchPluginSettings retVal = this.EndGetDbWatchSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDbWatchSettingsCompleted(object state) {
            if ((this.GetDbWatchSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Manager.RemoteManager.IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDbWatchSettingsCompleted(this, new GetDbWatchSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDbWatchSettingsAsync(string module, string id) {
            this.GetDbWatchSettingsAsync(module, id, null);
        }
    }
}
