/*
 * Dialog window that shows a SyvaTorViewModel passed in by the caller and closes with a true
 * DialogResult through its close command.
 */
using GalaSoft.MvvmLight.CommandWpf;
using Manager.ViewModel;
using Manager.Controls;
using System.Windows;

namespace Manager
{
    /// <summary>
    /// Interaction logic for NetworkPrinterPort.xaml
    /// </summary>
    public partial class NetworkPrinterPort : Window
    {
        private RelayCommand _closeCommand;

        public NetworkPrinterPort()
        {
            InitializeComponent();
        }

        public NetworkPrinterPort(SyvaTorViewModel model)
            : this()
        {
            DataContext = model;
        }

        public RelayCommand CloseCommand
        {
            get
            {
                // Built once and cached. The command can run only while the window's IsValid check
                // passes, and MvvmLight's WPF RelayCommand re-queries that check through WPF's
                // CommandManager.
                return _closeCommand ?? (_closeCommand = new RelayCommand(
                    () =>
                    {
                        DialogResult = true;
                        Close();
                    },
                    () => this.IsValid()));
            }
        }
    }
}
