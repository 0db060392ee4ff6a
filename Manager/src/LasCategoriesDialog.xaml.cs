/*
 * Shows the view model's categories as a tree and returns the chosen node's path in Result. The
 * tree is built only when a CategoriesReadyMessage arrives. The handler is registered in the
 * constructor and unregistered on Closing. Each node's Tag holds a path made of a fixed prefix
 * plus the names of its ancestors. A node whose path ends LasPathLab is preselected.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Manager.ViewModel;

namespace Manager
{
  [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
  public partial class LasCategoriesDialog : Window
  {
    private RelayCommand _closeCommand;

    /// <summary>
    /// Stays empty unless a node is selected when CloseCommand runs.
    /// </summary>
    public string Result { get; set; } = string.Empty;

    public LasCategoriesDialog()
    {
      InitializeComponent();
    }

    public LasCategoriesDialog(SyvaTorViewModel model)
      : this()
    {
      DataContext = model;
      Closing += (sender, args) =>
      {
        // Unregistering keeps the messenger from calling into the window after it closes.
        Messenger.Default.Unregister<CategoriesReadyMessage>(this);
      };
      Messenger.Default.Register<CategoriesReadyMessage>(this, obj =>
      {
        var viewModel = DataContext as SyvaTorViewModel;
        if (viewModel != null)
        {
          var treeViewItems = new Dictionary<int, TreeViewItem>();
          // A parent must come before its children in ListCategories. A child whose parent has not
          // been added is skipped, and so are all its descendants.
          foreach (var category in viewModel.ListCategories)
          {
            TreeViewItem treeViewItem = null;
            if (category.ParentId == 0)
            {
              // ParentId 0 marks a top-level category. Category "A" with child "B" gives the tags
              // @:\DESKTOP\LabelArchive\A and @:\DESKTOP\LabelArchive\A\B.
              treeViewItem = new TreeViewItem
                             {
                               Header = category.Name,
                               Tag = @"@:\DESKTOP\LabelArchive\" + category.Name
                             };
              // Dictionary.Add throws if two categories share an Id.
              treeViewItems.Add(category.Id, treeViewItem);
              _treeView.Items.Add(treeViewItem);
            }
            else if (treeViewItems.ContainsKey(category.ParentId))
            {
              var parent = treeViewItems[category.ParentId];
              treeViewItem = new TreeViewItem
                             {
                               Header = category.Name,
                               Tag = (parent.Tag as string) + @"\" + category.Name
                             };
              treeViewItems.Add(category.Id, treeViewItem);
              parent.Items.Add(treeViewItem);
              parent.IsExpanded = true;
            }
            if (treeViewItem != null)
            {
              // A case-insensitive suffix match, so a LasPathLab ending in \a\b selects node B
              // above.
              if (viewModel.LasPathLab.EndsWith(treeViewItem.Tag as string, System.StringComparison.InvariantCultureIgnoreCase))
              {
                treeViewItem.IsSelected = true;
                // Re-evaluates Close after the selection made in code.
                CloseCommand.RaiseCanExecuteChanged();
              }
            }
          }
        }
      });
    }

    public RelayCommand CloseCommand
    {
      get
      {
        return _closeCommand ?? (_closeCommand = new RelayCommand(() =>
        {
          if (DataContext is SyvaTorViewModel)
          {
            var item = _treeView.SelectedItem as TreeViewItem;
            if (item != null)
            {
              Result = item.Tag as string;
            }
          }
          DialogResult = true;
          Close();
        },
          () =>
          {
            // Any selected node counts, top-level or nested.
            return (_treeView.SelectedItem != null);
          }
        ));
      }
    }
  }
}
