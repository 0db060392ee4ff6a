/*
 * Declares completion events on this duplex WCF client, one per asynchronous operation, each
 * giving handlers its own event-args type.
 */
namespace WcfLauncher.RemoteManager {
    using System;
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        
        public event System.EventHandler<TestSFTPConnectionCompletedEventArgs> TestSFTPConnectionCompleted;
        
        /// <summary>
        /// Uses the base AsyncCompletedEventArgs, so handlers get only Error, Cancelled and
        /// UserState and no result value.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutFenritorOutputSettingsCompleted;
        
        public event System.EventHandler<GetFenritorOutputSettingsCompletedEventArgs> GetFenritorOutputSettingsCompleted;
        
        public event System.EventHandler<GetFenritorFileReportSettingsCompletedEventArgs> GetFenritorFileReportSettingsCompleted;
    }
}
