/*
 * Type-selection wizard page that, on becoming visible, records listTypes as the view model's
 * FocusedElement. After a 200 ms wait on a pool thread, it runs on the UI thread to scroll the
 * current selection into view and give the list keyboard focus.
 */
#region usings

using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using Mapper.ViewModel;

#endregion

namespace Mapper
{
  #region SubStructureType
  /// <summary>
  /// The sub structure type step page.
  /// </summary>
  public partial class SubStructureType : UserControl
  {
    #region SubStructureType
    /// <summary>
    /// SubStructureType
    /// </summary>
    public SubStructureType()
    {
      InitializeComponent();
    }
    #endregion

    private void SubStructureType_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if ((bool)e.NewValue)
      {
        BaseWizardViewModel model = DataContext as BaseWizardViewModel;
        // Unlike the other pages, the delayed step here uses Focus() on the list rather than
        // FocusManager.
        if (model != null) model.FocusedElement = listTypes;
        ThreadPool.QueueUserWorkItem(
            obj =>
            {
              Thread.Sleep(200);
              if (!ViewModelBase.IsInDesignModeStatic)
                DispatcherHelper.UIDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                          // With no selected item there is nothing to scroll to, so only the focus
                          // call runs.
                          if (listTypes.SelectedItem != null) listTypes.ScrollIntoView(listTypes.SelectedItem);
                          // Focus() requests keyboard focus directly and only succeeds if the list
                          // is focusable and visible at that moment.
                          listTypes.Focus();
                        }));
            });
      }
    }
  }
  #endregion
}
