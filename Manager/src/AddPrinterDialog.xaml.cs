/*
 * Lets the user pick a printer model from a two-level tree, where families hold printers, and a
 * port from a list. Typing while the tree has focus jumps to a matching item. Selecting a printer
 * writes its name into the view model's NewPrinter. The close command is enabled only when a port
 * and a printer (not a family) are selected; it normalizes the port through SetFullPortName and
 * sets DialogResult. The dialog unregisters from PrinterModelsReadyMessage when it closes.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Manager.Controls;
using Manager.Properties;
using Manager.ViewModel;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;

namespace Manager
{
    public partial class AddPrinterDialog
    {
        private RelayCommand _closeCommand;
        private readonly object _dummyNode = new object();
        private string _searchString = string.Empty;
        private DateTime _lastDateTime = DateTime.MinValue;
        /// <summary>
        /// Gap in milliseconds that joins keystrokes into one prefix. For example, "h" then "p" 50
        /// ms later searches "hp", while a pause of 100 ms or more starts over with just the new
        /// letter.
        /// </summary>
        private const int Interval = 100;

        public AddPrinterDialog()
        {
            InitializeComponent();
        }

        public AddPrinterDialog(SyvaTorViewModel model)
            : this()
        {
            DataContext = model;

            // Unregisters this dialog from PrinterModelsReadyMessage as it closes.
            Closing += (sender, args) => Messenger.Default.Unregister<PrinterModelsReadyMessage>(this);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Done here rather than in the constructor because it needs the window's native
            // handle, which exists only after source initialization.
            WpfExtensions.HideMinimizeAndMaximizeButtons(this);
        }

        /// <summary>
        /// Event handler handles case when selection of the element is changed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="arguments">Event handlers parameters</param>
        private void ModelList_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> arguments)
        {
            // Family nodes are ignored, so NewPrinter only ever receives a printer's name.
            if (arguments.NewValue != null && arguments.NewValue is PrinterItemViewModel selectedPrinter)
            {
                if (DataContext is SyvaTorViewModel model)
                {
                    model.NewPrinter = selectedPrinter.Name;
                }
            }
        }

        private void ModelList_OnPreviewTextInput(object sender, TextCompositionEventArgs arguments)
        {
            if (string.IsNullOrEmpty(arguments.Text))
            {
                return;
            }
            // Marked handled so the typed text goes no further along the route.
            arguments.Handled = true;
            // Only the first character is used, lowercased to match the lowercased names compared
            // in the search.
            char ch = char.ToLower(arguments.Text[0]);
            DateTime now = DateTime.Now;
            if ((now - _lastDateTime).TotalMilliseconds >= Interval)
            {
                _searchString = new string(ch, 1);  // then start over
            }
            else
            {
                _searchString += ch;
            }
            _lastDateTime = now;

            var currentItem = modelList.SelectedValue as PrinterItemBase;

            // With nothing or a family selected, the search runs over the top-level families. With
            // a printer selected, it runs only over that printer's siblings in its parent family.
            if (currentItem == null || currentItem is PrintersFamilyViewModel)
            {
                var items = (DataContext as SyvaTorViewModel)?.PrintersPool?.Items;
                if (items == null)
                {
                    return;
                }

                // The cast yields null when nothing is selected, which makes the search scan the
                // whole list from the start.
                var item = SearchTreeViewItem(items, currentItem as PrintersFamilyViewModel, _searchString);
                if (item != null)
                {
                    item.IsSelected = true;
                    (modelList.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem)?.BringIntoView();
                }
            }
            else
            {
                var printerItem = (PrinterItemViewModel)currentItem;
                var item = SearchTreeViewItem(printerItem.Parent.Items, printerItem, _searchString);
                if (item != null)
                {
                    item.IsSelected = true;
                    // A printer's container belongs to its parent family's generator, so the
                    // parent container is looked up first.
                    if (modelList.ItemContainerGenerator.ContainerFromItem(printerItem.Parent) is TreeViewItem parentItem)
                    {
                        (parentItem.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem)?.BringIntoView();
                    }
                }
            }
        }

        /// <summary>
        /// Searches from just after the current item and wraps around. For example, with [A,B,C,D]
        /// and current B (index 1), it scans C,D (2..3) and then A (0). B itself is never
        /// rechecked, so a pause followed by the same letter moves on to the next match.
        /// </summary>
        private static TItem SearchTreeViewItem<TItem>(Collection<TItem> items, TItem current, string text)
            where TItem : PrinterItemBase
        {
            int index = -1;
            if (current != null)
            {
                index = items.IndexOf(current);
            }
            TItem result = null;
            if (index != -1)
            {
                result = SearchTreeViewItem(items, index + 1, items.Count, text);
                result = result ?? SearchTreeViewItem(items, 0, index, text);
            }
            else
            {
                result = SearchTreeViewItem(items, 0, items.Count, text);
            }
            return result;
        }

        /// <summary>
        /// Scans the half-open range [startIndex, endIndex) and returns the first item whose
        /// MatchesPattern is true and whose lowercased name starts with text. It returns null if no
        /// item matches or the range is empty.
        /// </summary>
        private static TItem SearchTreeViewItem<TItem>(Collection<TItem> items, int startIndex, int endIndex, string text)
            where TItem : PrinterItemBase
        {
            for (int i = startIndex; i < endIndex; i++)
            {
                var item = items[i];
                if (item.MatchesPattern && item.Name != null && item.Name.ToLower().StartsWith(text))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Created on first use and then reused. Can-execute requires a port and a printer, not a
        /// family, to be selected.
        /// </summary>
        public RelayCommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand(
            () =>
            {
                if (DataContext is SyvaTorViewModel model)
                {
                    model.Port = model.SetFullPortName(model.Port);
                }
                DialogResult = true;
            },
            () => portList.SelectedValue != null && modelList.SelectedValue != null && modelList.SelectedValue is PrinterItemViewModel));

        /// <summary>
        /// A delegate that handles keys on the search box.
        /// </summary>
        /// <param name="arguments">Event handlers parameters</param>
        private void SearchBoxKeyDown(object sender, KeyEventArgs arguments)
        {
            // Only Escape is handled. Other keys reach the search box as usual.
            if (arguments.Key != Key.Escape)
            {
                return;
            }
            SearchBox.Clear();
            arguments.Handled = true;
        }

        /// <summary>
        /// A delegate that clears and focuses the search box.
        /// </summary>
        /// <param name="arguments">Event handlers parameters</param>
        private void ButtonClick(object sender, RoutedEventArgs arguments)
        {
            // Clears the search box and focuses it so the user can type a new filter at once.
            SearchBox.Clear();
            SearchBox.Focus();
            arguments.Handled = true;
        }
    }
}
