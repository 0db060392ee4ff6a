/*
 * A dialog for editing one format string: the constructor that takes a Binding attaches it to the
 * format text box, and CloseCommand closes with a true dialog result once the window's IsValid
 * check passes.
 */
using GalaSoft.MvvmLight.CommandWpf;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Manager.Controls;

namespace Manager
{
    /// <summary>
    /// Interaction logic for FenritorEmailReportFormat.xaml
    /// </summary>
    public partial class FenritorEmailReportFormat : Window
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
                        // Setting DialogResult works only on a window opened with ShowDialog; WPF
                        // throws otherwise.
                        DialogResult = true;
                        Close();
                    },
                    () => this.IsValid()));
            }
        }
        public FenritorEmailReportFormat()
        {
            InitializeComponent();
        }

        public FenritorEmailReportFormat(Binding model) : this()
        {
            BindingOperations.SetBinding(FormatTextBox, TextBox.TextProperty, model);
        }
    }
}
