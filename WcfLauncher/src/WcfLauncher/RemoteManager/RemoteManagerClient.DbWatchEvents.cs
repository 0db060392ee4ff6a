/*
 * Declares the events this duplex client raises when its database-watch settings, table-list and
 * data-table calls complete; warning 1591 for undocumented public members is silenced here.
 */
#pragma warning disable 1591

namespace WcfLauncher.RemoteManager {
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        
        public event System.EventHandler<GetDbWatchSettingsCompletedEventArgs> GetDbWatchSettingsCompleted;
        
        /// <summary>
        /// The put call returns no data, so its event carries plain AsyncCompletedEventArgs.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutDbWatchSettingsCompleted;
        
        public event System.EventHandler<GetTablesCompletedEventArgs> GetTablesCompleted;

        public event System.EventHandler<GetDataTableCompletedEventArgs> GetDataTableCompleted;
    }
}

#pragma warning restore 1591
