/*
 * Wizard step control that, each time it becomes visible, tells the wizard view model which input
 * should hold focus. After a 200 ms wait on a thread-pool thread, it posts a call to the UI
 * dispatcher that gives fileBox logical focus.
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
  #region MapFile
  /// <summary>
  /// MapFile
  /// </summary>
  public partial class MapFile : UserControl
  {
    #region MapFile
    /// <summary>
    /// MapFile
    /// </summary>
    public MapFile()
    {
      // Builds the XAML tree and assigns fileBox, which the visibility handler reads; before this
      // call that field is null.
      InitializeComponent();
    }
    #endregion

    private void MapFile_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if ((bool)e.NewValue)
      {
        BaseWizardViewModel model = DataContext as BaseWizardViewModel;
        // When DataContext is null or of another type, the `as` cast yields null and the
        // assignment is skipped, but the delayed focus step below still runs.
        if (model != null) model.FocusedElement = fileBox;
        ThreadPool.QueueUserWorkItem(
            obj =>
            {
              Thread.Sleep(200);
              if (!ViewModelBase.IsInDesignModeStatic)
                DispatcherHelper.UIDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                          FocusManager.SetFocusedElement(this, fileBox);
                        }));
            });
      }
    }
  }
  #endregion
}
