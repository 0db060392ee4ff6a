/*
 * Holds a module's folder and the two text settings FixPart and VarPart. The constructor asks the
 * remote client for them, and the reply fills all three properties. BrowseFolder picks a new
 * folder with a local dialog when the service runs on this machine and the OS is not Server Core,
 * and otherwise with a remote folder dialog built from Owner. Exit removes the reply handler from
 * the shared client.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Controls;
using Manager.Helpers;
using Manager.Properties;
using WcfLauncher.RemoteManager;

namespace Manager.ViewModel
{
    public class FenritorReVerseViewModel: ViewModelBase
    {
        #region Fields

        private RelayCommand _browseCommand;
        private string _folder = string.Empty;
        private string _fixPart = string.Empty;
        private string _varPart = string.Empty;

        #endregion

        public FenritorReVerseViewModel(string module, string id, MainViewModel model, bool allowEdit)
        {
            Owner = model;
            AllowEdit = allowEdit;
            // The handler is attached before the request is sent, and Exit detaches it again.
            Owner.Client.GetReVerseSettingsCompleted += ClientOnGetReVerseSettingsCompleted;
            Owner.Client.GetReVerseSettingsAsync(module, id);            
        }

        public RelayCommand BrowseCommand
        {
            get
            {
                return _browseCommand ?? (_browseCommand = new RelayCommand(BrowseFolder));
            }
        }

        private void ClientOnGetReVerseSettingsCompleted(object sender, GetReVerseSettingsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // Each assignment goes through its setter, so the view is notified only for values
                // that actually differ.
                Folder = e.Result.Folder;
                FixPart = e.Result.FixPart;
                VarPart = e.Result.VarPart;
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
                // The comparison ignores case, so a value that differs only in letter case is
                // neither stored nor announced, and Folder keeps its old casing.
                if (string.Compare(_folder, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _folder = value;
                    RaisePropertyChanged("Folder");
                }
            }
        }

        public string FixPart 
        {
            get
            {
                return _fixPart;
            }
            set
            {
                if (_fixPart != value)
                {
                    _fixPart = value;
                    RaisePropertyChanged("FixPart");
                }
            }
        }

        public string VarPart
        {
            get
            {
                return _varPart;
            }
            set
            {
                if (_varPart != value)
                {
                    _varPart = value;
                    RaisePropertyChanged("VarPart");
                }
            }
        }

        internal void Exit()
        {
            Owner.Client.GetReVerseSettingsCompleted -= ClientOnGetReVerseSettingsCompleted;
        }


        private void BrowseFolder()
        {
            // The local dialog is used only when the service host name equals this machine's name
            // and the OS is not Server Core. Every other case goes through the remote dialog,
            // which is given Owner.
            if (Owner.ServiceHostName == Environment.MachineName && !DialogsHelper.IsWindowsServerCore)
            {
                // The dialog starts at the current folder only if that folder exists on this
                // machine; otherwise it opens with no preselection.
                var dlg = new FolderBrowserDialog()
                    {
                         ShowNewFolderButton = true,
                         Description = Resources.SelectFolderText,
                         SelectedPath = !string.IsNullOrEmpty(Folder) && Directory.Exists(Folder) ?
                            Folder : string.Empty
                    };

                // A folder chosen locally is accepted only if it exists. The remote dialog's
                // choice is taken as returned.
                if (FolderBrowserLauncher.ShowDialog(dlg) == DialogResult.OK && Directory.Exists(dlg.SelectedPath))
                {
                    Folder = dlg.SelectedPath;
                }
            }
            else
            {
                var rsf = new RemoteSelectFolderDialog(Owner)
                              {
                                  Owner = System.Windows.Application.Current.MainWindow, 
                                  Title = Resources.BrowseFolderText, 
                                  ShowNewFolderButton = true,
                                  SelectedPath = !string.IsNullOrEmpty(Folder) && Directory.Exists(Folder) ?
                                  Folder : string.Empty
                                  
                              };

                // ShowDialog returns bool?, so comparing with true treats null the same as cancel.
                if (rsf.ShowDialog() == true)
                {
                    Folder = rsf.SelectedPath;
                }
            }
        }
    }
}
