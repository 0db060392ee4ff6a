/*
 * Receives calls made through the IRemoteManagerCallback interface and turns two of them,
 * ServiceStopped and Notify, into public .NET events that client code can subscribe to. Every
 * other callback method has an empty body, so those calls are accepted and discarded. Every Begin
 * method throws NotSupportedException. Of the End methods, only EndNotify throws, and the rest
 * return without doing anything.
 */
namespace WcfLauncher {
    /// <summary>
    /// No state is kept beyond the two event fields, so each incoming call is handled on its own
    /// and in no set order.
    /// </summary>
    public class RemoteManagerClientCallback : WcfLauncher.RemoteManager.IRemoteManagerCallback {

        #region ServiceStopped

        /// <remarks/>
        public event ServiceStoppedEventHandler ServiceStopped;
        /// <remarks/>
        public delegate void ServiceStoppedEventHandler();

        #endregion

        #region Notify

        /// <remarks/>
        public event NotificationEventHandler OnNotification;

        /// <remarks/>
        public delegate void NotificationEventHandler(string titleID, string messageID, WcfLauncher.RemoteManager.NotificationType notificationType, params object[] args);

        #endregion

        void WcfLauncher.RemoteManager.IRemoteManagerCallback.ServiceStopped() {
            // If no handler is attached, the stop signal is dropped without error rather than
            // raising a NullReferenceException.
            if ((this.ServiceStopped != null)) {
                this.ServiceStopped();
            }
        }

        /// <summary>
        /// The interface method takes a plain object[] for args, while the public delegate declares
        /// it as params.
        /// </summary>
        void WcfLauncher.RemoteManager.IRemoteManagerCallback.Notify(string titleID, string messageID, WcfLauncher.RemoteManager.NotificationType notificationType, object[] args) {
            if ((this.OnNotification != null)) {
                // Because args is already an array, it reaches handlers as the same array rather
                // than wrapped in a new one-element array. A null args reaches them as null.
                this.OnNotification(titleID, messageID, notificationType, args);
            }
        }

        /// <summary>
        /// This and the following callback methods have empty bodies, so the caller's call
        /// completes normally but nothing in this class records the id, state, counters, list or
        /// log text.
        /// </summary>
        void WcfLauncher.RemoteManager.IRemoteManagerCallback.SentinelEnable(string id, bool enable) {
        }

        void WcfLauncher.RemoteManager.IRemoteManagerCallback.JobList(string id, string list) {
        }

        void WcfLauncher.RemoteManager.IRemoteManagerCallback.SentinelState(string id, System.DateTime time, int state, int processed, int errors) {
        }

        void WcfLauncher.RemoteManager.IRemoteManagerCallback.SentinelRefresh(string id) {
        }

        void WcfLauncher.RemoteManager.IRemoteManagerCallback.SentinelListChanged() {
        }

        void WcfLauncher.RemoteManager.IRemoteManagerCallback.SentinelLogChanged(string id, string logs) {
        }

        #region BeginInvoke/EndInvoke

        // Required by asynchronous invocation patterns

        /// <remarks/>
        public System.IAsyncResult BeginServiceStopped(System.AsyncCallback callback, object asyncState) {
            // The asynchronous Begin methods all throw NotSupportedException, so the synchronous
            // methods above are the only working way to reach these handlers. All but BeginNotify
            // are public class members rather than interface implementations.
            throw new System.NotSupportedException();
        }

        /// <remarks/>
        public void EndServiceStopped(System.IAsyncResult result) {
        }

        /// <remarks/>
        System.IAsyncResult WcfLauncher.RemoteManager.IRemoteManagerCallback.BeginNotify(string titleID, string messageID, WcfLauncher.RemoteManager.NotificationType notificationType, object[] args, System.AsyncCallback callback, object asyncState) {
            // BeginNotify and EndNotify are explicit interface implementations, so they can only
            // be called through an IRemoteManagerCallback reference, and both throw
            // NotSupportedException.
            throw new System.NotSupportedException();
        }

        /// <remarks/>
        void WcfLauncher.RemoteManager.IRemoteManagerCallback.EndNotify(System.IAsyncResult result) {
            // Unlike the other End methods, which return without doing anything, this one throws
            // NotSupportedException.
            throw new System.NotSupportedException();
        }

        /// <remarks/>
        public System.IAsyncResult BeginSentinelEnable(string id, bool enable, System.AsyncCallback callback, object asyncState) {
            throw new System.NotSupportedException();
        }

        /// <remarks/>
        public void EndSentinelEnable(System.IAsyncResult result) {
        }

        /// <remarks/>
        public System.IAsyncResult BeginJobList(string id, string list, System.AsyncCallback callback, object asyncState) {
            throw new System.NotSupportedException();
        }

        /// <remarks/>
        public void EndJobList(System.IAsyncResult result) {
        }

        /// <remarks/>
        public System.IAsyncResult BeginSentinelState(string id, System.DateTime time, int state, int processed, int errors, System.AsyncCallback callback, object asyncState) {
            throw new System.NotSupportedException();
        }

        /// <remarks/>
        public void EndSentinelState(System.IAsyncResult result) {
        }

        /// <remarks/>
        public System.IAsyncResult BeginSentinelRefresh(string id, System.AsyncCallback callback, object asyncState) {
            throw new System.NotSupportedException();
        }

        /// <remarks/>
        public void EndSentinelRefresh(System.IAsyncResult result) {
        }

        /// <remarks/>
        public System.IAsyncResult BeginSentinelListChanged(System.AsyncCallback callback, object asyncState) {
            throw new System.NotSupportedException();
        }

        /// <remarks/>
        public void EndSentinelListChanged(System.IAsyncResult result) {
        }

        /// <remarks/>
        public System.IAsyncResult BeginSentinelLogChanged(string id, string logs, System.AsyncCallback callback, object asyncState) {
            // Like the other public Begin methods, this one throws, and its matching End method
            // returns without doing anything.
            throw new System.NotSupportedException();
        }

        /// <remarks/>
        public void EndSentinelLogChanged(System.IAsyncResult result) {
        }
        #endregion
    }
}
