namespace Manager
{
    using GalaSoft.MvvmLight.CommandWpf;
    using Manager.Controls;
    using Manager.ViewModel;

    /// <summary>
    /// Interaction logic for FenritorReverseSettings.xaml.
    /// </summary>
    public partial class FenritorReVerseSettings
    {
        private RelayCommand _closeCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="FenritorReVerseSettings"/> class.
        /// </summary>
        public FenritorReVerseSettings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FenritorReVerseSettings"/> class.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        public FenritorReVerseSettings(FenritorReVerseViewModel model)
            : this()
        {
            this.DataContext = model;
            // Exit is called on every close, whether the dialog is accepted or cancelled.
            this.Closing += (s, e) =>
                {
                    if (this.DataContext is FenritorReVerseViewModel context)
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
                () => this.DataContext is FenritorReVerseViewModel context && context.AllowEdit && !string.IsNullOrEmpty(context.Folder) && !string.IsNullOrEmpty(context.FixPart) &&
                      !string.IsNullOrEmpty(context.VarPart) && this.IsValid()));
    }
}
