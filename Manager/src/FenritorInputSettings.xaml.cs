/*
 * A modal dialog for input folder settings backed by a FenritorInputViewModel. ValidationMessage
 * broadcasts from the default messenger are pinned onto the folder text box binding, so the box
 * shows the sender's error text. CloseCommand is enabled only when the view model allows editing
 * and the window is valid.
 */
using GalaSoft.MvvmLight.CommandWpf;
using Manager.ViewModel;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using Manager.Controls;

namespace Manager
{
    /// <summary>
    /// Interaction logic for FenritorInputSettings.xaml
    /// </summary>
    public partial class FenritorInputSettings : Window
    {
        private RelayCommand _closeCommand;
        public RelayCommand CloseCommand
        {
            get
            {
                return _closeCommand
                    ?? (_closeCommand = new RelayCommand(
                    () =>
                    {
                        DialogResult = true;
                        Close();
                    },
                    () =>
                        (DataContext as FenritorInputViewModel)?.AllowEdit == true && this.IsValid()));
            }
        }

        public FenritorInputSettings()
        {
            InitializeComponent();
        }

        public FenritorInputSettings(FenritorInputViewModel model) : this()
        {
            DataContext = model;
            // Every ValidationMessage goes to the folder box whatever its Index, since that box is
            // the only target here.
            Messenger.Default.Register<ValidationMessage>(this, obj =>
            {
                var bdExpression = folderTextBox.GetBindingExpression(TextBox.TextProperty);

                if (bdExpression != null)
                {
                    if (!obj.IsValid)
                    {
                        // MarkInvalid needs a ValidationError, which needs a rule object; the text
                        // shown is the broadcast Message.
                        ValidationError ve = new ValidationError(new DummyValidationRule(), bdExpression)
                            { ErrorContent = obj.Message };
                        Validation.MarkInvalid(bdExpression, ve);
                    }
                    else
                    {
                        Validation.ClearInvalid(bdExpression);
                    }
                }
            });
            

            // Unregistering stops the static messenger from sending validation updates to a window
            // that is going away, then the view model is told to exit.
            Closing += (s, e) =>
            {
                Messenger.Default.Unregister<ValidationMessage>(this);
                (DataContext as FenritorInputViewModel)?.Exit();
            };
        }
    }
}
