/*
 * Backs the settings dialog of one web server REST API plugin instance. It asks the service
 * asynchronously for the adapters, connections, busy ports and active connection, then fills
 * private collections that the view sees only through read-only wrappers. Each user action runs a
 * synchronous client call and changes local state afterwards: add, remove and activate apply
 * locally only on an Ok result code, and an edit is undone locally unless the service accepts it.
 * The active connection's identifier is kept apart from the list selection, and comparing the two
 * decides whether Submit is enabled and which remove call is used. Failures arrive either as
 * result codes, turned into resource texts, or as exceptions, whose message is shown in a dialog
 * parented to the last non-adorner window.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Controls;
using Manager.Properties;
using WcfLauncher.RemoteManager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Manager.ViewModel
{
    /// <summary>
    /// This is the settings screen for one plugin instance. It loads the adapters, connections and
    /// busy ports from the service once, and sends each add, modify, remove and select to the
    /// service right away. Local collections change only when the service returns Ok.
    /// </summary>
    public class FenritorWebServerRestApiPluginViewModel : ViewModelBase
    {
        /// <summary>
        /// The currently selected item
        /// </summary>      
        private FenritorWebServerConnectionViewModel _selectedConnection;

        /// <summary>
        /// Private mutable backing lists; the view binds to the read-only wrappers built over them
        /// in the constructor, so only this class adds or removes items.
        /// </summary>
        private ObservableCollection<FenritorWebServerConnectionViewModel> _connections;
        private ObservableCollection<AdapterItem> _adapters;

        /// <summary>
        /// Ports the service reported as busy, exposed internally through BusyPorts; the load
        /// handler only adds to this set and nothing here clears it.
        /// </summary>
        private HashSet<int> _busyPorts;

        /// <summary>
        /// Module in which this plugin is executed
        /// </summary>
        private string _module;
        /// <summary>
        /// Identifier of the plugin
        /// </summary>        
        private string _identifier;

        /// <summary>
        /// The originally selected connection identifier
        /// </summary>
        private Guid _originalSelectedIdentifier;

        /// <summary>
        /// The collections start empty and are filled only when the load completion event fires,
        /// which can happen after the constructor returns.
        /// </summary>
        public FenritorWebServerRestApiPluginViewModel(MainViewModel owner, string module, string identifier, bool isEditAllowed)
        {
            Owner = owner;
            IsEditAllowed = isEditAllowed;
            _module = module;
            _identifier = identifier;

            _connections = new ObservableCollection<FenritorWebServerConnectionViewModel>();
            _adapters = new ObservableCollection<AdapterItem>();
            _busyPorts = new HashSet<int>();

            Connections = new ReadOnlyObservableCollection<FenritorWebServerConnectionViewModel>(_connections);
            Adapters = new ReadOnlyObservableCollection<AdapterItem>(_adapters);

            // The handler is attached before the asynchronous request starts, so the completion
            // cannot be raised before anyone listens for it.
            Owner.Client.GetFenritorWebServerRestApiSettingsCompleted += Client_GetTemplatePluginSettingsCompleted;
            Owner.Client.GetFenritorWebServerRestApiSettingsAsync(module, identifier);

            AddConnectionCommand = new RelayCommand(AddConnectionCommandAction);
            RemoveConnectionCommand = new RelayCommand(RemoveConnectionItemAction, RemoveConnectionItemCanExecute);
            ModifyConnectionCommand = new RelayCommand(ModifyConnectionItemAction, ModifyConnectionItemCanExecute);
            SubmitSettingsCommand = new RelayCommand(SubmitSettingsCommandAction, SubmitSettingsCommandCanExecute);
        }

        #region Commands
        /// <summary>
        /// Gets the AddConnection command
        /// </summary>
        public RelayCommand AddConnectionCommand { get; private set; }

        /// <summary>
        /// Gets the RemoveConnection command
        /// </summary>
        public RelayCommand RemoveConnectionCommand { get; private set; }

        /// <summary>
        /// Gets the ModifyConnection command
        /// </summary>
        public RelayCommand ModifyConnectionCommand { get; private set; }
        /// <summary>
        /// Gets the SubmitSettings command
        /// </summary>
        public RelayCommand SubmitSettingsCommand { get; private set; }
        #endregion

        /// <summary>
        /// Gets a value that indicates whether will allow to open the connection settings
        /// </summary>
        public bool IsEditAllowed { get; private set; }

        /// <summary>
        /// Gets the current owner
        /// </summary>
        public MainViewModel Owner { get; private set; }

        /// <summary>
        /// Gets or sets the currently selected connection item
        /// </summary>
        public FenritorWebServerConnectionViewModel SelectedConnection
        {
            get { return _selectedConnection; }
            set
            {
                // Assigning the same item again raises no PropertyChanged notification.
                if (_selectedConnection == value)
                {
                    return;
                }

                _selectedConnection = value;
                RaisePropertyChanged("SelectedConnection");
            }
        }

        /// <summary>
        /// Gets a read only collection of connections
        /// </summary>
        public ReadOnlyObservableCollection<FenritorWebServerConnectionViewModel> Connections { get; private set; }
        /// <summary>
        /// Gets a read only collection of network adapters
        /// </summary>
        public ReadOnlyObservableCollection<AdapterItem> Adapters { get; private set; }

        /// <summary>
        /// Gets a collection of ports that are busy for all plugin instances
        /// </summary>
        internal HashSet<int> BusyPorts
        {
            get { return _busyPorts; }
        }

        internal Guid SelectedConnectionIdentifier
        {
            // Guid.Empty stands for nothing selected, covering both a null selection and a
            // selection whose Model is null; the remove and submit logic compare against this
            // value.
            get { return SelectedConnection?.Model?.Identifier ?? Guid.Empty; }
        }
        /// <summary>
        /// Handles the GetFenritorWebServerRestApiSettingsCompleted event of the client to get the settings of the plugin
        /// </summary>
        private void Client_GetTemplatePluginSettingsCompleted(object sender, GetFenritorWebServerRestApiSettingsCompletedEventArgs arguments)
        {
            // On a failed load the lists stay as they are and the method returns before the
            // unsubscribe at its end.
            if (arguments.Error != null)
            {
                return;
            }

            // Clearing first makes a repeated completion replace adapters and connections instead
            // of appending; busy ports are merged into the existing set instead.
            _adapters.Clear();
            _connections.Clear();
            foreach (var address in arguments.Result.Adapters)
            {
                _adapters.Add(new AdapterItem(address));
            }

            foreach (var connection in arguments.Result.Connections)
            {
                _connections.Add(new FenritorWebServerConnectionViewModel(this, connection));
            }

            foreach (var port in arguments.Result.BusyPorts)
            {
                _busyPorts.Add(port);
            }

            // This identifier becomes the baseline that Submit and Remove compare the current
            // selection against.
            _originalSelectedIdentifier = arguments.Result.SelectedConnectionIdentifier;

            if (_originalSelectedIdentifier != Guid.Empty)
            {
                // The field is set directly and the notification raised by hand, bypassing the
                // setter; if no loaded connection has that identifier, FirstOrDefault yields null
                // and nothing is selected.
                _selectedConnection = _connections.FirstOrDefault(item => item.Model.Identifier == _originalSelectedIdentifier);
                RaisePropertyChanged("SelectedConnection");
            }

            // Detaches after one successful load so later completions on the owner's client do not
            // reach this instance.
            Owner.Client.GetFenritorWebServerRestApiSettingsCompleted -= Client_GetTemplatePluginSettingsCompleted;
        }

        /// <summary>
        /// Handles the AddConnectionCommand action
        /// </summary>
        private void AddConnectionCommandAction()
        {
            try
            {
                // A fresh connection view model is edited in the settings dialog; on cancel it is
                // dropped and no service call is made.
                var connection = new FenritorWebServerConnectionViewModel(this);
                if (TryToModifyConnectionItem(connection))
                {
                    var resultCode = Owner.Client.AddFenritorWebServerRestApiConnectionSettings(_module, _identifier, connection.Model);
                    // Only an Ok result appends the connection to the list; any other code shows
                    // its message and the new connection is discarded.
                    if (resultCode == FenritorWebApiResultCode.Ok)
                    {
                        _connections.Add(connection);
                        return;
                    }

                    ShowError(resultCode);
                }
            }
            catch (Exception exception)
            {
                // Exceptions from the dialog or from the client call end up here and only their
                // message is shown.
                ShowException(exception);
            }
        }

        /// <summary>
        /// Handles the ModifyConnectionCommand can execute logic
        /// </summary>
        private bool ModifyConnectionItemCanExecute()
        {
            return SelectedConnection != null;
        }

        /// <summary>
        /// Handles the ModifyConnectionCommand action
        /// </summary>
        private void ModifyConnectionItemAction()
        {
            try
            {
                // The dialog binds straight to SelectedConnection and changes it in place, so
                // these fields are copied first; this copy is what gets written back when the edit
                // is not kept.
                var originalSettings = new FenritorWebServerConnectionSettings()
                {
                    Port = SelectedConnection.Port,
                    Address = SelectedConnection.Address,
                    IsHttpsActivated = SelectedConnection.IsHttpsActivated,
                    IsApiKeyAuthActivated = SelectedConnection.IsApiKeyAuthActivated,
                    ApiKeyFilePath = SelectedConnection.ApiKeyFilePath,
                    JobsClearingInterval = SelectedConnection.JobsClearingInterval,
                    DatabaseClearingMethod = SelectedConnection.SelectedClearingMethod,
                    HttpsCertificatePath = SelectedConnection.HttpsCertificatePath,
                    HttpsCertificatePassword = SelectedConnection.HttpsCertificatePassword,
                };

                // A true value here leads to restoring the snapshot: it stays true when the dialog
                // is cancelled, when the connection's IsEditAllowed is false, or when the service
                // returns a non-Ok code, and becomes false only on an Ok result.
                var isSuccess = true;
                if (TryToModifyConnectionItem(SelectedConnection) && SelectedConnection.IsEditAllowed)
                {
                    // The port the connection had before editing is sent together with the edited
                    // model, so the service receives both the old and the new port.
                    var resultCode = Owner.Client.ModifyFenritorWebServerRestApiConnectionSettings(_module, _identifier, originalSettings.Port, SelectedConnection.Model);
                    if (resultCode != FenritorWebApiResultCode.Ok)
                    {
                        ShowError(resultCode);
                    }
                    else
                    {
                        isSuccess = false;
                    }
                }

                if (isSuccess)
                {
                    // Rolls every copied field back, so after a cancel or rejection the list shows
                    // the values from before the dialog was opened.
                    SelectedConnection.Port = originalSettings.Port;
                    SelectedConnection.Address = originalSettings.Address;
                    SelectedConnection.IsHttpsActivated = originalSettings.IsHttpsActivated;
                    SelectedConnection.IsApiKeyAuthActivated = originalSettings.IsApiKeyAuthActivated;
                    SelectedConnection.ApiKeyFilePath = originalSettings.ApiKeyFilePath;
                    SelectedConnection.JobsClearingInterval = originalSettings.JobsClearingInterval;
                    SelectedConnection.SelectedClearingMethod = originalSettings.DatabaseClearingMethod;

                    SelectedConnection.HttpsCertificatePath = originalSettings.HttpsCertificatePath;
                    SelectedConnection.HttpsCertificatePassword = originalSettings.HttpsCertificatePassword;
                }
            }
            catch (Exception exception)
            {
                ShowException(exception);
            }
        }

        /// <summary>
        /// Handles the RemoveConnectionCommand can execute logic
        /// </summary>
        private bool RemoveConnectionItemCanExecute()
        {
            // Removal also needs the connection's own IsEditAllowed, whereas modify needs only a
            // selection and checks that flag after the dialog closes.
            return SelectedConnection != null && SelectedConnection.IsEditAllowed;
        }

        /// <summary>
        /// Handles the RemoveConnectionCommand action
        /// </summary>
        private void RemoveConnectionItemAction()
        {
            try
            {
                var window = GetOwnerWindow();

                var result = MessageBoxEx.Show(new MessageBoxExInfo()
                {
                    Owner = window,
                    Title = Resources.RemoveText,
                    Icon = MessageBoxExIcons.Question,
                    Text = Resources.RemoveConnectionText,
                    Buttons = new List<MessageBoxExButton>()
                    {
                        new MessageBoxExButton("Y", Resources.YesText, true),
                        new MessageBoxExButton("N", Resources.NoText)
                    }
                });

                // Any answer other than the "Y" button aborts without contacting the service.
                if (result != "Y")
                {
                    return;
                }

                FenritorWebApiResultCode resultCode;
                // Removing the connection the service currently treats as active goes through the
                // ByOwner call; on Ok the baseline is cleared, so Submit becomes available again
                // once another connection is selected.
                if (_originalSelectedIdentifier == SelectedConnectionIdentifier)
                {
                    resultCode = Owner.Client.RemoveFenritorWebServerRestApiConnectionSettingsByOwner(_module, _identifier, SelectedConnectionIdentifier);
                    if (resultCode == FenritorWebApiResultCode.Ok)
                    {
                        _originalSelectedIdentifier = Guid.Empty;
                    }
                }
                else
                {
                    resultCode = Owner.Client.RemoveFenritorWebServerRestApiConnectionSettings(_module, _identifier, SelectedConnectionIdentifier);
                }

                if (resultCode == FenritorWebApiResultCode.Ok)
                {
                    // The item is removed before the selection is cleared, and clearing it through
                    // the setter raises the notification that disables modify and remove.
                    _connections.Remove(SelectedConnection);
                    SelectedConnection = null;
                }
                else
                {
                    ShowError(resultCode);
                }
            }
            catch (Exception exception)
            {
                ShowException(exception);
            }
        }

        /// <summary>
        /// Handles the SubmitSettingsCommand can execute logic
        /// </summary>
        private bool SubmitSettingsCommandCanExecute()
        {
            // Enabled only for a real selection that differs from the active one; for example,
            // with active A, selecting B enables it, while selecting A or nothing disables it.
            return (SelectedConnectionIdentifier != _originalSelectedIdentifier && SelectedConnectionIdentifier != Guid.Empty && IsEditAllowed);
        }

        /// <summary>
        /// Handles the SubmitSettingsCommand action
        /// </summary>
        private void SubmitSettingsCommandAction()
        {
            try
            {
                // The active connection is changed on the service first.
                // _originalSelectedIdentifier follows it once the service accepts it.
                if (Owner.Client.SetFenritorWebServerRestApiConnection(_module, _identifier, SelectedConnectionIdentifier) == FenritorWebApiResultCode.Ok)
                {
                    // Moving the baseline to the selection makes the can-execute condition false,
                    // and RaiseCanExecuteChanged makes the view re-query it; a non-Ok code here
                    // shows no message.
                    _originalSelectedIdentifier = SelectedConnectionIdentifier;
                    SubmitSettingsCommand.RaiseCanExecuteChanged();
                }
            }
            catch (Exception exception)
            {
                ShowException(exception);
            }
        }

        /// <summary>
        /// Shows an error in a dialog
        /// </summary>
        private void ShowError(FenritorWebApiResultCode resultCode)
        {
            // The dialog frame is shared by every code; only its text is chosen by the switch
            // below.
            var messageBoxInfo = new MessageBoxExInfo()
            {
                Owner = GetOwnerWindow(),
                Title = Resources.ErrorText,
                Icon = MessageBoxExIcons.Error,
                Buttons = new List<MessageBoxExButton>()
                {
                    new MessageBoxExButton("Ok", Resources.OkText, true),
                }
            };

            switch (resultCode)
            {
                case FenritorWebApiResultCode.InvalidPort:
                    // The port message is filled with the range 1 to 65535, taken from
                    // ushort.MaxValue.
                    messageBoxInfo.Text = string.Format(Resources.SockPlgPortNumber, 1, ushort.MaxValue);
                    break;
                case FenritorWebApiResultCode.InvalidAddress:
                    messageBoxInfo.Text = Resources.WrongConnectionAddress;
                    break;
                case FenritorWebApiResultCode.InvalidApiKeyFilePath:
                    messageBoxInfo.Text = Resources.InvalidApiKeyPath;
                    break;
                case FenritorWebApiResultCode.PortIsBusy:
                    messageBoxInfo.Text = Resources.ConnectionPortIsBusy;
                    break;
                case FenritorWebApiResultCode.PortIsInUse:
                    messageBoxInfo.Text = Resources.ConnectionPortIsExisted;
                    break;
                case FenritorWebApiResultCode.ItemIsLocked:
                    messageBoxInfo.Text = Resources.ConnectionIsLocked;
                    break;
                case FenritorWebApiResultCode.ItemIsInUse:
                    messageBoxInfo.Text = Resources.ConnectionIsInUse;
                    break;
                case FenritorWebApiResultCode.ItemNotFound:
                    messageBoxInfo.Text = Resources.ItemNotFound;
                    break;
                case FenritorWebApiResultCode.InvalidClearingInterval:
                    // Uses the same format resource as the port case, here with the range 1 to
                    // 1000.
                    messageBoxInfo.Text = string.Format(Resources.SockPlgPortNumber, 1, 1000);
                    break;
                case FenritorWebApiResultCode.InvalidCertificatePath:
                    messageBoxInfo.Text = Resources.InvalidCertificateKeyPath;
                    break;
                case FenritorWebApiResultCode.InvalidCertificatePassword:
                    messageBoxInfo.Text = Resources.InvalidCertificatePassword;
                    break;
                default:
                    // Any code not listed above gets the generic plugin error text.
                    messageBoxInfo.Text = Resources.PluginError;
                    break;
            }

            MessageBoxEx.Show(messageBoxInfo);
        }

        /// <summary>
        /// Haldles a client exceptions and shows it to the user
        /// </summary>
        private void ShowException(Exception exception)
        {
            // Only the exception's Message is shown; the exception is not rethrown, so the calling
            // action simply ends.
            MessageBoxEx.Show(new MessageBoxExInfo()
            {
                Owner = GetOwnerWindow(),
                Title = Resources.ErrorText,
                Icon = MessageBoxExIcons.Error,
                Buttons = new List<MessageBoxExButton>()
                    {
                        new MessageBoxExButton("Ok", Resources.OkText, true),
                    },
                Text = exception.Message
            });
        }

        /// <summary>
        /// Gets an actual window
        /// </summary>
        private Window GetOwnerWindow()
        {
            // Keeps every open window whose lowercased type name does not contain "adorner" and
            // returns the last one in Application.Current.Windows order; if none remains, the
            // index becomes -1 and the access throws.
            var windows = Application.Current.Windows.OfType<Window>().Where(item => !item.GetType().Name.ToLower().Contains("adorner")).ToArray();
            return windows[windows.Length - 1];
        }

        /// <summary>
        /// Shows a dialog to configure a web server connection
        /// </summary>
        private bool TryToModifyConnectionItem(FenritorWebServerConnectionViewModel connection)
        {
            var window = GetOwnerWindow();
            // The connection itself is the DataContext, so edits in the dialog are applied to it
            // directly, even if the dialog is then cancelled.
            var dialog = new FenritorRestConnectionSettings()
            {
                DataContext = connection,
                Owner = window
            };

            // ShowDialog returns a nullable bool; a null result is treated the same as cancel.
            return dialog.ShowDialog() ?? false;
        }
    }
}
