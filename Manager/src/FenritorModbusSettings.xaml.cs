/*
 * A modal dialog for Modbus settings backed by a FenritorModbusViewModel. CloseCommand confirms
 * only when the window is valid and the view model allows editing, and a RefreshDialogCommand
 * broadcast makes the command re-check that condition. Closing unregisters from the messenger and
 * tells the view model to exit.
 */
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Manager.Controls;
using Manager.ViewModel;
using System;
using System.Windows;

namespace Manager
{
    /// <summary>
    /// Логика взаимодействия для FenritorModbusSettings.xaml
    /// </summary>
    public partial class FenritorModbusSettings : Window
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
                    () => this.IsValid() && (DataContext as FenritorModbusViewModel)?.AllowEdit == true));
            }
        }

        public FenritorModbusSettings()
        {
            InitializeComponent();
        }

        public FenritorModbusSettings(FenritorModbusViewModel model) : this()
        {
            // The handler only re-evaluates CanExecute, so controls bound to CloseCommand update
            // as soon as a refresh is broadcast.
            Messenger.Default.Register<RefreshDialogCommand>(this, obj => CloseCommand.RaiseCanExecuteChanged());
            DataContext = model;
            Closing += (s, e) =>
            {
                Messenger.Default.Unregister<RefreshDialogCommand>(this);
                (DataContext as FenritorModbusViewModel)?.Exit();
            };
            
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            this.HideMinimizeAndMaximizeButtons();
        }
    }
}
