/*
 * Declares completion events that this duplex WCF client exposes for putting and getting report
 * and tool settings.
 */
namespace WcfLauncher.RemoteManager {
    using System.ServiceModel;
    using System;
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<WcfLauncher.RemoteManager.IRemoteManager>, WcfLauncher.RemoteManager.IRemoteManager {
        /// <summary>
        /// Put operations complete with plain AsyncCompletedEventArgs, which carries only error,
        /// cancellation and user state, not a result value.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutFenritorFileReportSettingsCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutSyvaTorSettingsCompleted;
        
        /// <summary>
        /// Get operations use their own dedicated event args types instead of the plain
        /// AsyncCompletedEventArgs.
        /// </summary>
        public event System.EventHandler<GetSyvaTorSettingsCompletedEventArgs> GetSyvaTorSettingsCompleted;
        public event System.EventHandler<GetFenritorEmailReportSettingsCompletedEventArgs> GetFenritorEmailReportSettingsCompleted;
    }
}
