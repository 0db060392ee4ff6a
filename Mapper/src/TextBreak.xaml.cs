/*
 * Text-break wizard page that directs focus to checkBox each time the page becomes visible. The
 * view model's FocusedElement is set at once, and the FocusManager call follows after a 200 ms
 * pool-thread wait, dispatched back to the UI thread.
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
  #region TextBreak
  /// <summary>
  /// The text break step page.
  /// </summary>
  public partial class TextBreak : UserControl
  {
    #region TextBreak
    /// <summary>
    /// TextBreak
    /// </summary>
    public TextBreak()
    {
      // Creates checkBox from the XAML; the visibility handler reads it both immediately and again
      // after the delay.
      InitializeComponent();
    }
    #endregion

    #region TextBreak_OnIsVisibleChanged
    /// <summary>
    /// The TextBreak_OnIsVisibleChanged.
    /// </summary>
    void TextBreak_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // The event also fires when the page is hidden; NewValue false skips all work.
      if ((bool)e.NewValue)
      {
        BaseWizardViewModel model = DataContext as BaseWizardViewModel;
        if (model != null) model.FocusedElement = checkBox;
        ThreadPool.QueueUserWorkItem(
            obj =>
            {
              // Each call ties up one pool thread for 200 ms, so rapid show and hide cycles can
              // queue several delayed focus calls.
              Thread.Sleep(200);
              if (!ViewModelBase.IsInDesignModeStatic)
                DispatcherHelper.UIDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                          // Sets the FocusedElement attached property on this control to checkBox,
                          // running on the thread that owns both.
                          FocusManager.SetFocusedElement(this, checkBox);
                        }));
            });
      }
    }
    #endregion
  }
  #endregion
}
