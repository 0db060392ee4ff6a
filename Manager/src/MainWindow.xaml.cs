/*
 * Code-behind for the main window that ties the window's controls to a MainViewModel held in
 * DataContext. On closing it saves fonts, panels, column widths and placement to Settings, and it
 * may disconnect the client. It handles messenger messages that select a job, exit, scroll to the
 * selection, and append or replace log text, while a TextChanged handler keeps the log bounded. It
 * sorts the sentinel list from column header clicks and keeps the selection across the sort. It
 * runs a rubber-band selection that spans three handlers: MouseDown records the origin, MouseMove
 * starts the rectangle once the pointer passes a threshold, and MouseUp applies the rectangle or
 * does a click selection. Double clicks and key presses are routed to view-model commands.
 */
using System;
using Dravenex.Helpers;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Manager.Controls;
using Manager.Properties;
using Manager.ViewModel;

namespace Manager;
/// <summary>
///     Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : MetroWindow
{
    /// <summary>
    /// Floor for the sentinel list's height. Both SizeChanged handlers shrink the info panel so
    /// that the list never stays below this height.
    /// </summary>
    private const double MinSentinelListHeight = 50;
    /// <summary>
    /// Fraction of the usable list width that each column gets, by column index. The three values
    /// sum to 1.
    /// </summary>
    private readonly double[] _widths = {0.56, 0.22, 0.22};
    /// <summary>
    /// The header of the last sort and its direction. A repeat click on the same header flips the
    /// direction, and this header's arrow is cleared when another header is sorted.
    /// </summary>
    private GridViewColumnHeader _lastHeaderClicked;
    private ListSortDirection _lastDirection;
    /// <summary>
    /// Rubber-band state. _isLeftMouseButtonDownOnWindow is set on a left press over empty list
    /// area. _isDraggingSelectionRect is set once the pointer moves past DragThreshold. MouseUp
    /// clears both flags.
    /// </summary>
    private bool _isDraggingSelectionRect;
    private bool _isLeftMouseButtonDownOnWindow;

    /// <summary>
    /// Maps a row of the properties grid to the tab index passed to PropertiesSentinel. Rows
    /// missing from this map are ignored by PropertiesDoubleClick.
    /// </summary>
    private readonly Dictionary<int, int> _rowToTab = new Dictionary<int, int>
    {
        {0, 0},
        {1, 0},
        {2, 0},
        {3, 1},
        {4, 2},
        {5, 3},
        {6, 4},
        {7, 0},
        {8, 0},
    };

    /// <summary>
    /// Maps a column's display index, read through reflection in HeaderClick, to the property the
    /// view sorts by.
    /// </summary>
    private readonly Dictionary<int, string> _sortProperties = new Dictionary<int, string>
    {
        {0, "Group"},
        {1, "Name"},
        {2, "PriorityLevel"},
        {3, "IsEnabled"},
        {4, "StateText"},
        {5, "Processed"},
        {6, "Errors"},
    };

    /// <summary>
    /// Press position relative to SelectionAreaGrid. It is one corner of the drag rectangle and the
    /// origin for the threshold test.
    /// </summary>
    private System.Windows.Point _origMouseDownPoint;
    private const double DragThreshold = 5;

    /// <summary>
    /// The log is trimmed once it passes MaxLogLength (2000) lines. About the first LogLength
    /// (1000) lines are then replaced by a single "(...)" line.
    /// </summary>
    private const int LogLength = 1000;
    private const int MaxLogLength = 2 * LogLength;

    public MainWindow()
    {
        // The handlers below use named elements such as mainView, jobList and LogTextBox, so they
        // must be attached after InitializeComponent.
        InitializeComponent();

        Closing += (s, e) =>
        {
            if (DataContext is MainViewModel vm)
            {
                Settings.Default.FontName = vm.FontName.Source;
                Settings.Default.FontSize = vm.FontSize;
                Settings.Default.LogWrap = vm.Wrap;
                Settings.Default.ShowInfo = vm.ShowInfo;
                Settings.Default.InfoTabIndex = vm.CurTab;
                // The panel height is saved only while the panel is shown, so a collapsed panel
                // does not overwrite the stored height.
                if (vm.ShowInfo)
                {
                    Settings.Default.InfoPanelHeight = infoPanel.ActualHeight;
                }

                Settings.Default.LastLanguage = vm.Language;
            }

            if (mainView.View is GridView gv)
            {
                for (int i = 0; i < gv.Columns.Count; i++)
                {
                    // Column widths are stored under keys built from a 1-based index, e.g. column
                    // 0 goes to "WidthColum1".
                    Settings.Default[$"WidthColum{i + 1}"] = gv.Columns[i].Width;
                }
            }

            // Placement is read from the native window handle, which still exists during Closing,
            // and is saved before Settings.Default.Save.
            Settings.Default.MainWindowPlacement = WindowPlacement.GetPlacement(new System.Windows.Interop.WindowInteropHelper(this).Handle);
            Settings.Default.Save();

            // Disconnects only when there is a nonzero Id and an opened channel. ExitAppMessage
            // sets Id to 0 before calling Close, so an exit that already disconnected is not
            // repeated here. The call is not awaited.
            if (DataContext is MainViewModel vm2 && vm2.Id != 0 && vm2.Client.State == System.ServiceModel.CommunicationState.Opened)
            {
                vm2.Client.DisconnectAsync(vm2.Id); // Disconnect from server
            }

            ViewModelLocator.Cleanup();
        };

        // Clamps the requested index to the last item. On an empty list this gives -1, which
        // leaves no item selected.
        Messenger.Default.Register<SelectJobItemMessage>(this, (action) => jobList.SelectedIndex = Math.Min(action.Index, jobList.Items.Count - 1));

        Messenger.Default.Register<ExitAppMessage>(this, (action) =>
        {
            if (DataContext is MainViewModel vm)
            {
                if (action.NeedDisconnect)
                {
                    vm.Client.DisconnectAsync(vm.Id);
                }

                // Zeroing Id stops the Closing handler from sending a second disconnect.
                vm.Id = 0;
            }

            Close();
        });

        Messenger.Default.Register<ScrollToName>(this, (action) =>
        {
            if (mainView.Items != null)
            {
                // Only the first selected item, in view order, is brought into view.
                var firstSelected = mainView.Items.OfType<SentinelItem>().FirstOrDefault(x => x.IsSelected);
                if (firstSelected != null)
                {
                    Action a = () =>
                    {
                        try
                        {
                            mainView.ScrollIntoView(firstSelected);
                            FocusManager.SetFocusedElement(this, mainView);
                        }
                        catch (Exception)
                        {
                        }
                    };
                    // The scroll is deferred to Background priority so that it runs after pending
                    // layout work, when the item containers are laid out. Any exception from the
                    // scroll or focus call is swallowed.
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, a);
                }
            }
        });

        Messenger.Default.Register<AddLogItemMessage>(this, (action) =>
        {
            if (string.IsNullOrEmpty(action.Message))
            {
                return;
            }

            // Text is added only while the log box is visible. Messages that arrive while it is
            // hidden are dropped.
            if (LogTextBox.Visibility == Visibility.Visible)
            {
                // Auto-follow happens only when the caret is already at the end or the box is
                // unfocused. A user who has clicked into the middle of the log keeps their caret
                // and scroll position.
                if (LogTextBox.CaretIndex == LogTextBox.Text.Length || !LogTextBox.IsFocused)
                {
                    LogTextBox.AppendText(action.Message + Environment.NewLine);
                    LogTextBox.CaretIndex = LogTextBox.Text.Length;
                    LogTextBox.ScrollToEnd();
                }
                else
                {
                    LogTextBox.AppendText(action.Message + Environment.NewLine);
                }
            }
        });

        Messenger.Default.Register<SetLogMessage>(this, (action) =>
        {
            if (LogTextBox.Visibility == Visibility.Visible)
            {
                // The old text is cleared even when the new log is empty, so an empty message just
                // blanks the box.
                LogTextBox.Clear();
                if (string.IsNullOrEmpty(action.Log))
                {
                    return;
                }

                LogTextBox.AppendText(action.Log + Environment.NewLine);
                LogTextBox.CaretIndex = LogTextBox.Text.Length;
                LogTextBox.ScrollToEnd();
            }
        });

        LogTextBox.TextChanged += (sender, e) =>
        {
            if (LogTextBox.LineCount > MaxLogLength)
            {
                int index = LogTextBox.GetCharacterIndexFromLineIndex(LogLength);
                index = LogTextBox.Text.IndexOf(Environment.NewLine, index, StringComparison.Ordinal) + Environment.NewLine.Length;
                LogTextBox.Select(0, index);
                LogTextBox.SelectedText = "(...)" + Environment.NewLine;
                LogTextBox.CaretIndex = LogTextBox.Text.Length;
                LogTextBox.ScrollToEnd();
            }
        };

        LogTextBox.PreviewKeyDown += (sender, e) =>
        {
            // Ctrl+Delete clears the log through the view-model command. Marking the event handled
            // keeps the TextBox from also deleting text.
            if ((e.Key == Key.Delete) && (e.KeyboardDevice.Modifiers == ModifierKeys.Control))
            {
                if (DataContext is MainViewModel mw && mw.DeleteLogCommand.CanExecute(null))
                {
                    mw.DeleteLogCommand.Execute(null);
                }

                e.Handled = true;
            }
            else if (e.Key == Key.End && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                LogTextBox.CaretIndex = LogTextBox.Text.Length;
                LogTextBox.ScrollToEnd();
            }
        };
    }

    /// <summary>
    /// Sorts the default view of mainView's ItemsSource by one property, with Name ascending as a
    /// tie-breaker when isMultipleSorting is true. IsSortActive is true for the duration and is
    /// reset in finally even if sorting throws.
    /// </summary>
    private void Sort(string sortBy, ListSortDirection direction, bool isMultipleSorting)
    {
        if (DataContext is MainViewModel vm)
        {
            vm.IsSortActive = true;

            // The Ids of the selected sentinels are joined with "\n" so that they can be restored
            // after the refresh.
            string markId = string.Empty;

            try
            {
                foreach (SentinelItem sentinel in vm.Sentinels)
                {
                    if (sentinel.IsSelected)
                    {
                        if (!string.IsNullOrEmpty(markId))
                        {
                            markId += "\n";
                        }

                        markId += sentinel.Id;
                        sentinel.IsSelected = false; // Tira marca para evitar label indevido
                    }
                }

                ICollectionView dataView = System.Windows.Data.CollectionViewSource.GetDefaultView(mainView.ItemsSource);

                // Clearing first means only one header's sort is active at a time.
                dataView.SortDescriptions.Clear();
                SortDescription sd = new SortDescription(sortBy, direction);
                dataView.SortDescriptions.Add(sd);

                if (isMultipleSorting)
                {
                    dataView.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
                }

                dataView.Refresh();

                // Reselects the items by Id after the refresh. Any exception during the sort or
                // the restore is swallowed.
                string[] t = markId.Split('\n');

                foreach (SentinelItem sentinel in vm.Sentinels)
                {
                    if (t.Contains(sentinel.Id))
                    {
                        sentinel.IsSelected = true; // Refaz a selecao
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                vm.IsSortActive = false;
            }
        }
    }

    /// <summary>
    /// Handles a click on a sentinel list header. It picks the direction, sorts, moves the arrow
    /// template to this header and records it for the next click.
    /// </summary>
    private void HeaderClick(object sender, RoutedEventArgs e)
    {
        if (e.OriginalSource is GridViewColumnHeader header)
        {
            // Padding headers are the filler to the right of the last column and carry no sort.
            if (header.Role != GridViewColumnHeaderRole.Padding)
            {
                // A new header always starts ascending. Repeat clicks on the same header
                // alternate, e.g. Ascending, then Descending, then Ascending.
                var direction = (header != _lastHeaderClicked) ? ListSortDirection.Ascending :
                    ((_lastDirection == ListSortDirection.Ascending) ?
                    ListSortDirection.Descending : ListSortDirection.Ascending);

                // Reads the non-public ActualIndex property through reflection. This gives the
                // column's current display position, which is the key into _sortProperties.
                int ii = (int)header.Column.GetType().InvokeMember("ActualIndex",
                    BindingFlags.Instance | BindingFlags.GetProperty | BindingFlags.NonPublic, null, header.Column, null);

                if (string.IsNullOrEmpty(_sortProperties[ii]))
                {
                    return;
                }
                // Index 1 is the Name column itself, so it gets no Name tie-breaker.
                Sort(_sortProperties[ii], direction, ii != 1);

                if (direction == ListSortDirection.Ascending)
                {
                    header.Column.HeaderTemplate = Application.Current.Resources["HeaderTemplateArrowUp"] as DataTemplate;
                }
                else
                {
                    header.Column.HeaderTemplate = Application.Current.Resources["HeaderTemplateArrowDown"] as DataTemplate;
                }

                // Remove arrow from previously sorted header  
                if ((_lastHeaderClicked != null) && (!Equals(_lastHeaderClicked, header)))
                {
                    _lastHeaderClicked.Column.HeaderTemplate = null;
                }

                _lastHeaderClicked = header;
                _lastDirection = direction;
            }
        }
    }

    /// <summary>
    ///     Make SentinelListView's columns resizable
    ///     and always fit the total width of the view
    /// </summary>
    private void JobListSizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (sender is ListView treeView)
        {
            if (treeView.View is GridView gView)
            {
                // Two scroll bar widths are held back from the usable width. Example: ActualWidth
                // 1000 with a 17-wide scroll bar gives 966, so the columns get about 541, 212.5
                // and 212.5.
                double width = treeView.ActualWidth - 2 * SystemParameters.VerticalScrollBarWidth;

                for (int i = 0; i < gView.Columns.Count; i++)
                {
                    gView.Columns[i].Width = width * _widths[i];
                }
            }
        }
    }

    private void ToolBarLoaded(object sender, RoutedEventArgs e)
    {
        if (sender is ToolBar toolBar)
        {
            // Looks up the overflow part by name in the toolbar's template and collapses it when
            // found.
            if (toolBar.Template.FindName("OverflowGrid", toolBar) is FrameworkElement overflowGrid)
            {
                overflowGrid.Visibility = Visibility.Collapsed;
            }
        }
    }

    /// <summary>
    ///     Sentinel properties double click event handler
    /// </summary>
    private void PropertiesDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (e.ClickCount == 2)
        {
            if (sender is Grid g)
            {
                // Walks the rows and subtracts each height from the click's Y. Example: rows 20
                // high and a click at Y=45 give 25, then 5, then -15 at row 2, which maps to tab
                // 0.
                double y = e.GetPosition(g).Y;
                for (int i = 0; i < g.RowDefinitions.Count; i++)
                {
                    y -= g.RowDefinitions[i].ActualHeight;
                    // A row whose index is not in _rowToTab does not stop the walk, and a click
                    // below all rows opens nothing.
                    if ((y <= -1) && (_rowToTab.ContainsKey(i)))
                    {
                        if (DataContext is MainViewModel vm)
                        {
                            vm.PropertiesSentinel(_rowToTab[i]);
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    ///     Control Selection
    /// </summary>

    private void SentinelListMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (DataContext is MainViewModel vm)
        {
            if (sender is ListView listView)
            {
                Point pt = e.GetPosition(listView);
                // The command runs only when the double click lands on an item, not on empty list
                // area.
                var cc = listView.GetItemAt(pt);
                if (cc != null)
                {
                    if (vm.PropertiesSentinelCommand.CanExecute(null))
                    {
                        vm.PropertiesSentinelCommand.Execute(null);
                    }
                }
            }
        }
    }

    private void SelectionArea_MouseDown(object sender, MouseButtonEventArgs e)
    {
        // Only presses whose original source is the ScrollViewer start the rubber band. Presses on
        // items keep their normal selection handling.
        if (!(e.OriginalSource is ScrollViewer))
        {
            return;
        }

        if (e.ChangedButton is MouseButton.Left)
        {
            _isLeftMouseButtonDownOnWindow = true;
            _origMouseDownPoint = e.GetPosition(SelectionAreaGrid);
            // Capturing the mouse makes the list keep receiving move and up events while the
            // pointer is outside it.
            mainView.CaptureMouse();
            e.Handled = true;
        }
    }

    // Grid mouse up - if we're dragging, end the drag and 
    // finalize the selections.  otherwise, treat this like 
    // a single click-selection on the grid.

    private void SelectionArea_OnMouseUp(object sender, MouseButtonEventArgs e)
    {
        bool clickSelection = true;

        if (e.ChangedButton is MouseButton.Left)
        {
            if (_isDraggingSelectionRect)
            {
                _isDraggingSelectionRect = false;
                ApplyDragSelectionRect();
                clickSelection = false;
                e.Handled = true;
            }

            if (_isLeftMouseButtonDownOnWindow)
            {
                _isLeftMouseButtonDownOnWindow = false;

                mainView.ReleaseMouseCapture();

                e.Handled = true;

                if (clickSelection)
                {
                    Point pt = Mouse.GetPosition(mainView);

                    ListViewItem item = mainView.GetItemAt(pt);
                    if (item != null)
                    {
                        item.IsSelected = true;
                    }
                    else
                    {
                        mainView.SelectedItems.Clear();
                    }
                }
            }
        }

        // Capture is released on every button up, including right clicks and presses that did not
        // start here.
        mainView.ReleaseMouseCapture();
    }

    // when the mouse moves, check to see if we're dragging.  if we're
    // not dragging but the mouse button is down, check how far away
    // the last place the button was clicked and if it exceeds a certain
    // threshold, initiate the drag select rect.

    private void SelectionArea_OnMouseMove(object sender, MouseEventArgs e)
    {
        if (_isDraggingSelectionRect)
        {
            Point pt = e.GetPosition(SelectionAreaGrid);

            UpdateDragSelectionRect(_origMouseDownPoint, pt);
            e.Handled = true;
        }
        else if (_isLeftMouseButtonDownOnWindow)
        {
            Point ptCur = e.GetPosition(SelectionAreaGrid);

            // Example: a move from (10,10) to (13,14) has length 5, which is not over the
            // threshold. A move to (14,14) has length about 5.66 and starts the drag.
            if (Math.Abs((ptCur - _origMouseDownPoint).Length) > DragThreshold)
            {
                _isDraggingSelectionRect = true;

                InitDragSelectionRect(_origMouseDownPoint, ptCur);
            }

            e.Handled = true;
        }
    }

    // sets the position of the drag rect and makes it visible.
    private void InitDragSelectionRect(Point ptStart, Point ptEnd)
    {
        UpdateDragSelectionRect(ptStart, ptEnd);
        DragSelectionCanvas.Visibility = Visibility.Visible;
    }

    private void UpdateDragSelectionRect(Point ptStart, Point ptEnd)
    {
        double x, y, w, h;

        // Turns any two corners into a top-left point plus a positive size. Example: start (50,80)
        // and end (20,100) give x=20, w=30, y=80, h=20.
        if (ptEnd.X < ptStart.X)
        {
            x = ptEnd.X;
            w = ptStart.X - ptEnd.X;
        }
        else
        {
            x = ptStart.X;
            w = ptEnd.X - ptStart.X;
        }

        if (ptEnd.Y < ptStart.Y)
        {
            y = ptEnd.Y;
            h = ptStart.Y - ptEnd.Y;
        }
        else
        {
            y = ptStart.Y;
            h = ptEnd.Y - ptStart.Y;
        }

        DragSelectionBorder.SetValue(Canvas.LeftProperty, x);
        DragSelectionBorder.SetValue(Canvas.TopProperty, y);
        DragSelectionBorder.Width = w;
        DragSelectionBorder.Height = h;
    }

    // this actually does the drag selection part - it iterates all the objects
    // contained in the grid, checks to see if their screen bounds fall within
    // the drag rect, and enables/disables the object selection highlight based
    // on that.
    private void ApplyDragSelectionRect()
    {
        // The rectangle is read back from the border's Canvas position and size set by
        // UpdateDragSelectionRect, then hidden.
        DragSelectionCanvas.Visibility = Visibility.Hidden;

        // need to check to see what objects are within the drag selection rect.
        double x = (double)DragSelectionBorder.GetValue(Canvas.LeftProperty);
        double y = (double)DragSelectionBorder.GetValue(Canvas.TopProperty);
        double w = DragSelectionBorder.Width;
        double h = DragSelectionBorder.Height;
        Rect selectionRect = new Rect(x, y, w, h);

        bool hadSelections = true;
        // The old selection is replaced, not extended. Each item inside the rectangle is selected
        // and focused in turn.
        mainView.SelectedItems.Clear();

        foreach (ListViewItem item in mainView.GetItemsFromSelection(selectionRect))
        {
            item.IsSelected = true;
            hadSelections = false;
            item.Focus();
        }

        // When no item fell inside the rectangle, the flag is still true and the selection is
        // cleared.
        if (hadSelections)
        {
            mainView.SelectedItems.Clear();
        }
    }

    protected override void OnSourceInitialized(EventArgs e)
    {
        base.OnSourceInitialized(e);

        // The placement saved on close is restored once the native handle exists. This happens
        // before the window is first shown.
        WindowPlacement.SetPlacement(new System.Windows.Interop.WindowInteropHelper(this).Handle, Settings.Default.MainWindowPlacement );
    }

    private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
        if (DataContext is MainViewModel viewModel)
        {
            // The list's context menu is suppressed when it has no entries or the selection is not
            // exactly one sentinel.
            if ((viewModel.ListContextMenu.Count == 0) || (viewModel.CountSelection != 1))
            {
                e.Handled = true;
            }
        }
    }

    private void LogsOnContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
        if (DataContext is MainViewModel viewModel)
        {
            // The log's context menu opens only with exactly one sentinel selected while the info
            // tab with index 2 is current.
            if ((viewModel.CountSelection != 1) || (viewModel.CurTab != 2))
            {
                e.Handled = true;
            }
        }
    }

    private void MainWindowPreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Processa teclas que afetam varias janelas
        if ((e.Key is Key.Space) && (e.KeyboardDevice.Modifiers is ModifierKeys.None))
        {
            if (DataContext is MainViewModel mw && mw.EnableMenuCommand.CanExecute(null))
            {
                mw.EnableMenuCommand.Execute(null);
            }

            e.Handled = true;
        }
    }

    private void MainView_OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Example: when the list shrinks to 30, the info panel loses 20 so that the list gets back
        // to 50. The same check runs when either element's height changes.
        if (e.HeightChanged && (mainView.ActualHeight < MinSentinelListHeight))
        {
            infoPanel.Height -= MinSentinelListHeight - mainView.ActualHeight;
        }
    }

    private void InfoPanel_OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (e.HeightChanged && (mainView.ActualHeight < MinSentinelListHeight))
        {
            infoPanel.Height -= MinSentinelListHeight - mainView.ActualHeight;
        }
    }

    private void JobList_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if ((DataContext is MainViewModel vm) && (jobList.SelectedItems.Count == 1))
        {
            if (e.MouseDevice.DirectlyOver is System.Windows.UIElement element)
            {
                // Verifica se mouse está sobre o item selecionado 
                if (jobList.ItemContainerGenerator.ContainerFromIndex(jobList.SelectedIndex) is ListViewItem listViewItem)
                {
                    // The command runs only when the element under the pointer is inside the
                    // selected item's container. Double clicks on empty space or the scroll bar
                    // are ignored.
                    if (element.IsDescendantOf(listViewItem) && vm.JobsClickCommand.CanExecute(null))
                    {
                        vm.JobsClickCommand.Execute(jobList.SelectedValue);
                    }
                }
            }
        }
    }
}
