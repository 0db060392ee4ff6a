/*
 * Settings window for a SyvaTorViewModel, listing printers in a GridView ListView. Messenger
 * messages drive field validation and scroll the list to the current printer. Header clicks sort
 * the shared collection view, and a column that is dragged narrow is widened back to a minimum.
 * Keyboard handling toggles printers with Space and edits the alias box with F2. Window placement
 * is restored when the native window is created and saved again on closing.
 */
namespace Manager
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Interactivity;
	using System.Windows.Interop;

	using GalaSoft.MvvmLight.CommandWpf;
	using GalaSoft.MvvmLight.Messaging;

	using Controls;
	using Properties;
	using Dravenex.Helpers;
	using ViewModel;

	using Primitives = System.Windows.Controls.Primitives;

	/// <summary>
	/// Interaction logic for SyvaTorSettings.xaml
	/// </summary>
	public partial class SyvaTorSettings
	{
		/// <summary>
		/// Lowest width, in device-independent units, that a printer column may have after a header
		/// resize drag.
		/// </summary>
		private const double minWidth = 27;
		private RelayCommand _closeCommand;

		public SyvaTorSettings()
		{
			this.InitializeComponent();
			// Passing true as handledEventsToo makes Thumb_DragDelta run even when the column
			// header has already marked the drag as handled.
			this.printersList.AddHandler(Primitives.Thumb.DragDeltaEvent, new Primitives.DragDeltaEventHandler(this.Thumb_DragDelta), true);
		}

		public SyvaTorSettings(SyvaTorViewModel model): this()
		{
			this.DataContext           =  model;
			// Each time the close command's CanExecuteChanged fires, the model's EnableTabs is
			// recomputed from the same checks.
			this.CloseCommand.CanExecuteChanged += this.CloseCommandOnCanExecuteChanged;
			this.Closing               += (s, e) =>
					{
						Messenger.Default.Unregister<ValidationMessage>(this);
						Messenger.Default.Unregister<ScrollToNew>(this);
						var vm = this.DataContext as SyvaTorViewModel;
						if (vm != null)
							vm.Exit();

						// The native handle is still valid in Closing, so the current placement
						// can be read and persisted for OnSourceInitialized to restore next time.
						Settings.Default.SyvaTorWindowPlacement = WindowPlacement.GetPlacement(new WindowInteropHelper(this).Handle);
						Settings.Default.Save();
					};
			Messenger.Default.Register<ValidationMessage>(this, obj =>
						  {
							  BindingExpression bindingTextExpression = null;
							  // Index picks which path text box the result belongs to: 0 label
							  // path, 1 picture path, and so on up to 6. Any other index leaves
							  // the expression null, so the message is ignored.
							  switch (obj.Index)
							  {
								  case 0:
									  bindingTextExpression = this.pathLabel.GetBindingExpression(TextBox.TextProperty);
									  break;
								  case 1:
									  bindingTextExpression = this.pathPicture.GetBindingExpression(TextBox.TextProperty);
									  break;
								  case 2:
									  bindingTextExpression = this.pathGlobVar.GetBindingExpression(TextBox.TextProperty);
									  break;
								  case 3:
									  bindingTextExpression = this.pathIniFiles.GetBindingExpression(TextBox.TextProperty);
									  break;
								  case 4:
									  bindingTextExpression = this.pathDll.GetBindingExpression(TextBox.TextProperty);
									  break;
								  case 5:
									  bindingTextExpression = this.defaultLabel.GetBindingExpression(TextBox.TextProperty);
									  break;
								  case 6:
									  bindingTextExpression = this.specificLabelsPath.GetBindingExpression(TextBox.TextProperty);
									  break;
							  }
							  if (bindingTextExpression != null)
							  {
								  if (!obj.IsValid)
								  {
									  // The rule object only satisfies the ValidationError
									  // constructor; the displayed error is the message text.
									  var ve = new ValidationError(new DummyValidationRule(), bindingTextExpression) {ErrorContent = obj.Message};
									  System.Windows.Controls.Validation.MarkInvalid(bindingTextExpression, ve);
								  }
								  else
								  {
									  System.Windows.Controls.Validation.ClearInvalid(bindingTextExpression);
								  }
							  }
						  });

			// Scrolls so the printer flagged IsCurrent is visible; nothing happens when no item is
			// current.
			Messenger.Default.Register<ScrollToNew>(this, obj =>
						  {
							  if (this.printersList.Items != null)
							  {
								  var current = this.printersList.Items.OfType<PrinterItem>().FirstOrDefault(x => x.IsCurrent);
								  if (current != null)
								  {
									  this.printersList.ScrollIntoView(current);
								  }
							  }
						  });
		}

		public RelayCommand CloseCommand
		{
			get
			{
				return this._closeCommand ?? (this._closeCommand =
						new RelayCommand(() => 
									{
										this.DialogResult = true;
										this.Close();
									}, () =>
								{
									var vm = this.DataContext as SyvaTorViewModel;
									// OK needs a model without alias errors, a hidden progress bar
									// and a valid window; Visible or Collapsed both disable it.
									return vm != null && !vm.HasAliasError() && this.progressBar.Visibility == Visibility.Hidden && this.IsValid();
								}));
			}
		}

		private void CloseCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
		{
			SyvaTorViewModel vm = this.DataContext as SyvaTorViewModel;
			if (vm != null)
				vm.EnableTabs = !vm.HasAliasError() && this.progressBar.Visibility == Visibility.Hidden && this.IsValid();
		}

		#region sort

		// Keeps track of the latest sort criteria (for determining ascending/descending)
		private GridViewColumnHeader _lastHeaderClicked;
		private ListSortDirection    _lastDirection = ListSortDirection.Ascending;
		/// <summary>
		/// Maps a column's display position to the item property it sorts by. A position with no
		/// entry throws when looked up, and an empty name skips sorting.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<Int32, string> _sortProperties = new System.Collections.Generic.Dictionary<Int32, string>
																	{
																		{0, "IsSelected"},
																		{1, "Alias"},
																		{2, "Name"},
																		{3, "Port"},
																		{4, "Rotation"}
																	};

		private void Sort(string sortBy, ListSortDirection direction)
		{
			// The default view is shared by every control bound to the same source, so sorting it
			// reorders the list. Clearing first keeps a single sort key.
			ICollectionView dataView = CollectionViewSource.GetDefaultView(this.printersList.ItemsSource);

			dataView.SortDescriptions.Clear();
			SortDescription sd = new SortDescription(sortBy, direction);
			dataView.SortDescriptions.Add(sd);
			dataView.Refresh();
		}

		private void PrintersListHeaderClick(object sender, RoutedEventArgs e)
		{
			var headerClicked = e.OriginalSource as GridViewColumnHeader;
			if (headerClicked == null)
				return;

			if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
			{
				ListSortDirection direction;
				// Compare to existing column to determine whether to sort ascending or descending
				if (!Equals(headerClicked, this._lastHeaderClicked))
					direction = ListSortDirection.Ascending;
				else
					direction = this._lastDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;

				// ActualIndex is a non-public GridViewColumn property read by reflection. It gives
				// the column's current display position, so reordered columns still map to the
				// right property.
				var index = (Int32) headerClicked.Column.GetType().InvokeMember("ActualIndex", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty, null, headerClicked.Column, null);
				if(string.IsNullOrEmpty(this._sortProperties[index]))
					return;

				this.Sort(this._sortProperties[index], direction);
				// The header template is swapped for an arrow resource matching the direction; a
				// missing resource yields null and the default header.
				if (direction == ListSortDirection.Ascending)
					headerClicked.Column.HeaderTemplate = Application.Current.Resources["HeaderTemplateArrowUp"] as System.Windows.DataTemplate;
				else
					headerClicked.Column.HeaderTemplate = Application.Current.Resources["HeaderTemplateArrowDown"] as System.Windows.DataTemplate;

				// Remove arrow from previously sorted variables
				if (this._lastHeaderClicked != null && !Equals(this._lastHeaderClicked, headerClicked))
					this._lastHeaderClicked.Column.HeaderTemplate = null;

				// Stored after sorting so the next click on this header reverses the direction.
				this._lastHeaderClicked = headerClicked;
				this._lastDirection = direction;
			}
		}

		#endregion sort

		#region width
		void Thumb_DragDelta(object sender, Primitives.DragDeltaEventArgs e)
		{
			var thumb = e.OriginalSource as Primitives.Thumb;
			if (thumb != null)
			{
				var gvcHeader = thumb.TemplatedParent as GridViewColumnHeader;
				// Only a thumb templated inside a GridViewColumnHeader is handled. Dropping below
				// 27 snaps the width to 27, keeping the column grabbable.
				if (gvcHeader != null && gvcHeader.Column.ActualWidth < minWidth)
				{
					gvcHeader.Column.Width = minWidth;
				}
			}
		}
		#endregion width

		private void RestoreFocus(DependencyObject box)
		{
			// LastOrDefault takes the final ListViewItem in the returned sequence; if the box is
			// in no row, focus stays where it is.
			var container = box.GetSelfAndAncestors().OfType<ListViewItem>().LastOrDefault();
			if (container != null)
				container.Focus();
		}


		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);
			this.HideMinimizeAndMaximizeButtons();
			// SetPlacement needs the window handle, which first exists in OnSourceInitialized, so
			// restoring earlier would have no window to act on.
			WindowPlacement.SetPlacement(new WindowInteropHelper(this).Handle, Settings.Default.SyvaTorWindowPlacement);
		}

		private void PrintersList_OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Keys mean different things depending on focus: outside a CustomTextBox they act on
			// the list, inside one they end alias editing.
			CustomTextBox aliasesTextBox = Keyboard.FocusedElement as CustomTextBox;
			if (aliasesTextBox == null)
			{
				if (e.Key == Key.Space)
				{
					SyvaTorViewModel vm = this.DataContext as SyvaTorViewModel;
					if (vm != null)
					{
						// Space toggles selection of the IsCurrent printer and passes its FullName
						// to SelectPrinterCommand. The key is consumed even when no printer is
						// current.
						PrinterItem current = vm.Printers.FirstOrDefault(p => p.IsCurrent);
						if (current != null)
						{
							current.IsSelected = !current.IsSelected;
							vm.SelectPrinterCommand.Execute(current.FullName);
						}
					}
					e.Handled = true;
				}
				if (e.Key == Key.F2)
				{
					// F2 only opens alias editing when exactly one row is selected; otherwise the
					// key passes on unhandled.
					if (this.printersList.SelectedItems.Count != 1)
						return;

					var item = this.printersList.SelectedItems[0];
					var container = (ListViewItem) this.printersList.ItemContainerGenerator.ContainerFromItem(item);
					var box = XamlHelper.FindDescendantFrameworkElementByName("AliasesTextBox", container) as CustomTextBox;
					if (box != null)
					{
						// The caret goes to the end of the text, and the box scrolls to that
						// character's right edge so the end of a long alias is visible.
						box.CaretIndex = box.Text.Length;
						var rect = box.GetRectFromCharacterIndex(box.CaretIndex);
						box.ScrollToHorizontalOffset( rect.Right );
						box.Focus();
					}
					e.Handled = true;
				}
			}
			else
			{
				if (e.Key == Key.Escape)
				{
					// Escape discards the edit by restoring the text kept in Buffer, then returns
					// focus to the row. Return keeps the edit and just returns focus.
					aliasesTextBox.Text = aliasesTextBox.Buffer;
					this.RestoreFocus(aliasesTextBox);
					e.Handled = true;
				}
				if (e.Key == Key.Return)
				{
					this.RestoreFocus(aliasesTextBox);
					e.Handled = true;
				}
			}
		}

		private void PrinterList_OnClickItemHandler(object sender, MouseButtonEventArgs e)
		{
			// A plain single click, without Ctrl, on something not among the selected items while
			// a selection exists clears every IsCurrent flag and the selection.
			if (e.ClickCount == 1 && Keyboard.Modifiers != ModifierKeys.Control && this.printersList.SelectedItems.Count > 0 && !this.printersList.SelectedItems.Contains(sender) && this.printersList.SelectedItems.Count != 0)
			{
				SyvaTorViewModel vm = this.DataContext as SyvaTorViewModel;
				if (vm != null)
				{
					foreach (var item in vm.Printers.Where(item => item.IsCurrent))
						item.IsCurrent = false;
					this.printersList.SelectedItems.Clear();
				}
			}

		}
	}
}
