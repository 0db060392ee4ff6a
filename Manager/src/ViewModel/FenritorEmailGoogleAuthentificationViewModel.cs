/*
 * Lets the user authorize a Google account through an OAuth installed-app flow, and stores the
 * resulting token and email on the EmailGoogleAuthentification model. Every property reads and
 * writes the model directly and raises change notifications. Changing ClientId or ClientSecrete
 * calls TryEmptyServerLoginValue, which can wipe the stored Email and Token so they no longer
 * match the credentials. The indexer gives IDataErrorInfo validation driven by the parent's flags
 * and UseServiceAccount, and AuthenticateCommand uses the same checks to decide whether it can
 * run. A cancellation source exists only while authentication runs, and the cancel command reads
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.ComponentModel;
using Manager;
using Manager.Controls;
using Manager.Utils;
using Manager.Properties;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Http;
using Google.Apis.Oauth2.v2;
using Google.Apis.Oauth2.v2.Data;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using WcfLauncher.RemoteManager;
using Newtonsoft.Json;

namespace Manager.ViewModel
{
	public class FenritorEmailGoogleAuthentificationViewModel
		: ViewModelBase, IDataErrorInfo
	{
		private const string EmailValidationPattern =
			@"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
		/// <summary>
		/// Requested with the other scopes and then looked up in the granted scopes; if it is
		/// missing, the authorization is rejected.
		/// </summary>
		private const string GMailScope = 
			@"https://mail.google.com";

		public FenritorEmailGoogleAuthentificationViewModel(
			FenritorEmailReportSettingsViewModel parent,
			EmailGoogleAuthentification model)
		{
			// Parent is dereferenced for Owner, for the validation flags and for IsEditAllowed, so
			// it must not be null.
			Parent = parent ?? throw new ArgumentNullException(nameof(parent));
			_model = model ?? throw new ArgumentNullException(nameof(model));
			// Async command, so its InExecution state can gate the cancel command while
			// authorization is in progress.
			AuthenticateCommand = new AsyncRelayCommand(
				AuthenticateCommandAsyncAction,
				AuthenticateCommandCanExecute);
			AuthenticationCancelCommand = new RelayCommand(
				AuthenticationCancelAction,
				AuthenticationCancelCommandCanExecute);
		}


		public MainViewModel Owner => Parent.Owner;
		public FenritorEmailReportSettingsViewModel Parent { get; private set; }
		public AsyncRelayCommand AuthenticateCommand { get; private set; }
		public RelayCommand AuthenticationCancelCommand { get; private set; }


		public bool UseServiceAccount => _model.UseServiceAccount;
		public string Email
		{
			get => _model.Email;
			// Set only by the OAuth result, by TrimValues and by clearing in
			// TryEmptyServerLoginValue.
			private set // modified by OAuth
			{
				if (_model.Email == value)
					return;
				_model.Email = value;
				RaisePropertyChanged(nameof(Email));
			}
		}
		public string ClientId
		{
			get => _model.ClientId;
			set
			{
				if (_model.ClientId == value)
					return;
				var previousValue = _model.ClientId;
				_model.ClientId = value;
				RaisePropertyChanged(nameof(ClientId));
				// Compared case-sensitively after trimming; for example "abc" to " abc" keeps
				// Email and Token, but "abc" to "Abc" clears them.
				TryEmptyServerLoginValue(previousValue, value, caseSensitive: true);
			}
		}
		public string ClientSecrete
		{
			get => _model.ClientSecrete;
			set
			{
				if (_model.ClientSecrete == value)
					return;
				var previousValue = _model.ClientSecrete;
				_model.ClientSecrete = value;
				RaisePropertyChanged(nameof(ClientSecrete));
				// Compared ignoring case after trimming, so "Key" to "KEY" does not clear the
				// authorization.
				TryEmptyServerLoginValue(previousValue, value, caseSensitive: false);
			}
		}
		public string Token
		{
			get => _model.Token;
			private set
			{
				if (_model.Token == value)
					return;
				_model.Token = value;
				RaisePropertyChanged(nameof(Token));
				// Email is also raised because in OAuth mode the Email validation depends on Token
				// being present.
				RaisePropertyChanged(nameof(Email));
			}
		}


		public string Error { get; private set; }
		/// <summary>
		/// Returns an error text, or an empty string when valid. Errors are produced only when the
		/// parent has both server and Google authentication enabled.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				switch (columnName)
				{
					case nameof(Email):
						if (Parent.UseServerAuthentification
							&& Parent.UseGoogleAuthentification)
						{
							if (UseServiceAccount)
							{
								if (Email == null
									|| !Regex.IsMatch(Email, EmailValidationPattern))
									return Resources.EmailFormatIncrorrect;
							}
							else
							{
								// In OAuth mode, Email counts as valid only after a successful
								// authorization has filled both Email and Token.
								if (string.IsNullOrWhiteSpace(Email)
									|| string.IsNullOrWhiteSpace(Token))
									return Resources.AuthorizedErrorText;
							}
						}
						break;

					case nameof(ClientId):
						if (Parent.UseServerAuthentification
							&& Parent.UseGoogleAuthentification
							&& !UseServiceAccount
							&& string.IsNullOrWhiteSpace(ClientId))
							return Resources.InvalidClientIdText;
						break;

					case nameof(ClientSecrete):
						if (Parent.UseServerAuthentification
							&& Parent.UseGoogleAuthentification
							&& !UseServiceAccount
							&& string.IsNullOrWhiteSpace(ClientSecrete))
							return Resources.InvalidClientSecretText;
						break;
				}

				return string.Empty;
			}
		}


		readonly EmailGoogleAuthentification _model;
		internal EmailGoogleAuthentification Model => _model;

		/// <summary>
		/// Goes through the setters. TryEmptyServerLoginValue compares trimmed values, so trimming
		/// alone never clears Email and Token.
		/// </summary>
		internal void TrimValues()
		{
			Email = Email?.Trim();
			ClientId = ClientId?.Trim();
			ClientSecrete = ClientSecrete?.Trim();
		}

		/// <summary>
		/// Re-raises notifications so bindings re-read the values and re-run the indexer
		/// validation.
		/// </summary>
		internal void RaiseProperties()
		{
			RaisePropertyChanged(nameof(Email));
			RaisePropertyChanged(nameof(ClientId));
			RaisePropertyChanged(nameof(ClientSecrete));
		}

		/// <summary>
		/// Clears Email and Token when the credential really changed. Nothing is done when no email
		/// is stored. A null on either side always counts as a change.
		/// </summary>
		void TryEmptyServerLoginValue(string previousValue, string currentValue, bool caseSensitive)
		{
			if (Email == null)
				return;

			var emptyRequired = false;
			if (previousValue != null && currentValue != null)
			{
				var trimmedPrevious = previousValue.Trim();
				var trimmedCurrent = currentValue.Trim();
				emptyRequired = (caseSensitive && trimmedPrevious != trimmedCurrent)
					|| (!caseSensitive && !trimmedPrevious.Equals(trimmedCurrent,
						StringComparison.InvariantCultureIgnoreCase));
			}
			else
			{
				emptyRequired = true;
			}

			if (emptyRequired)
			{
				Email = null;
				Token = null;
			}
		}

		/// <summary>
		/// Uses the last window in the application's list, ignoring any window whose type name
		/// contains "adorner", as the owner for message boxes.
		/// </summary>
		Window GetOwnerWindow()
		{
			var windows = Application.Current.Windows
				.OfType<Window>()
				.Where(item => !item.GetType().Name.ToLower().Contains("adorner"))
				.ToArray();

			return windows[windows.Length - 1];
		}


		/// <summary>
		/// The indexer returns errors for ClientId and ClientSecrete only in OAuth mode, so in
		/// service-account mode those two checks always pass.
		/// </summary>
		public bool AuthenticateCommandCanExecute()
			=> Parent.IsEditAllowed
				&& Parent.UseGoogleAuthentification
				&& string.IsNullOrEmpty(this[nameof(ClientId)])
				&& string.IsNullOrEmpty(this[nameof(ClientSecrete)]);

		CancellationTokenSource _authenticationCancellationTokenSource;
		async Task AuthenticateCommandAsyncAction()
		{
			// A new source is created for each run; AuthenticationCancelAction cancels this
			// instance.
			_authenticationCancellationTokenSource = new CancellationTokenSource();
			try
			{
				var token = _authenticationCancellationTokenSource.Token;

				// Trims the values so surrounding whitespace is not sent as part of the client
				// credentials.
				TrimValues();
				var secret = new ClientSecrets() {
					ClientId = ClientId,
					ClientSecret = ClientSecrete,
				};
				var scopes = new[] { "openid", "https://www.googleapis.com/auth/userinfo.email",
						"https://www.googleapis.com/auth/userinfo.profile",
						GMailScope };
				var flowInitializer = new GoogleAuthorizationCodeFlow.Initializer {
					Scopes = scopes,
					ClientSecrets = secret,
				};
				// Runs the browser-based consent with a local code receiver and waits until the
				// user finishes or the token is cancelled.
				var credential = await new AuthorizationCodeInstalledApp(
						new GoogleAuthorizationCodeFlow(flowInitializer),
						new LocalServerCodeReceiver())
					.AuthorizeAsync(
						@"No one care, there no data store service.",
						token);

				// The user can grant fewer scopes than requested. In that case an error is shown
				// and the existing Email and Token stay untouched.
				if (!credential.Token.Scope.Contains(GMailScope))
				{
					var messageBoxInfo = new MessageBoxExInfo {
						Owner = GetOwnerWindow(),
						Title = Resources.ErrorsText,
						Icon = MessageBoxExIcons.Error,
						Text = Resources.PermissionsNotFoundText,
						Buttons = new List<MessageBoxExButton> { new MessageBoxExButton(
								"Ok", Resources.OkText, isDefault: true), }
					};
					MessageBoxEx.Show(messageBoxInfo);
					return;
				}

				Userinfo oauth2;
				// Queries the userinfo endpoint with the new credential to learn which account was
				// authorized.
				using (var oauthService = new Oauth2Service(
					new BaseClientService.Initializer() {
						HttpClientInitializer = credential, }))
					oauth2 = await oauthService.Userinfo.Get().ExecuteAsync(token);

				// The whole token response is stored as JSON. Token's setter also raises Email,
				// and then Email is set right after.
				Token = JsonConvert.SerializeObject(credential.Token);
				Email = oauth2.Email;
			}
			catch (Exception ex)
			{
				// Cancellation from AuthorizeAsync or ExecuteAsync ends the command silently, with
				// no message box.
				if (ex is OperationCanceledException)
					return;

				var message = TryGetReadableMessage(ex);
				var messageBoxInfo = new MessageBoxExInfo {
					Owner = GetOwnerWindow(),
					Title = Resources.ErrorsText,
					Icon = MessageBoxExIcons.Error,
					Text = message,
					Buttons = new List<MessageBoxExButton> { new MessageBoxExButton(
							"Ok", Resources.OkText, isDefault: true), }
				};
				MessageBoxEx.Show(messageBoxInfo);
			}
			finally
			{
				// Clearing the source makes the cancel command unavailable again once the run
				// ends.
				_authenticationCancellationTokenSource = null;
			}
		}

		static string TryGetReadableMessage(Exception exception)
		{
			// Unwraps only one level of AggregateException before matching the exception type.
			if (exception is AggregateException)
				exception = exception.InnerException;

			string message;
			if (exception is Google.Apis.Auth.InvalidJwtException)
			{
				message = "Invalid token";
			}
			else if (exception is Google.Apis.Auth.OAuth2.Responses.TokenResponseException)
			{
				var ex = exception as Google.Apis.Auth.OAuth2.Responses.TokenResponseException;
				// The OAuth error code from the token response picks the message; unknown codes
				// fall back to the generic text.
				switch (ex.Error.Error)
				{
					case "invalid_request": message = "Invalid request."; break;
					case "invalid_scope": message = "Invalid scopes."; break;
					case "invalid_client": message = "Invalid Client ID or Client secrete."; break;
					default: message = Resources.AuthorizationFailedText; break;
				}
			}
			else if (exception is System.Net.Http.HttpRequestException)
			{
				message = "Problems with connection to the server.";
			}
			else
			{
				message = exception.Message;
			}

			return message;
		}


		/// <summary>
		/// Cancel is allowed only while the command runs and has not already been cancelled once.
		/// </summary>
		bool AuthenticationCancelCommandCanExecute()
			=> AuthenticateCommand.InExecution
				&& _authenticationCancellationTokenSource != null
				&& !_authenticationCancellationTokenSource.IsCancellationRequested;
		void AuthenticationCancelAction()
			=> _authenticationCancellationTokenSource.Cancel();
	}
}
