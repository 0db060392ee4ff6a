namespace WcfLauncher.RemoteManager {
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        
        public event System.EventHandler<DeleteLogCompletedEventArgs> DeleteLogCompleted;
        
        public event System.EventHandler<GetWebServiceSettingsCompletedEventArgs> GetWebServiceSettingsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutWebServiceSettingsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdatePrinterSettingsCompleted;
    }
}
