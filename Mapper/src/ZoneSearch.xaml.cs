/*
 * Wizard page that, each time it becomes visible, records the list box as the view model's focused
 * element and then gives it logical focus after a 200 ms delay.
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
///     Interaction logic for ZoneSearch.xaml
/// </summary>
public partial class ZoneSearch
{
    public ZoneSearch()
    {
        InitializeComponent();
    }

    private void ZoneSearch_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if ((bool)e.NewValue)
        {
            if (DataContext is BaseWizardViewModel model) model.FocusedElement = listBox;

            // The wait runs on a pool thread so the UI thread is not blocked; the focus call is
            // marshalled back through the UI dispatcher, and it is skipped in design mode.
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(200);
                if (!ViewModelBase.IsInDesignModeStatic)
                    DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() => { FocusManager.SetFocusedElement(this, listBox); }));
            });
        }
    }
}
