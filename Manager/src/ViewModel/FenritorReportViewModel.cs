/*
 * Edits a module's file report settings: the log line format, target folder, maximum log size and
 * four on/off options. The constructor requests the stored settings. The reply fills the fields,
 * builds the option list from a pipe-separated resource and enables validation. Folder validation
 * is partly remote: the indexer starts an asynchronous folder check, and the result is reported
 * later through a Messenger ValidationMessage. At most one check is in flight at a time, and only
 * the newest waiting path is sent next. Exit detaches the settings handler, and the folder check
 * handler detaches itself once no path is waiting.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ServiceModel;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Manager.Controls;
using Manager.Helpers;
using Manager.Properties;
using WcfLauncher.RemoteManager;
using System.IO;
using System.Windows.Forms;

namespace Manager.ViewModel
{
    public class FenritorReportViewModel : ViewModelBase, IDataErrorInfo
    {
        #region Fields

        private RelayCommand _browseCommand;
        private RelayCommand _restoreCommand;
        private string _logFormat = string.Empty;
        private string _folder = string.Empty;
        /// <summary>
        /// Holds the path requested while a check is running; an empty string means none is
        /// waiting. Only the newest path is kept.
        /// </summary>
        private string _pendingValidation = string.Empty;
        /// <summary>
        /// True while an IsFolderValid request is outstanding; while it is true,
        /// StartAsyncValidation queues the path instead of sending it.
        /// </summary>
        private bool _asyncValidationActive;
        private int _maxLogSize;

        /// <summary>
        /// Inclusive bounds for MaxLogSize, checked in the indexer.
        /// </summary>
        private const int minSize = 100;
        private const int maxSize = 10 * 1024; //  10 MiBytes in KiBytes

        #endregion

        /// <summary>
        /// Value that RestoreCommand writes back into LogFormat.
        /// </summary>
        private const string _defaultLogFormat = "(date) (time) | (num) | (event) : (plug) / (info)(crlf)";
        private readonly ObservableCollection<FenritorFileLogProperty> _options = new ObservableCollection<FenritorFileLogProperty>();
        /// <summary>
        /// Stays false until settings arrive, so the indexer reports no errors for the empty
        /// initial values.
        /// </summary>
        private bool _isDataReady;

        public RelayCommand BrowseCommand
        {
            get { return _browseCommand ?? (_browseCommand = new RelayCommand(BrowseFolder)); }
        }

        public RelayCommand RestoreCommand
        {
            get { return _restoreCommand ?? (_restoreCommand = new RelayCommand(RestoreFormat)); }
        }

        public FenritorReportViewModel(string module, string id, MainViewModel model, bool allowEdit)
        {
            Owner = model;
            AllowEdit = allowEdit;
            Owner.Client.GetFenritorFileReportSettingsCompleted += GetFenritorFileReportSettingsCompleted;
            Owner.Client.GetFenritorFileReportSettingsAsync(module, id);
        }

        public MainViewModel Owner { get; private set; }

        public bool AllowEdit { get; private set; }

        public ObservableCollection<bool> OptListCollection
        {
            get; set;
        }

        public ObservableCollection<FenritorFileLogProperty> Options
        {
            get { return _options; }
        }

        public string LogFormat
        {
            get
            {
                return _logFormat;
            }
            set
            {
                if (_logFormat != value)
                {
                    _logFormat = value;
                    RaisePropertyChanged("LogFormat");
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

        public int MaxLogSize
        {
            get
            {
                return _maxLogSize;
            }
            set
            {
                if (_maxLogSize != value)
                {
                    _maxLogSize = value;
                    RaisePropertyChanged("MaxLogSize");
                }
            }
        }

        private void GetFenritorFileReportSettingsCompleted(object sender, GetFenritorFileReportSettingsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // Set first so that the change notifications below already run full validation.
                _isDataReady = true;
                LogFormat = e.Result.LogFormat;
                // Folder and MaxLogSize are written to their fields without notification and
                // announced once below, after the standard folder fallback. This way validation
                // sees the final folder rather than an empty intermediate one.
                _folder = e.Result.Folder;
                _maxLogSize = e.Result.MaxLogSize;
                // The resource must hold at least four pipe-separated names. names[0] goes to the
                // option built with IsAvailable false, so the user cannot toggle it.
                string[] names = Resources.LogFileOptionsNamesText.Split('|');
                Options.Clear(); 
                Options.Add(new FenritorFileLogProperty(names[0], e.Result.OptLicenseExp, false));
                Options.Add(new FenritorFileLogProperty(names[1], e.Result.OptProcessed));
                Options.Add(new FenritorFileLogProperty(names[2], e.Result.OptErrors));
                Options.Add(new FenritorFileLogProperty(names[3], e.Result.OptDetails));

                // An empty stored folder is replaced by the service's standard log folder.
                if (string.IsNullOrEmpty(_folder))
                {
                    _folder = e.Result.StandardLogFolder;
                }

                RaisePropertyChanged("Folder");
                RaisePropertyChanged("MaxLogSize");
            }
        }

        internal void Exit()
        {
            Owner.Client.GetFenritorFileReportSettingsCompleted -= GetFenritorFileReportSettingsCompleted;
        }


        private void BrowseFolder()
        {
            // The local dialog is used only when the service runs on this machine and the OS is
            // not Server Core; otherwise the remote dialog built from Owner is used.
            if (Owner.ServiceHostName == Environment.MachineName && !DialogsHelper.IsWindowsServerCore)
            {
                // With no folder set, the dialog starts at the last folder chosen here, which is
                // remembered in Settings.
                var dlg = new FolderBrowserDialog()
                    {
                        ShowNewFolderButton = true,
                        Description = Resources.SelectFolderText,                        
                        SelectedPath = string.IsNullOrEmpty(Folder)
                            ? Settings.Default.LastFenritorReportFolder
                            : Folder
                    };

                if (FolderBrowserLauncher.ShowDialog(dlg) == DialogResult.OK && Directory.Exists(dlg.SelectedPath))
                {
                    Folder = dlg.SelectedPath;
                    // The chosen folder is also stored as the starting point for later browsing.
                    Settings.Default.LastFenritorReportFolder = dlg.SelectedPath;
                }
            }
            else
            {
                var rsf = new RemoteSelectFolderDialog(Owner)
                    {
                        Owner = System.Windows.Application.Current.MainWindow,
                        Title = Resources.BrowseFolderText, 
                        ShowNewFolderButton = true,
                        SelectedPath = String.IsNullOrEmpty(Folder)
                            ? Settings.Default.LastFenritorReportFolder
                            : Folder
                    };

                if (rsf.ShowDialog() == true)
                {
                    Folder = rsf.SelectedPath;
                    Settings.Default.LastFenritorReportFolder = rsf.SelectedPath;
                }
            }
        }

        private void RestoreFormat()
        {
            LogFormat = _defaultLogFormat;
        }

        #region IDataErrorInfo

        /// <summary>
        /// Returns a message for the named property, or an empty string. Before settings load it
        /// never reports an error. For Folder, only the empty-name check happens here; the rest of
        /// the check runs remotely.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (_isDataReady)
                {
                    switch (columnName)
                    {
                        case "Folder":
                            {
                                string tmp = Folder.Trim();

                                if (string.IsNullOrEmpty(tmp))
                                {
                                    return Resources.EnterFolderNameText;  
                                }
                                // The remote check starts only when the channel is open and
                                // editing is allowed. GetUncPath converts the trimmed path before
                                // it is sent.
                                if (Owner.Client.State == CommunicationState.Opened && AllowEdit)
                                {
                                    StartAsyncValidation(Pathing.GetUncPath(tmp));
                                }
                            }
                            break;
                        case "MaxLogSize":
                            {
                                // Example: 50 or 20000 yields the range message with 100 and
                                // 10240, while both bounds themselves pass.
                                if ((MaxLogSize < minSize) || (MaxLogSize > maxSize))
                                {
                                    return String.Format(Resources.ValueOutRangeText, minSize, maxSize);
                                }
                            }
                            break;
                    }
                }
                return string.Empty;
            }
        }

        public string Error { get; private set; }
        #endregion

        /// <summary>
        /// Sends the check at once if none is running; otherwise it overwrites the waiting path.
        /// Several quick edits therefore cause at most one further request, carrying the last path.
        /// </summary>
        private void StartAsyncValidation(string path)
        {
            if (!_asyncValidationActive)
            {
                _asyncValidationActive = true;
                _pendingValidation = string.Empty;
                // The handler is attached when a burst of checks begins and removed in the
                // completion handler once nothing is waiting.
                Owner.Client.IsFolderValidCompleted += ClientOnIsFolderValidCompleted;
                Owner.Client.IsFolderValidAsync(path);
            }
            else
            {
                _pendingValidation = path;
            }
        }

        /// <summary>
        /// When a path is waiting, this result is dropped and the waiting path is sent, with the
        /// handler left attached. Only the result for the last path is published, and a failed call
        /// publishes nothing.
        /// </summary>
        private void ClientOnIsFolderValidCompleted(object sender, IsFolderValidCompletedEventArgs e)
        {
            _asyncValidationActive = false;

            if (string.IsNullOrEmpty(_pendingValidation))
            {
                Owner.Client.IsFolderValidCompleted -= ClientOnIsFolderValidCompleted;

                if (e.Error == null)
                {
                    Messenger.Default.Send(new ValidationMessage(e.Result, Resources.InvalidFolderText));
                }
            }
            else
            {
                // The flag is set again before the request goes out, and the waiting path is
                // cleared after it is sent.
                _asyncValidationActive = true;
                Owner.Client.IsFolderValidAsync(_pendingValidation);
                _pendingValidation = string.Empty;
            }
        }

    }
}
