using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Manager.ViewModel;

namespace IPAddressWPFUserControl
{
    /// <summary>
    /// Four-part IPv4 address box of the TCP/IP dialog. Text is "a.b.c.d"; every change is
    /// announced by an UpdateIpAddressMessage so the dialog re-checks its OK button.
    /// </summary>
    public class IPAddressControl : UserControl
    {
        private readonly TextBox[] _parts = new TextBox[4];

        public IPAddressControl()
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            for (int i = 0; i < _parts.Length; i++)
            {
                if (i > 0)
                    panel.Children.Add(new TextBlock { Text = ".", VerticalAlignment = VerticalAlignment.Bottom, Margin = new Thickness(2, 0, 2, 0) });
                var box = new TextBox { Width = 36, MaxLength = 3, HorizontalContentAlignment = HorizontalAlignment.Center };
                int index = i;
                box.PreviewTextInput += (s, e) => e.Handled = !e.Text.All(char.IsDigit);
                box.PreviewKeyDown += (s, e) =>
                {
                    // The dot key moves on to the next part, as in the Windows address control.
                    if ((e.Key == Key.OemPeriod || e.Key == Key.Decimal) && index < _parts.Length - 1)
                    {
                        _parts[index + 1].Focus();
                        _parts[index + 1].SelectAll();
                        e.Handled = true;
                    }
                };
                box.TextChanged += (s, e) => Messenger.Default.Send(new UpdateIpAddressMessage());
                _parts[i] = box;
                panel.Children.Add(box);
            }
            Content = panel;
        }

        public string Text
        {
            get { return string.Join(".", _parts.Select(p => p.Text.Trim())); }
            set
            {
                var values = (value ?? string.Empty).Split('.');
                for (int i = 0; i < _parts.Length; i++)
                    _parts[i].Text = i < values.Length ? values[i].Trim() : string.Empty;
            }
        }

        /// <summary>
        /// True when each part holds a number from 0 to 255.
        /// </summary>
        public bool ValidateIp()
        {
            return _parts.All(p => int.TryParse(p.Text.Trim(), out int n) && n >= 0 && n <= 255);
        }
    }
}
