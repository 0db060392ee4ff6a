/*
 * Edits the source text of a programmable module. The constructor requests the stored code from
 * the shared remote client, the Check command sends the current text to be compiled, and the
 * compile result becomes a tab-separated error list. Each error row carries a character offset
 * into SourceCode, computed from the line array cached whenever the text changes. Import and
 * Export read and write the text through file dialogs and remember the last folder. Both
 * completion handlers stay attached to Owner.Client until Exit detaches them, so Exit must be
 * called when the view closes.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Helpers;
using Manager.Properties;
using WcfLauncher.RemoteManager;

namespace Manager.ViewModel
{
    public class FenritorProgrammerViewModel : ViewModelBase
    {
        #region Fields

        private RelayCommand _importCommand;
        private RelayCommand _exportCommand;
        private RelayCommand _checkCommand;
        private string _sourcecode = string.Empty;
        /// <summary>
        /// Cached split of SourceCode, refreshed by its setter and read by Position to turn a line
        /// and column into an offset.
        /// </summary>
        private string[] _codeLines = new string[0];
        private readonly ObservableCollection<ErrorPosition> _errorList = new ObservableCollection<ErrorPosition>();

        #endregion

        public FenritorProgrammerViewModel(string module, string id, MainViewModel model, bool allowEdit)
        {
            Owner = model;
            AllowEdit = allowEdit;

            // Handlers are attached before the request starts, and Exit detaches both.
            Owner.Client.GetProgrammerSettingsCompleted += ClientOnGetProgrammerSettingsCompleted;
            Owner.Client.CompileCompleted += ClientOnCompileCompleted;
            Owner.Client.GetProgrammerSettingsAsync(module, id);
        }

        public MainViewModel Owner { get; private set; }

        public bool AllowEdit { get; private set; }

        public string SourceCode
        {
            get
            {
                return _sourcecode;
            }
            set
            {
                if (_sourcecode != value)
                {
                    _sourcecode = value;
                    RaisePropertyChanged("SourceCode");
                    // Splitting on Environment.NewLine with None keeps empty lines, so array
                    // indices match line numbers as Position counts them.
                    _codeLines = SourceCode.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                }
            }
        }
        public ObservableCollection<ErrorPosition> ErrorList
        {
            get { return _errorList; }
        }

        private void ClientOnGetProgrammerSettingsCompleted(
            object sender, GetProgrammerSettingsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // Assigning through the property also refreshes _codeLines. Both commands are
                // re-queried because their CanExecute depends on the text having non-blank
                // content.
                SourceCode = e.Result;
                ExportCommand.RaiseCanExecuteChanged();
                CheckCommand.RaiseCanExecuteChanged();
            }
        }

        private void ClientOnCompileCompleted(object sender, CompileCompletedEventArgs e)
        {
            // The list is cleared even when the call failed, so a failed compile leaves it empty
            // rather than showing the previous errors.
            ErrorList.Clear();

            if (e.Error == null)
            {
                // A nonempty result becomes a header row followed by one row per error, and an
                // empty one yields a single ok row. Header and ok rows get position -1 and no
                // error object.
                if (e.Result.Length > 0)
                {
                    ErrorList.Add(new ErrorPosition(Resources.LineColumnErrorText.Replace('|', '\t'), -1, null));

                    foreach (CompilerError item in e.Result)
                    {
                        // The displayed line is item.Line + 1, so line numbers are treated as
                        // zero-based here and in Position, while the column is shown as received.
                        ErrorList.Add(new ErrorPosition(
                                          (item.Line + 1).ToString(CultureInfo.InvariantCulture) + @"	" +
                                          item.Column.ToString(CultureInfo.InvariantCulture) + @"	" +
                                          item.ErrorText,
                                       Position(item), item));
                    }
                }
                else
                {
                    ErrorList.Add(new ErrorPosition(@"ok", -1, null));
                }
            }
        }

        /// <summary>
        /// If this is not called, the shared client keeps a reference to this instance through its
        /// event handlers, and those handlers keep firing.
        /// </summary>
        internal void Exit()
        { 
            Owner.Client.GetProgrammerSettingsCompleted -= ClientOnGetProgrammerSettingsCompleted;
            Owner.Client.CompileCompleted -= ClientOnCompileCompleted;
        }

        private int Position(CompilerError error)
        {
            if (error.Line >= 0 && error.Line < _codeLines.Length)
            {
                int ret = error.Column - 1;

                for (int i = 0; i < error.Line; i++)
                {
                    ret += _codeLines[i].Length + 2;
                }

                return ret;
            }

            return -1;
        }

        private void LoadFile()
        {
            string[] fileNames;

            if (
                DialogsHelper.ShowOpenFileDialog(
                    new DialogInfo
                    {
                        Title = Resources.ImportFileTitleText,
                        Filter = Resources.AllFilesMaskText,
                        DefaultExt = "txt",
                        InitialDirectory = Settings.Default.LastImportPath,
                        CheckFileExists = true,
                        CheckPathExists = true,
                        Multiselect = false
                    },
                    out fileNames))
            {
                try
                {
                    if (fileNames.Length > 0)
                    {
                        // LastImportPath is updated only after a successful read. If an exception
                        // occurs, it is swallowed and SourceCode keeps its previous text.
                        SourceCode = File.ReadAllText(fileNames[0]);
                        Settings.Default.LastImportPath = Path.GetDirectoryName(fileNames[0]);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void SaveFile()
        {
            // The save dialog starts from the remembered import folder and stores the chosen
            // file's folder back, so import and export share one remembered location.
            string fileName = Settings.Default.LastImportPath;

            if (DialogsHelper.ShowSaveFileDialog(string.Empty, ref fileName, Resources.AllFilesMaskText, "txt"))
            {
                try
                {
                    File.WriteAllText(fileName, SourceCode);
                    Settings.Default.LastImportPath = Path.GetDirectoryName(fileName);
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                }
            }
        }
        public RelayCommand ImportCommand
        {
            get
            {
                return _importCommand ?? (_importCommand = new RelayCommand(LoadFile));
            }
        }

        public RelayCommand ExportCommand
        {
            get
            {
                // The command is created on first access, and CanExecute requires text containing
                // non-whitespace characters.
                return _exportCommand ?? (_exportCommand = new RelayCommand(SaveFile, () => !string.IsNullOrEmpty(SourceCode.Trim())));
            }
        }

        public RelayCommand CheckCommand
        {
            get
            {
                // Compilation runs through the remote client, and the outcome arrives in
                // ClientOnCompileCompleted.
                return _checkCommand ?? (_checkCommand = new RelayCommand(() => Owner.Client.CompileAsync(SourceCode),
                                                                          () => !string.IsNullOrEmpty(SourceCode.Trim())));
            }
        }
    }
}
