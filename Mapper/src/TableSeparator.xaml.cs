/*
 * Separator wizard page for tables that, on each show, records textBox as the view model's
 * FocusedElement. It then waits 200 ms on a pool thread and posts a UI-thread call that sets
 * textBox as this control's focused element.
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
  #region separator
  /// <summary>
  /// The separator step page.
  /// </summary>
  public partial class TableSeparator : UserControl
  {
    #region separator
    /// <summary>
    /// separator
    /// </summary>
    public TableSeparator()
    {
      // Creates textBox from the XAML, which both steps of the handler depend on.
      InitializeComponent();
    }
    #endregion

    private void Separator_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Only a change to visible starts the focus sequence; a change to hidden is ignored.
      if ((bool)e.NewValue)
      {
        BaseWizardViewModel model = DataContext as BaseWizardViewModel;
        if (model != null) model.FocusedElement = textBox;
        ThreadPool.QueueUserWorkItem(
            obj =>
            {
              Thread.Sleep(200);
              if (!ViewModelBase.IsInDesignModeStatic)
                DispatcherHelper.UIDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                          FocusManager.SetFocusedElement(this, textBox);
                        }));
            });
      }
    }
  }
  #endregion
}
