/*
 * Name-entry wizard page that moves focus to nameBox whenever it is shown. It first records
 * nameBox as the view model's FocusedElement, then waits 200 ms on a pool thread and posts the
 * focus change to the UI dispatcher.
 */
#region usings

using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using Mapper.ViewModel;
#endregion

namespace Mapper
{
  #region PolyzoneName
  /// <summary>
  /// The polyzone name page.
  /// </summary>
  public partial class PolyzoneName : UserControl
  {
    #region PolyzoneName
    /// <summary>
    /// PolyzoneName
    /// </summary>
    public PolyzoneName()
    {
      InitializeComponent();
    }
    #endregion

    private void PolyzoneName_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // NewValue carries the new IsVisible value boxed as a bool; hiding the page does nothing,
      // and every show queues its own delayed focus call.
      if ((bool)e.NewValue)
      {
        BaseWizardViewModel model = DataContext as BaseWizardViewModel;
        if (model != null) model.FocusedElement = nameBox;
        ThreadPool.QueueUserWorkItem(
            obj =>
            {
              Thread.Sleep(200);
              if (!ViewModelBase.IsInDesignModeStatic)
                DispatcherHelper.UIDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                          // Runs on the UI thread, since WPF elements may only be touched from the
                          // thread that owns them.
                          FocusManager.SetFocusedElement(this, nameBox);
                        }));
            });
      }
    }
  }
  #endregion
}
