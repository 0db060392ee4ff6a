/*
 * Rename dialog: its close command sets DialogResult to true and closes, but only while the
 * window's IsValid check passes, and loading selects the whole name so typing replaces it.
 */
using System.Windows;
using GalaSoft.MvvmLight.Command;
using Mapper.Controls;
using Mapper.ViewModel;

namespace Mapper;

/// <summary>
///     Interaction logic for Rename.xaml
/// </summary>
public partial class Rename
{
    private RelayCommand _closeCommand;

    public Rename()
    {
        InitializeComponent();
    }

    public Rename(RenameViewModel model) : this()
    {
        DataContext = model;
    }

    /// <summary>
    /// The CanExecute delegate lets bound buttons disable themselves while validation fails.
    /// </summary>
    public RelayCommand CloseCommand => _closeCommand ??= new RelayCommand(() =>
    {
        DialogResult = true;
        Close();
    }, () => this.IsValid());

    private void Rename_OnLoaded(object sender, RoutedEventArgs e)
    {
        editBox.CaretIndex = editBox.Text.Length;
        editBox.SelectAll();
    }
}
