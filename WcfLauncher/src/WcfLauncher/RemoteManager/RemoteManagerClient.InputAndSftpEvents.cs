/*
 * Declares completion events on the duplex remote-manager client for reading and writing two
 * settings groups, input and SFTP.
 */
namespace WcfLauncher.RemoteManager
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;

    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        
        public event System.EventHandler<GetFenritorInputSettingsCompletedEventArgs> GetFenritorInputSettingsCompleted;
        
        /// <summary>
        /// Put operations complete with plain AsyncCompletedEventArgs, so handlers see only error,
        /// cancellation and user state, with no returned value.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutFenritorInputSettingsCompleted;
        
        public event System.EventHandler<GetFenritorSFTPSettingsCompletedEventArgs> GetFenritorSFTPSettingsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutFenritorSFTPSettingsCompleted;
    }
}
