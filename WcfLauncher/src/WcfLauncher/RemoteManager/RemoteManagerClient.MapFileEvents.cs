/*
 * Declares four completion events on the duplex remote-manager client, each carrying its own typed
 * event arguments.
 */
namespace WcfLauncher.RemoteManager {
    using System.ServiceModel;
    using System;
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        /// <summary>
        /// Field-like events stay null until a handler subscribes, so any code raising them must
        /// check for null first.
        /// </summary>
        public event System.EventHandler<IsValidFileCompletedEventArgs> IsValidFileCompleted;
        public event System.EventHandler<GetHostNameCompletedEventArgs> GetHostNameCompleted;
        public event System.EventHandler<MapFileFullPathCompletedEventArgs> MapFileFullPathCompleted;
        public event System.EventHandler<MapFileFolderCompletedEventArgs> MapFileFolderCompleted;
    }
}
