using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Manager.Controls;
using Manager.Helpers;
using Manager.Properties;
using WcfLauncher.RemoteManager;

namespace Manager.ViewModel
{
    /// <summary>
    /// View model of the output plug-in settings (FenritorOutputSetting): where the processed
    /// files go on success and on failure, and how many days they are kept. Each enabled folder
    /// is checked on the service's machine; the answer comes by ValidationMessage (index 0 the
    /// success folder, 1 the failure folder), as for the input plug-in.
    /// </summary>
    public class OutputViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Inclusive range for DaysToKeepFiles: 0 is accepted, and 3650 is about ten years.
        /// </summary>
        private const int MinDays = 0;
        private const int MaxDays = 3650;

        private RelayCommand _browseSuccessCommand;
        private RelayCommand _browseFailureCommand;
        /// <summary>
        /// False until the service settings arrive. Until then the indexer reports no error and
        /// starts no folder check.
        /// </summary>
        private bool _allowValidation;
        private string _pathOnSuccess = string.Empty;
        private string _pathOnFailure = string.Empty;
        private int _daysToKeepFiles;
        private bool _isOnSuccess;
        private bool _isOnFailure;

        public OutputViewModel(string module, string id, MainViewModel model, bool allowEdit)
        {
            Owner = model;
            AllowEdit = allowEdit;
            // Subscribed before the request so the answer is not missed. Exit removes this
            // handler.
            Owner.Client.GetFenritorOutputSettingsCompleted += GetFenritorOutputSettingsCompleted;
            Owner.Client.GetFenritorOutputSettingsAsync(module, id);
        }

        public MainViewModel Owner { get; private set; }

        public bool AllowEdit { get; private set; }

        public RelayCommand BrowseSuccessCommand
        {
            // Browsing is offered only when editing is allowed and the folder's option is on.
            get { return _browseSuccessCommand ?? (_browseSuccessCommand = new RelayCommand(() => BrowseFolder(true), () => AllowEdit && IsOnSuccess)); }
        }

        public RelayCommand BrowseFailureCommand
        {
            get { return _browseFailureCommand ?? (_browseFailureCommand = new RelayCommand(() => BrowseFolder(false), () => AllowEdit && IsOnFailure)); }
        }

        public string PathOnSuccess
        {
            get { return _pathOnSuccess; }
            set
            {
                if (_pathOnSuccess != value)
                {
                    // Null is stored as an empty string, so the getter never returns null.
                    _pathOnSuccess = value ?? string.Empty;
                    RaisePropertyChanged("PathOnSuccess");
                }
            }
        }

        public string PathOnFailure
        {
            get { return _pathOnFailure; }
            set
            {
                if (_pathOnFailure != value)
                {
                    _pathOnFailure = value ?? string.Empty;
                    RaisePropertyChanged("PathOnFailure");
                }
            }
        }

        public int DaysToKeepFiles
        {
            get { return _daysToKeepFiles; }
            set
            {
                if (_daysToKeepFiles != value)
                {
                    _daysToKeepFiles = value;
                    RaisePropertyChanged("DaysToKeepFiles");
                }
            }
        }

        public bool IsOnSuccess
        {
            get { return _isOnSuccess; }
            set
            {
                if (_isOnSuccess != value)
                {
                    _isOnSuccess = value;
                    RaisePropertyChanged("IsOnSuccess");
                    // The folder is checked again (or its error cleared) when the option changes.
                    RaisePropertyChanged("PathOnSuccess");
                }
            }
        }

        public bool IsOnFailure
        {
            get { return _isOnFailure; }
            set
            {
                if (_isOnFailure != value)
                {
                    _isOnFailure = value;
                    RaisePropertyChanged("IsOnFailure");
                    // The failure folder is checked again (or its error cleared) when the option
                    // changes.
                    RaisePropertyChanged("PathOnFailure");
                }
            }
        }

        private void GetFenritorOutputSettingsCompleted(object sender, GetFenritorOutputSettingsCompletedEventArgs e)
        {
            if (e.Error == null && e.Result != null)
            {
                OutputPluginSettings settings = e.Result;
                // Fields are set directly so no setter raises a change before validation is
                // allowed. The notifications below then check every field once with the loaded
                // values.
                _pathOnSuccess = settings.PathOnSuccess ?? string.Empty;
                _pathOnFailure = settings.PathOnFail ?? string.Empty;
                _daysToKeepFiles = settings.Days;
                _isOnSuccess = settings.IsOnSuccessChecked;
                _isOnFailure = settings.IsOnFailChecked;
                // Must be set before the notifications, or the error re-read they trigger would
                // skip validation.
                _allowValidation = true;
                RaisePropertyChanged("IsOnSuccess");
                RaisePropertyChanged("IsOnFailure");
                RaisePropertyChanged("DaysToKeepFiles");
                RaisePropertyChanged("PathOnSuccess");
                RaisePropertyChanged("PathOnFailure");
            }
        }

