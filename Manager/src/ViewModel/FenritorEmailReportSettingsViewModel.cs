/*
 * Edits e-mail report settings by writing each property straight into a wrapped
 * EmailReportSettings model. The constructor first replaces missing event and credential sections
 * with new objects, so the four event view models and the two authentication view models each wrap
 * a live part of the model. Changes to the authentication flags or to FromEmail make this view
 * model and its children raise their properties again, so validation and AreFormatesValid are
 * rechecked. MakeTestCommand trims every value and runs a test send on a background task, then
 * shows the returned text. SubmitCommand trims the same values and sends the model to the service
 * for the parent's module and sentinel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight;
using Manager.Controls;
using WcfLauncher.RemoteManager;
using Resources = Manager.Properties.Resources;
using System.Threading.Tasks;
using System;
using System.ComponentModel;
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Utils;

namespace Manager.ViewModel
{
    public class FenritorEmailReportSettingsViewModel : ViewModelBase, IDataErrorInfo
    {
        private const int DefaultSmtpTimeOut = 30000;

        private EmailReportSettings _model;

        private FenritorEmailServerAuthentificationViewModel _serverAuth;
        private FenritorEmailGoogleAuthentificationViewModel _googleAuth;

        public FenritorEmailReportSettingsViewModel(FenritorEmailReportViewModel parent, EmailReportSettings model)
        {
            Parent = parent;
            _model = model;

            // Null sections are replaced before they are wrapped, so the child view models never
            // hold a null model.
            if (_model.OnStartStop == null)
            {
                _model.OnStartStop = new EmailEventSettings();
            }
            if (_model.OnErrors == null)
            {
                _model.OnErrors = new EmailEventSettings();
            }
            if (_model.OnWarning == null)
            {
                _model.OnWarning = new EmailEventSettings();
            }
            if (_model.OnLicenseExpire == null)
            {
                _model.OnLicenseExpire = new EmailEventSettings();
            }

            // Each label is a resource text with any trailing colons removed, so a label ending in
            // ':' is shown without it.
            OnStartStop = new FenritorEmailReportEventViewModel(this, _model.OnStartStop, Resources.EmailReportStartStopEventText.TrimEnd(':'));
            OnErrors = new FenritorEmailReportEventViewModel(this, _model.OnErrors, Resources.EmailReportErrorEvent.TrimEnd(':'));
            OnWarning = new FenritorEmailReportEventViewModel(this, _model.OnWarning, Resources.EmailReportWarningEventText.TrimEnd(':'));
            OnLicenseExpire = new FenritorEmailReportEventViewModel(this, _model.OnLicenseExpire, Resources.EmailReportLicenseExpEventText.TrimEnd(':'));


            if (_model.ServerCredentinal == null)
            {
                _model.ServerCredentinal = new EmailServerAuthentification();
            }
            if (_model.GoogleCredentinal == null)
            {
                _model.GoogleCredentinal = new EmailGoogleAuthentification();
            }

            ServerAuth = new FenritorEmailServerAuthentificationViewModel(this, _model.ServerCredentinal);
            GoogleAuth = new FenritorEmailGoogleAuthentificationViewModel(this, _model.GoogleCredentinal);

            // Raised once so bindings evaluate FromEmail and AreFormatesValid against the loaded
            // model.
            RaiseProperties();

            MakeTestCommand = new AsyncRelayCommand(MakeTestCommandAsyncAction, MakeTestCommandCanExecute);
            SubmitCommand = new RelayCommand(SubmitCommandAction, SubmitCommandCanExecute);
        }

        public AsyncRelayCommand MakeTestCommand { get; private set; }

        public RelayCommand SubmitCommand { get; private set; }

        public MainViewModel Owner => Parent.Owner;

        public FenritorEmailReportViewModel Parent { get; private set; }

        public bool IsEditAllowed => Parent.IsEditAllowed;

        public string Server
        {
            get
            {
                return _model.Server;
            }
            set
            {
                if (_model.Server == value)
                {
                    return;
                }

                _model.Server = value;

                RaisePropertyChanged("Server");
            }
        }

        public int Port
        {
            get
            {
                return _model.Port;
            }
            set
            {
                if (_model.Port == value)
                {
                    return;
                }

                _model.Port = value;

                RaisePropertyChanged("Port");
            }
        }

        public bool UseSecureConnection
        {
            get
            {
                return _model.UseSecureConnection;
            }
            set
            {
                if (_model.UseSecureConnection == value)
                {
                    return;
                }

                _model.UseSecureConnection = value;
                RaisePropertyChanged("UseSecureConnection");
            }
        }

        public bool UseServerAuthentification
        {
            get
            {
                return _model.UseServerAuthentification;
            }
            set
            {
                if (_model.UseServerAuthentification == value)
                {
                    return;
                }

                _model.UseServerAuthentification = value;

                RaisePropertyChanged("UseServerAuthentification");

                // Toggling the mode changes which rules apply to Login and FromEmail, so both
                // authentication children and this view model raise their properties again to
                // re-run validation.
                ServerAuth.RaiseProperties();
                GoogleAuth.RaiseProperties();
                RaiseProperties();
            }
        }

        public FenritorEmailServerAuthentificationViewModel ServerAuth
        {
            get
            {
                return _serverAuth;
            }
            set
            {
                if (_serverAuth == value)
                {
                    return;
                }

                _serverAuth = value;

                RaisePropertyChanged("ServerAuth");
            }
        }

        public bool UseGoogleAuthentification
        {
            get
            {
                return _model.UseGoogleAuthentification;
            }
            set
            {
                if (_model.UseGoogleAuthentification == value)
                {
                    return;
                }

                _model.UseGoogleAuthentification = value;

                RaisePropertyChanged("UseGoogleAuthentification");

                ServerAuth.RaiseProperties();
                GoogleAuth.RaiseProperties();
                RaiseProperties();
            }
        }

        public FenritorEmailGoogleAuthentificationViewModel GoogleAuth
        {
            get
            {
                return _googleAuth;
            }
            set
            {
                if (_googleAuth == value)
                {
                    return;
                }

                _googleAuth = value;

                RaisePropertyChanged("GoogleAuth");
            }
        }

        public string FromEmail
        {
            get
            {
                return _model.FromEmail;
            }
            set
            {
                if (_model.FromEmail == value)
                {
                    return;
                }

                _model.FromEmail = value;

                RaisePropertyChanged("FromEmail");
                RaiseProperties();
            }
        }

        /// <summary>
        /// True only when FromEmail and every event's Email return no error text; an error text
        /// made only of whitespace counts as no error.
        /// </summary>
        public bool AreFormatesValid =>
            string.IsNullOrWhiteSpace(this["FromEmail"]) && 
            string.IsNullOrWhiteSpace(OnStartStop["Email"]) &&
            string.IsNullOrWhiteSpace(OnErrors["Email"]) &&
            string.IsNullOrWhiteSpace(OnWarning["Email"]) &&
            string.IsNullOrWhiteSpace(OnLicenseExpire["Email"]);

        public FenritorEmailReportEventViewModel OnStartStop
        {
            get;
            private set;
        }

        public FenritorEmailReportEventViewModel OnErrors
        {
            get;
            private set;
        }

        public FenritorEmailReportEventViewModel OnWarning
        {
            get;
            private set;
        }

        public FenritorEmailReportEventViewModel OnLicenseExpire
        {
            get;
            private set;
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get;
            private set;
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Server":
                        if (string.IsNullOrWhiteSpace(Server))
                        {
                            return string.Format(Resources.FieldIsEmpty, Resources.EmailReportServerText);
                        }
                        break;
                    case "Port":
                        // Only 1 through 65535 are accepted, so both 0 and 70000 produce the range
                        // message.
                        if (Port <= 0 || Port > ushort.MaxValue)
                        {
                            return string.Format(Resources.SockPlgPortNumber, 1, ushort.MaxValue);
                        }
                        break;
                    case "FromEmail":
                        // FromEmail is required unless both flags are set. For example, with
                        // server authentication on and Google authentication off, an empty
                        // FromEmail is an error.
                        if ((!UseServerAuthentification || !UseGoogleAuthentification) && string.IsNullOrWhiteSpace(FromEmail))
                        {
                            return string.Format(Resources.FieldIsEmpty, Resources.EmailReportFromText);
                        }
                        break;
                }
                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Raising FromEmail makes bindings query the indexer again, and raising AreFormatesValid
        /// refreshes anything that depends on the combined check.
        /// </summary>
        internal void RaiseProperties()
        {
            RaisePropertyChanged("FromEmail");
            RaisePropertyChanged("AreFormatesValid"); 
        }

        /// <summary>
        /// Null values stay null, and the setters raise a change only when trimming actually
        /// altered the text.
        /// </summary>
        internal void TrimValues()
        {
            Server = Server?.Trim();
            FromEmail = FromEmail?.Trim();
        }

        /// <summary>
        /// When editing is not allowed, the result is false. With server authentication on, the
        /// active credential must also be valid: the Google Email when Google authentication is
        /// also on, otherwise the server Login. In every case, all e-mail formats must be valid.
        /// </summary>
        private bool MakeTestCommandCanExecute()
        {
            var result = IsEditAllowed;
            if (!result)
            {
                return false;
            }

            if (UseServerAuthentification)
            {
                if (UseGoogleAuthentification)
                {
                    result = string.IsNullOrEmpty(GoogleAuth["Email"]);
                }
                else
                {
                    result = string.IsNullOrEmpty(ServerAuth["Login"]);
                }
            }

            result = result && AreFormatesValid;
            return result;
        }

        /// <summary>
        /// The trimming and the blocking test call run on a task started through
        /// Task.Factory.StartNew. The reply is carried out through the captured local variable and
        /// shown after the await.
        /// </summary>
        private async Task MakeTestCommandAsyncAction()
        {
            string message = null;
            await Task.Factory.StartNew(() => {
                TrimValues();
                ServerAuth.TrimValues();
                GoogleAuth.TrimValues();
                OnStartStop.TrimValues();
                OnErrors.TrimValues();
                OnWarning.TrimValues();
                OnLicenseExpire.TrimValues();
                
                // The service receives the resource texts for each outcome and returns one of
                // them, or its own text, and that is displayed as is.
                message = Owner.Client.MakeTestEmailReport(
                    Parent.Sentinel, 
                    _model, 
                    Resources.ConnectionFailedText, 
                    Resources.NoRecipientsText, 
                    Resources.MailingFailedText, 
                    Resources.SendSuccessText);
            });

            MessageBoxEx.Show(new MessageBoxExInfo
            {
                Owner = GetOwnerWindow(),
                Title = Resources.InformationText,
                Icon = MessageBoxExIcons.Information,
                Text = message,
                Buttons = new List<MessageBoxExButton> { new MessageBoxExButton("Ok", Resources.OkText, true) }
            });
        }

        /// <summary>
        /// Picks the last window in Application.Current.Windows whose type name, lower-cased, does
        /// not contain "adorner", and uses it as the message box owner.
        /// </summary>
        private Window GetOwnerWindow()
        {
            var windows = Application.Current.Windows.OfType<Window>().Where(item => !item.GetType().Name.ToLower().Contains("adorner")).ToArray();
            return windows[windows.Length - 1];
        }

        /// <summary>
        /// Error is never assigned in this class, so this check effectively depends only on
        /// IsEditAllowed.
        /// </summary>
        private bool SubmitCommandCanExecute()
        {
            return IsEditAllowed && string.IsNullOrWhiteSpace(Error);
        }

        /// <summary>
        /// Trims the same values as the test command, then sends the model with the parent's Module
        /// and Sentinel.
        /// </summary>
        private void SubmitCommandAction()
        {
            TrimValues();
            ServerAuth.TrimValues();
            GoogleAuth.TrimValues();

            OnStartStop.TrimValues();
            OnErrors.TrimValues();
            OnWarning.TrimValues();
            OnLicenseExpire.TrimValues();

            Owner.Client.PutFenritorEmailReportSettings(Parent.Module, Parent.Sentinel, _model);
        }
    }
}
