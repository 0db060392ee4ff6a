namespace WcfLauncher.RemoteManager {
    using System;
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        
        /// <remarks/>
        public event System.EventHandler<AddFenritorWebServerRestApiConnectionSettingsCompletedEventArgs> AddFenritorWebServerRestApiConnectionSettingsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<ModifyFenritorWebServerRestApiConnectionSettingsCompletedEventArgs> ModifyFenritorWebServerRestApiConnectionSettingsCompleted;

        /// <remarks/>
        public event System.EventHandler<RemoveFenritorWebServerRestApiConnectionSettingsCompletedEventArgs> RemoveFenritorWebServerRestApiConnectionSettingsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<RemoveFenritorWebServerRestApiConnectionSettingsByOwnerCompletedEventArgs> RemoveFenritorWebServerRestApiConnectionSettingsByOwnerCompleted;
    }
}
