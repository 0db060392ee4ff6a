/*
 * Code-behind for a modal dialog that edits source code held by a FenritorProgrammerViewModel and
 * lists its errors in ResultListBox. The model constructor makes the view model the DataContext.
 * On closing, it stores the window placement and the result list height in user settings, then
 * calls Exit on the model. OnSourceInitialized applies the stored placement, so the layout carries
 * over to the next opening. Picking an error moves the caret in sourceBox to that error and, where
 * the error text quotes a name, selects that name.
 */
namespace Manager
{
    using System.Windows.Controls;
    using System.Windows.Interop;
    using GalaSoft.MvvmLight.CommandWpf;
    using Dravenex.Helpers;
    using Manager.Controls;
    using Manager.Properties;
    using Manager.ViewModel;

    /// <summary>
    /// Interaction logic for FenritorProgrammerSettings.xaml.
    /// </summary>
    public partial class FenritorProgrammerSettings
    {
        /// <summary>
        /// Created on the first read of CloseCommand and reused after that, so bindings always see
        /// the same command instance.
        /// </summary>
        private RelayCommand _closeCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="FenritorProgrammerSettings"/> class.
        /// </summary>
        public FenritorProgrammerSettings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FenritorProgrammerSettings"/> class.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        public FenritorProgrammerSettings(FenritorProgrammerViewModel model)
            : this()
        {
            this.DataContext = model;
            this.Closing += (s, e) =>
                {
                    // This runs in Closing, while the native handle still exists, and the
                    // placement read here is the one OnSourceInitialized applies next time.
                    Settings.Default.FenritorProgrammerWindowPlacement = WindowPlacement.GetPlacement(
                        new WindowInteropHelper(this).Handle);
                    Settings.Default.ProgrammerResultHeight = this.ResultListBox.ActualHeight;
                    Settings.Default.Save();
                    if (this.DataContext is FenritorProgrammerViewModel context)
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
                () => this.DataContext is FenritorProgrammerViewModel context &&
                      !string.IsNullOrEmpty(context.SourceCode.Trim()) && context.AllowEdit && this.IsValid()));

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Window.SourceInitialized" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);
            this.HideMinimizeAndMaximizeButtons();
            // The window handle is only available from SourceInitialized onward, which is why
            // placement is applied here and not in the constructor.
            WindowPlacement.SetPlacement(new WindowInteropHelper(this).Handle, Settings.Default.FenritorProgrammerWindowPlacement);
        }

        private void ResultListBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.DataContext is FenritorProgrammerViewModel context)
            {
                var index = this.ResultListBox.SelectedIndex;
                // ErrorList is read by the list box index, so its items must stay in the same
                // order as the displayed rows; a negative Position skips the whole jump.
                if (index >= 0 && context.ErrorList[index].Position >= 0)
                {
                    // The length is cleared first so an old selection length is not carried over
                    // to the new start.
                    this.sourceBox.SelectionLength = 0;
                    this.sourceBox.SelectionStart = context.ErrorList[index].Position;
                    if (context.ErrorList[index].Error.ErrorText.Contains("'"))
                    {
                        // select object
                        var objects = context.ErrorList[index].Error.ErrorText.Split('\'');
                        // Splitting on apostrophes puts quoted text at odd indexes: "name 'foo'
                        // unknown" gives ["name ", "foo", " unknown"], so i = 1 is foo. The first
                        // quoted piece found anywhere in the text wins, and if none is found the
                        // caret stays at Position.
                        for (var i = 1; i < objects.Length; i += 2)
                        {
                            var pos = this.sourceBox.Text.IndexOf(objects[i], System.StringComparison.Ordinal);
                            if (pos >= 0)
                            {
                                this.sourceBox.SelectionStart = pos;
                                this.sourceBox.SelectionLength = objects[i].Length;
                                break;
                            }
                        }
                    }

                    // Focus moves to the editor so the caret and selection are visible.
                    this.sourceBox.Focus();
                }
            }
        }
    }
}
