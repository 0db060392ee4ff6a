/*
 * A credential dialog bound to a FenritorWebServiceViewModel. Close is enabled only when user and
 * domain hold non-whitespace text, a password is present and the window validates.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Controls;
using Manager.ViewModel;

namespace Manager
{
  public partial class Identification : Window
  {
    private RelayCommand _closeCommand;

    public Identification()
    {
      InitializeComponent();
    }

    public Identification(FenritorWebServiceViewModel model)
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
          DialogResult = true;
          Close();
        },
          () =>
          {
            var viewModel = DataContext as FenritorWebServiceViewModel;
            // The password uses IsNullOrEmpty, so a password of only spaces passes while user and
            // domain do not.
            return viewModel != null 
                   && !string.IsNullOrWhiteSpace(viewModel.User)
                   && !string.IsNullOrEmpty(viewModel.Password)
                   && !string.IsNullOrWhiteSpace(viewModel.Domain)
                   && this.IsValid();
          }
          ));
      }
    }
  }
}
