/*
 * Waits for a ConnectedMessage and closes with its Result as the dialog result. The close is
 * posted to the UI dispatcher, so the message can come from any thread.
 */
using System;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Manager.ViewModel;

namespace Manager
{
  public partial class Login
  {
    public Login()
    {
      InitializeComponent();
      Messenger.Default.Register<ConnectedMessage>(this, action => DispatcherHelper.UIDispatcher.BeginInvoke((Action) delegate
      {
        DialogResult = action.Result;
        Close();
      }));
    }
  }
}
