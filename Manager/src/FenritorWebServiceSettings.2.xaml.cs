/*
 * Settings dialog for a FenritorWebServiceViewModel. The view model's Exit runs whenever the
 * window closes, and the close command confirms the dialog only while the form is valid and the
 * view model allows saving.
 */
namespace Manager
{
    using System.Windows;
    using Manager.Controls;
    using ViewModel;

    public partial class FenritorWebServiceSettings : Window
    {
        public FenritorWebServiceSettings() 
        {
            InitializeComponent();
        }

        public FenritorWebServiceSettings(FenritorWebServiceViewModel model) : this()
        {
            // set data context
            this.DataContext = model;
            // Closing fires however the window is closed, so Exit runs on both confirm and cancel.
            this.Closing += (s, e) =>
            {
                var vm = this.DataContext as FenritorWebServiceViewModel;
                if (vm != null)
                {
                    vm.Exit();
                }
            };
        }

        private GalaSoft.MvvmLight.Command.RelayCommand _closeCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand CloseCommand
        {
            get
            {
                return _closeCommand ?? (_closeCommand = new GalaSoft.MvvmLight.Command.RelayCommand
                    (
                        () => {
                            DialogResult = true;
                            Close();
                        },
                        () => {
                            var vm = this.DataContext as FenritorWebServiceViewModel;
                            // Example: with AllowEdit true and a Name set but IsHttpActive true,
                            // the command stays disabled, and without this view model as
                            // DataContext it is disabled too.
                            return this.IsValid() && vm != null && vm.AllowEdit && !System.String.IsNullOrEmpty(vm.Name) && !vm.IsHttpActive;
                        }
                    )
            );
            }
        }
    }
}
