/*
 * Edits a database task-file setting that is loaded from and checked by a remote service. The
 * constructor subscribes to the client's settings and task-list replies and asks for the current
 * settings. The settings reply fills TasksPath, Tasks and TaskName and turns validation on.
 * BrowseCommand picks a new file with a local dialog when the service host is this machine, or
 * with a remote dialog otherwise, then asks for that file's task list; that reply replaces Tasks
 * and clears TaskName. The validation indexer starts file checks that run one at a time, and
 * results go out through the messenger. Exit detaches the reply handlers from the shared client.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ServiceModel;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Manager.Helpers;
using WcfLauncher.RemoteManager;
using DialogInfo = Manager.Helpers.DialogInfo;
using IDataErrorInfo = System.ComponentModel.IDataErrorInfo;
using Resources = Manager.Properties.Resources;
using Manager.Controls;
using Manager.Utils;
using System.IO;

namespace Manager.ViewModel
{
    public class FenritorDatabaseViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Task lists arrive as one newline-separated string, and empty entries are dropped, so
        /// "A\n\nB" yields the two tasks A and B.
        /// </summary>
        private static readonly char[] Separator = new[] { '\n' };

        /// <summary>
        /// True while an IsValidFile call is in flight; any further request only overwrites
        /// _pendingValidation.
        /// </summary>
        private bool _asyncValidationActive;
        private RelayCommand _browseCommand;
        /// <summary>
        /// Stays false until the settings reply arrives, so the indexer reports no errors for the
        /// empty starting path.
        /// </summary>
        private bool _allowValidation;

        /// <summary>
        /// Holds only the latest path requested during a running check; empty means nothing is
        /// queued.
        /// </summary>
        private string _pendingValidation = string.Empty;
        private string _tasksPath = string.Empty;
        private string _taskName = string.Empty;
        private readonly ObservableCollection<SelectablePrinter> _tasks = new ObservableCollection<SelectablePrinter>();

        public FenritorDatabaseViewModel(string module, string id, MainViewModel model, bool allowEdit)
        {
            Owner = model;
            AllowEdit = allowEdit;

            // These handlers stay attached to Owner.Client until Exit is called.
            Owner.Client.GetDatabaseSettingsCompleted += ClientOnGetDatabaseSettingsCompleted;
            Owner.Client.GetAllTaskCompleted += ClientOnGetAllTaskCompleted;
            Owner.Client.GetDatabaseSettingsAsync(module, id);
        }

        public MainViewModel Owner { get; private set; }
        public bool AllowEdit { get; private set; }

        public string TasksPath
        {
            get
            {
                return _tasksPath;
            }
            set
            {
                // The comparison ignores case, so a value that differs only in letter case is not
                // stored and raises no change.
                if (String.Compare(_tasksPath, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _tasksPath = value;
                    RaisePropertyChanged("TasksPath");
                }
            }
        }

        public string TaskName
        {
            get
            {
                return _taskName;
            }
            set
            {
                if (_taskName != value)
                {
                    _taskName = value;
                    RaisePropertyChanged("TaskName");
                }
            }
        }

        public ObservableCollection<SelectablePrinter> Tasks
        {
            get
            {
                return _tasks;
            }
        }

        public RelayCommand BrowseCommand
        {
            get
            {
                return _browseCommand ?? (_browseCommand = new RelayCommand(BrowseFile));
            }
        }

        private void ClientOnGetDatabaseSettingsCompleted(object sender, GetDatabaseSettingsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // Set before TasksPath is assigned, so the loaded path goes through validation
                // instead of being skipped.
                _allowValidation = true;
                TasksPath = e.Result.TasksPath;
                Tasks.Clear();
                foreach (var task in e.Result.Tasks.Split(Separator, StringSplitOptions.RemoveEmptyEntries))
                {
                    Tasks.Add(new SelectablePrinter(task));
                }
                TaskName = e.Result.TaskName;
            }
        }

        private void ClientOnGetAllTaskCompleted(object sender, GetAllTaskCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                Tasks.Clear();
                foreach (var task in e.Result.Split(Separator, StringSplitOptions.RemoveEmptyEntries))
                {
                    Tasks.Add(new SelectablePrinter(task));
                }
                // A new file's task list makes the previous selection meaningless, so TaskName is
                // cleared.
                TaskName = string.Empty;
            }
        }

        /// <summary>
        /// Call this when the view closes; otherwise the shared client keeps a reference to this
        /// instance and keeps updating it. The validation handler detaches itself when its last
        /// check finishes.
        /// </summary>
        internal void Exit()
        {
            Owner.Client.GetDatabaseSettingsCompleted -= ClientOnGetDatabaseSettingsCompleted;
            Owner.Client.GetAllTaskCompleted -= ClientOnGetAllTaskCompleted;
        }

        private void BrowseFile()
        {
            // A matching machine name means the service's file system is this machine's, so the
            // ordinary local dialog can be used.
            if (Owner.ServiceHostName == Environment.MachineName)
            {
                DialogInfo dialogInfo = new DialogInfo
                {
                    CheckFileExists = true,
                    Filter = Resources.XdbFileMaskText,
                    Title = Resources.TaskSelectionText,
                    FileName = TasksPath
                };

                // An initial directory is set only for an absolute path to a file that exists; an
                // absolute path to a missing file gives an empty InitialDirectory.
                if (!string.IsNullOrEmpty(TasksPath) && Uri.TryCreate(TasksPath, UriKind.RelativeOrAbsolute, out Uri uri) &&
                    uri.IsAbsoluteUri)
                {
                    dialogInfo.InitialDirectory = File.Exists(TasksPath) ? Path.GetDirectoryName(TasksPath) : String.Empty;
                }

                // If the user picks the same path with different letter case, nothing is stored
                // and no task list is requested.
                if (DialogsHelper.ShowOpenFileDialog(dialogInfo, out string[] fileNames) &&
                    String.Compare(TasksPath, fileNames[0], StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    TasksPath = fileNames[0];

                    // The service receives the path after Pathing.GetUncPath, not as it is stored
                    // in TasksPath.
                    Owner.Client.GetAllTaskAsync(Pathing.GetUncPath(TasksPath));
                }

                return;
            }

            RemoteOpenFileDialog fileDialog = new RemoteOpenFileDialog(Owner)
                {
                    Owner =  Application.Current.MainWindow,
                    Mask = "*.xdb",
                    Title = Resources.TaskSelectionText,
                    FileName = TasksPath
                };

            // ShowDialog returns a nullable bool, so only an explicit true counts as acceptance;
            // false and null both leave the path unchanged.
            bool? dialogResult = fileDialog.ShowDialog();

            if (dialogResult == true && String.Compare(TasksPath, fileDialog.FileName, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                TasksPath = fileDialog.FileName;
                Owner.Client.GetAllTaskAsync(Pathing.GetUncPath(TasksPath));
            }
        }

        /// <summary>
        /// The completion handler is subscribed only when a new check starts. If three paths arrive
        /// while one check runs, only the third is kept and sent next.
        /// </summary>
        private void StartAsyncValidation(string path)
        {
            if (!_asyncValidationActive)
            {
                _asyncValidationActive = true;
                _pendingValidation = string.Empty;
                Owner.Client.IsValidFileCompleted += ClientOnIsFileValidCompleted;
                Owner.Client.IsValidFileAsync(path);
            }
            else
            {
                _pendingValidation = path;
            }
        }

        /// <summary>
        /// When nothing is queued, the handler detaches and publishes the result; a failed call
        /// publishes nothing. When a path is queued, it is sent at once, the handler stays
        /// attached, and the result of the outdated check is dropped.
        /// </summary>
        private void ClientOnIsFileValidCompleted(object sender, IsValidFileCompletedEventArgs e)
        {
            _asyncValidationActive = false;

            if (string.IsNullOrEmpty(_pendingValidation))
            {
                Owner.Client.IsValidFileCompleted -= ClientOnIsFileValidCompleted;
                if (e.Error == null)
                {
                    Messenger.Default.Send(new ValidationMessage(e.Result, Resources.InvalidFileText));
                }
            }
            else
            {
                // The flag is set again because another call is starting now.
                _asyncValidationActive = true;
                Owner.Client.IsValidFileAsync(_pendingValidation);
                _pendingValidation = string.Empty;
            }
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// The indexer returns an error text only for an empty TasksPath. File validity is not
        /// returned here; it arrives later as a ValidationMessage. The remote check runs only while
        /// the channel is Opened and editing is allowed.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (!_allowValidation)
                {
                    return string.Empty;
                }
                
                if (columnName == "TasksPath")
                {
                    if (string.IsNullOrEmpty(TasksPath))
                    {
                        return Resources.EnterFileNameText;
                    }

                    if (Owner.Client.State == CommunicationState.Opened && AllowEdit)
                    {
                        StartAsyncValidation(Pathing.GetUncPath(TasksPath));
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Error is never assigned in this class, so it stays null.
        /// </summary>
        public string Error { get; private set; }

        #endregion
    }
}
