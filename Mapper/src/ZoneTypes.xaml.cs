/*
 * Wizard page that, each time it becomes visible, records button1 as the view model's focused
 * element and gives it logical focus after a 500 ms delay.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using Mapper.ViewModel;

namespace Mapper;

/// <summary>
///     Interaction logic for ZoneTypes.xaml
/// </summary>
public partial class ZoneTypes
{
    public ZoneTypes()
    {
        InitializeComponent();
    }

    private void ZoneTypes_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if ((bool)e.NewValue)
        {
            if (DataContext is BaseWizardViewModel model) model.FocusedElement = button1;

            // The wait runs on a pool thread, and the focus call goes through the UI dispatcher
            // because WPF elements belong to their thread; design mode skips it.
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(500);
                if (!ViewModelBase.IsInDesignModeStatic)
                    DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() => { FocusManager.SetFocusedElement(this, button1); }));
            });
        }
    }
}
