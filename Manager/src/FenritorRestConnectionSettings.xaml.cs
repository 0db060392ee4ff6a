namespace Manager
{
    using GalaSoft.MvvmLight.CommandWpf;
    using Manager.Controls;
    using Manager.ViewModel;

    /// <summary>
    /// Interaction logic for FenritorRestConnectionSettings.xaml.
    /// </summary>
    public partial class FenritorRestConnectionSettings
    {
        private RelayCommand _closeCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="FenritorRestConnectionSettings"/> class.
        /// </summary>
        public FenritorRestConnectionSettings()
        {
            // This dialog has no model constructor and no Closing handler, so the caller must set
            // DataContext to a FenritorWebServerConnectionViewModel and release the model itself.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the close command.
        /// </summary>
        /// <value>
        /// The close command.
        /// </value>
        public RelayCommand CloseCommand => this._closeCommand ?? (this._closeCommand = new RelayCommand(
                                                () =>
                                                    {
                                                        this.DialogResult = true;
                                                        this.Close();
                                                    },
                                                () => this.DataContext is FenritorWebServerConnectionViewModel context && context.IsEditAllowed && this.IsValid()));
    }
}
