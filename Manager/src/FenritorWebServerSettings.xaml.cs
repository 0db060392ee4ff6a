namespace Manager
{
    using System.Windows.Controls;
    using GalaSoft.MvvmLight.CommandWpf;
    using Manager.Controls;
    using Manager.ViewModel;

    /// <summary>
    /// Interaction logic for FenritorWebServerSettings.xaml.
    /// </summary>
    public partial class FenritorWebServerSettings
    {
        private RelayCommand _closeCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="FenritorWebServerSettings"/> class.
        /// </summary>
        public FenritorWebServerSettings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FenritorWebServerSettings"/> class.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        public FenritorWebServerSettings(FenritorWebServerViewModel model)
            : this()
        {
            this.DataContext = model;
            // Exit is called on every close, whether the dialog is accepted or cancelled;
            // DataContext is read at that moment, not captured at construction.
            this.Closing += (s, e) =>
                {
                    if (this.DataContext is FenritorWebServerViewModel context)
                    {
                        context.Exit();
                    }
                };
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
                () => this.DataContext is FenritorWebServerViewModel context && context.AllowEdit && this.IsValid()));
    }
}
