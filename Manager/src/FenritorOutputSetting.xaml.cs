/*
 * A modal dialog for output settings backed by an OutputViewModel, with one path text box for
 * success and one for failure. ValidationMessage broadcasts from the default messenger are routed
 * by Index to one of those boxes and marked or cleared on its Text binding. CloseCommand is
 * enabled only when the view model allows editing and the window is valid.
 */
using GalaSoft.MvvmLight.CommandWpf;
using Manager.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using Manager.Controls;

namespace Manager
{
    /// <summary>
    /// Interaction logic for FenritorOutputSetting.xaml
    /// </summary>
    public partial class FenritorOutputSetting : Window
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
                        (DataContext as OutputViewModel)?.AllowEdit == true && this.IsValid()));
            }
        }

        public FenritorOutputSetting()
        {
            InitializeComponent();
        }

        public FenritorOutputSetting(OutputViewModel model) : this()
        {
            DataContext = model;
            Messenger.Default.Register<ValidationMessage>(this, obj =>
            {
                // Index 0 selects the success path; any other value, such as 1 or -1, selects the
                // failure path.
                var bdExpression = obj.Index == 0
                    ? PathOnSuccess.GetBindingExpression(TextBox.TextProperty)
                    : PathOnFail.GetBindingExpression(TextBox.TextProperty);

                if (bdExpression != null)
                {
                    // A later valid message for the same index clears the error pinned here, so
                    // each box shows only its latest result.
                    if (!obj.IsValid)
                    {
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
            

            // Unregistering before the view model exits keeps validation broadcasts from reaching
            // a closing window.
            Closing += (s, e) =>
            {
                Messenger.Default.Unregister<ValidationMessage>(this);
                (DataContext as OutputViewModel)?.Exit();
            };

        }
    }
}
