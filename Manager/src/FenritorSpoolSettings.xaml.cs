namespace Manager
{
    using System.Windows.Controls;
    using GalaSoft.MvvmLight.CommandWpf;
    using GalaSoft.MvvmLight.Messaging;
    using Manager.Controls;
    using Manager.ViewModel;

    /// <summary>
    /// Interaction logic for FenritorSpoolSettings.xaml.
    /// </summary>
    public partial class FenritorSpoolSettings
    {
        private RelayCommand _closeCommand;
        private RelayCommand _addCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="FenritorSpoolSettings"/> class.
        /// </summary>
        public FenritorSpoolSettings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FenritorSpoolSettings"/> class.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        public FenritorSpoolSettings(FenritorSpoolViewModel model)
            : this()
        {
            // Registered before DataContext is set; each refresh message re-queries both commands,
            // because their conditions depend on model fields that WPF does not watch.
            Messenger.Default.Register<RefreshDialogCommand>(
                this,
                obj =>
                    {
                        this.AddCommand.RaiseCanExecuteChanged();
                        this.CloseCommand.RaiseCanExecuteChanged();
                    });
            this.DataContext = model;
            this.Closing += (s, e) =>
                {
                    // Unregistering here stops refresh messages from reaching a closed window.
                    Messenger.Default.Unregister<RefreshDialogCommand>(this);
                    if (this.DataContext is FenritorSpoolViewModel context)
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
                () => this.IsValid() && this.DataContext is FenritorSpoolViewModel context && context.AllowEdit &&
                      !string.IsNullOrEmpty(context.Printer)));

        /// <summary>
        /// Gets the add command.
        /// </summary>
        /// <value>
        /// The add command.
        /// </value>
        public RelayCommand AddCommand => this._addCommand ?? (this._addCommand = new RelayCommand(
                () =>
                {
                    if (this.DataContext is FenritorSpoolViewModel context)
                    {
                        // Runs only when the add condition holds, so NewPrinter is non-blank here.
                        context.AddPrinter();
                    }
                },
                () => this.IsValid() && this.DataContext is FenritorSpoolViewModel context &&
                      context.AllowEdit && !string.IsNullOrEmpty(context.NewPrinter.Trim())));
    }
}