        internal void Exit()
        {
            Owner.Client.GetFenritorOutputSettingsCompleted -= GetFenritorOutputSettingsCompleted;
        }

        private void BrowseFolder(bool success)
        {
            string current = success ? PathOnSuccess : PathOnFailure;
            // Each folder remembers its own last choice, which is used as the start folder while
            // the field is empty.
            string last = success ? Settings.Default.LastFenritorOutputFolder : Settings.Default.LastFenritorOutputFailureFolder;
            string selected = null;
            // The local folder dialog is used only when the service runs on this machine and not
            // on Server Core. Otherwise folders are browsed on the service's machine.
            if (Owner.ServiceHostName == Environment.MachineName && !DialogsHelper.IsWindowsServerCore)
            {
                var dialog = new FolderBrowserDialog
                {
                    ShowNewFolderButton = true,
                    Description = Resources.SelectFolderText,
                    SelectedPath = string.IsNullOrEmpty(current) ? last : current
                };
                // A selected path that no longer exists is ignored.
                if (FolderBrowserLauncher.ShowDialog(dialog) == DialogResult.OK && Directory.Exists(dialog.SelectedPath))
                    selected = dialog.SelectedPath;
            }
            else
            {
                var dlg = new RemoteSelectFolderDialog(Owner)
                {
                    Owner = System.Windows.Application.Current.MainWindow,
                    Title = Resources.BrowseFolderText,
                    ShowNewFolderButton = true,
                    SelectedPath = string.IsNullOrEmpty(current) ? last : current
                };
                if (dlg.ShowDialog() == true)
                    selected = dlg.SelectedPath;
            }
            // Cancelling leaves both the path and the remembered folder unchanged.
            if (selected == null)
                return;
            if (success)
            {
                PathOnSuccess = selected;
                Settings.Default.LastFenritorOutputFolder = selected;
            }
            else
            {
                PathOnFailure = selected;
                Settings.Default.LastFenritorOutputFailureFolder = selected;
            }
        }

        /// <summary>
        /// Asks the service whether the folder exists; the answer is sent as a ValidationMessage
        /// with the folder's index.
        /// </summary>
        private void StartAsyncValidation(string path, int index)
        {
            // The index is passed as user state and comes back in e.UserState, so the answer
            // reaches the right folder.
            Owner.Client.IsFolderValidCompleted += OnIsFolderValidCompleted;
            Owner.Client.IsFolderValidAsync(path, index);
        }

        private void OnIsFolderValidCompleted(object sender, IsFolderValidCompletedEventArgs e)
        {
            // Only answers carrying an int index are handled.
            if (!(e.UserState is int index))
                return;
            Owner.Client.IsFolderValidCompleted -= OnIsFolderValidCompleted;
            // When the call fails, no message is sent and the folder keeps its last shown state.
            if (e.Error == null)
                Messenger.Default.Send(new ValidationMessage(e.Result, Resources.InvalidFolderText, index));
        }

        public string this[string columnName]
        {
            get
            {
                if (_allowValidation)
                {
                    switch (columnName)
                    {
                        case "PathOnSuccess":
                        case "PathOnFailure":
                            bool success = columnName == "PathOnSuccess";
                            // When the option is off, its folder error is cleared by a valid
                            // message for its index, and the path is not checked.
                            if (!(success ? IsOnSuccess : IsOnFailure))
                            {
                                Messenger.Default.Send(new ValidationMessage(true, null, success ? 0 : 1));
                                break;
                            }
                            // A path of blanks only counts as empty.
                            string path = (success ? PathOnSuccess : PathOnFailure).Trim();
                            if (string.IsNullOrEmpty(path))
                                return Resources.EnterFolderNameText;
                            // Checked only while the connection is open and editing is allowed.
                            // The answer comes later by message, so a non-empty path returns no
                            // error here.
                            if (Owner.Client.State == System.ServiceModel.CommunicationState.Opened && AllowEdit)
                                StartAsyncValidation(Pathing.GetUncPath(path), success ? 0 : 1);
                            break;
                        case "DaysToKeepFiles":
                            if (DaysToKeepFiles < MinDays || DaysToKeepFiles > MaxDays)
                                return string.Format(Resources.ValueOutRangeText, MinDays, MaxDays);
                            break;
                    }
                }
                return string.Empty;
            }
        }

        public string Error { get; private set; }
    }
}
