/*
 * XML-break wizard page that, on becoming visible, tells the view model that checkBox holds focus.
 * After a 200 ms pool-thread pause, it dispatches a FocusManager call that gives checkBox logical
 * focus within this control.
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
  #region XmlBreak
  /// <summary>
  /// The XmlBreak step page.
  /// </summary>
  public partial class XmlBreak : UserControl
  {
    #region XmlBreak
    /// <summary>
    /// XmlBreak
    /// </summary>
    public XmlBreak()
    {
      // Assigns checkBox from the XAML; the handler below depends on it.
      InitializeComponent();
    }
    #endregion

    #region XmlBreak_OnIsVisibleChanged
    /// <summary>
    /// The XmlBreak_OnIsVisibleChanged.
    /// </summary>
    void XmlBreak_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // NewValue is the new IsVisible value; the whole sequence runs only for a transition to
      // visible.
      if ((bool)e.NewValue)
      {
        BaseWizardViewModel model = DataContext as BaseWizardViewModel;
        if (model != null) model.FocusedElement = checkBox;
        ThreadPool.QueueUserWorkItem(
            obj =>
            {
              Thread.Sleep(200);
              // Design mode skips the dispatch entirely, while the 200 ms sleep still happens.
              if (!ViewModelBase.IsInDesignModeStatic)
                DispatcherHelper.UIDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                          // Must run on the UI thread, which is why it is posted through
                          // BeginInvoke instead of being called from the pool thread.
                          FocusManager.SetFocusedElement(this, checkBox);
                        }));
            });
      }
    }
    #endregion
  }
  #endregion
}
