/*
 * Implements the IRemoteManagerCallback contract and turns each incoming callback into a .NET
 * event of the same or similar name, so view models can subscribe instead of implementing the
 * contract themselves. Each synchronous callback checks whether anyone has subscribed and, if so,
 * forwards its arguments unchanged, with one exception: the log callback drops the sentinel id.
 * The owning MainViewModel is kept in Owner but is not consulted by any callback here.
 */
using WcfLauncher.RemoteManager;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Manager.ViewModel
{
    public class RemoteManagerClientCallback : IRemoteManagerCallback
    {
        public event ServiceStoppedEventHandler ServiceStopped;
        public event SentinelEnableEventHandler SentinelEnable;
        public event JobListEventHandler NewJobList;
        public event SentinelStateEventHandler SentinelState;
        public event SentinelRefreshEventHandler SentinelRefresh;
        public event SentinelListChangedEventHandler SentinelListChanged;
        /// <summary>
        /// Handlers of this event receive only the log text; the sentinel id from the callback is
        /// not passed on.
        /// </summary>
        public event SentinelLogChangedEventHandler OnSentinelLogChanged;
        public event NotificationEventHandler OnNotification;

        /// <summary>
        /// Assigned once in the constructor and read-only from outside afterwards.
        /// </summary>
        public MainViewModel Owner { get; private set; }

        public RemoteManagerClientCallback(MainViewModel owner)
        {
            Owner = owner;
        }

        #region Callback

        void IRemoteManagerCallback.ServiceStopped()
        {
            // With no subscribers the callback is silently ignored; the null check avoids a
            // NullReferenceException when nothing has subscribed yet.
            if (ServiceStopped != null)
                ServiceStopped();
        }

        public System.IAsyncResult BeginServiceStopped(System.AsyncCallback callback, object asyncState)
        {
            throw new NotImplementedException();
        }

        public void EndServiceStopped(System.IAsyncResult result)
        {
            throw new NotImplementedException();
        }

        void IRemoteManagerCallback.SentinelEnable(string id, bool bEnable)
        {
            if (SentinelEnable != null)
                SentinelEnable(id, bEnable);
        }

        public System.IAsyncResult BeginSentinelEnable(string id, bool enable, System.AsyncCallback callback, object asyncState)
        {
            throw new NotImplementedException();
        }

        public void EndSentinelEnable(System.IAsyncResult result)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Implemented as a public method rather than explicitly, so it can also be called directly
        /// on the class; it raises NewJobList with the same id and list.
        /// </summary>
        public void JobList(string id, string list)
        {
            if (NewJobList != null)
                NewJobList(id, list);
        }

        public System.IAsyncResult BeginJobList(string id, string list, System.AsyncCallback callback, object asyncState)
        {
            throw new NotImplementedException();
        }

        public void EndJobList(System.IAsyncResult result)
        {
            throw new NotImplementedException();
        }

        void IRemoteManagerCallback.SentinelState(string id, DateTime time, int state, int processed, int fail)
        {
            // The state code arrives as a raw int and is forwarded unconverted; this. makes it
            // clear that the event is meant, since SentinelState also names an enum type used in
            // this namespace.
            if (this.SentinelState != null)
                this.SentinelState(id, time, state, processed, fail);
        }

        public System.IAsyncResult BeginSentinelState(string id, System.DateTime time, int state, int processed, int errors, System.AsyncCallback callback, object asyncState)
        {
            throw new NotImplementedException();
        }

        public void EndSentinelState(System.IAsyncResult result)
        {
            throw new NotImplementedException();
        }

        void IRemoteManagerCallback.SentinelRefresh(string id)
        {
            // Only the id is forwarded, so handlers must look up whatever they need to refresh.
            if (SentinelRefresh != null)
                SentinelRefresh(id);
        }

        public System.IAsyncResult BeginSentinelRefresh(string id, System.AsyncCallback callback, object asyncState)
        {
            throw new NotImplementedException();
        }

        public void EndSentinelRefresh(System.IAsyncResult result)
        {
            throw new NotImplementedException();
        }

        void IRemoteManagerCallback.SentinelListChanged()
        {
            // Carries no arguments, so subscribers learn only that the list changed, not how.
            if (SentinelListChanged != null)
                SentinelListChanged();
        }

        public System.IAsyncResult BeginSentinelListChanged(System.AsyncCallback callback, object asyncState)
        {
            throw new NotImplementedException();
        }

        public void EndSentinelListChanged(System.IAsyncResult result)
        {
            throw new NotImplementedException();
        }

        public void SentinelLogChanged(string id, string logs)
        {
            // The id parameter is not used here; only logs reaches the handlers.
            if (OnSentinelLogChanged != null)
                OnSentinelLogChanged(logs);
        }

        public System.IAsyncResult BeginSentinelLogChanged(string id, string logs, System.AsyncCallback callback, object asyncState)
        {
            throw new NotImplementedException();
        }

        public void EndSentinelLogChanged(System.IAsyncResult result)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The arguments array is handed on as the params array of NotificationEventHandler.
        /// </summary>
        void IRemoteManagerCallback.Notify(string titleID, string messageID, NotificationType notificationType, object[] messageArgs)
        {
            // Handlers run synchronously, in subscription order, before this callback returns to
            // its caller.
            if (OnNotification != null)
                OnNotification(titleID, messageID, notificationType, messageArgs);
        }

        IAsyncResult IRemoteManagerCallback.BeginNotify(string titleID, string messageID, NotificationType notificationType, object[] messageArgs, AsyncCallback callback, object asyncState)
        {
            throw new NotImplementedException();
        }

        void IRemoteManagerCallback.EndNotify(IAsyncResult result)
        {
            throw new NotImplementedException();
        }

        #endregion

    }
}
