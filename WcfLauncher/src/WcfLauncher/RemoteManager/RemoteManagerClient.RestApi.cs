/*
 * Continues the duplex WCF client for the remote manager service with operations that read and
 * write settings entries, set a language and an emergency flag, and read, connect, add and modify
 * Fenritor web server REST API connection settings. Operations have a blocking form and a
 * Begin/End pair that pass straight to base.Channel, and most also have an event-based Async form.
 * The Async form packs its arguments into an object array and hands three cached delegates to
 * ClientBase.InvokeAsync. The OnBegin step unpacks that array by position and calls Begin, the
 * OnEnd step calls End and wraps any return value in an array, and the OnCompleted step raises the
 * matching Completed event. The array layout built by each Async method is the contract that its
 * OnBegin partner reads.
 */
using System;
using System.ServiceModel;
using System.Windows;

using PluginInterface;

namespace WcfLauncher.RemoteManager
{ 
	public partial class RemoteManagerClient : System.ServiceModel.DuplexClientBase<WcfLauncher.RemoteManager.IRemoteManager>, WcfLauncher.RemoteManager.IRemoteManager {
		
		/// <summary>
		/// Begin step for the GetReVerseSettings Async form. It reads module from slot 0 and id
		/// from slot 1, the order GetReVerseSettingsAsync packs them in, and starts the call
		/// through BeginGetReVerseSettings. Both are strings, so a null slot passes through the
		/// cast as null.
		/// </summary>
		private System.IAsyncResult OnBeginGetReVerseSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
			string module = ((string)(inValues[0]));
			string id = ((string)(inValues[1]));
			return this.BeginGetReVerseSettings(module, id, callback, asyncState);
		}
		
		/// <summary>
		/// End step: it completes the call and returns the settings as a one-element array, which
		/// InvokeAsync passes on to the completed step as e.Results.
		/// </summary>
		private object[] OnEndGetReVerseSettings(System.IAsyncResult result) {
			ReVersePluginSettings settings = this.EndGetReVerseSettings(result);
			return new object[] {
                    settings};
		}
		
