/*
 * Adds four completion events to the duplex WCF client, which handlers subscribe to in order to
 * learn when the matching asynchronous calls finish.
 */
namespace WcfLauncher.RemoteManager {
    #region Client
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        /// <summary>
        /// Plain AsyncCompletedEventArgs carries only the error, the cancellation flag and the user
        /// state, with no result value.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutFenritorModbusSettingsCompleted;

        public event System.EventHandler<GetLasCategoriesCompletedEventArgs> GetLasCategoriesCompleted;

        public event System.EventHandler<MakeTestEmailReportCompletedEventArgs> MakeTestEmailReportCompleted;

        public event System.EventHandler<RemoveCsPrinterCompletedEventArgs> RemoveCsPrinterCompleted;
    }
    #endregion
}
