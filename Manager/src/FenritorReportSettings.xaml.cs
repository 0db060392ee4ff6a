/*
 * Code-behind for a modal dialog bound to a FenritorReportViewModel. While the dialog is open, it
 * listens on the default MvvmLight messenger for ValidationMessage and shows the result as a
 * validation error on the FilePath binding. The listener is removed when the window closes, before
 * Exit is called on the model. Pressing Space in the options list toggles an option's IsSelected
 * flag.
 */
namespace Manager
{
    using System.Windows.Controls;
    using System.Windows.Input;
    using GalaSoft.MvvmLight.CommandWpf;
    using GalaSoft.MvvmLight.Messaging;
    using Manager.Controls;
    using Manager.ViewModel;

    /// <summary>
    /// Interaction logic for FenritorReportSettings.xaml.
    /// </summary>
    public partial class FenritorReportSettings
    {
        private RelayCommand _closeCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="FenritorReportSettings"/> class.
        /// </summary>
        public FenritorReportSettings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FenritorReportSettings"/> class.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        public FenritorReportSettings(FenritorReportViewModel model)
            : this()
        {
            this.DataContext = model;

            // Any ValidationMessage sent through Messenger.Default reaches this handler while the
            // window is registered; if FilePath has no Text binding, the handler does nothing.
            Messenger.Default.Register<ValidationMessage>(
                this,
                obj =>
                    {
                        var bindingExpression = this.FilePath.GetBindingExpression(TextBox.TextProperty);
                        if (bindingExpression != null)
                        {
                            if (!obj.IsValid)
                            {
                                // MarkInvalid needs a ValidationError tied to a rule object, and
                                // ErrorContent carries the message text that the error display
                                // shows.
                                var ve = new ValidationError(new DummyValidationRule(), bindingExpression)
                                    {
                                        ErrorContent = obj.Message
                                    };
                                Validation.MarkInvalid(bindingExpression, ve);
                            }
                            else
                            {
                                Validation.ClearInvalid(bindingExpression);
                            }
                        }
                    });

            this.Closing += (s, e) =>
                {
                    // Unregistering stops the messenger from calling into a closed window.
                    Messenger.Default.Unregister<ValidationMessage>(this);
                    if (this.DataContext is FenritorReportViewModel context)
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
                () => this.DataContext is FenritorReportViewModel context && context.AllowEdit && this.IsValid()));

        private void OptionsList_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // Options is read by the list box index; index 0 and no selection (-1) are both
                // skipped here.
                if (sender is ListBox box && box.SelectedIndex > 0)
                {
                    if (this.DataContext is FenritorReportViewModel context)
                    {
                        context.Options[box.SelectedIndex].IsSelected = !context.Options[box.SelectedIndex].IsSelected;
                    }
                }

                // Space is marked handled even when nothing is toggled, so the list box's own
                // Space handling never runs.
                e.Handled = true;
            }
        }
    }
}
