/*
 * Dialog for entering a new user, bound to an AddUserViewModel. Password boxes are copied into the
 * model as they change. The close command, enabled only while IsValid() is true, sets DialogResult
 * and closes.
 */
using System.Windows;
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Controls;
using Manager.Properties;
using Manager.ViewModel;

namespace Manager
{
    public partial class AddUserDialog
    {
        
        private RelayCommand _closeCommand;

        public AddUserDialog()
        {
            InitializeComponent();
        }

        public AddUserDialog(AddUserViewModel model)
        {
            DataContext = model;
            InitializeComponent();
        }
        
        public RelayCommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand(
			() =>
			{
				DialogResult = true;
				Close();
			},
			() => this.IsValid()));

        private void PasswordBox_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            // PasswordBox.Password cannot be data-bound, so both values are copied by hand each
            // time, keeping the model's pair current whichever box changed.
            var model = (AddUserViewModel)DataContext;
            model.Password = PasswordBox.Password;
            model.ConfirmPassword = ConfirmPasswordBox.Password;
        }
    }
}
