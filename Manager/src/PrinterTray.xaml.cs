/*
 * Tray list window whose close command is enabled only while the PrinterTrayViewModel reports no
 * alias error and the window validates. Clicking a column header sorts the list's default
 * collection view by the property mapped to that column. Repeated clicks on the same header toggle
 * the direction, and an up or down arrow header template is moved onto the sorted column. The last
 * clicked header and its direction are kept between clicks to decide the next direction and which
 * arrow to remove.
 */
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Controls;
using Manager.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interactivity;

namespace Manager
{
    /// <summary>
    /// Interaction logic for PrinterTray.xaml
    /// Based on https://stackoverflow.com/questions/1880713/wpf-listview-control-sort-via-column-header-click
    /// </summary>
    public partial class PrinterTray : Window
    {
        /// <summary>
        /// Maps a column's position to the item property it sorts on: 0 sorts by TrayName and 1 by
        /// Alias.
        /// </summary>
        private readonly Dictionary<int, string> _sortProperties = new Dictionary<int, string>
                                                                      {
                                                                          { 0, "TrayName" },
                                                                          { 1, "Alias" }
                                                                      };
        private GridViewColumnHeader _lastHeaderClicked;
        private ListSortDirection _lastDirection;
        private RelayCommand _closeCommand;

        public PrinterTray() 
        { 
            InitializeComponent(); 
        }
        public PrinterTray(PrinterTrayViewModel model) 
            : this()
        {
            DataContext = model;

            CloseCommand.CanExecuteChanged += CloseCommandOnCanExecuteChanged;
            Closing += (s, e) => { };
        }

        private void TraysListHeaderClick(object sender, RoutedEventArgs e)
        {
            if (!(e.OriginalSource is GridViewColumnHeader headerClicked))
            {
                return;
            }
            // The padding header fills the space to the right of the last column and has no
            // Column, so it cannot be sorted.
            if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                // A header other than the last one always starts ascending, and the same header
                // flips the previous direction. So three clicks on Alias sort ascending, then
                // descending, then ascending.
                ListSortDirection direction = (!Equals(headerClicked, _lastHeaderClicked))
                    ? ListSortDirection.Ascending
                    : (_lastDirection == ListSortDirection.Ascending)
                          ? ListSortDirection.Descending
                          : ListSortDirection.Ascending;

                // ActualIndex is not public on GridViewColumn, so it is read through reflection to
                // get the column's position for the lookup in _sortProperties.
                int index = (int)headerClicked.Column.GetType().InvokeMember("ActualIndex",
                        BindingFlags.Instance |
                        BindingFlags.NonPublic |
                        BindingFlags.GetProperty,
                    null, headerClicked.Column, null);

                string sortBy =_sortProperties[index];

                if (string.IsNullOrEmpty(sortBy))
                {
                    return;
                }
                Sort(sortBy, direction);

                if (direction == ListSortDirection.Ascending)
                {
                    headerClicked.Column.HeaderTemplate = Application.Current.Resources["HeaderTemplateArrowUp"] as DataTemplate;
                }
                else
                {
                    headerClicked.Column.HeaderTemplate = Application.Current.Resources["HeaderTemplateArrowDown"] as DataTemplate;
                }

                // Remove arrow from previously sorted header  
                if (_lastHeaderClicked != null && !Equals(_lastHeaderClicked, headerClicked))
                {
                    _lastHeaderClicked.Column.HeaderTemplate = null;
                }

                // Remembered so the next click can tell whether the same header was clicked again
                // and which direction it had.
                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }
        }

        private void Sort(string sortBy, ListSortDirection direction)
        {
            // Sorting the default view of printersList's items changes only the displayed order,
            // not the source collection.
            ICollectionView dataView = CollectionViewSource.GetDefaultView(printersList.ItemsSource);

            // Clearing first keeps a single sort key, so the newly clicked column replaces any
            // earlier one instead of becoming a secondary key.
            dataView.SortDescriptions.Clear();
            SortDescription sd = new SortDescription(sortBy, direction);
            dataView.SortDescriptions.Add(sd);
            dataView.Refresh();
        }

        private void RestoreFocus(DependencyObject box)
        {
            ListViewItem element = box.GetSelfAndAncestors().OfType<ListViewItem>().LastOrDefault();

            element?.Focus();
        }

        private void CloseCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            PrinterTrayViewModel model = DataContext as PrinterTrayViewModel;
        }

        public RelayCommand CloseCommand
        {
            get
            {
                return _closeCommand ?? (_closeCommand = new RelayCommand(
                    () =>
                    {
                        DialogResult = true;
                        Close();
                    },
                    () =>
                {
                    // With any other DataContext the command stays disabled.
                    if (DataContext is PrinterTrayViewModel model)
                    {
                        model.HasAliasError();
                        return !model.HasAliasError() && this.IsValid();
                    }
                    return false;
                } ));
            }
        }
    }
}
