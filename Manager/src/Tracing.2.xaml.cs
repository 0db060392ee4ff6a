/*
 * Tracing dialog code-behind. When built with a view model, it re-queries its close command on
 * every ValidationMessage, and on closing it stops listening and calls the view model's Exit.
 */
using GalaSoft.MvvmLight.Messaging;

namespace Manager
{
    using System.Windows;
    using Manager.Controls;
    using ViewModel;

    public partial class Tracing 
    {
        
        public Tracing() 
        {
            InitializeComponent();
        }

        public Tracing(TracingViewModel model) : this()
        {
            // set data context
            this.DataContext = model;
            Messenger.Default.Register<ValidationMessage>(this, b => { this.CloseCommand.RaiseCanExecuteChanged();});
            Closing += (s, e) =>  
            {
                // Unregistering here stops validation messages from reaching a closed window.
                Messenger.Default.Unregister<ValidationMessage>(this);
                var vm = this.DataContext as TracingViewModel;
                if (vm != null)
                {
                    vm.Exit();
                }
            };
        }

        private GalaSoft.MvvmLight.Command.RelayCommand _closeCommand;
        /// <summary>
        /// Confirms the dialog, and setting DialogResult works only on a window opened with
        /// ShowDialog.
        /// </summary>
        private void  ii()
            {
                DialogResult = true;
                Close();
            }
    }
}
