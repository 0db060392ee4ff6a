namespace Manager.Controls
{
    /// <summary>
    /// The font dialog of the log panel (MainViewModel.ChooseFont); the options it sets are those
    /// of the WinForms font dialog.
    /// </summary>
    public class FontDialogEx : System.Windows.Forms.FontDialog
    {
    }
}
