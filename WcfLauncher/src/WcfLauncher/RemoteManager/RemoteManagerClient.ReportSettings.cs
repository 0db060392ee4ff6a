namespace WcfLauncher.RemoteManager {
    
    
    public partial class RemoteManagerClient {
        
        /// <summary>
        /// ClientBase posts this callback with its InvokeAsyncCompletedEventArgs as state, so the
        /// cast holds. If nothing is subscribed when it runs, the outcome is dropped silently,
        /// including any error. Handlers must therefore be attached before the Async call is
        /// started.
        /// </summary>
        private void OnGetFenritorOutputSettingsCompleted(object state) {
            if ((this.GetFenritorOutputSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFenritorOutputSettingsCompleted(this, new GetFenritorOutputSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// This overload passes a null userState. userState is the only value the completion event
        /// hands back to tell calls apart, so overlapping calls started through this overload
        /// cannot be distinguished in the handler.
        /// </summary>
        public void GetFenritorOutputSettingsAsync(string module, string id) {
            this.GetFenritorOutputSettingsAsync(module, id, null);
        }
        
        /// <summary>
        /// The method returns at once. The settings arrive only through
        /// GetFenritorOutputSettingsCompleted, which is raised on the caller's
        /// SynchronizationContext.
        /// </summary>
        public void GetFenritorOutputSettingsAsync(string module, string id, object userState) {
            if ((this.onBeginGetFenritorOutputSettingsDelegate == null)) {
                this.onBeginGetFenritorOutputSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetFenritorOutputSettings);
            }
            if ((this.onEndGetFenritorOutputSettingsDelegate == null)) {
                this.onEndGetFenritorOutputSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetFenritorOutputSettings);
            }
            if ((this.onGetFenritorOutputSettingsCompletedDelegate == null)) {
                this.onGetFenritorOutputSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFenritorOutputSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginGetFenritorOutputSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetFenritorOutputSettingsDelegate, this.onGetFenritorOutputSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This synchronous form blocks the calling thread until the service replies. Fault and
        /// communication exceptions propagate straight to the caller here, whereas the Async form
        /// delivers them as e.Error.
        /// </summary>
        public FileReportSettings GetFenritorFileReportSettings(string module, string id) {
            return base.Channel.GetFenritorFileReportSettings(module, id);
        }
        
        /// <summary>
        /// This is an APM pair. End must be given the IAsyncResult returned by this Begin call. End
        /// rethrows any failure of the call and yields the result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFenritorFileReportSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFenritorFileReportSettings(module, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FileReportSettings EndGetFenritorFileReportSettings(System.IAsyncResult result) {
            return base.Channel.EndGetFenritorFileReportSettings(result);
        }
        
        /// <summary>
        /// inValues is the array built in GetFenritorFileReportSettingsAsync: index 0 is module and
        /// index 1 is id. Casting null to string gives null, so null arguments pass through
        /// unchanged.
        /// </summary>
        private System.IAsyncResult OnBeginGetFenritorFileReportSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetFenritorFileReportSettings(module, id, callback, asyncState);
        }
        
        /// <summary>
        /// The single returned value becomes Results[0] for the completion args. An exception from
        /// End is caught by InvokeAsync and surfaces as e.Error rather than being thrown here.
        /// </summary>
        private object[] OnEndGetFenritorFileReportSettings(System.IAsyncResult result) {
            FileReportSettings retVal = this.EndGetFenritorFileReportSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFenritorFileReportSettingsCompleted(object state) {
            if ((this.GetFenritorFileReportSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFenritorFileReportSettingsCompleted(this, new GetFenritorFileReportSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFenritorFileReportSettingsAsync(string module, string id) {
            this.GetFenritorFileReportSettingsAsync(module, id, null);
        }
        
        public void GetFenritorFileReportSettingsAsync(string module, string id, object userState) {
            if ((this.onBeginGetFenritorFileReportSettingsDelegate == null)) {
                this.onBeginGetFenritorFileReportSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetFenritorFileReportSettings);
            }
            if ((this.onEndGetFenritorFileReportSettingsDelegate == null)) {
                this.onEndGetFenritorFileReportSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetFenritorFileReportSettings);
            }
            if ((this.onGetFenritorFileReportSettingsCompletedDelegate == null)) {
                this.onGetFenritorFileReportSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFenritorFileReportSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginGetFenritorFileReportSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetFenritorFileReportSettingsDelegate, this.onGetFenritorFileReportSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// All nine values go to the service in one call, passed through unchanged.
        /// </summary>
        public void PutFenritorFileReportSettings(string module, string id, string logFormat, string fileName, int maxLogSize, bool optLicenseExp, bool optProcessed, bool optErrors, bool optDetails) {
            base.Channel.PutFenritorFileReportSettings(module, id, logFormat, fileName, maxLogSize, optLicenseExp, optProcessed, optErrors, optDetails);
        }
        
        /// <summary>
        /// The argument order here must match the order of the service contract's Begin method,
        /// because the values are forwarded positionally.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutFenritorFileReportSettings(string module, string id, string logFormat, string fileName, int maxLogSize, bool optLicenseExp, bool optProcessed, bool optErrors, bool optDetails, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutFenritorFileReportSettings(module, id, logFormat, fileName, maxLogSize, optLicenseExp, optProcessed, optErrors, optDetails, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutFenritorFileReportSettings(System.IAsyncResult result) {
            base.Channel.EndPutFenritorFileReportSettings(result);
        }
        
        /// <summary>
        /// Indices 0 to 8 mirror the array literal in PutFenritorFileReportSettingsAsync. Value
        /// types are boxed there and unboxed here by exact type. If maxLogSize (index 4, int)
        /// traded places with a bool slot, the unbox would throw InvalidCastException. If two
        /// strings or two bools traded places, the call would run and send the values to the wrong
        /// parameters.
        /// </summary>
        private System.IAsyncResult OnBeginPutFenritorFileReportSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            string logFormat = ((string)(inValues[2]));
            string fileName = ((string)(inValues[3]));
            int maxLogSize = ((int)(inValues[4]));
            bool optLicenseExp = ((bool)(inValues[5]));
            bool optProcessed = ((bool)(inValues[6]));
            bool optErrors = ((bool)(inValues[7]));
            bool optDetails = ((bool)(inValues[8]));
            return this.BeginPutFenritorFileReportSettings(module, id, logFormat, fileName, maxLogSize, optLicenseExp, optProcessed, optErrors, optDetails, callback, asyncState);
        }
        
        /// <summary>
        /// This operation returns nothing, so the method returns null and the completion args carry
        /// no results. End is still called so that a fault or transport error from the service is
        /// observed and reported.
        /// </summary>
        private object[] OnEndPutFenritorFileReportSettings(System.IAsyncResult result) {
            this.EndPutFenritorFileReportSettings(result);
            return null;
        }
        
        /// <summary>
        /// Plain AsyncCompletedEventArgs is used because there is no return value. e.Results is
        /// never read.
        /// </summary>
        private void OnPutFenritorFileReportSettingsCompleted(object state) {
            if ((this.PutFenritorFileReportSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PutFenritorFileReportSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PutFenritorFileReportSettingsAsync(string module, string id, string logFormat, string fileName, int maxLogSize, bool optLicenseExp, bool optProcessed, bool optErrors, bool optDetails) {
            this.PutFenritorFileReportSettingsAsync(module, id, logFormat, fileName, maxLogSize, optLicenseExp, optProcessed, optErrors, optDetails, null);
        }
        
        /// <summary>
        /// userState comes back unchanged in the event args and is the way to match a completion to
        /// the call that started it.
        /// </summary>
        public void PutFenritorFileReportSettingsAsync(string module, string id, string logFormat, string fileName, int maxLogSize, bool optLicenseExp, bool optProcessed, bool optErrors, bool optDetails, object userState) {
            if ((this.onBeginPutFenritorFileReportSettingsDelegate == null)) {
                this.onBeginPutFenritorFileReportSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutFenritorFileReportSettings);
            }
            if ((this.onEndPutFenritorFileReportSettingsDelegate == null)) {
                this.onEndPutFenritorFileReportSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutFenritorFileReportSettings);
            }
            if ((this.onPutFenritorFileReportSettingsCompletedDelegate == null)) {
                this.onPutFenritorFileReportSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutFenritorFileReportSettingsCompleted);
            }
            // The order of these nine values must match the indices read in
            // OnBeginPutFenritorFileReportSettings. maxLogSize and the four flags are boxed into
            // the array here.
            base.InvokeAsync(this.onBeginPutFenritorFileReportSettingsDelegate, new object[] {
                        module,
                        id,
                        logFormat,
                        fileName,
                        maxLogSize,
                        optLicenseExp,
                        optProcessed,
                        optErrors,
                        optDetails}, this.onEndPutFenritorFileReportSettingsDelegate, this.onPutFenritorFileReportSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This call is synchronous and blocks until the service replies, like the other non-Async
        /// wrappers.
        /// </summary>
        public SyvaTorSettings GetSyvaTorSettings(string module, string id) {
            return base.Channel.GetSyvaTorSettings(module, id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSyvaTorSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSyvaTorSettings(module, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SyvaTorSettings EndGetSyvaTorSettings(System.IAsyncResult result) {
            return base.Channel.EndGetSyvaTorSettings(result);
        }
        
        private System.IAsyncResult OnBeginGetSyvaTorSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetSyvaTorSettings(module, id, callback, asyncState);
        }
        
        private object[] OnEndGetSyvaTorSettings(System.IAsyncResult result) {
            SyvaTorSettings retVal = this.EndGetSyvaTorSettings(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Results comes from OnEndGetSyvaTorSettings as a one-element array holding the settings
        /// object.
        /// </summary>
        private void OnGetSyvaTorSettingsCompleted(object state) {
            if ((this.GetSyvaTorSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSyvaTorSettingsCompleted(this, new GetSyvaTorSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSyvaTorSettingsAsync(string module, string id) {
            this.GetSyvaTorSettingsAsync(module, id, null);
        }
        
        public void GetSyvaTorSettingsAsync(string module, string id, object userState) {
            if ((this.onBeginGetSyvaTorSettingsDelegate == null)) {
                this.onBeginGetSyvaTorSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetSyvaTorSettings);
            }
            if ((this.onEndGetSyvaTorSettingsDelegate == null)) {
                this.onEndGetSyvaTorSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetSyvaTorSettings);
            }
            if ((this.onGetSyvaTorSettingsCompletedDelegate == null)) {
                this.onGetSyvaTorSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSyvaTorSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginGetSyvaTorSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetSyvaTorSettingsDelegate, this.onGetSyvaTorSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// All 26 values are forwarded positionally. Changing the parameter list means changing
        /// this call, the Begin wrapper, both Async overloads, the array literal and the unpacking
        /// in OnBeginPutSyvaTorSettings together.
        /// </summary>
        public void PutSyvaTorSettings(string module, string id, string label, string printer, int quantity, int labelCopy, int pageCopy, int intercut, bool clearOnLoad, string lasUser, string lasPassword, string lasPatLab, int lasHistoryMask, bool loadLabelPrinter, bool loadPrinterSetup, string pathLab, string pathPicture, string pathGlobVar, string pathIniFiles, string pathDll, string printers, bool openMergeDatabase, string specificLabelsPath, bool isSpecificLabelPath, string printerTrays, bool refreshTableLookupBeforePrinting) {
            base.Channel.PutSyvaTorSettings(module, id, label, printer, quantity, labelCopy, pageCopy, intercut, clearOnLoad, lasUser, lasPassword, lasPatLab, lasHistoryMask, loadLabelPrinter, loadPrinterSetup, pathLab, pathPicture, pathGlobVar, pathIniFiles, pathDll, printers, openMergeDatabase, specificLabelsPath, isSpecificLabelPath, printerTrays, refreshTableLookupBeforePrinting);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutSyvaTorSettings(string module, string id, string label, string printer, int quantity, int labelCopy, int pageCopy, int intercut, bool clearOnLoad, string lasUser, string lasPassword, string lasPatLab, int lasHistoryMask, bool loadLabelPrinter, bool loadPrinterSetup, string pathLab, string pathPicture, string pathGlobVar, string pathIniFiles, string pathDll, string printers, bool openMergeDatabase, string specificLabelsPath, bool isSpecificLabelPath, string printerTrays, bool refreshTableLookupBeforePrinting, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutSyvaTorSettings(module, id, label, printer, quantity, labelCopy, pageCopy, intercut, clearOnLoad, lasUser, lasPassword, lasPatLab, lasHistoryMask, loadLabelPrinter, loadPrinterSetup, pathLab, pathPicture, pathGlobVar, pathIniFiles, pathDll, printers, openMergeDatabase, specificLabelsPath, isSpecificLabelPath, printerTrays, refreshTableLookupBeforePrinting, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutSyvaTorSettings(System.IAsyncResult result) {
            base.Channel.EndPutSyvaTorSettings(result);
        }
        
        /// <summary>
        /// There are 26 slots, indices 0 to 25, matching the array in PutSyvaTorSettingsAsync.
        /// Where types differ, a one-position shift usually fails: index 3 (printer) is a string
        /// and index 4 (quantity) is an int, so the unbox would throw InvalidCastException. Runs of
        /// same-typed slots fail silently instead. For example, indices 15 to 20 (pathLab through
        /// printers) are all strings and would simply swap values.
        /// </summary>
        private System.IAsyncResult OnBeginPutSyvaTorSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            string label = ((string)(inValues[2]));
            string printer = ((string)(inValues[3]));
            int quantity = ((int)(inValues[4]));
            int labelCopy = ((int)(inValues[5]));
            int pageCopy = ((int)(inValues[6]));
            int intercut = ((int)(inValues[7]));
            bool clearOnLoad = ((bool)(inValues[8]));
            string lasUser = ((string)(inValues[9]));
            string lasPassword = ((string)(inValues[10]));
            string lasPatLab = ((string)(inValues[11]));
            int lasHistoryMask = ((int)(inValues[12]));
            bool loadLabelPrinter = ((bool)(inValues[13]));
            bool loadPrinterSetup = ((bool)(inValues[14]));
            string pathLab = ((string)(inValues[15]));
            string pathPicture = ((string)(inValues[16]));
            string pathGlobVar = ((string)(inValues[17]));
            string pathIniFiles = ((string)(inValues[18]));
            string pathDll = ((string)(inValues[19]));
            string printers = ((string)(inValues[20]));
            bool openMergeDatabase = ((bool)(inValues[21]));
            string specificLabelsPath = ((string)(inValues[22]));
            bool isSpecificLabelPath = ((bool)(inValues[23]));
            string printerTrays = ((string)(inValues[24]));
            bool refreshTableLookupBeforePrinting = ((bool)(inValues[25]));
            return this.BeginPutSyvaTorSettings(module, id, label, printer, quantity, labelCopy, pageCopy, intercut, clearOnLoad, lasUser, lasPassword, lasPatLab, lasHistoryMask, loadLabelPrinter, loadPrinterSetup, pathLab, pathPicture, pathGlobVar, pathIniFiles, pathDll, printers, openMergeDatabase, specificLabelsPath, isSpecificLabelPath, printerTrays, refreshTableLookupBeforePrinting, callback, asyncState);
        }
        
        /// <summary>
        /// Returning null is correct for this void operation. The completion handler does not read
        /// Results.
        /// </summary>
        private object[] OnEndPutSyvaTorSettings(System.IAsyncResult result) {
            this.EndPutSyvaTorSettings(result);
            return null;
        }
        
        /// <summary>
        /// If nothing is subscribed when this runs, a failed save goes unnoticed, because the error
        /// exists only in e.Error.
        /// </summary>
        private void OnPutSyvaTorSettingsCompleted(object state) {
            if ((this.PutSyvaTorSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PutSyvaTorSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// This overload passes a null userState, so the completion of this call cannot be told
        /// apart from other concurrent PutSyvaTorSettings calls.
        /// </summary>
        public void PutSyvaTorSettingsAsync(string module, string id, string label, string printer, int quantity, int labelCopy, int pageCopy, int intercut, bool clearOnLoad, string lasUser, string lasPassword, string lasPatLab, int lasHistoryMask, bool loadLabelPrinter, bool loadPrinterSetup, string pathLab, string pathPicture, string pathGlobVar, string pathIniFiles, string pathDll, string printers, bool openMergeDatabase, string specificLabelsPath, bool isSpecificLabelPath, string printerTrays, bool refreshTableLookupBeforePrinting) {
            this.PutSyvaTorSettingsAsync(module, id, label, printer, quantity, labelCopy, pageCopy, intercut, clearOnLoad, lasUser, lasPassword, lasPatLab, lasHistoryMask, loadLabelPrinter, loadPrinterSetup, pathLab, pathPicture, pathGlobVar, pathIniFiles, pathDll, printers, openMergeDatabase, specificLabelsPath, isSpecificLabelPath, printerTrays, refreshTableLookupBeforePrinting, null);
        }
        
        public void PutSyvaTorSettingsAsync(string module, string id, string label, string printer, int quantity, int labelCopy, int pageCopy, int intercut, bool clearOnLoad, string lasUser, string lasPassword, string lasPatLab, int lasHistoryMask, bool loadLabelPrinter, bool loadPrinterSetup, string pathLab, string pathPicture, string pathGlobVar, string pathIniFiles, string pathDll, string printers, bool openMergeDatabase, string specificLabelsPath, bool isSpecificLabelPath, string printerTrays, bool refreshTableLookupBeforePrinting, object userState) {
            if ((this.onBeginPutSyvaTorSettingsDelegate == null)) {
                this.onBeginPutSyvaTorSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginPutSyvaTorSettings);
            }
            if ((this.onEndPutSyvaTorSettingsDelegate == null)) {
                this.onEndPutSyvaTorSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndPutSyvaTorSettings);
            }
            if ((this.onPutSyvaTorSettingsCompletedDelegate == null)) {
                this.onPutSyvaTorSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutSyvaTorSettingsCompleted);
            }
            // This array and the casts in OnBeginPutSyvaTorSettings must stay in the same order.
            // The compiler cannot check the correspondence, because the values travel as object.
            base.InvokeAsync(this.onBeginPutSyvaTorSettingsDelegate, new object[] {
                        module,
                        id,
                        label,
                        printer,
                        quantity,
                        labelCopy,
                        pageCopy,
                        intercut,
                        clearOnLoad,
                        lasUser,
                        lasPassword,
                        lasPatLab,
                        lasHistoryMask,
                        loadLabelPrinter,
                        loadPrinterSetup,
                        pathLab,
                        pathPicture,
                        pathGlobVar,
                        pathIniFiles,
                        pathDll,
                        printers,
                        openMergeDatabase,
                        specificLabelsPath,
                        isSpecificLabelPath,
                        printerTrays,
                        refreshTableLookupBeforePrinting}, this.onEndPutSyvaTorSettingsDelegate, this.onPutSyvaTorSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This call is synchronous, and exceptions from the channel reach the caller directly.
        /// </summary>
        public EmailReportSettings GetFenritorEmailReportSettings(string module, string id) {
            return base.Channel.GetFenritorEmailReportSettings(module, id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFenritorEmailReportSettings(string module, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFenritorEmailReportSettings(module, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public EmailReportSettings EndGetFenritorEmailReportSettings(System.IAsyncResult result) {
            return base.Channel.EndGetFenritorEmailReportSettings(result);
        }
        
        private System.IAsyncResult OnBeginGetFenritorEmailReportSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string module = ((string)(inValues[0]));
            string id = ((string)(inValues[1]));
            return this.BeginGetFenritorEmailReportSettings(module, id, callback, asyncState);
        }
        
        private object[] OnEndGetFenritorEmailReportSettings(System.IAsyncResult result) {
            EmailReportSettings retVal = this.EndGetFenritorEmailReportSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFenritorEmailReportSettingsCompleted(object state) {
            if ((this.GetFenritorEmailReportSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFenritorEmailReportSettingsCompleted(this, new GetFenritorEmailReportSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFenritorEmailReportSettingsAsync(string module, string id) {
            this.GetFenritorEmailReportSettingsAsync(module, id, null);
        }
        
        public void GetFenritorEmailReportSettingsAsync(string module, string id, object userState) {
            if ((this.onBeginGetFenritorEmailReportSettingsDelegate == null)) {
                this.onBeginGetFenritorEmailReportSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetFenritorEmailReportSettings);
            }
            if ((this.onEndGetFenritorEmailReportSettingsDelegate == null)) {
                this.onEndGetFenritorEmailReportSettingsDelegate = new System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetFenritorEmailReportSettings);
            }
            if ((this.onGetFenritorEmailReportSettingsCompletedDelegate == null)) {
                this.onGetFenritorEmailReportSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFenritorEmailReportSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginGetFenritorEmailReportSettingsDelegate, new object[] {
                        module,
                        id}, this.onEndGetFenritorEmailReportSettingsDelegate, this.onGetFenritorEmailReportSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike the file-report put, this takes a whole EmailReportSettings object rather than
        /// separate values. Its second parameter is named sentinel and sits in the position that id
        /// holds in GetFenritorEmailReportSettings.
        /// </summary>
        public void PutFenritorEmailReportSettings(string module, string sentinel, EmailReportSettings settings) {
            base.Channel.PutFenritorEmailReportSettings(module, sentinel, settings);
        }
        
        /// <summary>
        /// As with the other Begin methods, the result must be passed to
        /// EndPutFenritorEmailReportSettings so that any failure of the call is observed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutFenritorEmailReportSettings(string module, string sentinel, EmailReportSettings settings, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutFenritorEmailReportSettings(module, sentinel, settings, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutFenritorEmailReportSettings(System.IAsyncResult result) {
            base.Channel.EndPutFenritorEmailReportSettings(result);
        }
    }
}
