/*
 * Two WPF view models edit settings held by a remote service: one for an SFTP source and one for a
 * folder input. Each one subscribes to completion events on Owner.Client, starts asynchronous
 * loads of its settings and of the certificate names in its constructor, and detaches those
 * handlers in Exit. Validation runs through the IDataErrorInfo indexer, which returns no errors
 * until the settings reply has arrived. The SFTP model checks server, port, user, key file and
 * folder with remote validators whose callbacks raise PropertyChanged, and gates later checks on
 * the IsServerValidated and IsUserValidated flags. The input model runs its folder checks one at a
 * time and reports the outcome through Messenger.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Manager.Controls;
using Manager.Enums;
using Manager.Helpers;
using Manager.Properties;
using WcfLauncher.RemoteManager;
using Manager.Utils;
using Application = System.Windows.Application;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Manager.ViewModel
{
    /// <summary>
    /// Edits SFTP connection and polling settings. Checks run in a chain: a valid server unlocks
    /// the user check, and a valid user unlocks the folder check. Clearing an earlier field resets
    /// the flags of every stage after it.
    /// </summary>
    public class FenritorSFTPViewModel : ViewModelBase, IDataErrorInfo
    {
        private RelayCommand _browsePrivateKeyCommand;

        /// <summary>
        /// Each remote validator holds a callback that raises PropertyChanged for one property, so
        /// bindings ask the indexer again when a check finishes. The indexer reads HasError as null
        /// while a check is pending, true on failure and false on success.
        /// </summary>
        private readonly RemoteFolderPresenceValidator _remoteFolderPresenceValidator;
        private readonly RemoteFilePathValidator _remoteFilePathValidator;

        private readonly RemoteServerAddressValidator _remoteServerAddressValidator;
        /// <summary>
        /// The port check uses its own RemoteServerAddressValidator instance and receives the port
        /// as a string. Its result and callback therefore stay separate from the host-name check.
        /// </summary>
        private readonly RemoteServerAddressValidator _remoteServerPathPortValidator;
        private readonly RemoteServerUserValidator _remoteServerUserValidator;

        private int _serverPort;
        private int _period;
        private bool _signed;
        private int _keyType;
        private FilterItem[] _keyTypes;
        /// <summary>
        /// Stays false until the settings reply arrives. Until then the indexer returns an empty
        /// string for every column, so the empty defaults are not flagged during loading.
        /// </summary>
        private bool _allowValidation;
        private FenritorSFTPAuthType _authType;
        /// <summary>
        /// Inclusive bounds that the indexer enforces on Period: 100 passes and 99 fails.
        /// </summary>
        private const int MinPeriod = 100;
        private const int MaxPeriod = 86400000;
        /// <summary>
        /// The Validating flags mark a check that is still running. The Validated flags record a
        /// check that passed and gate the next stage: the user check needs IsServerValidated, and
        /// the folder check needs IsUserValidated.
        /// </summary>
        private bool _isServerValidating;
        private bool _isUserValidating;
        private bool _isFolderPathValidating;
        private bool _isServerValidated;
        private bool _isUserValidated;
        private bool _isFolderPathValidated;
        private string _pendingValidation = string.Empty;
        private string _serverName = string.Empty;
        private string _userName = string.Empty;
        private string _userPassword = string.Empty;
        private string _privateKeyPath = string.Empty;
        private string _folder = string.Empty;
        private string _filter = string.Empty;
        private string[] _certificateNames = new string[0];
        private string _publicKey = string.Empty;
        private bool _allowClose = true;

        /// <summary>
        /// Raised after every settings reply, including a failed one, so listeners learn that
        /// loading has ended either way.
        /// </summary>
        internal event EventHandler LoadSettingsCompleted;

        /// <summary>
        /// Starts both remote loads at once. Until the settings reply arrives, the fields keep
        /// their empty defaults and validation stays off.
        /// </summary>
        public FenritorSFTPViewModel(string module, string id, MainViewModel model, bool allowEdit)
        {
            Owner = model;
            AllowEdit = allowEdit;
            
            // Each handler is attached before its request is sent, so it is already in place when
            // the reply comes back.
            Owner.Client.GetFenritorSFTPSettingsCompleted += GetFenritorSFTPSettingsCompleted;
            Owner.Client.GetFenritorSFTPSettingsAsync(module, id);
            Owner.Client.GetCertificateNamesCompleted += GetCertificateNamesCompleted;
            Owner.Client.GetCertificateNamesAsync();

            // When a remote check finishes, these lambdas raise PropertyChanged for the checked
            // property. Bindings then query the indexer again and pick up the stored result
            // instead of the in-progress text.
            _remoteFolderPresenceValidator = new RemoteFolderPresenceValidator(Owner.Client, () => RaisePropertyChanged("Folder"));
            _remoteFilePathValidator = new RemoteFilePathValidator(Owner.Client, () => RaisePropertyChanged("PrivateKeyPath"), Owner.Client.IsValidFile, false);
            _remoteServerAddressValidator = new RemoteServerAddressValidator(Owner.Client, () => RaisePropertyChanged("ServerName"));
            _remoteServerPathPortValidator = new RemoteServerAddressValidator(Owner.Client, () => RaisePropertyChanged("ServerPort"));
            _remoteServerUserValidator = new RemoteServerUserValidator(Owner.Client, () => RaisePropertyChanged("UserName"));
            _remoteFolderPresenceValidator.SetValidationParams(this);
            _remoteServerPathPortValidator.SetValidationParams(this);
            _remoteServerAddressValidator.SetValidationParams(this);
            _remoteServerUserValidator.SetValidationParams(this);
        }

        /// <summary>
        /// Built lazily on first access, so every later read returns the same command instance.
        /// </summary>
        public RelayCommand BrowsePrivateFileCommand
        {
            get
            {
                return _browsePrivateKeyCommand ?? (_browsePrivateKeyCommand = new RelayCommand(BrowsePrivateKeyFile));
            }
        }

        public MainViewModel Owner 
        { 
            get; 
            private set; 
        }

        public bool AllowEdit 
        {
            get; 
            private set; 
        }

        /// <summary>
        /// Like the other flags below, this raises PropertyChanged only on a real change. Setting
        /// the same value again during repeated indexer calls sends no notification.
        /// </summary>
        public bool IsServerValidated
        {
            get
            {
                return _isServerValidated;
            }
            set
            {
                if (_isServerValidated != value)
                {
                    _isServerValidated = value;
                    RaisePropertyChanged("IsServerValidated");
                }
            }
        }

        public bool IsServerValidating
        {
            get
            {
                return _isServerValidating;
            }
            set
            {
                if (_isServerValidating != value)
                {
                    _isServerValidating = value;
                    RaisePropertyChanged("IsServerValidating");
                }
            }
        }

        public bool IsUserValidated
        {
            get
            {
                return _isUserValidated;
            }
            set
            {
                if (_isUserValidated != value)
                {
                    _isUserValidated = value;
                    RaisePropertyChanged("IsUserValidated");
                }
            }
        }

        public bool IsUserValidating
        {
            get
            {
                return _isUserValidating;
            }
            set
            {
                if (_isUserValidating != value)
                {
                    _isUserValidating = value;
                    RaisePropertyChanged("IsUserValidating");
                }
            }
        }

        public bool IsFolderPathValidated
        {
            get
            {
                return _isFolderPathValidated;
            }
            set
            {
                if (_isFolderPathValidated != value)
                {
                    _isFolderPathValidated = value;
                    RaisePropertyChanged("IsFolderPathValidated");
                }
            }
        }

        public bool IsFolderPathValidating
        {
            get
            {
                return _isFolderPathValidating;
            }
            set
            {
                if (_isFolderPathValidating != value)
                {
                    _isFolderPathValidating = value;
                    RaisePropertyChanged("IsFolderPathValidating");
                }
            }
        }

        public bool AllowClose
        {
            get
            {
                return _allowClose;
            }
            private set
            {
                if (_allowClose != value)
                {
                    _allowClose = value;
                    RaisePropertyChanged("AllowClose");
                }
            }
        }

        public string ServerName
        {
            get
            {
                return _serverName;
            }
            set
            {
                if (_serverName != value)
                {
                    _serverName = value;
                    RaisePropertyChanged("ServerName");
                }
            }
        }

        public int ServerPort
        {
            get
            {
                return _serverPort;
            }
            set
            {
                if (_serverPort != value)
                {
                    _serverPort = value;
                    RaisePropertyChanged("ServerPort");
                }
            }
        }

        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                if (_userName != value)
                {
                    _userName = value;
                    RaisePropertyChanged("UserName");
                }
            }
        }

        /// <summary>
        /// These two auto-properties raise no PropertyChanged when set, unlike the fields around
        /// them.
        /// </summary>
        public string UserPassword { get; set; }

        public string PrivateKeyPassphrase { get; set; }

        public string PrivateKeyPath
		{
            get { return _privateKeyPath; }
            set
            {
                // Compares paths without regard to case. Changing only the letter case, such as
                // "C:\Key" to "c:\key", neither stores the new text nor notifies.
                if (String.Compare(_privateKeyPath, value, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    _privateKeyPath = value;
                    RaisePropertyChanged("PrivateKeyPath");
                }
            }
        }

        public string Folder
        {
            get
            {
                return _folder;
            }
            set
            {
                if (_folder != value)
                {
                    _folder = value;
                    RaisePropertyChanged("Folder");
                }
            }
        }

        public string Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                if (_filter != value)
                {
                    _filter = value;
                    RaisePropertyChanged("Filter");
                }
            }
        }

        public int Period
        {
            get
            {
                return _period;
            }
            set
            {
                if (_period != value)
                {
                    _period = value;
                    RaisePropertyChanged("Period");
                }
            }
        }

        public bool Signed 
        {
            get
            {
                return _signed;
            }
            set
            {
                if (_signed != value)
                {
                    _signed = value;
                    RaisePropertyChanged("Signed");
                    // Turning signing on with no public key chosen selects the first certificate
                    // name, provided any names have loaded. An existing key is left alone.
                    if (Signed && String.IsNullOrEmpty(PublicKey) && CertificateNames != null && CertificateNames.Length > 0)
                        PublicKey = CertificateNames[0];
                }
            }
        }

        public string[] CertificateNames
        {
            get
            {
                return _certificateNames;
            }
            set
            {
                // Compares array references, so assigning a new array with the same names still
                // notifies, and HasCertificates is refreshed with it.
                if (_certificateNames != value)
                {
                    _certificateNames = value;
                    RaisePropertyChanged("CertificateNames");
                    RaisePropertyChanged("HasCertificates");
                }
            }
        }

        /// <summary>
        /// Derived from CertificateNames, which is why that setter raises this property's change as
        /// well.
        /// </summary>
        public bool HasCertificates
        {
            get
            {
                return CertificateNames.Length != 0;
            }
        }

        public string PublicKey
        {
            get
            {
                return _publicKey;
            }
            set
            {
                if (_publicKey != value)
                {
                    _publicKey = value;
                    RaisePropertyChanged("PublicKey");
                }
            }
        }

        public int KeyType
        {
            get
            {
                return _keyType;
            }
            set
            {
                if (_keyType != value)
                {
                    _keyType = value;
                    RaisePropertyChanged("KeyType");
                }
            }
        }

        public FilterItem[] KeyTypes
        {
            get
            {
                if (_keyTypes == null)
                {
                    // Built once from a '|'-separated resource string, with each item's index used
                    // as its value. For a string "A|B|C" this gives (0,A), (1,B), (2,C), and
                    // KeyType stores that index.
                    string[] items = Resources.KeyTypesText.Split('|');
                    _keyTypes = new FilterItem[items.Length];
                    for (int i = 0; i < items.Length; i++)
                    {
                        _keyTypes[i] = new FilterItem(i, items[i]);
                    }
                }
                return _keyTypes;
            }
        }

	   /// <summary>
	   /// Builds a new list on every read, pairing the display text with each of the two auth
	   /// types.
	   /// </summary>
	   public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, FenritorSFTPAuthType>> AllAuthTypes
	   {
		   get
		   {
			   return new System.Collections.Generic.List
					  <System.Collections.Generic.KeyValuePair<string, FenritorSFTPAuthType>>()
					  {
						  new System.Collections.Generic.KeyValuePair<string, FenritorSFTPAuthType>(Resources.SFTPPasswordText, FenritorSFTPAuthType.Password),
						  new System.Collections.Generic.KeyValuePair<string, FenritorSFTPAuthType>(Resources.SFTPPrivateKey, FenritorSFTPAuthType.PrivateKey)
					  };
		   }
	   }

	   public FenritorSFTPAuthType SelectedAuthType
	   {
		   get { return _authType; }
		   set
		   {
			   if (_authType != value)
			   {
				   _authType = value;
				   RaisePropertyChanged("SelectedAuthType");
				   // UsePrivateKeyAuth is derived from the auth type, so it is announced along
				   // with it.
				   RaisePropertyChanged("UsePrivateKeyAuth");
			   }
		   }
	   }

	   public bool UsePrivateKeyAuth
	   {
		   get { return _authType == FenritorSFTPAuthType.PrivateKey; }
	   }

	   /// <summary>
	   /// Copies the loaded settings into the view model, turns validation on, and then announces
	   /// the fields so they get validated. On an error reply it only raises LoadSettingsCompleted.
	   /// </summary>
	   private void GetFenritorSFTPSettingsCompleted(object sender, GetFenritorSFTPSettingsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                SFTPSettings settings = e.Result;
                // These fields are written directly, so no PropertyChanged fires yet. Their
                // validation waits for the explicit notifications further down, which come after
                // _allowValidation is set.
                _serverName = settings.Server;
		        _serverPort = settings.Port;
                _userName = settings.User;
                UserPassword = settings.Password;
                // These go through their setters while _allowValidation is still false. Any
                // validation their notifications trigger returns no error.
                SelectedAuthType = settings.UsePrivateKey ? FenritorSFTPAuthType.PrivateKey : FenritorSFTPAuthType.Password;
                PrivateKeyPath = settings.PrivateKeyPath;
                PrivateKeyPassphrase = settings.Passphrase;
                _folder = settings.Folder;
                _filter = settings.Filter;
                _period = settings.Period;
                // Signed is set before PublicKey. If Signed is true and no key is set yet, the
                // setter first picks CertificateNames[0], and the next line then overwrites it
                // with the stored key.
                Signed = settings.Signed;
                PublicKey = settings.PublicKey;
                KeyType = settings.KeyType;
                _allowValidation = true;
                // Loaded values are treated as already checked, so the user and folder stages are
                // not blocked by a server check still in progress. The folder counts only when it
                // is set and is not just "/".
                IsServerValidated = !String.IsNullOrEmpty(ServerName);
                IsUserValidated = !String.IsNullOrEmpty(UserName);
                IsFolderPathValidated = !String.IsNullOrEmpty(Folder) && Folder != "/";
                // Announced only now, after _allowValidation is true, so these properties are
                // validated against the loaded values.
                RaisePropertyChanged("ServerName");
                RaisePropertyChanged("ServerPort");
                RaisePropertyChanged("UserName");
                RaisePropertyChanged("Period");
                RaisePropertyChanged("Method");
                RaisePropertyChanged("Filter");
                RaisePropertyChanged("Folder");

            }
            LoadSettingsCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Replaces the certificate list on success. On an error reply the list stays as it was,
        /// empty at first.
        /// </summary>
        private void GetCertificateNamesCompleted(object sender, GetCertificateNamesCompletedEventArgs eventArgs)
        {
            if (eventArgs.Error == null)
            {
                CertificateNames = eventArgs.Result.ToArray();
            }
        }

        /// <summary>
        /// Detaches the reply handlers attached in the constructor, so later replies no longer
        /// update this instance. Validator callbacks are not touched.
        /// </summary>
        internal void Exit()
        {
            Owner.Client.GetFenritorSFTPSettingsCompleted -= GetFenritorSFTPSettingsCompleted;
            Owner.Client.GetCertificateNamesCompleted -= GetCertificateNamesCompleted;
        }

        /// <summary>
        /// The setter only notifies on a real change, so the same folder cannot be validated again
        /// directly. Setting it to empty and then to the trimmed backup raises PropertyChanged
        /// twice. The empty value also clears IsFolderPathValidated through the indexer's empty
        /// case.
        /// </summary>
        public void ForceValidateFolderPath()
        {
            string backup = this.Folder.Trim();
            this.Folder = string.Empty;
            _remoteFolderPresenceValidator.HasError(Folder);
            this.Folder = backup;
        }
        
        /// <summary>
        /// Repeats the empty-then-restore trick for the user name. The indexer calls this once a
        /// key file check completes, so the login is tried again with that key.
        /// </summary>
        public void ForceValidateUserName()
        {
            string backup = this.UserName.Trim();
            this.UserName = string.Empty;
            _remoteServerUserValidator.HasError(UserName);
            this.UserName = backup;
        }

        private void BrowseFolder()
        {

        }

        /// <summary>
        /// Chooses the local file dialog when the service runs on this machine, and the remote
        /// dialog otherwise. Either way, the chosen file's folder is saved to
        /// FenritorSFTPLastPrivateKeyPath.
        /// </summary>
        private void BrowsePrivateKeyFile()
        {
            // Compares the service host name with this machine's name to decide whether local
            // paths are meaningful.
            if (Owner.ServiceHostName == Environment.MachineName)
            {
                OpenFileDialog dlg = new OpenFileDialog()
                                     {
                                         CheckFileExists = true,
                                         Filter ="All files (*.*)|*.*",
                                         Title = "Browse for file",
                                         FileName = String.IsNullOrEmpty(PrivateKeyPath) ? String.Empty : PrivateKeyPath
                                     };

                // With no current path, the dialog starts in Owner.AppPath. Otherwise the current
                // path is prefilled as FileName.
                if (String.IsNullOrEmpty(PrivateKeyPath))
                    dlg.InitialDirectory = Owner.AppPath;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string dir = Path.GetDirectoryName(dlg.FileName);
                    // The path is kept only if its folder exists locally. The remote dialog skips
                    // this check, as its folder lies on the service host.
                    if (dir != null && Directory.Exists(dir))
                    {
                        Settings.Default.FenritorSFTPLastPrivateKeyPath = dir;
                        PrivateKeyPath = dlg.FileName;
                    }
                }
            }
            else
            {
                // Browses the service host's file system through Owner. The dialog is owned by the
                // main window so it stays in front of it.
                RemoteOpenFileDialog dlg = new RemoteOpenFileDialog(Owner)
                                     {
                                         Owner = Application.Current.MainWindow,
                                         Mask = "*.*",
                                         Title = "Browse for file",
                                         FileName = String.IsNullOrEmpty(PrivateKeyPath) ? String.Empty : PrivateKeyPath
                                     };

                if (String.IsNullOrEmpty(PrivateKeyPath))
                    dlg.InitialDirectory = Owner.AppPath;
                if (dlg.ShowDialog() == true)
                {
                    string dir = Path.GetDirectoryName(dlg.FileName);
                    // Path.GetDirectoryName returns null for a root path. In that case neither the
                    // setting nor PrivateKeyPath changes.
                    if (dir != null)
                    {
                        Settings.Default.FenritorSFTPLastPrivateKeyPath = dir;
                        PrivateKeyPath = dlg.FileName;
                    }
                } 
            }
        }

        /// <summary>
        /// Returns the error text for one property, or an empty string when the property is valid,
        /// not checked, or validation is still off. It also updates the Validated flags as a side
        /// effect, so the order in which the indexer is queried affects which later checks run.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (_allowValidation)
                {
                    RaisePropertyChanged("AllowEdit");
                    switch (columnName)
                    {
                        // An empty host clears all three flags, because the user and folder checks
                        // depend on it.
                        case "ServerName":
                            if (String.IsNullOrEmpty(ServerName))
                            {
                                IsServerValidated = false;
                                IsUserValidated = false;
                                IsFolderPathValidated = false;
                                return Resources.SFTPEnterHostNameText;
                            }

                            // The host is checked only with a port in 1..65535. With a bad port,
                            // this column shows no remote error and the ServerPort column reports
                            // the problem instead.
                            if (ServerPort > 0 && ServerPort <= ushort.MaxValue)
                            {
                                // A ValidationMessage with true, no text and 0 is broadcast
                                // through Messenger before each remote check.
                                Messenger.Default.Send(new ValidationMessage(true, null, 0));
                                bool? validationResult = _remoteServerAddressValidator.HasError(ServerName.Trim());
                                // A null result means the check is still running. Its callback
                                // raises ServerName again later, and this case then sees the
                                // finished result.
                                if (!validationResult.HasValue)
                                    return Resources.ValidationInProgressText;
                                if (validationResult.Value)
                                    return Resources.SFTPServerAddressIsNotAvailableText;
                            }
                            break;
                        case "ServerPort":
                            if (ServerPort <= 0 || ServerPort > ushort.MaxValue)
                            {
                                IsServerValidated = false;
                                IsUserValidated = false;
                                IsFolderPathValidated = false;
                                // Formats the range as 1 to 65535, which ushort.MaxValue supplies.
                                return String.Format(Resources.SFTPServerPortNumberText, (ushort)1, ushort.MaxValue);
                            }
                            // The port is checked remotely only once a host name is present.
                            if (!String.IsNullOrEmpty(ServerName))
                            {
                                Messenger.Default.Send(new ValidationMessage(true, null, 0));
                                bool? validationResult = _remoteServerPathPortValidator.HasError(ServerPort.ToString());
                                if (!validationResult.HasValue)
                                    return Resources.ValidationInProgressText;
                                if (validationResult.Value)
                                    return Resources.SFTPServerPortIsNotAvailableText;
                            }
                            break;
                        case "UserName":
                            if (String.IsNullOrEmpty(UserName))
                            {
                                IsUserValidated = false;
                                IsFolderPathValidated = false;
                                return Resources.SFTPEnterUserNameText;
                            }
                            // The login is tried only after the server has passed. Until then, a
                            // non-empty user name shows no error.
                            if (IsServerValidated)
                            {
                                Messenger.Default.Send(new ValidationMessage(true, null, 0));
                                bool? validationResult = _remoteServerUserValidator.HasError(UserName.Trim());
                                if (!validationResult.HasValue)
                                    return Resources.ValidationInProgressText;
                                if (validationResult.Value)
                                    return Resources.SFTPCantLogInUserText;
                            }
                            break;
                        case "UserPassword":
                            // A password is required only for password auth. With a private key,
                            // an empty password is accepted.
                            if (!UsePrivateKeyAuth && String.IsNullOrEmpty(UserPassword))
                            {
                                IsUserValidated = false;
                                IsFolderPathValidated = false;
                                return Resources.SFTPEnterUserPasswordText;
                            }
                            if (IsServerValidated)
                            {
                                Messenger.Default.Send(new ValidationMessage(true, null, 0));
                                // Hands the password to the user validator. This column returns
                                // text only when the password is missing.
                                _remoteServerUserValidator.HasError(UserPassword);
                            }
                            break;
                        case "Folder":
                            // The trimmed path must be non-empty and absolute: "data/in" fails the
                            // slash test, while "/data/in" goes on to the remote check.
                            string path = Folder.Trim();
                            if (string.IsNullOrEmpty(path))
                            {
                                IsFolderPathValidated = false;
                                return Resources.EnterFolderNameText;
                            }
                            if (!path.StartsWith("/"))
                            {
                                IsFolderPathValidated = false;
                                return Resources.MissingSlashText;
                            }
                            if (IsUserValidated)
                            {
                                Messenger.Default.Send(new ValidationMessage(true, null, 0));
                                // The remote folder check also needs an open client connection and
                                // edit rights. Otherwise the folder passes once its format is
                                // valid.
                                if (Owner.Client.State == System.ServiceModel.CommunicationState.Opened && AllowEdit)
                                {
                                    bool? validationResult = _remoteFolderPresenceValidator.HasError(path);
                                    if (!validationResult.HasValue)
                                        return Resources.ValidationInProgressText;
                                    if (validationResult.Value)
                                        return Resources.InvalidFolderText;
                                }
                            }
                            break;
                        case "PrivateKeyPath":
                            // The key file is checked only for key auth on a server that has
                            // already passed.
                            if (UsePrivateKeyAuth && IsServerValidated)
                            {
                                path = PrivateKeyPath.Trim();
                                if (String.IsNullOrEmpty(path))
                                {
                                    IsUserValidated = false;
                                    IsFolderPathValidated = false;
                                    return Resources.EnterFileNameText;
                                }
                                if (Owner.Client.State == System.ServiceModel.CommunicationState.Opened && AllowEdit)
                                {
                                    Messenger.Default.Send(new ValidationMessage(true, null, 0));
                                    if (Owner.Client.State == System.ServiceModel.CommunicationState.Opened && AllowEdit)
                                    {

                                        // IsUserValidating is set to true right after the call. If
                                        // the result is still null, the method returns with the
                                        // flag left true until the callback re-queries this
                                        // column.
                                        bool? validationResult = _remoteFilePathValidator.HasError(path);
                                        IsUserValidating = true;
                                        if (!validationResult.HasValue)
                                            return Resources.ValidationInProgressText;
                                        IsUserValidating = false;
                                        // With a result in hand, the user name is validated again
                                        // so the login is retried with this key file.
                                        // IsUserValidated then follows the key file result.
                                        ForceValidateUserName();
                                        if (validationResult.Value)
                                        {
                                            IsUserValidated = false;
                                            return Resources.InvalidFileText;
                                        }
                                        else
                                        {
                                            IsUserValidated = true;
                                        }
                                    }
                                }
                            }
                            break;
                        case "PrivateKeyPassphrase":
                            // The trimmed passphrase goes to the user validator. This column never
                            // returns error text itself.
                            if (UsePrivateKeyAuth && IsServerValidated)
                            {
                                string keyFilePassphrase = PrivateKeyPassphrase.Trim();
                                Messenger.Default.Send(new ValidationMessage(true, null, 0));
                                _remoteServerUserValidator.HasError(keyFilePassphrase);
                            }
                            break;
                        case "Filter":
                            string filter = Filter.Trim();
                            // Semicolons only separate patterns, so ";;" counts as empty. Trimming
                            // spaces first also makes " ; " empty.
                            if (String.IsNullOrEmpty(filter.Trim(';')))
                                return Resources.EnterFilterText;
                            if (filter.IndexOfAny(new[] { '\\', '/', '<', '>', ':', '"', '|' }) >= 0)
                                return Resources.InvalidFilterText;
                            break;
                        case "Period":
                            if (Period < MinPeriod || Period > MaxPeriod)
                                return String.Format(Resources.ValueOutRangeText, MinPeriod, MaxPeriod);
                            break;
                    }
                }
                return String.Empty;
            }
        }

        public string Error { get; private set; }
    }

    /// <summary>
    /// Edits a folder input's settings: the watched folder, a file filter, a polling period and
    /// signing options. The watch method is derived from the period: 0 means file system events,
    /// and any other value means timed polling.
    /// </summary>
    public class FenritorInputViewModel : ViewModelBase, IDataErrorInfo
    {
        private RelayCommand<string> _selectMethodCommand;
        private RelayCommand _browseCommand;
        /// <summary>
        /// Together these two fields allow only one remote folder check at a time. Only the latest
        /// path asked for while a check runs is kept, in _pendingValidation.
        /// </summary>
        private bool _asyncValidationActive;
        private string _pendingValidation = string.Empty;

        private string _folder = string.Empty;
        private string _filter = string.Empty;
        private int _period;
        private WatchMethod _watchMethod;
        private bool _signed;
        private string[] _certificateNames = new string[0];
        private string _publicKey = string.Empty;
        private int _keyType;
        private bool _allowValidation;
        private FilterItem[] _keyTypes;
        private const int MinPeriod = 100;
        private const int MaxPeriod = 86400000;

        /// <summary>
        /// Starts the settings and certificate loads, with each handler attached before its request
        /// is sent.
        /// </summary>
        public FenritorInputViewModel(string module, string id, MainViewModel model, bool allowEdit)
        {
            Owner = model;
            AllowEdit = allowEdit;
            Owner.Client.GetFenritorInputSettingsCompleted += GetFenritorInputSettingsCompleted;
            Owner.Client.GetFenritorInputSettingsAsync(module, id);
            Owner.Client.GetCertificateNamesCompleted += GetCertificateNamesCompleted;
            Owner.Client.GetCertificateNamesAsync();
        }

        public RelayCommand<string> SelectMethodCommand
        {
            get
            {
                return _selectMethodCommand ?? (_selectMethodCommand = new RelayCommand<string>((par) =>
                {
                    // Parses the command parameter as a WatchMethod name. A name that is not in
                    // the enum makes Enum.Parse throw.
                    Method = (WatchMethod)Enum.Parse(typeof(WatchMethod), par);
                }));
            }
        }

        public RelayCommand BrowseCommand
        {
            get
            {
                return _browseCommand ?? (_browseCommand = new RelayCommand(BrowseFolder));
            }
        }

        public MainViewModel Owner { get; private set; }

        public bool AllowEdit { get; private set; }

        public string Folder
        {
            get
            {
                return _folder;
            }
            set
            {
                if (_folder != value)
                {
                    _folder = value;
                    RaisePropertyChanged("Folder");
                }
            }
        }

        public string Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                if (_filter != value)
                {
                    _filter = value;
                    RaisePropertyChanged("Filter");
                }
            }
        }

        public int Period
        {
            get
            {
                return _period;
            }
            set
            {
                if (_period != value)
                {
                    _period = value;
                    RaisePropertyChanged("Period");
                }
            }
        }

        public WatchMethod Method
        {
            get
            {
                return _watchMethod;
            }
            set
            {
                if (_watchMethod != value)
                {
                    _watchMethod = value;
                    RaisePropertyChanged("Method");
                    // Switching to events saves the current period and sets Period to 0. Switching
                    // back restores it: with Period at 5000, going to events stores 5000 and sets
                    // 0, and returning to polling sets 5000 again.
                    if (_watchMethod == WatchMethod.FileSystemEvent)
                    {
                        Settings.Default.LastTimePeriod = Period;
                        Period = 0;
                    }
                    else
                    {
                        Period = Settings.Default.LastTimePeriod;
                    }
                }
            }
        }

        public bool Signed
        {
            get
            {
                return _signed;
            }
            set
            {
                if (_signed != value)
                {
                    _signed = value;
                    RaisePropertyChanged("Signed");
                    if (Signed && String.IsNullOrEmpty(PublicKey) && CertificateNames != null && CertificateNames.Length > 0)
                        PublicKey = CertificateNames[0];
                }
            }
        }

        public string[] CertificateNames
        {
            get
            {
                return _certificateNames;
            }
            set
            {
                if (_certificateNames != value)
                {
                    _certificateNames = value;
                    RaisePropertyChanged("CertificateNames");
                    RaisePropertyChanged("HasCertificates");
                }
            }
        }

        public bool HasCertificates
        {
            get
            {
                return CertificateNames.Length != 0;
            }
        }

        public string PublicKey
        {
            get
            {
                return _publicKey;
            }
            set
            {
                if (_publicKey != value)
                {
                    _publicKey = value;
                    RaisePropertyChanged("PublicKey");
                }
            }
        }

        public int KeyType
        {
            get
            {
                return _keyType;
            }
            set
            {
                if (_keyType != value)
                {
                    _keyType = value;
                    RaisePropertyChanged("KeyType");
                }
            }
        }

        public FilterItem[] KeyTypes
        {
            get
            {
                if (_keyTypes == null)
                {
                    string[] items = Resources.KeyTypesText.Split('|');
                    _keyTypes = new FilterItem[items.Length];
                    for (int i = 0; i < items.Length; i++)
                    {
                        _keyTypes[i] = new FilterItem(i, items[i]);
                    }
                }
                return _keyTypes;
            }
        }

        /// <summary>
        /// Loads the settings and derives the watch method from the period. A period of 0 selects
        /// file system events.
        /// </summary>
        private void GetFenritorInputSettingsCompleted(object sender, GetFenritorInputSettingsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                InputSettings settings = e.Result;
                // These fields are written directly so that loading does not run the Method
                // setter, which would overwrite Settings.LastTimePeriod.
                _folder = settings.Folder;
                _filter = settings.Filter;
                _period = settings.Period;
                _watchMethod = Period == 0 ? WatchMethod.FileSystemEvent : WatchMethod.TimerInterval;
                Signed = settings.Signed;
                PublicKey = settings.PublicKey;
                KeyType = settings.KeyType;
                // Validation turns on before the notifications below, so the loaded folder, filter
                // and period are checked.
                _allowValidation = true;
                RaisePropertyChanged("Period");
                RaisePropertyChanged("Method");
                RaisePropertyChanged("Filter");
                RaisePropertyChanged("Folder");

            }
        }

        private void GetCertificateNamesCompleted(object sender, GetCertificateNamesCompletedEventArgs eventArgs)
        {
            if (eventArgs.Error == null)
            {
                CertificateNames = eventArgs.Result.ToArray();
            }
        }

        internal void Exit()
        {
            Owner.Client.GetFenritorInputSettingsCompleted -= GetFenritorInputSettingsCompleted;
            Owner.Client.GetCertificateNamesCompleted -= GetCertificateNamesCompleted;
        }

        /// <summary>
        /// Picks a folder on the service host. Locally this uses the remote-style dialog on Server
        /// Core and the standard folder browser elsewhere. A remote host always uses the remote
        /// dialog. Each dialog starts at the current folder, or at the last folder saved when none
        /// is set.
        /// </summary>
        private void BrowseFolder()
        {
            if (Owner.ServiceHostName == Environment.MachineName)
            {
                if (DialogsHelper.IsWindowsServerCore)
                {
                    RemoteSelectFolderDialog dlg = new RemoteSelectFolderDialog(Owner)
                    {
                        Owner = Application.Current.MainWindow,
                        Title = Resources.BrowseFolderText,
                        ShowNewFolderButton = true,
                        SelectedPath = String.IsNullOrEmpty(Folder)
                            ? Settings.Default.LastFenritorInputFolder
                            : Folder
                    };
                    if (dlg.ShowDialog() == true)
                    {
                        Folder = dlg.SelectedPath;
                        Settings.Default.LastFenritorInputFolder = dlg.SelectedPath;
                    }
                }
                else
                {
                    FolderBrowserDialog dialog = new FolderBrowserDialog()
                    {
                        ShowNewFolderButton = true,
                        Description = Resources.SelectFolderText,
                        SelectedPath = String.IsNullOrEmpty(Folder)
                                           ? Settings.Default.LastFenritorInputFolder
                                           : Folder
                    };
                    // The local browser's choice is kept only if the folder exists on this
                    // machine.
                    if (FolderBrowserLauncher.ShowDialog(dialog) == DialogResult.OK && Directory.Exists(dialog.SelectedPath))
                    {
                        Folder = dialog.SelectedPath;
                        Settings.Default.LastFenritorInputFolder = dialog.SelectedPath;
                    }
                }
            }
            else
            {
                RemoteSelectFolderDialog dlg = new RemoteSelectFolderDialog(Owner)
                {
                    Owner = Application.Current.MainWindow,
                    Title = Resources.BrowseFolderText,
                    ShowNewFolderButton = true,
                    SelectedPath = String.IsNullOrEmpty(Folder)
                        ? Settings.Default.LastFenritorInputFolder
                        : Folder
                };
                if (dlg.ShowDialog() == true)
                {
                    Folder = dlg.SelectedPath;
                    Settings.Default.LastFenritorInputFolder = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Sends a folder check unless one is already running. In that case the path is kept as
        /// pending and replaces any earlier pending path.
        /// </summary>
        private void StartAsyncValidation(string path)
        {
            if (!_asyncValidationActive)
            {
                _asyncValidationActive = true;
                _pendingValidation = String.Empty;
                Owner.Client.IsFolderValidCompleted += ClientOnIsFolderValidCompleted;
                Owner.Client.IsFolderValidAsync(path);
            }
            else
            {
                // While path A is being checked, asking for B and then C leaves only C pending. B
                // is never sent.
                _pendingValidation = path;
            }
        }

        /// <summary>
        /// Completes one check. If a path is pending, it is sent next and the current result is
        /// dropped. Otherwise the handler is detached and a successful reply is broadcast as a
        /// ValidationMessage with InvalidFolderText.
        /// </summary>
        private void ClientOnIsFolderValidCompleted(object sender, IsFolderValidCompletedEventArgs e)
        {
            _asyncValidationActive = false;
            if (string.IsNullOrEmpty(_pendingValidation))
            {
                Owner.Client.IsFolderValidCompleted -= ClientOnIsFolderValidCompleted;
                if (e.Error == null)
                {
                    Messenger.Default.Send(new ValidationMessage(e.Result, Resources.InvalidFolderText, 0));
                }
            }
            else
            {
                // The handler stays attached across chained checks and is removed only when the
                // last one completes. With A running and C pending, C is sent here, and its reply
                // is the one that gets broadcast.
                _asyncValidationActive = true;
                Owner.Client.IsFolderValidAsync(_pendingValidation);
                _pendingValidation = String.Empty;
            }
        }

        /// <summary>
        /// Returns error text only for the format rules. The folder's existence is reported
        /// asynchronously through Messenger, not in this return value.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (_allowValidation)
                {
                    switch (columnName)
                    {
                        case "Folder":
                            string path = Folder.Trim();
                            if (String.IsNullOrEmpty(path))
                                return Resources.EnterFolderNameText;
                            // The folder is converted with Pathing.GetUncPath before the remote
                            // check. The check runs only with an open connection and edit rights.
                            if (Owner.Client.State == System.ServiceModel.CommunicationState.Opened && AllowEdit)
                                StartAsyncValidation(Pathing.GetUncPath(path));
                            break;
                        case "Filter":
                            string filter = Filter.Trim();
                            if (String.IsNullOrEmpty(filter.Trim(';')))
                                return Resources.EnterFilterText;
                            if (filter.IndexOfAny(new[] { '\\', '/', '<', '>', ':', '"', '|' }) >= 0)
                                return Resources.InvalidFilterText;
                            break;
                        case "Period":
                            // The range applies only to timed polling, because file system events
                            // store a period of 0.
                            if (Method == WatchMethod.TimerInterval && (Period < MinPeriod || Period > MaxPeriod))
                                return String.Format(Resources.ValueOutRangeText, MinPeriod, MaxPeriod);
                            break;
                    }

                }
                return String.Empty;
            }
        }

        public string Error { get; private set; }
    }
}
