/*
 * Code-behind for a modal dialog bound to a PriviNixViewModel. CloseCommand is enabled only when
 * the model allows editing and the window passes IsValid, and closing the window calls Exit on the
 * model. Pressing Space in the list box toggles one of three view model flags, chosen by the
 * selected index.
 */
namespace Manager
{
    using System.Windows.Controls;
    using System.Windows.Input;
    using GalaSoft.MvvmLight.CommandWpf;
    using Manager.Controls;
    using Manager.ViewModel;

    /// <summary>
    /// Interaction logic for PriviNixReportSetting.xaml.
    /// </summary>
    public partial class PriviNixReportSetting
    {
        private RelayCommand _closeCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="PriviNixReportSetting"/> class.
        /// </summary>
        public PriviNixReportSetting()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PriviNixReportSetting"/> class.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        public PriviNixReportSetting(PriviNixViewModel model)
            : this()
        {
            this.DataContext = model;
            // Exit runs on every close, whether the window is closed through CloseCommand or
            // through its own close button.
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
                    // DialogResult true is what ShowDialog returns to the caller when the dialog
                    // is closed through this command.
                    this.DialogResult = true;
                    this.Close();
                },
                () => this.DataContext is PriviNixViewModel context && context.AllowEdit && this.IsValid()));

        private void UIElement_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                if (sender is ListBox box && box.SelectedIndex >= 0)
                {
                    if (this.DataContext is PriviNixViewModel context)
                    {
                        // Item order must match flag order: index 0 toggles ProcResult, 1 toggles
                        // Errors and 2 toggles DetailedEvent, while any higher index changes
                        // nothing.
                        switch (box.SelectedIndex)
                        {
                            case 0:
                                context.ProcResult = !context.ProcResult;
                                break;
                            case 1:
                                context.Errors = !context.Errors;
                                break;
                            case 2:
                                context.DetailedEvent = !context.DetailedEvent;
                                break;
                        }
                    }
                }

                // Every Space press is marked handled, with or without a selection, so the list
                // box never applies its own Space action.
                e.Handled = true;
            }
        }
    }
}
