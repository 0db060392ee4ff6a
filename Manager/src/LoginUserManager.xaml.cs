/*
 * A dialog bound to a UserManager that can be confirmed only while AdminList has at least one
 * entry. Confirming sets DialogResult true and closes. Without a UserManager as DataContext, Close
 * stays disabled.
 */
using GalaSoft.MvvmLight.CommandWpf;
using Manager.ViewModel;

namespace Manager
{
  public partial class LoginUserManager
  {
    public LoginUserManager()
    {
      InitializeComponent();
    }

    public LoginUserManager(UserManager model)
      : this()
    {
      DataContext = model;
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
            var viewModel = DataContext as UserManager;
            return viewModel != null && viewModel.AdminList.Count>0;
          }
          ));
      }
    }
  }
}
