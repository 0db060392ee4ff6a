/*
 * Preview window bound to a PreviewViewModel; it exposes that model's owner MainViewModel and a
 * lazily created close command for XAML bindings. On closing it tells the view model to exit, then
 * saves the window placement to user settings, and once the native window exists it disables the
 * minimize button and restores the saved placement.
 */
using System.Windows;
using System.Windows.Interop;
using GalaSoft.MvvmLight.Command;
using Dravenex.Helpers;
using Mapper.Controls;
using Mapper.Properties;
using Mapper.ViewModel;

namespace Mapper;

/// <summary>
///     Interaction logic for Preview.xaml
/// </summary>
public partial class Preview
{
    private RelayCommand _closeCommand;
    private MainViewModel _mainViewModel;

    public Preview()
    {
        InitializeComponent();
    }

    public Preview(PreviewViewModel model) : this()
    {
        DataContext = model;
        _mainViewModel = model.Owner;
        // The placement is read while the window handle still exists, then persisted immediately
        // with Save.
        Closing += (s, e) =>
        {
            if (DataContext is PreviewViewModel viewModel) viewModel.Exit();

            Settings.Default.PreviewWindowPlacement = WindowPlacement.GetPlacement(new WindowInteropHelper(this).Handle);
            Settings.Default.Save();
        };
    }

    public MainViewModel MainViewModel => _mainViewModel;

    public RelayCommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand(Close));

    /// <summary>
    /// OnSourceInitialized is the first point at which the native handle exists, so handle-based
    /// calls cannot run in the constructor.
    /// </summary>
    protected override void OnSourceInitialized(System.EventArgs e)
    {
        base.OnSourceInitialized(e);
        this.DisableMinimizeButton();
        WindowPlacement.SetPlacement(new WindowInteropHelper(this).Handle, Settings.Default.PreviewWindowPlacement);
    }
}
