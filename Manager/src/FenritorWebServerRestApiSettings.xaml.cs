/*
 * Code-behind for a connection list dialog bound to a FenritorWebServerRestApiPluginViewModel. Its
 * lazily created close command confirms the dialog only while a connection identifier is selected
 * and editing is allowed. Clicking empty list space clears the selection, and double-clicking the
 * selected row runs the view model's modify command.
 */
namespace Manager
{
    using System.Windows;
    using System.Windows.Input;
    using ViewModel;

    public partial class FenritorWebServerRestApiSettings
    {
        private GalaSoft.MvvmLight.CommandWpf.RelayCommand _closeCommand;

        public FenritorWebServerRestApiSettings()
        {
            InitializeComponent();
            // Forces creation of the command and tells bound controls to re-evaluate CanExecute
            // after the XAML is loaded.
            CloseCommand.RaiseCanExecuteChanged();
        }

        public GalaSoft.MvvmLight.CommandWpf.RelayCommand CloseCommand
        {
            get
            {
                return _closeCommand ?? (_closeCommand = new GalaSoft.MvvmLight.CommandWpf.RelayCommand(
                                          () =>
                                              {
                                                  // DialogResult can only be set on a window shown
                                                  // through ShowDialog.
                                                  DialogResult = true;
                                                  Close();
                                              },
                                          () =>
                                              {
                                                  var vm = this.DataContext as FenritorWebServerRestApiPluginViewModel;
                                                  return vm != null && vm.SelectedConnectionIdentifier != System.Guid.Empty && vm.IsEditAllowed;
                                              }));
            }
        }

        private void ClearConnectionsAction(object sender, MouseButtonEventArgs arguments)
        {
            // The click originates from the ScrollViewer itself only when it misses every item,
            // such as a click below the last row.
            if (arguments.OriginalSource is System.Windows.Controls.ScrollViewer)
            {
                this.ConnectionsListBox.UnselectAll();
            }
        }

        private void ConnectionMouseClickAction(object sender, MouseButtonEventArgs arguments)
        {
            // Only a left-button double-click continues; single clicks and other buttons return
            // here.
            if (arguments.LeftButton != MouseButtonState.Pressed || arguments.ClickCount < 2)
            {
                return;
            }

            var element = sender as FrameworkElement;
            var vm = this.DataContext as FenritorWebServerRestApiPluginViewModel;
            if (element == null || vm == null)
            {
                return;
            }

            // Nothing happens when the double-clicked row differs from the selected connection.
            if (element.DataContext == vm.SelectedConnection)
            {
                vm.ModifyConnectionCommand.Execute(null);
            }
        }
    }
}
