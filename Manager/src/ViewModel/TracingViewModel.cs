/*
 * Edits the service's tracing settings. The constructor subscribes to the client's
 * GetTracingInfoCompleted event and starts the asynchronous load; the handler then fills in level,
 * active flag, size and folder. The IDataErrorInfo indexer reports no errors until that load
 * succeeds. Folder paths are checked on the remote side by a RemoteFolderPathValidator, which
 * calls back to raise a TracePath change so the view asks the indexer again once a result arrives.
 * Exit detaches the handler from the shared client.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.Windows;
using System.Windows.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Manager.Helpers;
using Manager.Properties;
using WcfLauncher.RemoteManager;
using Manager.Utils;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;

namespace Manager.ViewModel
{
    public class TracingViewModel : ViewModelBase, IDataErrorInfo
    {
        private RelayCommand _browseCommand;

        private string _tracePath = string.Empty;
        /// <summary>
        /// False until the first successful load, so fields show no errors while they still hold
        /// their defaults.
        /// </summary>
        private bool _allowValidation;
        private bool _activeTracing;
        private int _traceLevel;
        private int _maxTraceSize;
        private FilterItem[] _allTraceLevels;

        /// <summary>
        /// Inclusive bounds for MaxTraceSize, enforced by the indexer only while tracing is active.
        /// </summary>
        private const int MinSize = 32;
        private const int MaxSize = 1048576;

        private readonly RemoteFolderPathValidator _remoteFolderPathValidator;

        /// <summary>
        /// Gets the Browse Command.
        /// </summary>
        public RelayCommand BrowseCommand
        {
            get
            {
                // Created on first access and then reused.
                return _browseCommand
                    ?? (_browseCommand = new RelayCommand(BrowseFolder));
            }
        }

         #region Binding members

        public MainViewModel Owner { get; private set; }

        public bool ActiveTracing { get { return _activeTracing;  }
            set
            {
                if (_activeTracing != value)
                {
                    _activeTracing = value;
                    RaisePropertyChanged(()=>ActiveTracing);
                    // Update trace level.
                    if (ActiveTracing)
                    {
                        // Turning tracing on lifts a zero level to 1, and turning it off forces
                        // the level to 0, so the flag and a non-zero level change together.
                        if (TraceLevel == 0)
                        {
                            TraceLevel = 1;
                        }
                    }
                    else if (TraceLevel > 0)
                    {
                        TraceLevel = 0;
                    }
                    // TracePath is announced again so the view re-runs its validation, since a
                    // path is only required while tracing is active.
                    RaisePropertyChanged(()=>TracePath);
                }
            }
        }

        public int TraceLevel { get { return _traceLevel; }
            set
            {
                if (_traceLevel != value)
                {
                    _traceLevel = value;
                    RaisePropertyChanged(()=>TraceLevel);
                }
            }
        }

        public int MaxTraceSize { get { return _maxTraceSize; }
            set
            {
                if (_maxTraceSize != value)
                {
                    _maxTraceSize = value;
                    RaisePropertyChanged(()=>MaxTraceSize);
                }
            }
        }

        public string TracePath { get { return _tracePath; }
            set
            {
                // The comparison ignores case, so changing only letter case, such as "C:\Logs" to
                // "c:\logs", neither stores the new text nor notifies.
                if (string.Compare(_tracePath, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _tracePath = value;
                    RaisePropertyChanged(()=>TracePath);
                }
            }
        }

        public FilterItem[] AllTraceLevels
        {
            get 
            {
                if (_allTraceLevels == null)
                {
                    // Built once from a '|'-separated resource string. Entry i gets the value i+1,
                    // so the first text maps to level 1, the lowest non-zero TraceLevel.
                    var resources = Resources.TracingLevelsComboText.Split('|');
                    _allTraceLevels = new FilterItem[resources.Length];
                    for (int i = 0; i < resources.Length; i++)
                    {
                        _allTraceLevels[i] = new FilterItem(i + 1, resources[i]);
                    }
                }
                return _allTraceLevels;
            }
        }

         #endregion

        public TracingViewModel(MainViewModel owner)
        {
            Owner = owner;
            // Subscribed before the call starts so the completion cannot be missed.
            Owner.Client.GetTracingInfoCompleted += ClientOnGetTracingInfoCompleted;
            Owner.Client.GetTracingInfoAsync();
            _remoteFolderPathValidator = new RemoteFolderPathValidator(Owner.Client, () => RaisePropertyChanged(() => TracePath));
        }

        private void BrowseFolder()
        {
            // The local folder dialog is used only when the service runs on this machine and the
            // system is not Server Core; otherwise a dialog that browses the service host's
            // folders opens.
            if (Owner.ServiceHostName == Environment.MachineName
                && !DialogsHelper.IsWindowsServerCore)
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog
                {
                    ShowNewFolderButton = true,
                    Description = Resources.SelectFolderText,
                    SelectedPath = TracePath
                };
                // The chosen folder must also exist locally before it is accepted.
                if (Controls.FolderBrowserLauncher.ShowDialog(folderBrowserDialog) == DialogResult.OK
                    && Directory.Exists(folderBrowserDialog.SelectedPath))
                {
                    TracePath = folderBrowserDialog.SelectedPath;
                }
            }
            else
            {
                RemoteSelectFolderDialog remoteFolderBrowserDialog = new RemoteSelectFolderDialog(Owner)
                {
                    Owner = System.Windows.Application.Current.MainWindow,
                    Title = Resources.BrowseFolderText,
                    ShowNewFolderButton = true,
                    SelectedPath = TracePath
                };
                // ShowDialog returns bool?, so comparing with true treats cancel and null alike.
                if (remoteFolderBrowserDialog.ShowDialog() == true)
                {
                    TracePath = remoteFolderBrowserDialog.SelectedPath;
                }
            }
        }

        internal void Exit()
        {
            // Without this, the shared client keeps a reference to this instance through the
            // handler.
            Owner.Client.GetTracingInfoCompleted -= ClientOnGetTracingInfoCompleted;
        }

        private void ClientOnGetTracingInfoCompleted(object sender, GetTracingInfoCompletedEventArgs e)
        {
            // On failure nothing is loaded and validation stays off.
            if (e.Error == null)
            {
                _allowValidation = true;

                // TraceLevel is assigned before ActiveTracing so the setter's adjustments see the
                // loaded level. A level of 3 sets active to true and is kept; a level of 0 stays
                // 0.
                TraceLevel = e.Result.TraceLevel;
                ActiveTracing = e.Result.TraceLevel > 0;
                MaxTraceSize = e.Result.MaxTraceSize;
                TracePath = e.Result.TracePath;
            }
        }

        /// <summary>
        /// An empty string means valid; no property reports an error before the first load.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (_allowValidation)
                {
                    switch (columnName)
                    {
                        case "TracePath":
                            if (ActiveTracing)
                            {
                                // The path is checked after trimming, so a blank path produces the
                                // "enter folder" message.
                                var trimmedValue = TracePath.Trim();
                                if (!string.IsNullOrEmpty(trimmedValue))
                                {
                                    // Sends a valid ValidationMessage with no text for every
                                    // non-blank path, before the remote result is known.
                                    Messenger.Default.Send(new ValidationMessage(true, null));
                                    // The remote check runs only while the channel is open;
                                    // otherwise the path passes.
                                    if (Owner.Client.State == CommunicationState.Opened)
                                    {
                                        // Null means the remote check is still pending, true means
                                        // invalid and false means valid; the validator's callback
                                        // later makes the view call this indexer again.
                                        var hasError = _remoteFolderPathValidator.HasError(trimmedValue);
                                        if (!hasError.HasValue)
                                            return Resources.ValidationInProgressText;

                                        if (hasError.Value)
                                            return Resources.InvalidFolderText;
                                    }
                                }
                                else
                                {
                                    return Resources.EnterFolderNameText;
                                }
                            }
                            break;
                        case "MaxTraceSize":
                            // With tracing active, 16 gives the out-of-range message, while 32 and
                            // 1048576 both pass.
                            if (ActiveTracing && (MaxTraceSize < MinSize || MaxTraceSize > MaxSize))
                            {
                                return string.Format(Resources.ValueOutRangeText, MinSize, MaxSize);
                            }
                            break;

                    }
                }
                return string.Empty;
            }
        }

        #region Implementation of IDataErrorInfo

        public string Error { get; private set; }
        #endregion
    }

}
