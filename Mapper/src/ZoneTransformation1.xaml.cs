/*
 * Wizard page that, on becoming visible, records the list box as the view model's focused element
 * and gives it logical focus after a 200 ms wait. Double-clicks drive the view model's second
 * transformation list: the list box runs AddTrans1Command and the other wired control runs
 * DeleteTrans1Command, each only when CanExecute allows.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using Mapper.ViewModel;

namespace Mapper;

/// <summary>
///     Interaction logic for ZoneTransformation1.xaml
/// </summary>
public partial class ZoneTransformation1
{
    public ZoneTransformation1()
    {
        InitializeComponent();
    }

    private void ZoneTransformation_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if ((bool)e.NewValue)
        {
            if (DataContext is BaseWizardViewModel model) model.FocusedElement = listBox;

            // The sleep runs off the UI thread; the focus call is posted back to the UI dispatcher
            // and skipped in design mode.
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(200);
                if (!ViewModelBase.IsInDesignModeStatic)
                    DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() => { FocusManager.SetFocusedElement(this, listBox); }));
            });
        }
    }

    /// <summary>
    /// Uses AddTrans1Command with a null parameter, so the second transformation list is the one
    /// that grows.
    /// </summary>
    private void ListBox_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (DataContext is BaseWizardViewModel model)
            if (model.AddTrans1Command.CanExecute(null))
                model.AddTrans1Command.Execute(null);
    }

    /// <summary>
    /// Uses DeleteTrans1Command with a null parameter, and only when CanExecute allows it.
    /// </summary>
    private void Control_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (DataContext is BaseWizardViewModel model)
            if (model.DeleteTrans1Command.CanExecute(null))
                model.DeleteTrans1Command.Execute(null);
    }
}
