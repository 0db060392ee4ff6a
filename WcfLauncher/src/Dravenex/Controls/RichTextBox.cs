namespace Dravenex.Controls
{
    /// <summary>
    /// The read-only text box of the About dialog that shows the licence details.
    /// </summary>
    public class RichTextBox : System.Windows.Controls.RichTextBox
    {
        public RichTextBox()
        {
            IsReadOnly = true;
            IsDocumentEnabled = true;
        }
    }
}