		/// <summary>
		/// Completed step, run by InvokeAsync after the end step. Its state is the
		/// InvokeAsyncCompletedEventArgs carrying the results array, any error, the cancel flag and
		/// the caller's userState. With no subscriber the outcome, including any error, is not
		/// reported to anyone.
		/// </summary>
		private void OnGetReVerseSettingsCompleted(object state) {
			if ((this.GetReVerseSettingsCompleted != null)) {
				WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs e = ((WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs)(state));
				// Results, Error, Cancelled and UserState are copied into the typed event args, so
				// handlers can read the settings result.
				this.GetReVerseSettingsCompleted(this, new WcfLauncher.RemoteManager.GetReVerseSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Overload without a userState; it passes null, so handlers see a null UserState.
		/// </summary>
		public void GetReVerseSettingsAsync(string module, string id) {
			this.GetReVerseSettingsAsync(module, id, null);
		}
		
		public void GetReVerseSettingsAsync(string module, string id, object userState) {
			// The three delegates are created on first use and kept in fields, so later calls on
			// this client reuse the same instances.
			if ((this.onBeginGetReVerseSettingsDelegate == null))
                this.onBeginGetReVerseSettingsDelegate
                    = this.OnBeginGetReVerseSettings;
            if ((this.onEndGetReVerseSettingsDelegate == null))
                this.onEndGetReVerseSettingsDelegate
                    = this.OnEndGetReVerseSettings;
            if ((this.onGetReVerseSettingsCompletedDelegate == null))
                this.onGetReVerseSettingsCompletedDelegate
                    = this.OnGetReVerseSettingsCompleted;
            // The array order (module, id) is what OnBeginGetReVerseSettings reads by index.
            // userState travels unchanged to the completed event, so a caller can match
            // overlapping calls to their results.
            this.InvokeAsync(this.onBeginGetReVerseSettingsDelegate,
                             new object[] {
                    module,
                    id},
                             this.onEndGetReVerseSettingsDelegate,
                             this.onGetReVerseSettingsCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Blocking form that forwards all five values to the channel unchanged.
		/// </summary>
		public void PutReVerseSettings(string module, string id, string folder, string fixpart, string varpart) {
			base.Channel.PutReVerseSettings(module, id, folder, fixpart, varpart);
		}
		
		/// <summary>
		/// EditorBrowsable Advanced hides this Begin/End pair from default IntelliSense listings.
		/// The Async form builds on it through OnBeginPutReVerseSettings.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginPutReVerseSettings(string module, string id, string folder, string fixpart, string varpart, System.AsyncCallback callback, object asyncState) {
			return base.Channel.BeginPutReVerseSettings(module, id, folder, fixpart, varpart, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndPutReVerseSettings(System.IAsyncResult result) {
			// Must be given the IAsyncResult returned by BeginPutReVerseSettings to finish that
			// call.
			base.Channel.EndPutReVerseSettings(result);
		}
		
		/// <summary>
		/// Slots 0 to 4 hold module, id, folder, fixpart and varpart in that order, as
		/// PutReVerseSettingsAsync packs them. All five are strings, so a reordering there would
		/// compile and run but send values to the wrong parameters.
		/// </summary>
		private System.IAsyncResult OnBeginPutReVerseSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
			string module = ((string)(inValues[0]));
			string id = ((string)(inValues[1]));
			string folder = ((string)(inValues[2]));
			string fixpart = ((string)(inValues[3]));
			string varpart = ((string)(inValues[4]));
			return this.BeginPutReVerseSettings(module, id, folder, fixpart, varpart, callback, asyncState);
		}
		
		private object[] OnEndPutReVerseSettings(System.IAsyncResult result) {
			this.EndPutReVerseSettings(result);
			// The operation returns nothing, so the end step returns null.
			// OnPutReVerseSettingsCompleted builds plain AsyncCompletedEventArgs and never reads
			// Results.
			return null;
		}
		
		private void OnPutReVerseSettingsCompleted(object state) {
			if ((this.PutReVerseSettingsCompleted != null)) {
				WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs e = ((WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs)(state));
				// Only the error, the cancel flag and userState are forwarded, since there is no
				// result to report.
				this.PutReVerseSettingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
			}
		}
		
		public void PutReVerseSettingsAsync(string module, string id, string folder, string fixpart, string varpart) {
			// Null userState overload; it delegates to the full form below.
			this.PutReVerseSettingsAsync(module, id, folder, fixpart, varpart, null);
		}
		
		public void PutReVerseSettingsAsync(string module, string id, string folder, string fixpart, string varpart, object userState) {
			if ((this.onBeginPutReVerseSettingsDelegate == null))
                this.onBeginPutReVerseSettingsDelegate
                    = this.OnBeginPutReVerseSettings;
            if ((this.onEndPutReVerseSettingsDelegate == null))
                this.onEndPutReVerseSettingsDelegate
                    = this.OnEndPutReVerseSettings;
            if ((this.onPutReVerseSettingsCompletedDelegate == null))
                this.onPutReVerseSettingsCompletedDelegate
                    = this.OnPutReVerseSettingsCompleted;
            // Packs the five strings in exactly the order OnBeginPutReVerseSettings unpacks them.
            this.InvokeAsync(this.onBeginPutReVerseSettingsDelegate,
                             new object[] {
                    module,
                    id,
                    folder,
                    fixpart,
                    varpart},
                             this.onEndPutReVerseSettingsDelegate,
                             this.onPutReVerseSettingsCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Blocking form. The int is passed through as it is, with no range check in this client.
		/// </summary>
		public void SetLanguage(int language) {
			base.Channel.SetLanguage(language);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginSetLanguage(int language, System.AsyncCallback callback, object asyncState) {
			return base.Channel.BeginSetLanguage(language, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndSetLanguage(System.IAsyncResult result) {
			base.Channel.EndSetLanguage(result);
		}
		
		private System.IAsyncResult OnBeginSetLanguage(object[] inValues, System.AsyncCallback callback, object asyncState) {
			// SetLanguageAsync boxes an int into slot 0, so this unbox succeeds. A null or another
			// boxed type there would throw inside the begin step.
			int language = ((int)(inValues[0]));
			return this.BeginSetLanguage(language, callback, asyncState);
		}
		
		private object[] OnEndSetLanguage(System.IAsyncResult result) {
			this.EndSetLanguage(result);
			// Void operation, so there are no results for the completed step.
			return null;
		}
		
		private void OnSetLanguageCompleted(object state) {
			// The subscriber check on setLanguageCompleted comes before the cast, so without a
			// handler the state is never examined.
			if ((this.setLanguageCompleted != null)) {
				WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs e = ((WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs)(state));
				// Plain AsyncCompletedEventArgs, because there is no result value to expose.
				this.setLanguageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
			}
		}
		
		public void SetLanguageAsync(int language) {
			this.SetLanguageAsync(language, null);
		}
		
		public void SetLanguageAsync(int language, object userState) {
			if ((this.onBeginSetLanguageDelegate == null))
                this.onBeginSetLanguageDelegate = this.OnBeginSetLanguage;
            if ((this.onEndSetLanguageDelegate == null))
                this.onEndSetLanguageDelegate = this.OnEndSetLanguage;
            if ((this.onSetLanguageCompletedDelegate == null))
                this.onSetLanguageCompletedDelegate = this.OnSetLanguageCompleted;
            // Example: SetLanguageAsync(7, token) packs {7} as a boxed int. OnBeginSetLanguage
            // unboxes 7 and calls BeginSetLanguage(7, ...), OnEndSetLanguage returns null, and
            // handlers of setLanguageCompleted then get UserState equal to token.
            this.InvokeAsync(this.onBeginSetLanguageDelegate,
                             new object[] {
                    language}, this.onEndSetLanguageDelegate,
                             this.onSetLanguageCompletedDelegate, userState);
		}
		
		/// <summary>
		/// Blocking form that forwards the flag to the channel.
		/// </summary>
		public void SetEmergencyMode(bool bEmergencyMode) {
			base.Channel.SetEmergencyMode(bEmergencyMode);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginSetEmergencyMode(bool bEmergencyMode, System.AsyncCallback callback, object asyncState) {
			// Starts the call. The caller must later pass the returned IAsyncResult to
			// EndSetEmergencyMode.
			return base.Channel.BeginSetEmergencyMode(bEmergencyMode, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndSetEmergencyMode(System.IAsyncResult result) {
			base.Channel.EndSetEmergencyMode(result);
		}
		
		private System.IAsyncResult OnBeginSetEmergencyMode(object[] inValues, System.AsyncCallback callback, object asyncState) {
			// Unboxes slot 0 as bool, matching the boxed bool that SetEmergencyModeAsync places
			// there. A value of another type in that slot would throw InvalidCastException.
			bool bEmergencyMode = ((bool)(inValues[0]));
			return this.BeginSetEmergencyMode(bEmergencyMode, callback, asyncState);
		}
		
		private object[] OnEndSetEmergencyMode(System.IAsyncResult result) {
			this.EndSetEmergencyMode(result);
			// Returns null like the other void operations in this class.
			return null;
		}
		
		private void OnSetEmergencyModeCompleted(object state) {
			// Only raised when setEmergencyModeCompleted has a subscriber. Otherwise the completed
			// call goes unreported.
			if ((this.setEmergencyModeCompleted != null)) {
				WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs e = ((WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs)(state));
				this.setEmergencyModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
			}
		}
		
		public void SetEmergencyModeAsync(bool bEmergencyMode) {
			// Passes a null userState to the full overload.
			this.SetEmergencyModeAsync(bEmergencyMode, null);
		}
		
		public void SetEmergencyModeAsync(bool bEmergencyMode, object userState) {
			if ((this.onBeginSetEmergencyModeDelegate == null))
                this.onBeginSetEmergencyModeDelegate
                    = this.OnBeginSetEmergencyMode;
            if ((this.onEndSetEmergencyModeDelegate == null))
                this.onEndSetEmergencyModeDelegate
                    = this.OnEndSetEmergencyMode;
            if ((this.onSetEmergencyModeCompletedDelegate == null))
                this.onSetEmergencyModeCompletedDelegate
                    = this.OnSetEmergencyModeCompleted;
            // Example: SetEmergencyModeAsync(true) packs {true}. The begin step unboxes true, and
            // handlers finally receive AsyncCompletedEventArgs with a null UserState.
            this.InvokeAsync(this.onBeginSetEmergencyModeDelegate,
                             new object[] {
                    bEmergencyMode},
                             this.onEndSetEmergencyModeDelegate,
                             this.onSetEmergencyModeCompletedDelegate,
                             userState);
		}
		
		/// <summary>
		/// Blocking fetch of the REST API settings for the given module and sentinel identifier,
		/// returned as the channel produces them.
		/// </summary>
		public FenritorWebServerRestApiSettings GetFenritorWebServerRestApiSettings(string module, string sentinelIdentifier) {
			return base.Channel.GetFenritorWebServerRestApiSettings(module, sentinelIdentifier);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginGetFenritorWebServerRestApiSettings(string module, string sentinelIdentifier, System.AsyncCallback callback, object asyncState) {
			// Begin half of the fetch. Its result is read back through
			// EndGetFenritorWebServerRestApiSettings.
			return base.Channel.BeginGetFenritorWebServerRestApiSettings(module, sentinelIdentifier, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public FenritorWebServerRestApiSettings EndGetFenritorWebServerRestApiSettings(System.IAsyncResult result) {
			return base.Channel.EndGetFenritorWebServerRestApiSettings(result);
		}
		
		/// <summary>
		/// Indices follow the array built in GetFenritorWebServerRestApiSettingsAsync. Both values are
		/// strings, so a swap there would go unnoticed at runtime.
		/// </summary>
		private System.IAsyncResult OnBeginGetFenritorWebServerRestApiSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
			string module = ((string)(inValues[0]));
			string sentinelIdentifier = ((string)(inValues[1]));
			return this.BeginGetFenritorWebServerRestApiSettings(module, sentinelIdentifier, callback, asyncState);
		}
		
		private object[] OnEndGetFenritorWebServerRestApiSettings(System.IAsyncResult result) {
			WcfLauncher.RemoteManager.FenritorWebServerRestApiSettings webServerRestApiSettings = this.EndGetFenritorWebServerRestApiSettings(result);
			// Index 0 is the only slot that GetFenritorWebServerRestApiSettingsCompletedEventArgs
			// receives.
			return new object[] {
                    webServerRestApiSettings};
		}
		
		private void OnGetFenritorWebServerRestApiSettingsCompleted(object state) {
			// The cast of state is only reached when getFenritorWebServerRestApiSettingsCompleted
			// has a subscriber.
			if ((this.getFenritorWebServerRestApiSettingsCompleted != null)) {
				WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs e = ((WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs)(state));
				// The whole Results array is handed to the typed event args along with the error,
				// the cancel flag and userState.
				this.getFenritorWebServerRestApiSettingsCompleted(this, new WcfLauncher.RemoteManager.GetFenritorWebServerRestApiSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		public void GetFenritorWebServerRestApiSettingsAsync(string module, string sentinelIdentifier) {
			// Null userState overload for the settings fetch.
			this.GetFenritorWebServerRestApiSettingsAsync(module, sentinelIdentifier, null);
		}
		
		public void GetFenritorWebServerRestApiSettingsAsync(string module, string sentinelIdentifier, object userState) {
			if ((this.onBeginGetFenritorWebServerRestApiSettingsDelegate == null))
                this.onBeginGetFenritorWebServerRestApiSettingsDelegate
                    = this.OnBeginGetFenritorWebServerRestApiSettings;
            if ((this.onEndGetFenritorWebServerRestApiSettingsDelegate == null))
                this.onEndGetFenritorWebServerRestApiSettingsDelegate
                    = this.OnEndGetFenritorWebServerRestApiSettings;
            if ((this.onGetFenritorWebServerRestApiSettingsCompletedDelegate
                 == null))
                this.onGetFenritorWebServerRestApiSettingsCompletedDelegate
                    = this.OnGetFenritorWebServerRestApiSettingsCompleted;
            // module must go in slot 0 and sentinelIdentifier in slot 1, matching
            // OnBeginGetFenritorWebServerRestApiSettings.
            this.InvokeAsync(this.onBeginGetFenritorWebServerRestApiSettingsDelegate,
                             new object[] {
                    module,
                    sentinelIdentifier},
                             this.onEndGetFenritorWebServerRestApiSettingsDelegate,
                             this.onGetFenritorWebServerRestApiSettingsCompletedDelegate,
                             userState);
		}
		
		/// <summary>
		/// Returns the FenritorWebApiResultCode that the channel yields for attaching the
		/// connection identifier. This client does not interpret it.
		/// </summary>
		public WcfLauncher.RemoteManager.FenritorWebApiResultCode SetFenritorWebServerRestApiConnection(string module, string sentinelIdentifier, System.Guid connectionIdentifier) {
			return base.Channel.SetFenritorWebServerRestApiConnection(module, sentinelIdentifier, connectionIdentifier);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginSetFenritorWebServerRestApiConnection(string module, string sentinelIdentifier, System.Guid connectionIdentifier, System.AsyncCallback callback, object asyncState) {
			// Forwards all three values and the callback state to the channel's Begin operation.
			return base.Channel.BeginSetFenritorWebServerRestApiConnection(module, sentinelIdentifier, connectionIdentifier, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public WcfLauncher.RemoteManager.FenritorWebApiResultCode EndSetFenritorWebServerRestApiConnection(System.IAsyncResult result) {
			return base.Channel.EndSetFenritorWebServerRestApiConnection(result);
		}
		
		private System.IAsyncResult OnBeginSetFenritorWebServerRestApiConnection(object[] inValues, System.AsyncCallback callback, object asyncState) {
			string module = ((string)(inValues[0]));
			string sentinelIdentifier = ((string)(inValues[1]));
			// The unbox at index 2 needs a boxed System.Guid. If the packing order in
			// SetFenritorWebServerRestApiConnectionAsync changed, this cast would throw
			// InvalidCastException inside the begin step.
			System.Guid connectionIdentifier = ((System.Guid)(inValues[2]));
			return this.BeginSetFenritorWebServerRestApiConnection(module, sentinelIdentifier, connectionIdentifier, callback, asyncState);
		}
		
		private object[] OnEndSetFenritorWebServerRestApiConnection(System.IAsyncResult result) {
			// The result code is boxed into index 0 of the array, so
			// SetFenritorWebServerRestApiConnectionCompletedEventArgs can hand it to handlers.
			WcfLauncher.RemoteManager.FenritorWebApiResultCode code = this.EndSetFenritorWebServerRestApiConnection(result);
			return new object[] {
                    code};
		}
		
		private void OnSetFenritorWebServerRestApiConnectionCompleted(object state) {
			// The check on setFenritorWebServerRestApiConnectionCompleted guards both the cast and
			// the event raise.
			if ((this.setFenritorWebServerRestApiConnectionCompleted != null)) {
				WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs e = ((WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs)(state));
				// Results carries the boxed result code from the end step, alongside the error,
				// the cancel flag and userState.
				this.setFenritorWebServerRestApiConnectionCompleted(this, new WcfLauncher.RemoteManager.SetFenritorWebServerRestApiConnectionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		/// <summary>
		/// Guid is a value type, so it is boxed when the overload below places it in the array.
		/// </summary>
		public void SetFenritorWebServerRestApiConnectionAsync(string module, string sentinelIdentifier, System.Guid connectionIdentifier) {
			this.SetFenritorWebServerRestApiConnectionAsync(module, sentinelIdentifier, connectionIdentifier, null);
		}
		
		public void SetFenritorWebServerRestApiConnectionAsync(string module, string sentinelIdentifier, System.Guid connectionIdentifier, object userState) {
			if ((this.onBeginSetFenritorWebServerRestApiConnectionDelegate == null))
                this.onBeginSetFenritorWebServerRestApiConnectionDelegate
                    = this.OnBeginSetFenritorWebServerRestApiConnection;
            if ((this.onEndSetFenritorWebServerRestApiConnectionDelegate == null))
                this.onEndSetFenritorWebServerRestApiConnectionDelegate
                    = this.OnEndSetFenritorWebServerRestApiConnection;
            if ((this.onSetFenritorWebServerRestApiConnectionCompletedDelegate
                 == null))
                this.onSetFenritorWebServerRestApiConnectionCompletedDelegate
                    = this.OnSetFenritorWebServerRestApiConnectionCompleted;
            // The order is module, sentinelIdentifier, connectionIdentifier. Slot 2 is unboxed as
            // System.Guid in OnBeginSetFenritorWebServerRestApiConnection.
            this.InvokeAsync(this.onBeginSetFenritorWebServerRestApiConnectionDelegate,
                             new object[] {
                    module,
                    sentinelIdentifier,
                    connectionIdentifier},
                             this.onEndSetFenritorWebServerRestApiConnectionDelegate,
                             this.onSetFenritorWebServerRestApiConnectionCompletedDelegate,
                             userState);
		}
		
		/// <summary>
		/// Blocking add of connection settings. The result code reports the outcome the service
		/// returns.
		/// </summary>
		public WcfLauncher.RemoteManager.FenritorWebApiResultCode AddFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, FenritorWebServerConnectionSettings connectionSettings) {
			return base.Channel.AddFenritorWebServerRestApiConnectionSettings(module, sentinelIdentifier, connectionSettings);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginAddFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, FenritorWebServerConnectionSettings connectionSettings, System.AsyncCallback callback, object asyncState) {
			// Begin half of the add. Its code is read back through
			// EndAddFenritorWebServerRestApiConnectionSettings.
			return base.Channel.BeginAddFenritorWebServerRestApiConnectionSettings(module, sentinelIdentifier, connectionSettings, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public WcfLauncher.RemoteManager.FenritorWebApiResultCode EndAddFenritorWebServerRestApiConnectionSettings(System.IAsyncResult result) {
			return base.Channel.EndAddFenritorWebServerRestApiConnectionSettings(result);
		}
		
		/// <summary>
		/// Index 2 must hold a FenritorWebServerConnectionSettings, or a null, for this cast to succeed.
		/// </summary>
		private System.IAsyncResult OnBeginAddFenritorWebServerRestApiConnectionSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
			string module = ((string)(inValues[0]));
			string sentinelIdentifier = ((string)(inValues[1]));
			FenritorWebServerConnectionSettings connectionSettings = ((FenritorWebServerConnectionSettings)(inValues[2]));
			return this.BeginAddFenritorWebServerRestApiConnectionSettings(module, sentinelIdentifier, connectionSettings, callback, asyncState);
		}
		
		private object[] OnEndAddFenritorWebServerRestApiConnectionSettings(System.IAsyncResult result) {
			// Wraps the returned code at index 0 so the completed step can pass it on in Results.
			WcfLauncher.RemoteManager.FenritorWebApiResultCode code = this.EndAddFenritorWebServerRestApiConnectionSettings(result);
			return new object[] {
                    code};
		}
		
		private void OnAddFenritorWebServerRestApiConnectionSettingsCompleted(object state) {
			// Raises AddFenritorWebServerRestApiConnectionSettingsCompleted only when it has
			// subscribers.
			if ((this.AddFenritorWebServerRestApiConnectionSettingsCompleted != null)) {
				WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs e = ((WcfLauncher.RemoteManager.RemoteManagerClient.
                    InvokeAsyncCompletedEventArgs)(state));
				// The typed event args receive the results array holding the result code, plus the
				// error, the cancel flag and userState.
				this.AddFenritorWebServerRestApiConnectionSettingsCompleted(this, new WcfLauncher.RemoteManager.AddFenritorWebServerRestApiConnectionSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}
		
		public void AddFenritorWebServerRestApiConnectionSettingsAsync(string module, string sentinelIdentifier, FenritorWebServerConnectionSettings connectionSettings) {
			// Null userState overload for the add.
			this.AddFenritorWebServerRestApiConnectionSettingsAsync(module, sentinelIdentifier, connectionSettings, null);
		}
		
		public void AddFenritorWebServerRestApiConnectionSettingsAsync(string module, string sentinelIdentifier, FenritorWebServerConnectionSettings connectionSettings, object userState) {
			if ((this.onBeginAddFenritorWebServerRestApiConnectionSettingsDelegate
                 == null))
                this.onBeginAddFenritorWebServerRestApiConnectionSettingsDelegate
                    = this.OnBeginAddFenritorWebServerRestApiConnectionSettings;
            if ((this.onEndAddFenritorWebServerRestApiConnectionSettingsDelegate
                 == null))
                this.onEndAddFenritorWebServerRestApiConnectionSettingsDelegate
                    = this.OnEndAddFenritorWebServerRestApiConnectionSettings;
            if ((this.onAddFenritorWebServerRestApiConnectionSettingsCompletedDelegate
                 == null))
                this.onAddFenritorWebServerRestApiConnectionSettingsCompletedDelegate
                    =
                    this.OnAddFenritorWebServerRestApiConnectionSettingsCompleted;
            // connectionSettings goes into slot 2, the slot
            // OnBeginAddFenritorWebServerRestApiConnectionSettings casts back to
            // FenritorWebServerConnectionSettings.
            this.InvokeAsync(this.onBeginAddFenritorWebServerRestApiConnectionSettingsDelegate,
                             new object[] {
                    module,
                    sentinelIdentifier,
                    connectionSettings},
                             this.onEndAddFenritorWebServerRestApiConnectionSettingsDelegate,
                             this.onAddFenritorWebServerRestApiConnectionSettingsCompletedDelegate,
                             userState);
		}
		
		/// <summary>
		/// Forwards previousPort and the new settings unchanged. The returned code is whatever the
		/// service reports for the change.
		/// </summary>
		public WcfLauncher.RemoteManager.FenritorWebApiResultCode ModifyFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, int previousPort, FenritorWebServerConnectionSettings connectionSettings) {
			return base.Channel.ModifyFenritorWebServerRestApiConnectionSettings(module, sentinelIdentifier, previousPort, connectionSettings);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginModifyFenritorWebServerRestApiConnectionSettings(string module, string sentinelIdentifier, int previousPort, FenritorWebServerConnectionSettings connectionSettings, System.AsyncCallback callback, object asyncState) {
			// Begin half of the modify. It passes the same four values plus callback and state to
			// the channel.
			return base.Channel.BeginModifyFenritorWebServerRestApiConnectionSettings(module, sentinelIdentifier, previousPort, connectionSettings, callback, asyncState);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public WcfLauncher.RemoteManager.FenritorWebApiResultCode EndModifyFenritorWebServerRestApiConnectionSettings(System.IAsyncResult result) {
			// Must receive the IAsyncResult from
			// BeginModifyFenritorWebServerRestApiConnectionSettings. It returns that call's result
			// code.
			return base.Channel.EndModifyFenritorWebServerRestApiConnectionSettings(result);
		}
	}
}
