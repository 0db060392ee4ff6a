/*
 * A dialog for setting a user's password on an AddUserViewModel, closing with a true result once
 * its fields validate.
 */
using System.Windows;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Manager.Controls;
using Manager.ViewModel;

namespace Manager
{
    /// <summary>
    /// Логика взаимодействия для SetUserPasswordDialog.xaml.
    /// </summary>
    public partial class SetUserPasswordDialog
    {
        public SetUserPasswordDialog() {
            InitializeComponent();
        }

        public SetUserPasswordDialog(AddUserViewModel model) : this() {
            DataContext = model;
        }

        private RelayCommand _closeCommand;

        private void BoxPwd_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            var model = (AddUserViewModel)DataContext;
            // PasswordBox.Password cannot be bound, so it is copied by hand into both fields; with
            // a single box the confirmation always matches what was typed.
            model.Password = model.ConfirmPassword = boxPwd.Password;
        }

        public RelayCommand CloseCommand {
            get {
                return _closeCommand ?? (_closeCommand = new RelayCommand(() => {
                    DialogResult = true;
                    Close();
                },
                    () => this.IsValid()));
            }
        }
    }
}
