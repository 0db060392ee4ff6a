/*
 * Manages the service's user accounts. The constructor hooks the client's completion events for
 * get, add, set password, set level and remove, then requests the list. Each successful change
 * handler requests the list again. The reload handler rebuilds UserList and AdminList, marks the
 * first user as built-in, and reselects the user last acted on through _curUser. Commands open
 * dialogs or start asynchronous calls, and the two warning methods are checks a caller runs before
 * saving or closing. Exit detaches the five handlers from the shared client.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Manager.Controls;
using Manager.Properties;
using WcfLauncher.RemoteManager;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace Manager.ViewModel
{
    public class UserManager : ViewModelBase
    {
        /// <summary>
        /// Guards the rebuild of the lists against the scans in the two warning methods.
        /// </summary>
        private readonly object _syncObject = new object();
        private readonly ObservableCollection<UserViewListItem> _userList = new ObservableCollection<UserViewListItem>();
        private readonly ObservableCollection<UserViewListItem> _adminList= new ObservableCollection<UserViewListItem>();
        private RelayCommand _addUserCommand;
        private RelayCommand _removeUserCommand;
        private RelayCommand _setUserPassCommand;
        private RelayCommand<int> _setUserLevelCommand;
        private UserViewListItem _selectedItem;
        private UserViewListItem _selectedAdmin;
        private RelayCommand _exitUserManagerCommand;
        private string _adminPassword = string.Empty;
        /// <summary>
        /// Name of the user just added or changed, kept until the next reload selects that user and
        /// clears it.
        /// </summary>
        private string _curUser = string.Empty;

        public MainViewModel Owner { get; private set; }

        /// <summary>
        /// Initializes a new instance of the UserManager class.
        /// </summary>
        /// <param name="model">Main model</param>
        public UserManager(MainViewModel model)
        {
            Owner = model;
            Owner.Client.GetUsersCompleted += ClientGetUsersCompleted;
            Owner.Client.AddUserCompleted += ClientAddUserCompleted;
            Owner.Client.SetUserPasswordCompleted += ClientSetUserPasswordCompleted;
            Owner.Client.SetUserLevelCompleted += ClientSetUserLevelCompleted;
            Owner.Client.RemoveUserCompleted += ClientRemoveUserCompleted;
            Owner.Client.GetUsersAsync();
        }

        private void ClientGetUsersCompleted (object sender, GetUsersCompletedEventArgs e)
        {
            if (e.Error == null )
            {
                lock (_syncObject)
                {
                    // Both collections are the same instances throughout, so bindings stay
                    // attached while their content is replaced.
                    UserList.Clear();
                    foreach (UserListItem item in e.Result)
                    {
                        UserList.Add (new UserViewListItem (item));
                    }

                    // The first entry returned by the service is treated as built-in, which
                    // disables level changes and removal for it through the command predicates.
                    if (UserList.Count > 0)
                            UserList [0].IsBuildIn = true;

                    if (! string.IsNullOrEmpty (_curUser))
                    {
                        // Exact, case-sensitive name match. If the user is gone, nothing is
                        // selected, but the name is still cleared.
                        UserViewListItem currentItem = UserList.FirstOrDefault (i => i.Name == _curUser);    // View that user in list
                        if (currentItem != null)
                        {
                            SelectedItem = currentItem;
                        }

                        _curUser = string.Empty;
                    }

                    AdminList.Clear ();
                    foreach (UserViewListItem userView in UserList)
                    {
                        // Level 4 is the highest level UserViewListItem maps. Only those users go
                        // into AdminList, and the first of them becomes SelectedAdmin.
                        if (userView.Level == 4)
                        {
                            AdminList.Add (userView);
                        }
                    }
                    if (AdminList.Count > 0)
                    {
                        SelectedAdmin = AdminList [0];
                    }
                }
            }
        }

        void ClientRemoveUserCompleted (object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // The list is reloaded only on success; on error it keeps showing the previous
                // state.
                Owner.Client.GetUsersAsync();
            }
        }

        void ClientSetUserLevelCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                Owner.Client.GetUsersAsync();
            }
        }

        void ClientSetUserPasswordCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                Owner.Client.GetUsersAsync();
            }
        }

        private void ClientAddUserCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                Owner.Client.GetUsersAsync();
            }
        }

        /// <summary>
        /// Call when leaving; otherwise the handlers stay subscribed on the shared client.
        /// </summary>
        internal void Exit()
        {
            Owner.Client.GetUsersCompleted -= ClientGetUsersCompleted;
            Owner.Client.AddUserCompleted -= ClientAddUserCompleted;
            Owner.Client.SetUserPasswordCompleted -= ClientSetUserPasswordCompleted;
            Owner.Client.SetUserLevelCompleted -= ClientSetUserLevelCompleted;
            Owner.Client.RemoveUserCompleted -= ClientRemoveUserCompleted;
        }

        public ObservableCollection <UserViewListItem> UserList { get { return _userList; } }

        public ObservableCollection<UserViewListItem> AdminList // List with the users whose level is advanced 
        {
            get { return _adminList; }
        }

        public UserViewListItem SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    RaisePropertyChanged(()=>SelectedItem);
                }
            }
        }

        public UserViewListItem SelectedAdmin
        {
            get
            {
                return _selectedAdmin;
            }
            set
            {
                if (_selectedAdmin != value)
                {
                    _selectedAdmin = value;
                    RaisePropertyChanged(()=>SelectedAdmin);
                }
            }
        }

        public string AdminPassword
        {
            get
            {
                return _adminPassword;
            }
            set
            {
                if (_adminPassword != value)
                {
                    _adminPassword = value;
                    RaisePropertyChanged(()=>AdminPassword);
                }
            }
        }

        public RelayCommand AddUserCommand
        {
            get
            {
                return _addUserCommand
                    ?? (_addUserCommand = new RelayCommand(AddUser));
            }
        }

        public RelayCommand SetUserPassCommand
        {
            get
            {
                return _setUserPassCommand
                    ?? (_setUserPassCommand = new RelayCommand(SetUserPass, ()=>SelectedItem != null));
            }
        }

        public RelayCommand<int> SetUserLevelCommand
        {
            get
            {
                return _setUserLevelCommand
                    ?? (_setUserLevelCommand = new RelayCommand<int>(SetUserLevel, l=>SelectedItem != null && !SelectedItem.IsBuildIn));
            }
        }

        public RelayCommand RemoveUserCommand
        {
            get
            {
                return _removeUserCommand
                    ?? (_removeUserCommand = new RelayCommand(RemoveUser, () => SelectedItem != null && !SelectedItem.IsBuildIn));
            }
        }

        public RelayCommand ExitUserManagerCommand
        {
            get
            {
                return _exitUserManagerCommand
                    ?? (_exitUserManagerCommand = new RelayCommand(() =>
                               Messenger.Default.Send(new ExitUserManagerMessage())));
            }
         }

        public void AddUser()
        {
            // Passes the live list so the dialog rejects names that already exist.
            AddUserViewModel add = new AddUserViewModel(Owner, _userList);
            // The last window in the application's collection becomes the dialog's owner.
            Window owner = Application.Current.Windows[Application.Current.Windows.Count - 1];
            AddUserDialog dialog = new AddUserDialog(add) { Owner = owner };
            if (dialog.ShowDialog() == true) 
            {
                // Remembered so the reload after a successful add selects the new user.
                _curUser = add.Name;
                Owner.Client.AddUserAsync(add.Name, add.Password, add.Level);
            }
        }

        public void SetUserPass()
        {
            // The dialog's model starts with the selected user's name, and only its Password is
            // read afterwards.
            AddUserViewModel set = new AddUserViewModel(Owner,_userList) { Name = SelectedItem.Name };
            Window owner = Application.Current.Windows[Application.Current.Windows.Count - 1];
            SetUserPasswordDialog dialog = new SetUserPasswordDialog(set) { Owner = owner };
            if (dialog.ShowDialog() == true) 
            {
                _curUser = SelectedItem.Name;
                Owner.Client.SetUserPasswordAsync(SelectedItem.Name, set.Password);
            }
        }

        public void SetUserLevel(int level)
        {
            // No dialog here; the level comes from the command parameter.
            _curUser = SelectedItem.Name;
            Owner.Client.SetUserLevelAsync(SelectedItem.Name, level);
        }

        public void RemoveUser()
        {
            Window owner = Application.Current.Windows[Application.Current.Windows.Count - 1];
            // Returns the id of the clicked button, "Y" or "N".
            string result = MessageBoxEx.Show(new MessageBoxExInfo
            {
                Owner = owner,
                Text = Resources.RemoveUserText,
                Title = SelectedItem.Name,
                Icon = MessageBoxExIcons.Question,
                Buttons =
                    new List<MessageBoxExButton>
                    {
                        new MessageBoxExButton("Y", Resources.YesText, true),
                        new MessageBoxExButton("N", Resources.NoText) 
                    }
            });
            if (result == "Y")
            {
                Owner.Client.RemoveUserAsync(SelectedItem.Name);
            }
        }

        /// <summary>
        /// This method is called when the user tries to save settings, close dialog and
        /// there are admins without password.
        /// Show message: Admin without password allows to read and write settings or users
        /// without restrictions. Do you want to continue?
        /// </summary>
        /// <returns>True if method was cancelled (user declined, dialog doesn't close)</returns>
        internal bool AdminWithoutPasswordWarning()
        {
            lock (_syncObject)
            {
                // Counts level-4 users whose password is null or empty in the loaded list.
                int adminsCount = UserList.Count(p => p.Level == 4 && string.IsNullOrEmpty(p.Password)); 
                if (adminsCount == 0)
                {
                    return false;
                }
            }

            // The message box is shown outside the lock.
            Window owner = Application.Current.Windows[Application.Current.Windows.Count - 1];  
            string result = MessageBoxEx.Show(new MessageBoxExInfo
            {
                Owner = owner,
                Text = Resources.UserManagerAdminWithoutPasswordWarning,
                Title = Resources.UserManagerTitle,
                Icon = MessageBoxExIcons.Information,
                Buttons =
                    new List<MessageBoxExButton>
                        {
                            new MessageBoxExButton("Y", Resources.OkText, true),
                            new MessageBoxExButton("N", Resources.CancelText)
                        }
            });
            // True stops the caller; any result other than "N" lets it go on.
            return result == "N"; 
        }

        /// <summary>
        /// This method is called when the user tries to save settings, close dialog and
        /// there are users with restricted symbols in name.
        /// Do you want to save changes anyway?
        /// </summary>
        /// <returns>True - cancel; otherwise - close window and save the settings.</returns>
        internal bool UsersWithRestrictedSymbolsWarning()
        {
            lock (_syncObject)
            {
                // Same character rule as the name check in AddUserViewModel, applied here to names
                // as loaded from the service.
                var regexItem = new Regex("[^a-zA-Z0-9-_'.]");
                if (!UserList.Any(u => regexItem.IsMatch(u.Name)))
                {
                    return false;
                }
            }

            Window owner = Application.Current.Windows[Application.Current.Windows.Count - 1];
            string result = MessageBoxEx.Show(new MessageBoxExInfo
            {
                Owner = owner,
                Text = Resources.UsersWithRestrictedSymbolsWarning,
                Title = Resources.UserManagerTitle,
                Icon = MessageBoxExIcons.Information,
                Buttons =
                    new List<MessageBoxExButton>
                        {
                            new MessageBoxExButton("Y", Resources.YesText, true),
                            new MessageBoxExButton("N", Resources.NoText)
                        }
            });
            // As in the admin warning, only "N" makes the caller cancel.
            return result=="N";
        }
    }
}
