/*
 * A modal dialog for email report settings whose DataContext is a FenritorEmailReportViewModel.
 * CloseCommand confirms only while the view model allows editing, has settings, neither the Google
 * authentication nor the test command is running, and the window's IsValid check passes. Closing
 * the window by any route runs the authentication cancel command.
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
    /// Interaction logic for FenritorEmailReportSettings.xaml
    /// </summary>
    public partial class FenritorEmailReportSettings : Window
    {
        private RelayCommand _closeCommand;
        public RelayCommand CloseCommand
        {
            get
            {
                // Created on first read and cached, so bindings and callers share one command
                // instance.
                return _closeCommand
                ?? (_closeCommand = new RelayCommand(
                    () =>
                    {
                        DialogResult = true;
                        Close();
                    },
                    () =>
                    {
                        // With no view model of this type as DataContext, as after the
                        // parameterless constructor, the command stays disabled.
                        if (this.DataContext is FenritorEmailReportViewModel inputViewModel)
                        {
                            if (inputViewModel != null && inputViewModel.IsEditAllowed && inputViewModel.Settings != null && !inputViewModel.Settings.GoogleAuth.AuthenticateCommand.InExecution &&
                                !inputViewModel.Settings.MakeTestCommand.InExecution)
                            {
                                return this.IsValid();
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }));
            }
        }

        public FenritorEmailReportSettings()
        {
            this.InitializeComponent();
        }
        public FenritorEmailReportSettings(FenritorEmailReportViewModel inputViewModel) : this()
        {
            DataContext = inputViewModel;
            // Runs on every close, confirm or cancel, so a pending Google sign-in does not outlive
            // the dialog.
            Closing += (s, e) => (DataContext as FenritorEmailReportViewModel)?.Settings?.GoogleAuth.AuthenticationCancelCommand.Execute(null);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            this.HideMinimizeAndMaximizeButtons();
        }
    }
}
