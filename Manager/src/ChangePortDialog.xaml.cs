/*
 * A port selection dialog bound to a SyvaTorViewModel. Close is enabled only while progress is
 * hidden, a port is set and the window validates. Closing passes the port through SetFullPortName
 * before returning true. Selecting a list entry scrolls it into view.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Controls;
using Manager.ViewModel;

namespace Manager
{
  [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
  public partial class ChangePortDialog : Window
  {
    private RelayCommand _closeCommand;

    public ChangePortDialog()
    {
      InitializeComponent();
    }

    public ChangePortDialog(SyvaTorViewModel model)
      : this()
    {
      DataContext = model;
    }

    public RelayCommand CloseCommand
    {
      get
      {
        return _closeCommand ?? (_closeCommand = new RelayCommand(() =>
        {
          var viewModel = DataContext as SyvaTorViewModel;
          if (viewModel != null)
          {
            // The converted value is stored back into Port, so the caller reads that value after
            // the dialog returns.
            viewModel.Port = viewModel.SetFullPortName(viewModel.Port);
          }
          DialogResult = true;
          Close();
        },
          () =>
          {
            var viewModel = DataContext as SyvaTorViewModel;
            return viewModel != null && viewModel.ProgressVisible == Visibility.Hidden && !string.IsNullOrEmpty(viewModel.Port) && this.IsValid();
          }
          ));
      }
    }

    private void PortList_OnSelectionChanged(object sender, SelectionChangedEventArgs args)
    {
      var control = sender as ListBox;
      // AddedItems is empty when the selection is cleared, and nothing is scrolled then.
      if (control != null && args.AddedItems.Count > 0)
      {
        control.ScrollIntoView(args.AddedItems[0]);
      }
    }
  }
}
