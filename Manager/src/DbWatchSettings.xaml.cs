using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.CommandWpf;
using Dravenex.Helpers;
using Manager.Controls;
using Manager.Properties;
using Manager.ViewModel;

namespace Manager
{
  /// <summary>
  /// Interaction logic for DbWatchSettings.xaml
  /// </summary>
  public partial class DbWatchSettings
  {
    public DbWatchSettings()
    {
      InitializeComponent();
    }

    public DbWatchSettings(DbWatchViewModel model)
      : this()
    {
      DataContext = model;
      // Runs on every way of closing, whether through CloseCommand or the title bar, so Exit and
      // the placement save happen on each close.
      Closing += (s, e) =>
      {
        var viewModel = DataContext as DbWatchViewModel;
        if (viewModel != null)
        {
          viewModel.Exit();
        }
        Settings.Default.FenritorDbWatchWindowPlacement = WindowPlacement.GetPlacement(new System.Windows.Interop.WindowInteropHelper(this).Handle);
        Settings.Default.Save();
      };
    }

    private RelayCommand _closeCommand;

    public RelayCommand CloseCommand
    {
      get
      {
        return _closeCommand ?? (_closeCommand = new RelayCommand(() =>
        {
          DialogResult = true;
          Close();
        },
          () =>
          {
            var viewModel = DataContext as DbWatchViewModel;
            // With no DbWatchViewModel as DataContext, Close stays disabled.
            return viewModel != null && viewModel.AllowEdit && this.IsValid();
          }
          ));
      }
    }

    private void Field1_OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
      // Marking the key handled in the preview stage keeps it from reaching the text box. Delete
      // then clears the whole field instead of one character.
      if (e.Key == Key.Delete)
      {
        var viewModel = DataContext as DbWatchViewModel;
        if (viewModel != null)
        {
          viewModel.Field1 = string.Empty;
        }
        e.Handled = true;
      }
    }

    private void Field2_OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Delete)
      {
        var viewModel = DataContext as DbWatchViewModel;
        if (viewModel != null)
        {
          viewModel.Field2 = string.Empty;
        }
        e.Handled = true;
      }
    }

    private void Field3_OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Delete)
      {
        var viewModel = DataContext as DbWatchViewModel;
        if (viewModel != null)
        {
          viewModel.Field3 = string.Empty;
        }
        e.Handled = true;
      }
    }

    private void DataGrid_OnAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
    {
      // Each underscore is doubled, for example ORDER_ID becomes ORDER__ID.
      e.Column.Header = e.Column.Header.ToString().Replace("_", "__");
    }

    protected override void OnSourceInitialized(System.EventArgs e)
    {
      base.OnSourceInitialized(e);
      this.HideMinimizeAndMaximizeButtons(); // hide minimize and maximize buttons
      // Placement needs a window handle, which exists only from OnSourceInitialized onward and not
      // in the constructor.
      WindowPlacement.SetPlacement(new System.Windows.Interop.WindowInteropHelper(this).Handle, Settings.Default.FenritorDbWatchWindowPlacement);
    }
  }
}
