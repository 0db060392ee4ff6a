/*
 * Options window that edits the MainViewModel's language and font settings live and puts them back
 * if the window closes without being accepted. The constructor takes a snapshot of the three
 * values. It also subscribes to ValidationMessage broadcasts, which mark or clear an error on the
 * mapFolder text box binding. Closing unsubscribes and, unless DialogResult is true, restores the
 * snapshot.
 */
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Manager.ViewModel;
using Manager.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Manager
{
    /// <summary>
    /// Interaction logic for OptionsDialog.xaml
    /// </summary>
    public partial class OptionsDialog : Window
    {
        private RelayCommand _closeCommand;
        private readonly int _initialLanguage;
        private readonly string _initialFontName;
        private readonly double _initialFontSize;

        public OptionsDialog()
        {
            InitializeComponent();
            // The snapshot is taken only when the DataContext set during InitializeComponent is a
            // MainViewModel; otherwise the three fields keep their default values.
            if (DataContext is MainViewModel main)
            {
                _initialLanguage = main.Language;
                _initialFontName = main.FontName.Source;
                _initialFontSize = main.FontSize;
            }
            Messenger.Default.Register<ValidationMessage>(this, (obj) =>
            {
                BindingExpression be = mapFolder.GetBindingExpression(TextBox.TextProperty);
                if (be != null)
                {
                    if (!obj.IsValid)
                    {
                        // ValidationError requires a rule instance to be built; the error text
                        // shown comes from the broadcast message.
                        ValidationError error = new ValidationError(new DummyValidationRule(), be)
                        {
                            ErrorContent = obj.Message
                        };
                        Validation.MarkInvalid(be, error);
                    }
                    else
                    {
                        Validation.ClearInvalid(be);
                    }
                }
            });
        }

        public RelayCommand CloseCommand
        {
            get
            {
                return _closeCommand ?? (_closeCommand = new RelayCommand(
                    () =>
                    {
                        DialogResult = true;
                        Close();
                    },
                    () => DataContext is MainViewModel && this.IsValid()));
            }
        }

        private void WindowClosing(object sender, CancelEventArgs e)
        {
            // Unregistering stops the messenger from delivering further validation messages to a
            // window that is closing.
            Messenger.Default.Unregister<ValidationMessage>(this);

            // DialogResult is true only after CloseCommand runs. Closing by any other route leaves
            // it null or false, so the language, font size and font family are rolled back.
            if (DialogResult != true)
            {
                if (DataContext is MainViewModel main)
                {
                    main.Language = _initialLanguage;
                    main.FontSize = _initialFontSize;
                    main.FontName = new FontFamily(_initialFontName);
                }
            }
        }
    }
}
