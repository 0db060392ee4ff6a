/*
 * User manager window. An ExitUserManagerMessage closes it, and every close attempt first asks the
 * UserManager view model whether to cancel.
 */
using GalaSoft.MvvmLight.Messaging;
using Manager.ViewModel;

namespace Manager
{
    using System.ComponentModel;
    using System.Windows;
    using ViewModel;

    public partial class UserManagerWindow
    {
        private GalaSoft.MvvmLight.Command.RelayCommand _closeCommand;

        public UserManagerWindow() 
        {
            InitializeComponent();
        }

        public UserManagerWindow(UserManager model) : this()
        {
            DataContext = model;
            // A close requested through this message still passes through OnClosing and can be
            // cancelled there.
            Messenger.Default.Register<ExitUserManagerMessage>(this, p => { Close(); });
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            var vm = DataContext as UserManager;
            if (vm == null)
            {
                return;
            }

            // A true result keeps the window open, and the second check runs only when the first
            // did not cancel.
            e.Cancel = vm.AdminWithoutPasswordWarning();
            if (!e.Cancel)
            {
                e.Cancel = vm.UsersWithRestrictedSymbolsWarning();
            }
        }
    }
}
