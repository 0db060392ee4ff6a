using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace Manager.Controls
{
    /// <summary>
    /// Shows a WinForms folder browser owned by the active WPF window, so it stays in front of the
    /// dialog that opened it.
    /// </summary>
    public static class FolderBrowserLauncher
    {
        private class OwnerWindow : System.Windows.Forms.IWin32Window
        {
            public OwnerWindow(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; }
        }

        public static DialogResult ShowDialog(FolderBrowserDialog dialog)
        {
            Window owner = null;
            if (System.Windows.Application.Current != null)
            {
                foreach (Window window in System.Windows.Application.Current.Windows)
                    if (window.IsActive)
                        owner = window;
                owner = owner ?? System.Windows.Application.Current.MainWindow;
            }
            if (owner == null)
                return dialog.ShowDialog();
            return dialog.ShowDialog(new OwnerWindow(new WindowInteropHelper(owner).Handle));
        }
    }
}
