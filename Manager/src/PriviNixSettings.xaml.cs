namespace Manager
{
    using GalaSoft.MvvmLight.CommandWpf;
    using Manager.Controls;
    using Manager.ViewModel;

    /// <summary>
    /// Interaction logic for PriviNixSettings.xaml.
    /// </summary>
    public partial class PriviNixSettings
    {
        private RelayCommand _closeCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="PriviNixSettings"/> class.
        /// </summary>
        public PriviNixSettings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PriviNixSettings"/> class.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        public PriviNixSettings(PriviNixViewModel model)
            : this()
        {
            this.DataContext = model;
            // Exit is called on every close, whether the dialog is accepted or cancelled.
            this.Closing += (s, e) =>
                {
                    if (this.DataContext is PriviNixViewModel context)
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
                () => this.DataContext is PriviNixViewModel context && context.AllowEdit && this.IsValid()));
    }
}
