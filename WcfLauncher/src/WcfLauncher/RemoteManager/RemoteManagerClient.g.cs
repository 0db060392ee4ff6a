namespace WcfLauncher.RemoteManager {
    using System;

    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        
        public event System.EventHandler<DuplicateSentinelCompletedEventArgs> DuplicateSentinelCompleted;
        
        public event System.EventHandler<NewSentinelCompletedEventArgs> NewSentinelCompleted;
        
        public event System.EventHandler<EditSentinelCompletedEventArgs> EditSentinelCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetSentinelCompleted;
    }
}
