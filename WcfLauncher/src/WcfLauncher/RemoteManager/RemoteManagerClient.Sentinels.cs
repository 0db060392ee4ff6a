/*
 * Client-side calls for a duplex WCF service covering log-listener registration, sentinel and
 * group listing, enabling, info lookup, job refresh and deletion, and sentinel deletion,
 * duplication, creation and editing. Each operation comes in up to three forms: a blocking call
 * that forwards straight to the channel, a Begin/End pair that forwards to the channel's
 * asynchronous pattern, and an event-based XxxAsync method. The event-based form hands three
 * cached delegates to ClientBase.InvokeAsync: OnBeginXxx unpacks an object[] of arguments by
 * position and calls BeginXxx, OnEndXxx calls EndXxx and packs any result into an object[], and
 * OnXxxCompleted turns the completion state into event arguments and raises the matching completed
 * event. The order of the argument array built in XxxAsync must match the positional casts in
 * OnBeginXxx.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Threading;

namespace WcfLauncher.RemoteManager
{
    /// <summary>
    /// Sentinel Service client class
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<WcfLauncher.RemoteManager.IRemoteManager>, WcfLauncher.RemoteManager.IRemoteManager
    {
        #region method: RegisterLogListener
        /// <summary>
        /// Registers log listener
        /// </summary>
        /// <param name="id">Listener unique identifier</param>
        /// <param name="name">Listener name</param>
        /// <param name="userState">The user state</param>
        public void RegisterLogListenerAsync(uint id, string name, object userState)
        {
            // The three delegates are created only on the first call and kept in fields, so later
            // calls reuse the same instances. They are the begin, end and completion steps that
            // InvokeAsync chains together for this operation.
            if ((this.onRegisterLogListenerBeginOperationDelegate == null))
            {
                this.onRegisterLogListenerBeginOperationDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginRegisterLogListener);
            }

            if ((this.onRegisterLogListenerEndOperationDelegate == null))
            {
                this.onRegisterLogListenerEndOperationDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndRegisterLogListener);
            }

            if ((this.onRegisterLogListenerCompletedDelegate == null))
            {
                this.onRegisterLogListenerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterLogListenerCompleted);
            }

            // id and name are boxed into the array in this order, so the begin step must read id
            // from position 0 and name from position 1. An unboxing cast of id to any type other
            // than uint would throw. userState travels untouched to the completion step so a
            // caller can tell overlapping calls apart.
            this.InvokeAsync(this.onRegisterLogListenerBeginOperationDelegate, new object[] {
                        id,
                        name}, this.onRegisterLogListenerEndOperationDelegate, this.onRegisterLogListenerCompletedDelegate, userState);
        }
        #endregion method: RegisterLogListener
        #region method: GetSentinelList
        /// <summary>
        /// Retrieves valid sentinels list
        /// </summary>
        public WcfLauncher.RemoteManager.SentinelItem[] GetSentinelList()
        {
            // Blocking call: it waits on the channel for the service reply and returns the
            // sentinel array as the service sent it. A communication failure or a service fault
            // surfaces as an exception thrown by the channel.
            return base.Channel.GetSentinelList();
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSentinelList(System.AsyncCallback callback, object asyncState)
        {
            // Starts the call through the channel's asynchronous pattern and returns at once. The
            // callback runs when the reply arrives, and asyncState is available from the returned
            // IAsyncResult.
            return base.Channel.BeginGetSentinelList(callback, asyncState);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public WcfLauncher.RemoteManager.SentinelItem[] EndGetSentinelList(System.IAsyncResult result)
        {
            // Must be given the IAsyncResult returned by BeginGetSentinelList. It collects the
            // reply and rethrows any error the call produced.
            return base.Channel.EndGetSentinelList(result);
        }

        private System.IAsyncResult OnBeginGetSentinelList(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // The operation takes no arguments, so inValues is ignored; GetSentinelListAsync
            // passes null for it.
            return this.BeginGetSentinelList(callback, asyncState);
        }

        private object[] OnEndGetSentinelList(System.IAsyncResult result)
        {
            // The list is wrapped in a one-element array because InvokeAsync carries results as
            // object[]. This array reaches GetSentinelListCompletedEventArgs unchanged as Results,
            // so the list sits at index 0.
            WcfLauncher.RemoteManager.SentinelItem[] retVal = this.EndGetSentinelList(result);
            return new object[] {
                        retVal};
        }

        private void OnGetSentinelListCompleted(object state)
        {
            // With no subscriber the reply, or any error it carries, is dropped without notice.
            if ((this.getSentinelListCompleted != null))
            {
                // InvokeAsync hands over its completion data as an untyped state object. It is an
                // InvokeAsyncCompletedEventArgs here because this method is passed to InvokeAsync
                // only as the completion callback for this operation.
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Error, Cancelled and UserState are copied across so a handler can check for
                // failure before reading the result, and can match the reply to the call that
                // passed the same userState.
                this.getSentinelListCompleted(this, new GetSentinelListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetSentinelListAsync()
        {
            // Convenience overload that passes a null userState, so handlers cannot tell this call
            // apart from others by its state.
            this.GetSentinelListAsync(null);
        }

        public void GetSentinelListAsync(object userState)
        {
            // Same lazy caching of the begin, end and completion delegates as in
            // RegisterLogListenerAsync, here bound to the sentinel list methods.
            if ((this.onBeginGetSentinelListDelegate == null))
            {
                this.onBeginGetSentinelListDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetSentinelList);
            }

            if ((this.onEndGetSentinelListDelegate == null))
            {
                this.onEndGetSentinelListDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetSentinelList);
            }

            if ((this.onGetSentinelListCompletedDelegate == null))
            {
                this.onGetSentinelListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSentinelListCompleted);
            }

            // null is passed as the argument array because the operation has no parameters.
            // InvokeAsync returns right away and the list arrives later through the completed
            // event.
            this.InvokeAsync(this.onBeginGetSentinelListDelegate, null, this.onEndGetSentinelListDelegate, this.onGetSentinelListCompletedDelegate, userState);
        }
        #endregion method: GetSentinelList
        #region method: GetGroupList
        /// <summary>
        /// Retrieves current sentinels groups
        /// </summary>
        public string[] GetGroupList()
        {
            // Blocking call that returns the group names exactly as the service sends them; errors
            // surface as exceptions from the channel.
            return base.Channel.GetGroupList();
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetGroupList(System.AsyncCallback callback, object asyncState)
        {
            // Starts the group list request without waiting; the callback fires when the reply is
            // in.
            return base.Channel.BeginGetGroupList(callback, asyncState);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetGroupList(System.IAsyncResult result)
        {
            // Takes the IAsyncResult from BeginGetGroupList and returns the names or rethrows the
            // call's error.
            return base.Channel.EndGetGroupList(result);
        }

        private System.IAsyncResult OnBeginGetGroupList(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // No parameters, so inValues is not read.
            return this.BeginGetGroupList(callback, asyncState);
        }

        private object[] OnEndGetGroupList(System.IAsyncResult result)
        {
            // The names are wrapped at index 0 of a one-element array, which
            // GetGroupListCompletedEventArgs receives as Results.
            string[] retVal = this.EndGetGroupList(result);
            return new object[] {
                        retVal};
        }

        private void OnGetGroupListCompleted(object state)
        {
            // The reply is discarded when nothing is subscribed to the completed event.
            if ((this.getGroupListCompleted != null))
            {
                // The state is the completion data InvokeAsync produced for this operation's call.
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.getGroupListCompleted(this, new GetGroupListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetGroupListAsync()
        {
            // Overload with a null userState.
            this.GetGroupListAsync(null);
        }

        public void GetGroupListAsync(object userState)
        {
            if ((this.onBeginGetGroupListDelegate == null))
            {
                this.onBeginGetGroupListDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetGroupList);
            }

            if ((this.onEndGetGroupListDelegate == null))
            {
                this.onEndGetGroupListDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetGroupList);
            }

            if ((this.onGetGroupListCompletedDelegate == null))
            {
                this.onGetGroupListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetGroupListCompleted);
            }

            // The request carries no arguments, hence the null array; the names arrive through the
            // completed event.
            this.InvokeAsync(this.onBeginGetGroupListDelegate, null, this.onEndGetGroupListDelegate, this.onGetGroupListCompletedDelegate, userState);
        }
        #endregion method: GetGroupList
        #region method: EnableSentinel
        /// <summary>
        /// Enables/disables sentinel/group
        /// </summary>
        /// <param name="id">Sentinel or group identifier</param>
        /// <param name="bEnable">TRUE to enable sentinel/group or FALSE to disable</param>
        public void EnableSentinel(string id, bool bEnable)
        {
            // No value comes back, so success is shown only by the absence of an exception.
            base.Channel.EnableSentinel(id, bEnable);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEnableSentinel(string id, bool bEnable, System.AsyncCallback callback, object asyncState)
        {
            // Starts the enable or disable request without waiting for the service.
            return base.Channel.BeginEnableSentinel(id, bEnable, callback, asyncState);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndEnableSentinel(System.IAsyncResult result)
        {
            // Completes the call; it returns nothing but rethrows any error the call produced.
            base.Channel.EndEnableSentinel(result);
        }

        private System.IAsyncResult OnBeginEnableSentinel(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Positions 0 and 1 match the order in which EnableSentinelAsync packs id and bEnable.
            // The bool cast unboxes, so the element must be a boxed bool or the cast throws.
            string id = ((string)(inValues[0]));
            bool bEnable = ((bool)(inValues[1]));
            return this.BeginEnableSentinel(id, bEnable, callback, asyncState);
        }

        private object[] OnEndEnableSentinel(System.IAsyncResult result)
        {
            // The operation has no result, so the end step only completes the call, rethrowing any
            // error, and hands null back as the result array.
            this.EndEnableSentinel(result);
            return null;
        }

        private void OnEnableSentinelCompleted(object state)
        {
            if ((this.enableSentinelCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Plain AsyncCompletedEventArgs is enough because there is no result; the Results
                // of the completion state are not read.
                this.enableSentinelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void EnableSentinelAsync(string id, bool bEnable)
        {
            // Overload with a null userState.
            this.EnableSentinelAsync(id, bEnable, null);
        }

        public void EnableSentinelAsync(string id, bool bEnable, object userState)
        {
            if ((this.onEnableSentinelBeginOperationDelegate == null))
            {
                this.onEnableSentinelBeginOperationDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginEnableSentinel);
            }

            if ((this.onEnableSentinelEndOperationDelegate == null))
            {
                this.onEnableSentinelEndOperationDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndEnableSentinel);
            }

            if ((this.onEnableSentinelCompletedDelegate == null))
            {
                this.onEnableSentinelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEnableSentinelCompleted);
            }

            // id goes to position 0 and bEnable to position 1, the order OnBeginEnableSentinel
            // reads them in.
            this.InvokeAsync(this.onEnableSentinelBeginOperationDelegate, new object[] {
                        id,
                        bEnable}, this.onEnableSentinelEndOperationDelegate, this.onEnableSentinelCompletedDelegate, userState);
        }
        #endregion method: EnableSentinel
        #region method: GetSentinelInfo
        /// <summary>
        /// Retrieves sentinel or group info
        /// </summary>
        /// <param name="id">Sentinel/group identifier</param>
        /// <param name="language">Request language indication: 0 - EN, 1 - system default</param>
        public WcfLauncher.RemoteManager.SentinelInfo GetSentinelInfo(string id, int language)
        {
            // id and language go to the service as given; the client does not check language
            // against the two documented values.
            return base.Channel.GetSentinelInfo(id, language);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSentinelInfo(string id, int language, System.AsyncCallback callback, object asyncState)
        {
            // Starts the info request; id and language are sent with it.
            return base.Channel.BeginGetSentinelInfo(id, language, callback, asyncState);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public WcfLauncher.RemoteManager.SentinelInfo EndGetSentinelInfo(System.IAsyncResult result)
        {
            // Returns the SentinelInfo for the matching BeginGetSentinelInfo call or rethrows its
            // error.
            return base.Channel.EndGetSentinelInfo(result);
        }

        private System.IAsyncResult OnBeginGetSentinelInfo(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Unboxing to int needs the boxed value to be an int, which GetSentinelInfoAsync
            // ensures by boxing its own int parameter.
            string id = ((string)(inValues[0]));
            int language = ((int)(inValues[1]));
            return this.BeginGetSentinelInfo(id, language, callback, asyncState);
        }

        private object[] OnEndGetSentinelInfo(System.IAsyncResult result)
        {
            // The info object is wrapped at index 0, where GetSentinelInfoCompletedEventArgs
            // expects it in Results.
            WcfLauncher.RemoteManager.SentinelInfo retVal = this.EndGetSentinelInfo(result);
            return new object[] {
                        retVal};
        }

        private void OnGetSentinelInfoCompleted(object state)
        {
            // Without a subscriber the info is discarded.
            if ((this.getSentinelInfoCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.getSentinelInfoCompleted(this, new GetSentinelInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetSentinelInfoAsync(string id, int language)
        {
            // Overload with a null userState.
            this.GetSentinelInfoAsync(id, language, null);
        }

        public void GetSentinelInfoAsync(string id, int language, object userState)
        {
            if ((this.onBeginGetSentinelInfoDelegate == null))
            {
                this.onBeginGetSentinelInfoDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetSentinelInfo);
            }

            if ((this.onEndGetSentinelInfoDelegate == null))
            {
                this.onEndGetSentinelInfoDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetSentinelInfo);
            }

            if ((this.onGetSentinelInfoCompletedDelegate == null))
            {
                this.onGetSentinelInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSentinelInfoCompleted);
            }

            // id at position 0 and language at position 1, matching the casts in
            // OnBeginGetSentinelInfo.
            this.InvokeAsync(this.onBeginGetSentinelInfoDelegate, new object[] {
                        id,
                        language}, this.onEndGetSentinelInfoDelegate, this.onGetSentinelInfoCompletedDelegate, userState);
        }
        #endregion method: GetSentinelInfo
        #region method: RefreshJobs
        /// <summary>
        /// Refreshes sentinel's jobs list immediately
        /// </summary>
        /// <param name="id">Sentinel identifier</param>
        public void RefreshJobs(string id)
        {
            // Only asks the service to refresh; no job list comes back from this call.
            base.Channel.RefreshJobs(id);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRefreshJobs(string id, System.AsyncCallback callback, object asyncState)
        {
            // Starts the refresh request without blocking.
            return base.Channel.BeginRefreshJobs(id, callback, asyncState);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndRefreshJobs(System.IAsyncResult result)
        {
            // Completes the refresh call and rethrows any error it produced.
            base.Channel.EndRefreshJobs(result);
        }

        private System.IAsyncResult OnBeginRefreshJobs(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Only position 0 is read, matching the one-element array RefreshJobsAsync builds.
            string id = ((string)(inValues[0]));
            return this.BeginRefreshJobs(id, callback, asyncState);
        }

        private object[] OnEndRefreshJobs(System.IAsyncResult result)
        {
            this.EndRefreshJobs(result);
            // No result to pass on, so null is returned as the result array.
            return null;
        }

        private void OnRefreshJobsCompleted(object state)
        {
            if ((this.refreshJobsCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Only error, cancellation and user state are reported, since the operation
                // returns nothing.
                this.refreshJobsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RefreshJobsAsync(string id)
        {
            // Overload with a null userState.
            this.RefreshJobsAsync(id, null);
        }

        public void RefreshJobsAsync(string id, object userState)
        {
            if ((this.onRefreshJobsBeginOperationDelegate == null))
            {
                this.onRefreshJobsBeginOperationDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginRefreshJobs);
            }

            if ((this.onRefreshJobsEndOperationDelegate == null))
            {
                this.onRefreshJobsEndOperationDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndRefreshJobs);
            }

            if ((this.onRefreshJobsCompletedDelegate == null))
            {
                this.onRefreshJobsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRefreshJobsCompleted);
            }

            // A one-element array holding only id.
            this.InvokeAsync(this.onRefreshJobsBeginOperationDelegate, new object[] {
                        id}, this.onRefreshJobsEndOperationDelegate, this.onRefreshJobsCompletedDelegate, userState);
        }
        #endregion method: RefreshJobs
        #region method: DeleteJob
        /// <summary>
        /// Deletes specified job
        /// </summary>
        /// <param name="id">Sentinel identifier</param>
        /// <param name="path">Job path</param>
        public void DeleteJob(string id, string path)
        {
            // id selects the sentinel and path the job; both go to the service unchanged.
            base.Channel.DeleteJob(id, path);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteJob(string id, string path, System.AsyncCallback callback, object asyncState)
        {
            // Starts the delete request for the given sentinel and job path.
            return base.Channel.BeginDeleteJob(id, path, callback, asyncState);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDeleteJob(System.IAsyncResult result)
        {
            // Completes the delete call; a failure on the service side is rethrown here.
            base.Channel.EndDeleteJob(result);
        }

        private System.IAsyncResult OnBeginDeleteJob(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // id is read from position 0 and path from position 1, the order DeleteJobAsync packs
            // them in.
            string id = ((string)(inValues[0]));
            string path = ((string)(inValues[1]));
            return this.BeginDeleteJob(id, path, callback, asyncState);
        }

        private object[] OnEndDeleteJob(System.IAsyncResult result)
        {
            this.EndDeleteJob(result);
            // Nothing is returned by the operation, so the result array is null.
            return null;
        }

        private void OnDeleteJobCompleted(object state)
        {
            if ((this.deleteJobCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Reports completion without a result payload.
                this.deleteJobCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DeleteJobAsync(string id, string path)
        {
            // Overload with a null userState.
            this.DeleteJobAsync(id, path, null);
        }

        public void DeleteJobAsync(string id, string path, object userState)
        {
            if ((this.onDeleteJobBeginOperationDelegate == null))
            {
                this.onDeleteJobBeginOperationDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginDeleteJob);
            }

            if ((this.onDeleteJobEndOperationDelegate == null))
            {
                this.onDeleteJobEndOperationDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndDeleteJob);
            }

            if ((this.onDeleteJobCompletedDelegate == null))
            {
                this.onDeleteJobCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteJobCompleted);
            }

            // id first, then path, matching the casts in OnBeginDeleteJob.
            this.InvokeAsync(this.onDeleteJobBeginOperationDelegate, new object[] {
                        id,
                        path}, this.onDeleteJobEndOperationDelegate, this.onDeleteJobCompletedDelegate, userState);
        }
        #endregion method: DeleteJob
        #region method: DeleteSentinel
        /// <summary>
        /// Deletes sentinel
        /// </summary>
        /// <param name="id">Sentinel identifier</param>
        public void DeleteSentinel(string id)
        {
            // Returns once the service has handled the request; failures arrive as exceptions.
            base.Channel.DeleteSentinel(id);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteSentinel(string id, System.AsyncCallback callback, object asyncState)
        {
            // Starts the sentinel delete request without waiting.
            return base.Channel.BeginDeleteSentinel(id, callback, asyncState);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDeleteSentinel(System.IAsyncResult result)
        {
            // Completes the delete call and rethrows any error it produced.
            base.Channel.EndDeleteSentinel(result);
        }

        private System.IAsyncResult OnBeginDeleteSentinel(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Reads the single argument at position 0.
            string id = ((string)(inValues[0]));
            return this.BeginDeleteSentinel(id, callback, asyncState);
        }

        private object[] OnEndDeleteSentinel(System.IAsyncResult result)
        {
            this.EndDeleteSentinel(result);
            // No result, so null is returned as the result array.
            return null;
        }

        private void OnDeleteSentinelCompleted(object state)
        {
            if ((this.deleteSentinelCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Completion carries only error, cancellation and user state.
                this.deleteSentinelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DeleteSentinelAsync(string id)
        {
            // Overload with a null userState.
            this.DeleteSentinelAsync(id, null);
        }

        public void DeleteSentinelAsync(string id, object userState)
        {
            if ((this.onDeleteSentinelBeginOperationDelegate == null))
            {
                this.onDeleteSentinelBeginOperationDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginDeleteSentinel);
            }

            if ((this.onDeleteSentinelEndOperationDelegate == null))
            {
                this.onDeleteSentinelEndOperationDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndDeleteSentinel);
            }

            if ((this.onDeleteSentinelCompletedDelegate == null))
            {
                this.onDeleteSentinelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteSentinelCompleted);
            }

            // A one-element array holding only the source sentinel id.
            this.InvokeAsync(this.onDeleteSentinelBeginOperationDelegate, new object[] {
                        id}, this.onDeleteSentinelEndOperationDelegate, this.onDeleteSentinelCompletedDelegate, userState);
        }
        #endregion method: DeleteSentinel
        #region method: DuplicateSentinel
        /// <summary>
        /// Makes a sentinel duplicate
        /// </summary>
        /// <param name="id">Source sentinel identifier</param>
        public string DuplicateSentinel(string id)
        {
            // Returns the string the service sends back for the duplicate.
            return base.Channel.DuplicateSentinel(id);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDuplicateSentinel(string id, System.AsyncCallback callback, object asyncState)
        {
            // Starts the duplicate request for the source sentinel.
            return base.Channel.BeginDuplicateSentinel(id, callback, asyncState);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndDuplicateSentinel(System.IAsyncResult result)
        {
            // Returns the service's string for the matching BeginDuplicateSentinel call or
            // rethrows its error.
            return base.Channel.EndDuplicateSentinel(result);
        }

        private System.IAsyncResult OnBeginDuplicateSentinel(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Reads the single source id from position 0.
            string id = ((string)(inValues[0]));
            return this.BeginDuplicateSentinel(id, callback, asyncState);
        }

        private object[] OnEndDuplicateSentinel(System.IAsyncResult result)
        {
            // The returned string is wrapped at index 0 so DuplicateSentinelCompletedEventArgs can
            // read it from Results.
            string retVal = this.EndDuplicateSentinel(result);
            return new object[] {
                        retVal};
        }

        private void OnDuplicateSentinelCompleted(object state)
        {
            // The completed event is raised only when a handler is attached.
            if ((this.DuplicateSentinelCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Error, Cancelled and UserState go with the result so a handler can check for
                // failure first.
                this.DuplicateSentinelCompleted(this, new DuplicateSentinelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DuplicateSentinelAsync(string id)
        {
            // Overload with a null userState.
            this.DuplicateSentinelAsync(id, null);
        }

        public void DuplicateSentinelAsync(string id, object userState)
        {
            if ((this.onBeginDuplicateSentinelDelegate == null))
            {
                this.onBeginDuplicateSentinelDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginDuplicateSentinel);
            }

            if ((this.onEndDuplicateSentinelDelegate == null))
            {
                this.onEndDuplicateSentinelDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndDuplicateSentinel);
            }

            if ((this.onDuplicateSentinelCompletedDelegate == null))
            {
                this.onDuplicateSentinelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDuplicateSentinelCompleted);
            }

            // The source id is the only argument.
            this.InvokeAsync(this.onBeginDuplicateSentinelDelegate, new object[] {
                        id}, this.onEndDuplicateSentinelDelegate, this.onDuplicateSentinelCompletedDelegate, userState);
        }
        #endregion method: DuplicateSentinel
        #region method: NewSentinel
        /// <summary>
        /// Creates a new sentinel
        /// </summary>
        /// <param name="group">Sentinel group: existing group name or empty for None</param>
        /// <param name="name">Sentinel name</param>
        /// <param name="input">Input path</param>
        /// <param name="process">Process path</param>
        /// <param name="output">Output path or pattern</param>
        /// <param name="report">Report path</param>
        /// <param name="map">Map path or empty for Auto</param>
        /// <param name="comment">Comment</param>
        /// <param name="stopIndex">Stop index</param>
        /// <param name="stopOnError">TRUE to stop sentinel when specified error count is reached or FALSE otherwise</param>
        /// <param name="priorityLevel">Priority level: -1 for below normal, 0 for normal or 1 for above normal</param>
        /// <param name="jobErrorsPath">Job errors path or empty</param>
        public string NewSentinel(string group, string name, string input, string process, string output, string report, string map, string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath)
        {
            // All twelve values pass to the service unchanged; priorityLevel and stopIndex are not
            // range-checked on this side, and the returned string is whatever the service reports.
            return base.Channel.NewSentinel(group, name, input, process, output, report, map, comment, stopIndex, stopOnError, priorityLevel, jobErrorsPath);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginNewSentinel(string group, string name, string input, string process, string output, string report, string map, string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath, System.AsyncCallback callback, object asyncState)
        {
            // Starts the create request with the same twelve settings.
            return base.Channel.BeginNewSentinel(group, name, input, process, output, report, map, comment, stopIndex, stopOnError, priorityLevel, jobErrorsPath, callback, asyncState);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndNewSentinel(System.IAsyncResult result)
        {
            // Returns the service's string for the matching BeginNewSentinel call or rethrows its
            // error.
            return base.Channel.EndNewSentinel(result);
        }

        private System.IAsyncResult OnBeginNewSentinel(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Positions 0 to 11 follow the parameter order of NewSentinelAsync exactly. Reordering
            // either side would feed values into the wrong parameters or fail on an unboxing cast;
            // for example, swapping stopIndex at 8 and stopOnError at 9 would throw an
            // InvalidCastException on the int cast.
            string group = ((string)(inValues[0]));
            string name = ((string)(inValues[1]));
            string input = ((string)(inValues[2]));
            string process = ((string)(inValues[3]));
            string output = ((string)(inValues[4]));
            string report = ((string)(inValues[5]));
            string map = ((string)(inValues[6]));
            string comment = ((string)(inValues[7]));
            // Position 8 must hold a boxed int, as NewSentinelAsync places stopIndex there.
            int stopIndex = ((int)(inValues[8]));
            // Position 9 must hold a boxed bool.
            bool stopOnError = ((bool)(inValues[9]));
            // Position 10 must hold a boxed int, as NewSentinelAsync places priorityLevel there.
            int priorityLevel = ((int)(inValues[10]));
            string jobErrorsPath = ((string)(inValues[11]));
            // The unpacked values are passed on in declaration order, with InvokeAsync's callback
            // and state added at the end.
            return this.BeginNewSentinel(group, name, input, process, output, report, map, comment, stopIndex, stopOnError, priorityLevel, jobErrorsPath, callback, asyncState);
        }

        private object[] OnEndNewSentinel(System.IAsyncResult result)
        {
            // The returned string sits at index 0 of Results for NewSentinelCompletedEventArgs.
            string retVal = this.EndNewSentinel(result);
            return new object[] {
                        retVal};
        }

        private void OnNewSentinelCompleted(object state)
        {
            if ((this.NewSentinelCompleted != null))
            {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // The handler receives the result together with error, cancellation and user
                // state.
                this.NewSentinelCompleted(this, new NewSentinelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void NewSentinelAsync(string group, string name, string input, string process, string output, string report, string map, string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath)
        {
            // Overload with a null userState; every setting is passed on unchanged.
            this.NewSentinelAsync(group, name, input, process, output, report, map, comment, stopIndex, stopOnError, priorityLevel, jobErrorsPath, null);
        }

        public void NewSentinelAsync(string group, string name, string input, string process, string output, string report, string map, string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath, object userState)
        {
            if ((this.onBeginNewSentinelDelegate == null))
            {
                this.onBeginNewSentinelDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginNewSentinel);
            }

            if ((this.onEndNewSentinelDelegate == null))
            {
                this.onEndNewSentinelDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndNewSentinel);
            }

            if ((this.onNewSentinelCompletedDelegate == null))
            {
                this.onNewSentinelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnNewSentinelCompleted);
            }

            // Twelve arguments boxed in declaration order: stopIndex and priorityLevel as int,
            // stopOnError as bool, and the rest as strings, which is what OnBeginNewSentinel
            // unboxes at each position.
            this.InvokeAsync(this.onBeginNewSentinelDelegate, new object[] {
                        group,
                        name,
                        input,
                        process,
                        output,
                        report,
                        map,
                        comment,
                        stopIndex,
                        stopOnError,
                        priorityLevel,
                        jobErrorsPath}, this.onEndNewSentinelDelegate, this.onNewSentinelCompletedDelegate, userState);
        }
        #endregion method: NewSentinel
        #region method: Edit
        /// <summary>
        /// Modifies existing sentinel
        /// </summary>
        /// <param name="oldgroup">Original sentinel group: same as group if original group wasn't None or is None for original None group</param>
        /// <param name="oldname">Original sentinel name</param>
        /// <param name="group">Sentinel group: existing group name or empty for None</param>
        /// <param name="name">Sentinel name</param>
        /// <param name="input">Input path</param>
        /// <param name="process">Process path</param>
        /// <param name="output">Output path or pattern</param>
        /// <param name="report">Report path</param>
        /// <param name="map">Map path or empty for Auto</param>
        /// <param name="comment">Comment</param>
        /// <param name="stopIndex">Stop index</param>
        /// <param name="stopOnError">TRUE to stop sentinel when specified error count is reached or FALSE otherwise</param>
        /// <param name="priorityLevel">Priority level: -1 for below normal, 0 for normal or 1 for above normal</param>
        /// <param name="jobErrorsPath">Job errors path or empty</param>
        public string EditSentinel(string oldgroup, string oldname, string group, string name, string input, string process, string output, string report, string map, string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath)
        {
            // Sends the original group and name along with every new setting in one blocking call,
            // so the service can find the sentinel by its old identity while applying a new group
            // or name. The returned string is whatever the service reports, and failures surface
            // as exceptions from the channel.
            return base.Channel.EditSentinel(oldgroup, oldname, group, name, input, process, output, report, map, comment, stopIndex, stopOnError, priorityLevel, jobErrorsPath);
        }
        #endregion
    }

}
