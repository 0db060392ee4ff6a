/*
 * File picker that browses a remote machine's drives, folders and files through the
 * MainViewModel's Client, whose asynchronous requests report back through Completed events.
 * Loading asks for the drive list. Choosing a drive rebuilds the folder tree, expanding a node
 * asks for its subfolders, and selecting a node asks for its files using Mask. When
 * InitialDirectory is set, the replies open the tree along that path until its folder is selected.
 * The window is its own DataContext, and OkCommand accepts it once FileName is not empty.
 */
using GalaSoft.MvvmLight.CommandWpf;
using WcfLauncher.RemoteManager;
using Manager.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Manager
{
    /// <summary>
    /// Интерфейсная логика для RemoteOpenFileDialog.xaml
    /// </summary>
    public partial class RemoteOpenFileDialog : INotifyPropertyChanged
    {
        private RelayCommand _okCommand;

        public RemoteOpenFileDialog() 
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this window's own properties, such as Drives,
            // Files, Drive and FileName.
            DataContext = this;
        }

        public RemoteOpenFileDialog(MainViewModel owner)
            : this()
        {
            Model = owner;

            // The client belongs to the MainViewModel and outlives the dialog, so the handlers
            // added here are removed again on closing.
            Model.Client.GetFixedDrivesListCompleted += ClientGetFixedDrivesListCompleted;
            Model.Client.GetDirectoryListCompleted += ClientGetDirectoryListCompleted;
            Model.Client.GetFileListCompleted += ClientGetFileListCompleted;
            Loaded += (s, e) =>
                {
                    Model.Client.GetFixedDrivesListAsync();
                };
            Closing += (s, e) =>
                {
                    Model.Client.GetFixedDrivesListCompleted -= ClientGetFixedDrivesListCompleted;
                    Model.Client.GetDirectoryListCompleted -= ClientGetDirectoryListCompleted;
                    Model.Client.GetFileListCompleted -= ClientGetFileListCompleted;
                };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public RelayCommand OkCommand
        {
            get
            {
                return _okCommand ?? (_okCommand = new RelayCommand(
                    () =>
                    {
                        DialogResult = true;
                        Close();
                    },
                    () => !string.IsNullOrEmpty(FileName)));
            }
        }

        public MainViewModel Model { get; private set; }
        public string Mask { get; set; }

        public string InitialDirectory { get; set; }

        private readonly ObservableCollection<FixedDrives> _drives = new ObservableCollection<FixedDrives>();

        public ObservableCollection<FixedDrives> Drives
        {
            get
            {
                return _drives;
            }
        }

        private readonly ObservableCollection<FileItem> _files = new ObservableCollection<FileItem>();

        public ObservableCollection<FileItem> Files
        {
            get
            {
                return _files;
            }
        }

        private string _fileName = string.Empty;

        public string FileName
        {
            get { return _fileName; }
            set
            {
                // Compared without regard to case, so changing only the letter case of the path
                // raises no notification.
                if (string.Compare(_fileName, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _fileName = value;
                    RaisePropertyChanged(nameof(FileName));

                    if (!string.IsNullOrEmpty(_fileName))
                    {
                        // The chosen file's folder becomes the folder to navigate to; for example,
                        // C:\Data\a.txt gives C:\Data.
                        InitialDirectory = Path.GetDirectoryName(_fileName);
                    }
                }
            }
        }

        private string _drive = string.Empty;

        public string Drive
        {
            get { return _drive; }
            set
            {
                if (string.Compare(_drive, value, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _drive = value;
                    RaisePropertyChanged(nameof(Drive));

                    // The tree is rebuilt with one root for the drive, holding a placeholder child
                    // so the node shows an expander before its folders are loaded. Expanding it
                    // right away runs ItemExpanded and requests the drive's folders.
                    folderTree.Items.Clear();

                    TreeViewItem item = new TreeViewItem { Header = Drive, Tag = Drive };
                    item.Items.Add(_dummyNode);
                    item.Expanded += ItemExpanded;
                    folderTree.Items.Add(item);
                    item.IsExpanded = true;

                    // Files of the previously selected folder no longer apply to the new drive.
                    Files.Clear();
                }
            }
        }

        private readonly object _dummyNode = new object();

        private void ItemExpanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem item = sender as TreeViewItem;
            // A node is loaded only while its sole child is the placeholder, so each node requests
            // its subfolders once.
            if (item?.Items.Count == 1 && item.Items[0] == _dummyNode)
            {
                item.Items.Clear();
                // The node is handed on as the request's user state, so each reply is added
                // under the node that asked for it.
                _curItem = item;
                Model.Client.GetDirectoryListAsync(item.Tag as string, item);
            }
        }

        private TreeViewItem _curItem;

        private void FolderTreeSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue != null)
            {
                TreeViewItem treeItem = e.NewValue as TreeViewItem;
                if (treeItem != null)
                {
                    // Mask is passed unchanged to the remote file list request.
                    Model.Client.GetFileListAsync(treeItem.Tag as string, Mask);
                    treeItem.BringIntoView();
                }
            }
        }

        private void ClientGetFileListCompleted(object sender, GetFileListCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // A successful reply replaces the whole list; a failed one leaves the previous
                // files shown.
                _files.Clear();
                foreach (string f in e.Result)
                {
                    _files.Add(new FileItem(f));
                }

                // FileName is raised again so bindings on it are refreshed against the new file
                // list.
                if (!string.IsNullOrEmpty(FileName))
                {
                    RaisePropertyChanged(nameof(FileName));
                }
            }
        }

        private void ClientGetDirectoryListCompleted(object sender, GetDirectoryListCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                if (_curItem != null)
                {
                    // Replies go under the node passed as user state, falling back to the last
                    // expanded node.
                    TreeViewItem parent = e.UserState as TreeViewItem ?? _curItem;
                    foreach (string dir in e.Result)
                    {
                        // The header shows only the last path segment, so C:\Data\Reports becomes
                        // Reports, while Tag keeps the full path for later requests.
                        TreeViewItem item = new TreeViewItem { Header = dir.Substring(dir.LastIndexOf('\\') + 1), Tag = dir };
                        item.Items.Add(_dummyNode);
                        item.Expanded += ItemExpanded;
                        parent.Items.Add(item);

                        if (!string.IsNullOrEmpty(InitialDirectory))
                        {
                            // This walks toward InitialDirectory. For C:\Data\Reports, the reply
                            // for C:\ expands C:\Data, whose own reply then selects
                            // C:\Data\Reports, and that selection loads its files. Trimming a
                            // trailing backslash before adding one keeps the prefix test correct
                            // for paths that already end in one.
                            if (string.Compare(InitialDirectory, dir, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                item.IsSelected = true;
                            }
                            else if (InitialDirectory.StartsWith(dir.TrimEnd('\\') + "\\", StringComparison.InvariantCultureIgnoreCase))
                            {
                                item.IsExpanded = true;
                            }
                        }
                    }
                }
            }
        }

        private void ClientGetFixedDrivesListCompleted(object sender, GetFixedDrivesListCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                foreach (string drv in e.Result)
                {
                    _drives.Add(new FixedDrives(drv));
                }

                if (!string.IsNullOrEmpty(InitialDirectory))
                {
                    // The first three characters of InitialDirectory name its drive root; for
                    // example, C:\Data gives C:\.
                    Drive = InitialDirectory.Substring(0, 3);
                }
                else
                {
                    // Without an initial folder, the first reported drive is chosen unless a drive
                    // is already set.
                    if (string.IsNullOrEmpty(Drive) && Drives.Count > 0)
                    {
                        Drive = Drives[0].Path;
                    }
                }
            }
        }
    }
}
