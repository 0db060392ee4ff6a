/*
 * Backs the dialogs that add a user or set a user's password. The caller passes in the live user
 * list. The view binds Name, Password, ConfirmPassword and Level, and WPF reads error text through
 * the IDataErrorInfo indexer. Changing one password field raises PropertyChanged for the other
 * field, so the view asks the indexer again and the mismatch error stays current in both boxes.
 * Level is set directly or through SetLevelCommand, and the caller reads Name, Password and Level
 * after the dialog closes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Properties;

namespace Manager.ViewModel
{
    /// <summary>
    /// Model for adding or setting password for user
    /// </summary>
    public class AddUserViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Shared with the caller, not built here; the Name check compares against it to reject
        /// names that already exist.
        /// </summary>
        private readonly ObservableCollection<UserViewListItem> _users;
        private RelayCommand<int> _setLevelCommand;
        private string _password = string.Empty;
        private string _confirmPassword = string.Empty;
        private int _level = 1;
        private string _name = string.Empty;

        /// <summary>
        /// Initializes a new instance of the AddUserViewModel class.
        /// </summary>
        /// <param name="model">Main model</param>
        /// <param name="users">Collelection of users</param>
        public AddUserViewModel(MainViewModel model, ObservableCollection<UserViewListItem> users)
        {
            Owner = model;
            _users = users;
        }

        public MainViewModel Owner { get; private set; }

        public string Name
        {
            get { return _name; }

            set
            {
                // Notifying only on a real change avoids re-running validation for the same text.
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                if (value != _password)
                {
                    _password = value;
                    // Notifying the other field makes the binding query the indexer for
                    // ConfirmPassword again, so its mismatch message updates as the password is
                    // typed.
                    RaisePropertyChanged(() => ConfirmPassword);
                    RaisePropertyChanged(() => ConfirmPassEnabled);
                }
            }
        }

        public bool ConfirmPassEnabled
        {
            // True from six characters up, the same threshold at which the indexer stops reporting
            // the length error.
            get { return (Password).Length > 5; }
        }

        public string ConfirmPassword
        {
            get
            {
                return _confirmPassword;
            }
            set
            {
                if (value != _confirmPassword)
                {
                    _confirmPassword = value;
                    // Same cross-notification in reverse: editing the confirmation makes the view
                    // re-validate Password.
                    RaisePropertyChanged(() => Password);
                }
            }
        }

        /// <summary>
        /// Security level
        /// </summary>
        public int Level { get { return _level; } set { _level = value; } }

        public RelayCommand<int> SetLevelCommand
        {
            get
            {
                // Created on first access and then reused.
                return _setLevelCommand
                    ?? (_setLevelCommand = new RelayCommand<int>(SetLevel));
            }
        }

        private void SetLevel(int level)
        {
            Level = level;
        }

        /// <summary>
        /// Returns an empty string when the named property is valid, otherwise a resource message;
        /// any other property name also yields an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Name":
                        // The duplicate test runs first and uses ==, so it is case-sensitive:
                        // "Bob" and "bob" count as different names.
                        if (_users.Any(n => n.Name == Name))
                        {
                            return string.Format(Resources.UsrMngrUserAlreadyExists, Name);
                        }
                        if (string.IsNullOrEmpty(Name))
                        {
                            return string.Format(Resources.FieldIsEmpty, Resources.UserManagerUserName);
                        }
                        // Reached only for a non-empty name, so Name[0] exists here.
                        if (char.IsDigit(Name[0]))
                        {
                            return Resources.UserManagerFirstDigitInName;
                        }
                        // Any character outside the class fails, for example a space or '@', so
                        // "ann smith" is rejected.
                        if (new Regex("[^a-zA-Z0-9-_'.]").IsMatch(Name))
                        {
                            return Resources.UserManagerRestrictedCharsInName;
                        }
                        break;
                    case "Password":
                        // An empty password is accepted, but 1 to 5 characters is an error: "abc"
                        // fails and "" passes.
                        if (Password.Length < 6 && !string.IsNullOrEmpty(Password))
                        {
                            return Resources.UserManagerPasswordLengthError;
                        }

                        // Both fields must then match exactly under ordinal comparison, so an
                        // empty password with an empty confirmation passes.
                        if (string.CompareOrdinal(Password, ConfirmPassword) != 0)
                        {
                            return Resources.UserManagerPasswordNotMatch;
                        }
                        break;
                    case "ConfirmPassword":
                        // A mismatch on the confirmation box is only reported once the password
                        // has six characters, matching ConfirmPassEnabled, so the disabled box
                        // shows no error.
                        if (Password.Length > 5 && string.CompareOrdinal(Password, ConfirmPassword) != 0)
                        {
                            return Resources.UserManagerPasswordNotMatch;
                        }
                        break;
                }
                return string.Empty;
            }
        }

        public string Error { get; private set; }
    }
}
