/*
 * Text box that keeps a copy of its text while focused and cleans alias lists when focus leaves.
 * Getting focus copies Text into Buffer and makes the box a focus scope. Losing focus, when bound
 * to a PrinterItem, empties Buffer, ends the scope, normalizes the semicolon list and sends an
 * AliasesValidationMessage. A preview mouse press inside the text area also selects the enclosing
 * list row.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Manager.ViewModel;
using Dravenex.Helpers;

namespace Manager.Controls
{
    public class CustomTextBox : TextBox
    {
        /// <summary>
        /// Backing property for Buffer, registered in the static constructor with a null default.
        /// </summary>
        public static DependencyProperty BufferProperty;

        public string Buffer
        {
            get
            {
                return (string)GetValue(BufferProperty);
            }

            internal set
            {
                SetValue(BufferProperty, value);
            }
        }

        static CustomTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomTextBox), new FrameworkPropertyMetadata(typeof(CustomTextBox)));
            BufferProperty = DependencyProperty.Register("Buffer", typeof(string), typeof(CustomTextBox), new FrameworkPropertyMetadata(null));
        }

        public CustomTextBox()
        {
            GotFocus += CustomTextBox_OnGotFocus;
            LostFocus += CustomTextBox_OnLostFocus;
            PreviewMouseDown += TextBox_OnPreviewMouseDown;
        }

        private void CustomTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is PrinterItem currentPrinterItem))
                return;

            Buffer = string.Empty;
            FocusManager.SetIsFocusScope(this, false);
            // Blank entries are dropped and each kept entry is trimmed, so "x ;; y" becomes "x;y".
            Text = string.Join(";",
                Text.Split(';').Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));


            ScrollToHome();
            Messenger.Default.Send(new AliasesValidationMessage(true));
        }

        internal void CustomTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            Buffer = Text;
            FocusManager.SetIsFocusScope(this, true);
        }

        internal void TextBox_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Select current ListViewItem Manually
            if (e.Source.GetType().FullName.Equals("System.Windows.Controls.TextBoxView"))
            {
                if (!(e.Source is DependencyObject tbView))
                    return;
                if (!(tbView.FindParentOfType<ListViewItem>() is ListViewItem listViewItem))
                    return;
                if (!(listViewItem.FindParentOfType<ListView>() is ListView parentListView))
                    return;

                // Clearing first leaves the clicked row as the only selected one, even in a list
                // that allows several.
                parentListView.UnselectAll();
                listViewItem.IsSelected = true;
            }
        }
    }
}
