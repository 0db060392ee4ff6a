/*
 * A dialog for picking a shared printer from a tree with one root node, computers under it, and
 * print shares under each computer. On load the root is added and Init runs on a thread-pool
 * thread to fetch the computer list. The tree is then filled through the UI dispatcher. Each
 * computer node gets a placeholder child so it shows an expander, and its first expansion swaps
 * the placeholder for that computer's print-queue shares. OK is enabled only on a printer node and
 * writes \\computer\share into Printer.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Threading;

namespace Manager
{
  public partial class BrowseNetworkPrinter : Window
  {
    #region public

    /// <summary>
    /// Set only by OkCommand. The caller reads it after the dialog returns true.
    /// </summary>
    public string Printer { get; set; }

    #endregion
    #region private

    private RelayCommand _okCommand;
    /// <summary>
    /// Shared placeholder child that makes an unloaded computer node expandable. ItemExpanded
    /// recognises it by reference.
    /// </summary>
    private readonly object _dummyNode = new object();
    private TreeViewItem _root;
    private List<string> _computers;

    public RelayCommand OkCommand
    {
      get
      {
        // Created on first read and cached, so the binding and later CanExecute checks use one
        // instance.
        return _okCommand ?? (_okCommand = new RelayCommand(() =>
        {
          var item = netTree.SelectedValue as TreeViewItem;
          if (item != null)
          {
            if (item.Parent is TreeViewItem parent)
            {
              // The parent of a printer node is its computer node, so computer "PC1" with share
              // "HP" gives \\PC1\HP.
              Printer = $"\\\\{TextFromTreeViewItem(parent)}\\{TextFromTreeViewItem(item)}";
            }
          }
          DialogResult = true;
          Close();
        },
          () =>
          {
            var item = netTree.SelectedValue as TreeViewItem;
            // Tag marks the node kind ("Root", "Computer" or "Printer"), and only printer nodes
            // can be confirmed.
            return item != null && item.Tag is string && (item.Tag as string) == "Printer";
          }
        ));
      }
    }

    /// <summary>
    /// The header is a horizontal panel with the icon at child 0 and the text at child 1.
    /// TextFromTreeViewItem relies on that order. Callers here pass imageIndex 0 for computers, 1
    /// for printers and 2 for the root.
    /// </summary>
    private TreeViewItem MakeTreeViewItem(string text, string tag, int imageIndex)
    {
      var result = new TreeViewItem { Tag = tag };
      var stackPanel = new StackPanel { Orientation = Orientation.Horizontal };
      var img = new Controls.ImageIcon { IconSource = _images[imageIndex], Width = 16, Height = 16 };
      var txt = new TextBlock { Text = text, Margin = new Thickness(5, 0, 0, 0) };
      stackPanel.Children.Add(img);
      stackPanel.Children.Add(txt);
      result.Header = stackPanel;
      return result;
    }

    /// <summary>
    /// Reads the text back from child 1 of a header built by MakeTreeViewItem. Any other header
    /// shape yields an empty string.
    /// </summary>
    private string TextFromTreeViewItem(TreeViewItem item)
    {
      if (item.Header is StackPanel result)
      {
        if (result.Children[1] is TextBlock text)
        {
          return text.Text;
        }
      }
      return string.Empty;
    }

    private void Init()
    {
      // Called from the thread pool, so the tree and cursor are touched only inside the dispatcher
      // callback.
      _computers = ViewModel.NetworkBrowser.GetNetworkComputers();
      DispatcherHelper.UIDispatcher.BeginInvoke((Action)delegate
      {
        // Clears the wait cursor set in the Loaded handler.
        Mouse.OverrideCursor = null;
        progressBar.Visibility = Visibility.Hidden;
        foreach (var computer in _computers)
        {
          var item = MakeTreeViewItem(computer, "Computer", 0);
          item.Items.Add(_dummyNode);
          item.Expanded += ItemExpanded;
          _root.Items.Add(item);
        }
        _root.IsExpanded = true;
      });
    }
    #endregion
    public BrowseNetworkPrinter()
    {
      InitializeComponent();
      // Bindings such as OkCommand resolve against the window itself.
      DataContext = this;
    }

    private void BrowseNetworkPrinter_OnLoaded(object sender, RoutedEventArgs e)
    {
      Mouse.OverrideCursor = Cursors.Wait;
      // The root must exist before the background work starts, because Init adds computers to
      // _root.
      _root = MakeTreeViewItem(Properties.Resources.NetworkText, "Root", 2);
      netTree.Items.Add(_root);
      System.Threading.ThreadPool.QueueUserWorkItem(delegate
      {
        Init();
      });
    }

    private void ItemExpanded(object sender, RoutedEventArgs e)
    {
      var item = sender as TreeViewItem;
      if (item != null)
      {
        // True only on the first expansion. After that the placeholder is gone and the shares are
        // not enumerated again. A computer without print shares ends up with no children.
        if (item.Items.Count == 1 && item.Items[0] == _dummyNode)
        {
          item.Items.Clear();
          foreach (var shi1 in ViewModel.NetShares.EnumNetShares(TextFromTreeViewItem(item)))
          {
            // Only print-queue shares become nodes. Other share types are skipped.
            if (shi1.shi1_type == ViewModel.NetShares.STYPE_PRINTQ)
            {
              var element = MakeTreeViewItem(shi1.shi1_netname, "Printer", 1);
              item.Items.Add(element);
            }
          }
        }
      }
    }

    /// <summary>
    /// Loaded once for the type and indexed by imageIndex in MakeTreeViewItem.
    /// </summary>
    private static readonly System.Windows.Media.Imaging.BitmapImage[] _images =
    {
      new System.Windows.Media.Imaging.BitmapImage(new Uri("/Manager;component/Images/Monitor.png", UriKind.Relative)),
      new System.Windows.Media.Imaging.BitmapImage(new Uri("/Manager;component/Images/Network.png", UriKind.Relative)),
      new System.Windows.Media.Imaging.BitmapImage(new Uri("/Manager;component/Images/NetRoot.png", UriKind.Relative))
    };
  }
}
