/*
 * Exposes the printer, port, tray, certificate and test-email operations of the IRemoteManager
 * service in three forms: a blocking call, a Begin/End pair, and an event-based XAsync call. The
 * blocking and Begin/End members pass their arguments straight to base.Channel. The XAsync path
 * packs its arguments into an object array and hands it, with three cached delegates, to
 * ClientBase.InvokeAsync. InvokeAsync runs the OnBegin method, runs OnEnd once the reply arrives,
 * and then posts OnXCompleted, which raises the XCompleted event. Where an operation takes
 * arguments, the order packed in XAsync and the indexes read in OnBegin must match. Warning 1591,
 * for missing XML comments on public members, is off for the file and restored at its end.
 */
#pragma warning disable 1591

namespace Manager.RemoteManager {
    
    
    public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<IRemoteManager>, IRemoteManager {
        /// <summary>
        /// InvokeAsync posts this as the GetLasCategories completion callback. state carries the
        /// result array from the end delegate, any error, the cancel flag and the caller's
        /// userState.
        /// </summary>
        private void OnGetLasCategoriesCompleted(object state) {
            // With no subscriber the completion is dropped, including any error, and nothing is
            // thrown back to whoever called GetLasCategoriesAsync.
            if ((this.GetLasCategoriesCompleted != null)) {
                // The cast holds because InvokeAsync passes InvokeAsyncCompletedEventArgs as the
                // state of the callback it posts.
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Passes the raw Results array, Error, Cancelled and UserState, in that order, to
                // the typed event args, and raises the event with this client as sender.
                this.GetLasCategoriesCompleted(this, new GetLasCategoriesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetLasCategoriesAsync(string user, string password) {
            // Uses a null userState, so handlers cannot tell overlapping GetLasCategories calls
            // apart by UserState.
            this.GetLasCategoriesAsync(user, password, null);
        }
        
        /// <remarks/>
        public void GetLasCategoriesAsync(string user, string password, object userState) {
            // Each of the three delegates is built on first use and kept in a field, so later
            // calls reuse it instead of allocating a new one.
            if ((this.onBeginGetLasCategoriesDelegate == null)) {
                // The begin delegate receives the object array packed below and starts the service
                // call with it.
                this.onBeginGetLasCategoriesDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetLasCategories);
            }
            if ((this.onEndGetLasCategoriesDelegate == null)) {
                // The end delegate turns the finished IAsyncResult into the array that InvokeAsync
                // places in Results.
                this.onEndGetLasCategoriesDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetLasCategories);
            }
            if ((this.onGetLasCategoriesCompletedDelegate == null)) {
                // A SendOrPostCallback lets InvokeAsync post the completion through the
                // synchronization context captured when the call starts, so a UI caller gets the
                // event on its own thread.
                this.onGetLasCategoriesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLasCategoriesCompleted);
            }
            // user goes in at index 0 and password at index 1, and the begin delegate must read
            // them back at those positions. userState is not sent; it only comes back in the event
            // args.
            this.InvokeAsync(this.onBeginGetLasCategoriesDelegate, new object[] {
                        user,
                        password}, this.onEndGetLasCategoriesDelegate, this.onGetLasCategoriesCompletedDelegate, userState);
        }
        
        /// <remarks/>
        public string MakeTestEmailReport(string sentinel, EmailReportSettings settings, string str1, string str2, string str3, string str4) {
            // Blocks until the service replies and returns its string unchanged. Faults and
            // channel errors surface here as exceptions.
            return base.Channel.MakeTestEmailReport(sentinel, settings, str1, str2, str3, str4);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMakeTestEmailReport(string sentinel, EmailReportSettings settings, string str1, string str2, string str3, string str4, System.AsyncCallback callback, object asyncState) {
            // Starts the call without blocking. callback fires when the call finishes, and
            // asyncState comes back on the IAsyncResult. Pair each call with
            // EndMakeTestEmailReport.
            return base.Channel.BeginMakeTestEmailReport(sentinel, settings, str1, str2, str3, str4, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndMakeTestEmailReport(System.IAsyncResult result) {
            // Takes the IAsyncResult from BeginMakeTestEmailReport, waits if the call is still
            // running, and rethrows any failure that occurred during it.
            return base.Channel.EndMakeTestEmailReport(result);
        }
        
        /// <summary>
        /// Converts the untyped argument array from InvokeAsync into the typed Begin call.
        /// </summary>
        private System.IAsyncResult OnBeginMakeTestEmailReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Positions follow MakeTestEmailReportAsync: sentinel at 0, settings at 1, and str1 to
            // str4 at 2 to 5.
            string sentinel = ((string)(inValues[0]));
            // A wrong index here fails at once, because casting a string to EmailReportSettings
            // throws InvalidCastException.
            EmailReportSettings settings = ((EmailReportSettings)(inValues[1]));
            string str1 = ((string)(inValues[2]));
            // The four str values share one type, so swapping two of their indexes would still run
            // but send each value to the wrong parameter.
            string str2 = ((string)(inValues[3]));
            string str3 = ((string)(inValues[4]));
            string str4 = ((string)(inValues[5]));
            // callback and asyncState come from InvokeAsync, which uses them to reach the end
            // delegate once the reply arrives.
            return this.BeginMakeTestEmailReport(sentinel, settings, str1, str2, str3, str4, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single string reply in a one-element array, which InvokeAsync stores as
        /// Results for the completed event.
        /// </summary>
        private object[] OnEndMakeTestEmailReport(System.IAsyncResult result) {
            // If the call failed, EndMakeTestEmailReport throws here, and InvokeAsync reports the
            // exception through Error rather than Results.
            string retVal = this.EndMakeTestEmailReport(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted by InvokeAsync when a MakeTestEmailReportAsync call ends, whether it succeeded,
        /// failed or was cancelled.
        /// </summary>
        private void OnMakeTestEmailReportCompleted(object state) {
            // The event is read once for the null test and again for the call, so a handler
            // removed on another thread in between could leave it null.
            if ((this.MakeTestEmailReportCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Results is the one-element array built by OnEndMakeTestEmailReport, and it is
                // null when Error is set.
                this.MakeTestEmailReportCompleted(this, new MakeTestEmailReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void MakeTestEmailReportAsync(string sentinel, EmailReportSettings settings, string str1, string str2, string str3, string str4) {
            // Passes through to the overload below with a null userState.
            this.MakeTestEmailReportAsync(sentinel, settings, str1, str2, str3, str4, null);
        }
        
        /// <remarks/>
        public void MakeTestEmailReportAsync(string sentinel, EmailReportSettings settings, string str1, string str2, string str3, string str4, object userState) {
            // Lazy creation keeps one begin delegate for the life of this client instance.
            if ((this.onBeginMakeTestEmailReportDelegate == null)) {
                this.onBeginMakeTestEmailReportDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginMakeTestEmailReport);
            }
            // The end delegate is created under the same first-use rule as the begin delegate.
            if ((this.onEndMakeTestEmailReportDelegate == null)) {
                this.onEndMakeTestEmailReportDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndMakeTestEmailReport);
            }
            // The completion delegate is the one InvokeAsync posts to the captured synchronization
            // context.
            if ((this.onMakeTestEmailReportCompletedDelegate == null)) {
                this.onMakeTestEmailReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMakeTestEmailReportCompleted);
            }
            // sentinel, settings, str1, str2, str3 and str4 become elements 0 to 5, matching the
            // reads in OnBeginMakeTestEmailReport one for one.
            this.InvokeAsync(this.onBeginMakeTestEmailReportDelegate, new object[] {
                        sentinel,
                        settings,
                        str1,
                        str2,
                        str3,
                        str4}, this.onEndMakeTestEmailReportDelegate, this.onMakeTestEmailReportCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends printers and printer to the service as they are and returns the string it replies
        /// with.
        /// </summary>
        public string RemoveCsPrinter(string printers, string printer) {
            return base.Channel.RemoveCsPrinter(printers, printer);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveCsPrinter(string printers, string printer, System.AsyncCallback callback, object asyncState) {
            // Begin half of RemoveCsPrinter. The returned IAsyncResult must later go to
            // EndRemoveCsPrinter.
            return base.Channel.BeginRemoveCsPrinter(printers, printer, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndRemoveCsPrinter(System.IAsyncResult result) {
            // Rethrows any error from the call and otherwise returns the service's string.
            return base.Channel.EndRemoveCsPrinter(result);
        }
        
        /// <summary>
        /// Reads printers from index 0 and printer from index 1, the order RemoveCsPrinterAsync
        /// packs them.
        /// </summary>
        private System.IAsyncResult OnBeginRemoveCsPrinter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Both arguments are strings, so reversing these indexes would not throw but would
            // send each value to the other parameter.
            string printers = ((string)(inValues[0]));
            string printer = ((string)(inValues[1]));
            return this.BeginRemoveCsPrinter(printers, printer, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the string reply as the only element of the Results array.
        /// </summary>
        private object[] OnEndRemoveCsPrinter(System.IAsyncResult result) {
            string retVal = this.EndRemoveCsPrinter(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises RemoveCsPrinterCompleted with the outcome InvokeAsync collected.
        /// </summary>
        private void OnRemoveCsPrinterCompleted(object state) {
            // Without a subscriber the reply, and any error, is discarded.
            if ((this.RemoveCsPrinterCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // UserState is the object given to RemoveCsPrinterAsync, returned unchanged so a
                // handler can match the reply to its request.
                this.RemoveCsPrinterCompleted(this, new RemoveCsPrinterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RemoveCsPrinterAsync(string printers, string printer) {
            // Starts RemoveCsPrinter with a null userState.
            this.RemoveCsPrinterAsync(printers, printer, null);
        }
        
        /// <remarks/>
        public void RemoveCsPrinterAsync(string printers, string printer, object userState) {
            // The RemoveCsPrinter delegates are built on first use and then reused.
            if ((this.onBeginRemoveCsPrinterDelegate == null)) {
                this.onBeginRemoveCsPrinterDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginRemoveCsPrinter);
            }
            if ((this.onEndRemoveCsPrinterDelegate == null)) {
                this.onEndRemoveCsPrinterDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndRemoveCsPrinter);
            }
            if ((this.onRemoveCsPrinterCompletedDelegate == null)) {
                this.onRemoveCsPrinterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveCsPrinterCompleted);
            }
            // printers goes at index 0 and printer at index 1, the order OnBeginRemoveCsPrinter
            // expects.
            this.InvokeAsync(this.onBeginRemoveCsPrinterDelegate, new object[] {
                        printers,
                        printer}, this.onEndRemoveCsPrinterDelegate, this.onRemoveCsPrinterCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends printers, model and port and returns the service's string reply.
        /// </summary>
        public string AddCsPrinter(string printers, string model, string port) {
            return base.Channel.AddCsPrinter(printers, model, port);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddCsPrinter(string printers, string model, string port, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of AddCsPrinter. Pair it with EndAddCsPrinter.
            return base.Channel.BeginAddCsPrinter(printers, model, port, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndAddCsPrinter(System.IAsyncResult result) {
            // Completes an AddCsPrinter begun above and returns its string or rethrows its
            // failure.
            return base.Channel.EndAddCsPrinter(result);
        }
        
        /// <summary>
        /// Unpacks the three AddCsPrinter arguments in the order AddCsPrinterAsync stored them.
        /// </summary>
        private System.IAsyncResult OnBeginAddCsPrinter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is printers, 1 is model and 2 is port. All three are strings, so a swapped
            // index would go undetected.
            string printers = ((string)(inValues[0]));
            string model = ((string)(inValues[1]));
            string port = ((string)(inValues[2]));
            return this.BeginAddCsPrinter(printers, model, port, callback, asyncState);
        }
        
        /// <summary>
        /// Places the string returned by AddCsPrinter in a one-element Results array.
        /// </summary>
        private object[] OnEndAddCsPrinter(System.IAsyncResult result) {
            string retVal = this.EndAddCsPrinter(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback for AddCsPrinterAsync, run through the context captured at the
        /// start.
        /// </summary>
        private void OnAddCsPrinterCompleted(object state) {
            if ((this.AddCsPrinterCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Builds AddCsPrinterCompletedEventArgs from the four parts of the InvokeAsync
                // outcome and raises the event.
                this.AddCsPrinterCompleted(this, new AddCsPrinterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddCsPrinterAsync(string printers, string model, string port) {
            // Starts AddCsPrinter with a null userState.
            this.AddCsPrinterAsync(printers, model, port, null);
        }
        
        /// <remarks/>
        public void AddCsPrinterAsync(string printers, string model, string port, object userState) {
            // The three AddCsPrinter delegates are created once per client and then reused.
            if ((this.onBeginAddCsPrinterDelegate == null)) {
                this.onBeginAddCsPrinterDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginAddCsPrinter);
            }
            if ((this.onEndAddCsPrinterDelegate == null)) {
                this.onEndAddCsPrinterDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndAddCsPrinter);
            }
            if ((this.onAddCsPrinterCompletedDelegate == null)) {
                this.onAddCsPrinterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddCsPrinterCompleted);
            }
            // The array order printers, model, port must match the reads in OnBeginAddCsPrinter.
            this.InvokeAsync(this.onBeginAddCsPrinterDelegate, new object[] {
                        printers,
                        model,
                        port}, this.onEndAddCsPrinterDelegate, this.onAddCsPrinterCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends printers, oldName and newName and returns the service's string reply.
        /// </summary>
        public string RenamePrinter(string printers, string oldName, string newName) {
            return base.Channel.RenamePrinter(printers, oldName, newName);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRenamePrinter(string printers, string oldName, string newName, System.AsyncCallback callback, object asyncState) {
            // Begin half of RenamePrinter, to be finished with EndRenamePrinter.
            return base.Channel.BeginRenamePrinter(printers, oldName, newName, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndRenamePrinter(System.IAsyncResult result) {
            // Returns the RenamePrinter reply or rethrows the error raised during the call.
            return base.Channel.EndRenamePrinter(result);
        }
        
        /// <summary>
        /// Index 0 is printers, 1 is oldName and 2 is newName, as packed by RenamePrinterAsync.
        /// </summary>
        private System.IAsyncResult OnBeginRenamePrinter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string printers = ((string)(inValues[0]));
            // Swapping oldName and newName here would still run but rename in the opposite
            // direction.
            string oldName = ((string)(inValues[1]));
            string newName = ((string)(inValues[2]));
            return this.BeginRenamePrinter(printers, oldName, newName, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the RenamePrinter reply for InvokeAsync.
        /// </summary>
        private object[] OnEndRenamePrinter(System.IAsyncResult result) {
            string retVal = this.EndRenamePrinter(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises RenamePrinterCompleted once the call ends.
        /// </summary>
        private void OnRenamePrinterCompleted(object state) {
            if ((this.RenamePrinterCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Results is null when Error is set, so handlers should check Error before reading
                // the result.
                this.RenamePrinterCompleted(this, new RenamePrinterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RenamePrinterAsync(string printers, string oldName, string newName) {
            // Starts RenamePrinter with a null userState.
            this.RenamePrinterAsync(printers, oldName, newName, null);
        }
        
        /// <remarks/>
        public void RenamePrinterAsync(string printers, string oldName, string newName, object userState) {
            // The RenamePrinter delegates are cached on first use.
            if ((this.onBeginRenamePrinterDelegate == null)) {
                this.onBeginRenamePrinterDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginRenamePrinter);
            }
            if ((this.onEndRenamePrinterDelegate == null)) {
                this.onEndRenamePrinterDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndRenamePrinter);
            }
            if ((this.onRenamePrinterCompletedDelegate == null)) {
                this.onRenamePrinterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenamePrinterCompleted);
            }
            // The order printers, oldName, newName must stay aligned with OnBeginRenamePrinter.
            this.InvokeAsync(this.onBeginRenamePrinterDelegate, new object[] {
                        printers,
                        oldName,
                        newName}, this.onEndRenamePrinterDelegate, this.onRenamePrinterCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Returns the service's list of strings for printerName as it arrives from the channel.
        /// </summary>
        public System.Collections.Generic.List<string> GetPrinterTrays(string printerName) {
            return base.Channel.GetPrinterTrays(printerName);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPrinterTrays(string printerName, System.AsyncCallback callback, object asyncState) {
            // Starts a tray lookup for printerName without blocking.
            return base.Channel.BeginGetPrinterTrays(printerName, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<string> EndGetPrinterTrays(System.IAsyncResult result) {
            // Finishes the tray lookup and returns its list or rethrows its failure.
            return base.Channel.EndGetPrinterTrays(result);
        }
        
        /// <summary>
        /// The single argument sits at index 0, where GetPrinterTraysAsync puts it.
        /// </summary>
        private System.IAsyncResult OnBeginGetPrinterTrays(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string printerName = ((string)(inValues[0]));
            return this.BeginGetPrinterTrays(printerName, callback, asyncState);
        }
        
        /// <summary>
        /// The returned list itself becomes element 0 of Results; it is not wrapped further.
        /// </summary>
        private object[] OnEndGetPrinterTrays(System.IAsyncResult result) {
            System.Collections.Generic.List<string> retVal = this.EndGetPrinterTrays(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetPrinterTraysCompleted when the lookup ends.
        /// </summary>
        private void OnGetPrinterTraysCompleted(object state) {
            if ((this.GetPrinterTraysCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Hands the InvokeAsync outcome to GetPrinterTraysCompletedEventArgs, with this
                // client as sender.
                this.GetPrinterTraysCompleted(this, new GetPrinterTraysCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetPrinterTraysAsync(string printerName) {
            // Starts GetPrinterTrays with a null userState.
            this.GetPrinterTraysAsync(printerName, null);
        }
        
        /// <remarks/>
        public void GetPrinterTraysAsync(string printerName, object userState) {
            // The GetPrinterTrays delegates are built on first use.
            if ((this.onBeginGetPrinterTraysDelegate == null)) {
                this.onBeginGetPrinterTraysDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetPrinterTrays);
            }
            if ((this.onEndGetPrinterTraysDelegate == null)) {
                this.onEndGetPrinterTraysDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetPrinterTrays);
            }
            if ((this.onGetPrinterTraysCompletedDelegate == null)) {
                this.onGetPrinterTraysCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrinterTraysCompleted);
            }
            // One-element array holding printerName at index 0.
            this.InvokeAsync(this.onBeginGetPrinterTraysDelegate, new object[] {
                        printerName}, this.onEndGetPrinterTraysDelegate, this.onGetPrinterTraysCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends printer, trayName and newAlias and returns the service's string reply.
        /// </summary>
        public string UpdatePrinterTrayAlias(string printer, string trayName, string newAlias) {
            return base.Channel.UpdatePrinterTrayAlias(printer, trayName, newAlias);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdatePrinterTrayAlias(string printer, string trayName, string newAlias, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of UpdatePrinterTrayAlias, paired with EndUpdatePrinterTrayAlias.
            return base.Channel.BeginUpdatePrinterTrayAlias(printer, trayName, newAlias, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndUpdatePrinterTrayAlias(System.IAsyncResult result) {
            // Returns the alias update's string or rethrows its failure.
            return base.Channel.EndUpdatePrinterTrayAlias(result);
        }
        
        /// <summary>
        /// Reads printer at 0, trayName at 1 and newAlias at 2, the order
        /// UpdatePrinterTrayAliasAsync packs them.
        /// </summary>
        private System.IAsyncResult OnBeginUpdatePrinterTrayAlias(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string printer = ((string)(inValues[0]));
            string trayName = ((string)(inValues[1]));
            string newAlias = ((string)(inValues[2]));
            return this.BeginUpdatePrinterTrayAlias(printer, trayName, newAlias, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the string reply as the only element of Results.
        /// </summary>
        private object[] OnEndUpdatePrinterTrayAlias(System.IAsyncResult result) {
            string retVal = this.EndUpdatePrinterTrayAlias(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises UpdatePrinterTrayAliasCompleted on the captured context.
        /// </summary>
        private void OnUpdatePrinterTrayAliasCompleted(object state) {
            if ((this.UpdatePrinterTrayAliasCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdatePrinterTrayAliasCompleted(this, new UpdatePrinterTrayAliasCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdatePrinterTrayAliasAsync(string printer, string trayName, string newAlias) {
            // Starts UpdatePrinterTrayAlias with a null userState.
            this.UpdatePrinterTrayAliasAsync(printer, trayName, newAlias, null);
        }
        
        /// <remarks/>
        public void UpdatePrinterTrayAliasAsync(string printer, string trayName, string newAlias, object userState) {
            if ((this.onBeginUpdatePrinterTrayAliasDelegate == null)) {
                this.onBeginUpdatePrinterTrayAliasDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginUpdatePrinterTrayAlias);
            }
            if ((this.onEndUpdatePrinterTrayAliasDelegate == null)) {
                this.onEndUpdatePrinterTrayAliasDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndUpdatePrinterTrayAlias);
            }
            if ((this.onUpdatePrinterTrayAliasCompletedDelegate == null)) {
                this.onUpdatePrinterTrayAliasCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdatePrinterTrayAliasCompleted);
            }
            // The order printer, trayName, newAlias must match the reads in
            // OnBeginUpdatePrinterTrayAlias.
            this.InvokeAsync(this.onBeginUpdatePrinterTrayAliasDelegate, new object[] {
                        printer,
                        trayName,
                        newAlias}, this.onEndUpdatePrinterTrayAliasDelegate, this.onUpdatePrinterTrayAliasCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes no arguments and returns the service's list of PrinterModel values.
        /// </summary>
        public System.Collections.Generic.List<PrinterModel> GetPrinterModels() {
            return base.Channel.GetPrinterModels();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPrinterModels(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPrinterModels(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<PrinterModel> EndGetPrinterModels(System.IAsyncResult result) {
            return base.Channel.EndGetPrinterModels(result);
        }
        
        /// <summary>
        /// inValues is null here because GetPrinterModelsAsync passes null, so this method must
        /// never index it.
        /// </summary>
        private System.IAsyncResult OnBeginGetPrinterModels(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetPrinterModels(callback, asyncState);
        }
        
        /// <summary>
        /// The PrinterModel list becomes element 0 of Results.
        /// </summary>
        private object[] OnEndGetPrinterModels(System.IAsyncResult result) {
            System.Collections.Generic.List<PrinterModel> retVal = this.EndGetPrinterModels(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetPrinterModelsCompleted with the list, or with the error if the call failed.
        /// </summary>
        private void OnGetPrinterModelsCompleted(object state) {
            if ((this.GetPrinterModelsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPrinterModelsCompleted(this, new GetPrinterModelsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetPrinterModelsAsync() {
            // Starts GetPrinterModels with a null userState.
            this.GetPrinterModelsAsync(null);
        }
        
        /// <remarks/>
        public void GetPrinterModelsAsync(object userState) {
            if ((this.onBeginGetPrinterModelsDelegate == null)) {
                this.onBeginGetPrinterModelsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetPrinterModels);
            }
            if ((this.onEndGetPrinterModelsDelegate == null)) {
                this.onEndGetPrinterModelsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetPrinterModels);
            }
            if ((this.onGetPrinterModelsCompletedDelegate == null)) {
                this.onGetPrinterModelsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrinterModelsCompleted);
            }
            // Passes null in place of an argument array because the operation has no inputs.
            this.InvokeAsync(this.onBeginGetPrinterModelsDelegate, null, this.onEndGetPrinterModelsDelegate, this.onGetPrinterModelsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes no arguments and returns the service's list of port strings.
        /// </summary>
        public System.Collections.Generic.List<string> GetPorts() {
            return base.Channel.GetPorts();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPorts(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPorts(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<string> EndGetPorts(System.IAsyncResult result) {
            return base.Channel.EndGetPorts(result);
        }
        
        /// <summary>
        /// Ignores inValues, which GetPortsAsync passes as null.
        /// </summary>
        private System.IAsyncResult OnBeginGetPorts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetPorts(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the port list in a one-element Results array.
        /// </summary>
        private object[] OnEndGetPorts(System.IAsyncResult result) {
            System.Collections.Generic.List<string> retVal = this.EndGetPorts(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetPortsCompleted once the port list or an error is available.
        /// </summary>
        private void OnGetPortsCompleted(object state) {
            if ((this.GetPortsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPortsCompleted(this, new GetPortsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetPortsAsync() {
            this.GetPortsAsync(null);
        }
        
        /// <remarks/>
        public void GetPortsAsync(object userState) {
            if ((this.onBeginGetPortsDelegate == null)) {
                this.onBeginGetPortsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetPorts);
            }
            if ((this.onEndGetPortsDelegate == null)) {
                this.onEndGetPortsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetPorts);
            }
            if ((this.onGetPortsCompletedDelegate == null)) {
                this.onGetPortsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPortsCompleted);
            }
            // No argument array is sent, since GetPorts takes no inputs.
            this.InvokeAsync(this.onBeginGetPortsDelegate, null, this.onEndGetPortsDelegate, this.onGetPortsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the ports list and returns the list the service replies with, which is a separate
        /// list from the one passed in.
        /// </summary>
        public System.Collections.Generic.List<string> UpdateTcpIpPorts(System.Collections.Generic.List<string> ports) {
            return base.Channel.UpdateTcpIpPorts(ports);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateTcpIpPorts(System.Collections.Generic.List<string> ports, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateTcpIpPorts(ports, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<string> EndUpdateTcpIpPorts(System.IAsyncResult result) {
            return base.Channel.EndUpdateTcpIpPorts(result);
        }
        
        /// <summary>
        /// The list is stored as an object and cast back here from index 0.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateTcpIpPorts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.Generic.List<string> ports = ((System.Collections.Generic.List<string>)(inValues[0]));
            return this.BeginUpdateTcpIpPorts(ports, callback, asyncState);
        }
        
        /// <summary>
        /// The list returned by the service becomes element 0 of Results.
        /// </summary>
        private object[] OnEndUpdateTcpIpPorts(System.IAsyncResult result) {
            System.Collections.Generic.List<string> retVal = this.EndUpdateTcpIpPorts(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises UpdateTcpIpPortsCompleted with the service's returned list.
        /// </summary>
        private void OnUpdateTcpIpPortsCompleted(object state) {
            if ((this.UpdateTcpIpPortsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateTcpIpPortsCompleted(this, new UpdateTcpIpPortsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdateTcpIpPortsAsync(System.Collections.Generic.List<string> ports) {
            this.UpdateTcpIpPortsAsync(ports, null);
        }
        
        /// <remarks/>
        public void UpdateTcpIpPortsAsync(System.Collections.Generic.List<string> ports, object userState) {
            if ((this.onBeginUpdateTcpIpPortsDelegate == null)) {
                this.onBeginUpdateTcpIpPortsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginUpdateTcpIpPorts);
            }
            if ((this.onEndUpdateTcpIpPortsDelegate == null)) {
                this.onEndUpdateTcpIpPortsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndUpdateTcpIpPorts);
            }
            if ((this.onUpdateTcpIpPortsCompletedDelegate == null)) {
                this.onUpdateTcpIpPortsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateTcpIpPortsCompleted);
            }
            // The caller's list reference is placed in the array as is, at index 0.
            this.InvokeAsync(this.onBeginUpdateTcpIpPortsDelegate, new object[] {
                        ports}, this.onEndUpdateTcpIpPortsDelegate, this.onUpdateTcpIpPortsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Has no return value, so success is known only because no exception is thrown.
        /// </summary>
        public void ChangePort(string oldFullName, string port) {
            base.Channel.ChangePort(oldFullName, port);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginChangePort(string oldFullName, string port, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangePort(oldFullName, port, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndChangePort(System.IAsyncResult result) {
            // Returns nothing, but it must still be called to complete the operation and to
            // surface any failure as an exception.
            base.Channel.EndChangePort(result);
        }
        
        /// <summary>
        /// Reads oldFullName at 0 and port at 1, the order ChangePortAsync packs them.
        /// </summary>
        private System.IAsyncResult OnBeginChangePort(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string oldFullName = ((string)(inValues[0]));
            string port = ((string)(inValues[1]));
            return this.BeginChangePort(oldFullName, port, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because ChangePort yields no value. EndChangePort still runs first, so a
        /// failure reaches InvokeAsync as Error.
        /// </summary>
        private object[] OnEndChangePort(System.IAsyncResult result) {
            this.EndChangePort(result);
            return null;
        }
        
        /// <summary>
        /// Raises ChangePortCompleted, which carries only error, cancel and userState.
        /// </summary>
        private void OnChangePortCompleted(object state) {
            if ((this.ChangePortCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                // Uses plain AsyncCompletedEventArgs, which has no result field, matching the null
                // that OnEndChangePort returns.
                this.ChangePortCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ChangePortAsync(string oldFullName, string port) {
            this.ChangePortAsync(oldFullName, port, null);
        }
        
        /// <remarks/>
        public void ChangePortAsync(string oldFullName, string port, object userState) {
            if ((this.onBeginChangePortDelegate == null)) {
                this.onBeginChangePortDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginChangePort);
            }
            if ((this.onEndChangePortDelegate == null)) {
                this.onEndChangePortDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndChangePort);
            }
            if ((this.onChangePortCompletedDelegate == null)) {
                this.onChangePortCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangePortCompleted);
            }
            // oldFullName goes at index 0 and port at index 1, as OnBeginChangePort expects.
            this.InvokeAsync(this.onBeginChangePortDelegate, new object[] {
                        oldFullName,
                        port}, this.onEndChangePortDelegate, this.onChangePortCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes no arguments and returns the service's list of certificate names.
        /// </summary>
        public System.Collections.Generic.List<string> GetCertificateNames() {
            return base.Channel.GetCertificateNames();
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCertificateNames(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCertificateNames(callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<string> EndGetCertificateNames(System.IAsyncResult result) {
            return base.Channel.EndGetCertificateNames(result);
        }
        
        /// <summary>
        /// inValues is unused and arrives as null for this operation.
        /// </summary>
        private System.IAsyncResult OnBeginGetCertificateNames(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetCertificateNames(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the name list as the only element of Results.
        /// </summary>
        private object[] OnEndGetCertificateNames(System.IAsyncResult result) {
            System.Collections.Generic.List<string> retVal = this.EndGetCertificateNames(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetCertificateNamesCompleted with the InvokeAsync outcome.
        /// </summary>
        private void OnGetCertificateNamesCompleted(object state) {
            if ((this.GetCertificateNamesCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCertificateNamesCompleted(this, new GetCertificateNamesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetCertificateNamesAsync() {
            // Starts GetCertificateNames with a null userState. Its result arrives through
            // GetCertificateNamesCompleted.
            this.GetCertificateNamesAsync(null);
        }
    }
}

#pragma warning restore 1591
