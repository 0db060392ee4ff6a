using System.Diagnostics;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace Manager.Controls
{
    /// <summary>
    /// Read-only rich text box of the About dialog: shows the licence document and opens its links
    /// in the browser.
    /// </summary>
    public class RichTextBox : System.Windows.Controls.RichTextBox
    {
        public RichTextBox()
        {
            IsReadOnly = true;
            IsDocumentEnabled = true;
            AddHandler(Hyperlink.RequestNavigateEvent, new RequestNavigateEventHandler(OnRequestNavigate));
        }

        private void OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            if (e.Uri != null)
            {
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
                e.Handled = true;
            }
        }
    }
}
