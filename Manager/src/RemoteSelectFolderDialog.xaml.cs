/*
 * A WPF window that lets the user browse folders on a remote machine through Model.Client's
 * asynchronous calls, pick one, and optionally create and rename a folder there. On load it asks
 * for the fixed drives; their completion fills Drives and sets Drive, which rebuilds the tree with
 * a root node holding a placeholder child. Expanding any node whose only child is that placeholder
 * requests its directory listing, and the completion adds child nodes, expanding those on the way
 * to SelectedPath and selecting the matching one. A created folder comes back through
 * MakeFolderCompleted, is selected, and FolderTreeSelectedItemChanged swaps its header for a
 * TextBox so it can be renamed at once.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using WcfLauncher.RemoteManager;
using Manager.ViewModel;

namespace Manager
{
    /// <summary>
    /// Interaction logic for SelectFolderDialog.
    /// </summary>
    public partial class RemoteSelectFolderDialog : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Binds the XAML to this window's own properties; used alone, it attaches no client
        /// handlers and sends no drive request, so the tree stays empty unless Drive is set from
        /// outside.
        /// </summary>
        public RemoteSelectFolderDialog() {
            InitializeComponent();
            this.DataContext = this;
        }

        /// <summary>
        /// The Closing handler detaches the same three handlers; without that the shared client
        /// would keep referencing this window and keep calling its handlers after it closes.
        /// </summary>
        public RemoteSelectFolderDialog(MainViewModel model) : this() {
            Model = model;
            Model.Client.GetFixedDrivesListCompleted += GetFixedDrivesListCompleted;
            Model.Client.GetDirectoryListCompleted += GetDirectoryListCompleted;
            Model.Client.MakeFolderCompleted += MakeFolderCompleted;
            // Only the request is sent here; the drive list arrives later through
            // GetFixedDrivesListCompleted.
            Loaded += (s, e) => Model.Client.GetFixedDrivesListAsync();
            Closing += (s, e) => {
                Model.Client.GetFixedDrivesListCompleted -= GetFixedDrivesListCompleted;
                Model.Client.GetDirectoryListCompleted -= GetDirectoryListCompleted;
                model.Client.MakeFolderCompleted -= MakeFolderCompleted;
            };
        }

        private RelayCommand _okCommand;

        public RelayCommand OkCommand {
            get {
                // Setting DialogResult to true makes ShowDialog return true, after which the
                // caller reads SelectedPath; the command is enabled only while a path is selected.
                return _okCommand ?? (_okCommand = new RelayCommand(() => {
                    DialogResult = true;
                    Close();
                }, () => !String.IsNullOrEmpty(SelectedPath)));
            }
        }

        private RelayCommand _newFolderCommand;

        public RelayCommand NewFolderCommand {
            get {
                return _newFolderCommand ?? (_newFolderCommand = new RelayCommand(() => {
                        // The folder is created under the currently selected path; the path the
                        // server reports as created comes back as e.Result in MakeFolderCompleted,
                        // and that value, not "NewFolder", is what gets selected and renamed.
                        Model.Client.MakeFolderAsync(SelectedPath, "NewFolder");
                    },
                    () => !String.IsNullOrEmpty(SelectedPath)));
            }
        }

        public MainViewModel Model { get; private set; }

        private string _drive = String.Empty;
        private string _selectedPath = String.Empty;
        /// <summary>
        /// Placeholder child that gives a node an expander before its children are known;
        /// ItemExpanded recognises an unloaded node by this exact object being its only child.
        /// </summary>
        private readonly Object _dummyNode = new Object();
        private bool _showNewFolderButton;
        private readonly ObservableCollection<FixedDrives> _drives = new ObservableCollection<FixedDrives>();
        /// <summary>
        /// Node whose listing was requested last; results are ignored while it is null, and it
        /// serves as the parent when the user state is not a TreeViewItem.
        /// </summary>
        private TreeViewItem _curItem;
        /// <summary>
        /// Node last selected in the tree; MakeFolderCompleted adds or reloads the new folder under
        /// it.
        /// </summary>
        private TreeViewItem _selItem;
        private TextBox _editBox;
        /// <summary>
        /// Path of the folder just created; when selection reaches a node with this Tag, its header
        /// becomes an edit box, and it is then cleared so that happens only once.
        /// </summary>
        private string _editFolder = String.Empty;
        /// <summary>
        /// Header text before editing, restored on Escape or on a blank entry.
        /// </summary>
        private string _oldName = String.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name) {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public bool ShowNewFolderButton {
            get => _showNewFolderButton;
            set {
                if (_showNewFolderButton != value) {
                    _showNewFolderButton = value;
                    RaisePropertyChanged(nameof(RemoteSelectFolderDialog.ShowNewFolderButton));
                }
            }
        }

        public string Drive {
            get => _drive;
            set {
                // The comparison ignores case, so "c:\" after "C:\" leaves the tree as it is; a
                // real change discards the whole tree and starts again from the new drive root.
                if (String.Compare(_drive, value, StringComparison.InvariantCultureIgnoreCase) != 0) {
                    _drive = value;
                    RaisePropertyChanged(nameof(RemoteSelectFolderDialog.Drive));
                    folderTree.Items.Clear();
                    var item = new TreeViewItem {Header = Drive, Tag = Drive};
                    item.Items.Add(_dummyNode);
                    item.Expanded += ItemExpanded;
                    folderTree.Items.Add(item);
                    // Expanding after the Expanded handler is attached is what sends the first
                    // directory request; in the reverse order the root would keep its placeholder.
                    item.IsExpanded = true;
                }
            }
        }

        public string SelectedPath {
            get => _selectedPath;
            set {
                // Case-insensitive, matching how paths are compared everywhere in this window.
                if (String.Compare(_selectedPath, value, StringComparison.InvariantCultureIgnoreCase) != 0) {
                    _selectedPath = value;
                    RaisePropertyChanged(nameof(RemoteSelectFolderDialog.SelectedPath));
                }
            }
        }

        public ObservableCollection<FixedDrives> Drives {
            get { return _drives; }
        }

        /// <summary>
        /// Fills the node that started the listing, handed on as the request's user state.
        /// </summary>
        private void GetDirectoryListCompleted(object sender, GetDirectoryListCompletedEventArgs e) {
            if (e.Error == null) {
                if (_curItem != null)
                {
                    // The node passed as user state in ItemExpanded comes back here, so with
                    // several listings in flight each result still goes to the node that asked for
                    // it.
                    var parentItem = e.UserState as TreeViewItem ?? _curItem;
                    foreach (var item in e.Result)
                    {
                        // The header is the last segment after the final backslash while Tag keeps
                        // the full path, e.g. "C:\Data\Logs" gives header "Logs".
                        var childItem = new TreeViewItem {Header = item.Substring(item.LastIndexOf('\\') + 1), Tag = item};
                        childItem.Items.Add(_dummyNode);
                        childItem.Expanded += ItemExpanded;
                        parentItem.Items.Add(childItem);
                        if (!String.IsNullOrEmpty(SelectedPath))
                        {
                            // An exact match selects the node; a path beneath it expands the node,
                            // which lists it and repeats this check one level deeper until the
                            // target is selected.
                            if (String.Compare(SelectedPath, item, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                childItem.IsSelected = true;
                            }
                            else if (SelectedPath.StartsWith(item.TrimEnd('\\') + "\\", StringComparison.InvariantCultureIgnoreCase))
                            {
                                childItem.IsExpanded = true;
                            }
                        }
                    }
                }
            }
        }

        private void GetFixedDrivesListCompleted(object sender, GetFixedDrivesListCompletedEventArgs e) {
            if (e.Error == null) {
                // Drives are appended to the list and it is never cleared.
                foreach (var drive in e.Result) {
                    _drives.Add(new FixedDrives(drive));
                }
                if (!String.IsNullOrEmpty(SelectedPath)) {
                    // The first three characters are taken as the drive root, e.g. "D:\Work\Out"
                    // gives "D:\", so SelectedPath must be at least three characters long and
                    // start in that form.
                    Drive = SelectedPath.Substring(0, 3);
                } else {
                    if (String.IsNullOrEmpty(Drive) && Drives.Count > 0) {
                        // With no preset path and no drive chosen yet, the first reported drive is
                        // shown.
                        Drive = Drives[0].Path;
                    }
                }
            }
        }

        private void MakeFolderCompleted(object sender, MakeFolderCompletedEventArgs e) {
            // A failed call or an empty result leaves the selection and the tree unchanged.
            if (e.Error == null && !String.IsNullOrEmpty(e.Result)) {
                SelectedPath = e.Result;
                // Set before the new node is selected so that FolderTreeSelectedItemChanged,
                // reacting to that selection, opens the rename box.
                _editFolder = e.Result;
                // An expanded parent already has its children loaded, so the new node is added and
                // selected directly; otherwise the children are reset to the placeholder and
                // expanding reloads them, and GetDirectoryListCompleted selects the new folder
                // because SelectedPath now equals its path.
                if (_selItem.IsExpanded)
                {
                    var childItem = new TreeViewItem { Header = e.Result.Substring(e.Result.LastIndexOf('\\') + 1), Tag = e.Result };
                    childItem.Items.Add(_dummyNode);
                    childItem.Expanded += ItemExpanded;
                    _selItem.Items.Add(childItem);
                    childItem.IsSelected = true;
                } else {
                    _selItem.Items.Clear();
                    _selItem.Items.Add(_dummyNode);
                    _selItem.IsExpanded = true;
                }
            }   
        }

        private void ItemExpanded(object sender, RoutedEventArgs e) {
            if (sender is TreeViewItem item)
            {
                // Once loaded, a node no longer holds only the placeholder, so collapsing and
                // expanding it again sends no new request.
                if (item.Items.Count == 1 && item.Items[0] == _dummyNode)
                {
                    item.Items.Clear();
                    _curItem = item;
                    // The node itself is passed as user state so the completion can find its
                    // parent.
                    Model.Client.GetDirectoryListAsync(item.Tag as string, item);
                }
            }
        }

        /// <summary>
        /// Records the selected path and node; only when the node is the folder just created does
        /// it start an inline rename.
        /// </summary>
        private void FolderTreeSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (e.NewValue != null) {
                if (e.NewValue is TreeViewItem item) {
                    item.BringIntoView();
                    SelectedPath = item.Tag as string;
                    _selItem = item;
                    if (String.Compare(SelectedPath, _editFolder, StringComparison.InvariantCultureIgnoreCase) == 0) {
                        // The header is still the plain name string here, since nodes are created
                        // with string headers.
                        _editBox = new TextBox { Text = item.Header as string };
                        _oldName = _editBox.Text;
                        // Leaving the box commits: a blank entry restores the old name; a changed
                        // name is sent with the current SelectedPath as the folder to rename, and
                        // Tag becomes the sibling path, e.g. "C:\Data\NewFolder" with text "Logs"
                        // gives "C:\Data\Logs".
                        _editBox.LostFocus += (s, a) => {
                            _editBox.Visibility = Visibility.Collapsed;
                            if (String.IsNullOrWhiteSpace(_editBox.Text))
                            {
                                item.Header = _oldName;
                            }
                            else
                            {
                                if (String.Compare(_oldName, _editBox.Text.Trim(), StringComparison.InvariantCultureIgnoreCase) != 0)
                                {
                                    var oldPath = item.Tag as string ?? String.Empty;
                                    var newPath = oldPath.Substring(0, oldPath.LastIndexOf('\\') + 1) + _editBox.Text.Trim();
                                    item.Header = _editBox.Text.Trim();
                                    // This RenameFolder call is made without the Async suffix used
                                    // by the other client calls.
                                    Model.Client.RenameFolder(SelectedPath, _editBox.Text.Trim());
                                    item.Tag = newPath;
                                    if (item.IsSelected)
                                    {
                                        SelectedPath = newPath;
                                    }
                                }
                            }
                        };
                        _editBox.PreviewKeyDown += (s, a) => {
                            // Escape also resets the text, so a later LostFocus sees no change and
                            // sends no rename; Return only updates the header, and the rename
                            // itself is sent from the LostFocus handler.
                            if (a.Key == Key.Escape) {
                                _editBox.Text = _oldName;
                                item.Header = _oldName;
                                a.Handled = true;
                            } else if (a.Key == Key.Return) {
                                item.Header = _editBox.Text.Trim();
                                a.Handled = true;
                            } 
                        };
                        item.Header = _editBox;
                        // Focus is deferred to Input priority so the TextBox just placed in the
                        // header is in the tree before it is focused and its text selected.
                        Dispatcher.BeginInvoke(DispatcherPriority.Input, (Action)(() => {
                            _editBox.Focus();
                            Keyboard.Focus(_editBox);
                            _editBox.SelectAll();
                        }));
                        // Cleared so that selecting this node again later does not reopen the edit
                        // box.
                        _editFolder = string.Empty;
                    }
                }
            }
        }
    }
}
