/*
 * A modal dialog for SFTP settings backed by a FenritorSFTPViewModel. Validation broadcasts are
 * routed by Index to the folder box or the private-key path box, after which CloseCommand is
 * re-checked. The password and passphrase boxes are synced by hand: the view model's values are
 * copied in once its settings finish loading, and each password change copies both boxes back. The
 * system-menu close item is grayed or enabled to follow a button's enabled state.
 */
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;
using Manager.Controls;
using Manager.ViewModel;
using System;
using System.Windows.Controls.Primitives;
using GalaSoft.MvvmLight.CommandWpf;
using EventManager = System.Windows.EventManager;
using SystemEvents = Microsoft.Win32.SystemEvents;

namespace Manager
{
    /// <summary>
    /// Interaction logic for FenritorSFTPSettings.xaml
    /// </summary>
    public partial class FenritorSFTPSettings : Window
    {
        /// <summary>
        /// Win32 EnableMenuItem flags: MF_ENABLED makes the menu item selectable, MF_GRAYED
        /// disables and grays it.
        /// </summary>
        private const uint MF_ENABLED = 0x0;
        private const uint MF_GRAYED = 0x1;

        private RelayCommand _closeCommand;
        public RelayCommand CloseCommand
        {
            get
            {
                return _closeCommand
                    ?? (_closeCommand = new RelayCommand(
                    () =>
                    {
                        // The dialog result is set and the window closed only when the view model
                        // permits; otherwise the command does nothing.
                        if ((DataContext as FenritorSFTPViewModel).AllowClose)
                        {
                            DialogResult = true;
                            Close();
                        }
                    },
                    () => this.DataContext is FenritorSFTPViewModel && ((FenritorSFTPViewModel)this.DataContext).AllowEdit && this.IsValid()));
            }
        }

        public FenritorSFTPSettings()
        {
            InitializeComponent();
        }

        public FenritorSFTPSettings(FenritorSFTPViewModel model) : this()
        {
            DataContext = model;
            Messenger.Default.Register<ValidationMessage>(this, obj =>
            {
                var bdExpression = obj.Index == 0
                    ? folderTextBox.GetBindingExpression(TextBox.TextProperty)
                    : privateKeyPathField.GetBindingExpression(TextBox.TextProperty);

                if (bdExpression != null)
                {
                    if (!obj.IsValid)
                    {
                        ValidationError ve = new ValidationError(new DummyValidationRule(), bdExpression)
                            { ErrorContent = obj.Message };
                        Validation.MarkInvalid(bdExpression, ve);
                    }
                    else
                    {
                        Validation.ClearInvalid(bdExpression);
                    }
                }
                // Re-evaluated after each message so the close button tracks validation changes at
                // once.
                CloseCommand.RaiseCanExecuteChanged();
            });
            // PasswordBox.Password is not a dependency property and cannot be bound, so its values
            // are filled from code when loading ends.
            model.LoadSettingsCompleted += Model_LoadSettingsCompleted;

          

            Closing += (s, e) =>
            {
                Messenger.Default.Unregister<ValidationMessage>(this);
                (DataContext as FenritorSFTPViewModel)?.Exit();
            };
        }

        private void Model_LoadSettingsCompleted(object sender, EventArgs e)
        {
            if (this.DataContext is FenritorSFTPViewModel inputViewModel)
            {
                // Unsubscribing first makes this a one-time fill, so a later LoadSettingsCompleted
                // does not overwrite what the user typed.
                inputViewModel.LoadSettingsCompleted -= Model_LoadSettingsCompleted;
                PasswordBox.Password = inputViewModel.UserPassword;
                PassphraseBox.Password = inputViewModel.PrivateKeyPassphrase;
            }
        }

        private void PasswordBox_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is FenritorSFTPViewModel inputViewModel)
            {
                // Both values are copied on any change, so it does not matter which box raised the
                // event.
                inputViewModel.PrivateKeyPassphrase = PassphraseBox.Password;
                inputViewModel.UserPassword = PasswordBox.Password;
            }
        }

        private IntPtr SetExitButtonStyle(IntPtr hwnd, uint styleCode)
        {
            // With false, GetSystemMenu returns the window's current system menu; a zero handle
            // means there is none and the update is skipped.
            IntPtr sysMenuHandle = Dravenex.Helpers.NativeMethods.GetSystemMenu(hwnd, false);

            if (sysMenuHandle != IntPtr.Zero)
                Dravenex.Helpers.NativeMethods.EnableMenuItem(sysMenuHandle, Dravenex.Helpers.NativeMethods.SC_CLOSE, styleCode);

            return IntPtr.Zero;
        }

        private void Button_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The source is null until the window has a native handle, and then the change is not
            // mirrored.
            var window = PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource;

            var button = sender as Button;

            if (button != null)
            {
                var newEnabledState =
                    (uint) (button.IsEnabled
                        ? MF_ENABLED
                        : MF_GRAYED);

                if (window != null)
                    SetExitButtonStyle(window.Handle, newEnabledState);
            }
        }

        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            var bdg1 = privateKeyPathField.GetBindingExpression(TextBox.TextProperty);
            var bdg2 = pass.GetBindingExpression(TextBox.TextProperty);

            // Pushes both text boxes' current text to the view model when the combo box closes,
            // and only if both have a Text binding.
            if (bdg1 != null && bdg2 != null)
            {
                bdg1.UpdateSource();
                bdg2.UpdateSource();
            }
        }
    }
}
