/*
 * Text box for tray alias lists: on losing focus, when bound to a PrinterTrayItem, it clears
 * Buffer, drops the focus scope, rewrites Text as trimmed semicolon-separated entries, scrolls to
 * the start and sends a PrinterTrayAliasesValidationMessage.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Manager.ViewModel;
using Dravenex.Helpers;

namespace Manager.Controls
{
    public class AliasTrayTextBox : CustomTextBox
    {
        static AliasTrayTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AliasTrayTextBox), new FrameworkPropertyMetadata(typeof(AliasTrayTextBox)));
        }

        public AliasTrayTextBox()
        {
            GotFocus += CustomTextBox_OnGotFocus;
            LostFocus += CustomTextBox_OnLostFocus;
            PreviewMouseDown += TextBox_OnPreviewMouseDown;
        }

        private void CustomTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Trays use this handler; the base class's private lost-focus handler still runs too,
            // but it only acts when the DataContext is a PrinterItem.
            if (!(DataContext is PrinterTrayItem currentPrinterTrayItem))
                return;

            Buffer = string.Empty;
            FocusManager.SetIsFocusScope(this, false);
            // Empty and blank entries are removed and the rest trimmed, so "a; ;b ;" becomes
            // "a;b".
            Text = string.Join(";",
                Text.Split(';').Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));


            ScrollToHome();
            Messenger.Default.Send(new PrinterTrayAliasesValidationMessage());
        }
    }
}
