using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security;

namespace Manager.ViewModel
{
    /// <summary>
    /// Wraps the shell folder browser so it lists only printers under the network root and returns
    /// the chosen path, or an empty string.
    /// </summary>
    public class BrowseNetworkPrinter2
    {
        #region Constructor

        public BrowseNetworkPrinter2() { }

        #endregion



        #region Custom Win32 structure

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct BROWSEINFO
        {
            internal IntPtr hwndOwner;
            internal IntPtr pidlRoot;
            internal IntPtr pszDisplayName;
            [MarshalAs(UnmanagedType.LPTStr)] internal string  lpszTitle;
            internal uint ulFlags;

            /// <summary>
            /// Marshalled as a function pointer; the delegate must stay referenced until
            /// SHBrowseForFolder returns, which holding it in bi for the whole call ensures.
            /// </summary>
            [MarshalAs(UnmanagedType.FunctionPtr)]
            internal BrowseCallBackProc lpfn;

            internal IntPtr lParam;
            internal int iImage;
        }

        #endregion



        #region Win32 imports

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SHGetPathFromIDList(IntPtr pidl, IntPtr pszPath);

        [DllImport("shell32", CharSet = CharSet.Auto)]
        public static extern IntPtr SHBrowseForFolder([In, Out] ref BROWSEINFO lpbi);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(HandleRef hWnd, uint Msg, int wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, string lParam);

        #endregion

        #region Callback delegate

        public delegate int BrowseCallBackProc(IntPtr hwnd, int msg, IntPtr lp, IntPtr wp);

        #endregion

        #region Methods

        /// <summary>
        ///    Handles the messages sent by the browse dialog.
        /// </summary>
        [SecurityCritical]
        public int OnBrowseEvent(IntPtr hWnd, int msg, IntPtr lp, IntPtr lpData)
        {
            switch (msg)
            {
                case BFFM_INITIALIZED:
                    // WParam is TRUE since you are passing a path.
                    // It would be FALSE if you were passing a pidl.
                    SendMessage(new HandleRef(null, hWnd), BFFM_SETSELECTIONW,
                                1, this._initialPath);
                    break;

                case BFFM_SELCHANGED:
                    {
                        // Set the status window to the currently selected path.
                        IntPtr pszPath = Marshal.AllocHGlobal((260 * Marshal.SystemDefaultCharSize));
                        // SHGetPathFromIDList returns false for items with no file system path, so
                        // the status text is only set when a path exists.
                        if(SHGetPathFromIDList(lp, pszPath))
                        {
                            SendMessage(new HandleRef(null, hWnd), BFFM_SETSTATUSTEXTW,
                                0, pszPath);
                        }
                        // The buffer is freed on every path through this case, whether or not the
                        // status text was set.
                        Marshal.FreeHGlobal(pszPath);
                        break;
                    }
            }
            // The dialog expects zero from the callback for the messages handled here.
            return 0;
        }

        /// <summary>
        ///    Open common directory open dialog.
        /// </summary>
        /// <param name="caption">Caption of the dialog box.</param>
        /// <param name="initialPath">Initially selected directory.</param>
        /// <returns>
        ///    Selected directory... or empty string if user cancel
        ///    the action.
        /// </returns>
        public string SelectFolder(string caption,
                            string initialPath,IntPtr parentHandle)
        {

            // Store initial path
            this._initialPath = initialPath;

            // Buffer for returned path
            StringBuilder path = new StringBuilder(260);
            // Holds 260 characters of the system default size, the classic MAX_PATH limit, to
            // receive the path from SHGetPathFromIDList.
            IntPtr pathPtr = Marshal.AllocHGlobal(260 * Marshal.SystemDefaultCharSize);
            IntPtr pidl = IntPtr.Zero;

            BROWSEINFO bi = new BROWSEINFO();

            // Browse for printers only, without the "New Folder" button
            bi.ulFlags = BIF_BROWSEFORPRINTER | BIF_NONEWFOLDERBUTTON;

            bi.hwndOwner = parentHandle;

            // Callback method
            bi.lpfn = new BrowseCallBackProc(OnBrowseEvent);

            // Parameter for your callback method - not used here
            bi.lParam = IntPtr.Zero;

            // Assign caption to the dialog box
            bi.lpszTitle = caption;

            bi.iImage = 0;


            try
            {

                IntPtr root = IntPtr.Zero;
                // A negative HRESULT leaves pidlRoot at zero, so the dialog falls back to its
                // default root instead of the network root.
                if(SHGetSpecialFolderLocation(IntPtr.Zero, CSIDL.CSIDL_NETWORK, ref root) >= 0)
                {
                    bi.pidlRoot = root;

                }

                // Returns zero when the user cancels, and an empty string is returned.
                pidl = SHBrowseForFolder(ref bi);

                if(pidl == IntPtr.Zero)
                    return String.Empty;

                // Printers have no file system path, so their parsing name is used instead.
                if(SHGetPathFromIDList(pidl, pathPtr))
                    path.Append(Marshal.PtrToStringUni(pathPtr));
                else
                    path.Append(GetParsingName(pidl));
            }
            finally
            {
              // The pidl comes from the shell allocator, so it is released with FreeCoTaskMem;
              // this runs also when pidl is zero.
              Marshal.FreeCoTaskMem(pidl);
              Marshal.FreeHGlobal(pathPtr);
            }

            return path.ToString();
        }

        #endregion

        #region Fields

        private string _initialPath;

        #region Constants

        /// <summary>
        ///    Only return file system directories. If the user selects folders that are not part of the file system,
        ///    the OK button is grayed.
        /// </summary>
        private uint BIF_RETURNONLYFSDIRS = 0x00000001;

        /// <summary>
        ///     Do not include network folders below the domain level in the dialog box's tree view control.
        /// </summary>
        private uint BIF_DONTGOBELOWDOMAIN = 0x00000002;

        /// <summary>
        ///    Include a status area in the dialog box. The callback function can set the status text by sending
        ///    messages to the dialog box.
        /// </summary>
        private uint BIF_STATUSTEXT = 0x00000004;

        /// <summary>
        ///    Use the new, resizable dialog style.
        /// </summary>
        private uint BIF_NEWDIALOGSTYLE = 0x00000040;

        /// <summary>
        ///    Use the new user interface including an edit box (BIF_NEWDIALOGSTYLE | BIF_EDITBOX).
        /// </summary>
        private uint BIF_USENEWUI = 0x00000050;

        /// <summary>
        ///    Version 4.71. Do not include the "New Folder" button in the browse dialog box.
        /// </summary>
        private uint BIF_NONEWFOLDERBUTTON = 0x00000200;

        /// <summary>
        ///     Version 6.0. When combined with BIF_NEWDIALOGSTYLE, adds a usage hint to the dialog box
        ///     in place of the edit box.
        /// </summary>
        private uint BIF_UAHINT = 0x00000100;

        /// <summary>
        ///     Version 6.0. When the selected item is a shortcut, return the PIDL of the shortcut itself
        ///     rather than its target.
        /// </summary>
        private uint BIF_NOTRANSLATETARGETS = 0x00000400;

        /// <summary>
        ///     The browse dialog will display only computers.
        /// </summary>
        private uint BIF_BROWSEFORCOMPUTER = 0x00001000;

        /// <summary>
        ///     The browse dialog will display only printers.
        /// </summary>
        private uint BIF_BROWSEFORPRINTER = 0x00002000;


        #endregion
        #endregion


        //Constants
        public const int WM_USER = 0x400;
        public const int BFFM_INITIALIZED = 1;
        public const int BFFM_SELCHANGED = 2;
        public const int BFFM_VALIDATEFAILEDA = 3; // lParam:szPath ret:1(cont),0(EndDialog)
        public const int BFFM_VALIDATEFAILEDW = 4; // lParam:wzPath ret:1(cont),0(EndDialog)
        public const int BFFM_IUNKNOWN = 5; // provides IUnknown to client. lParam: IUnknown*
        public const int BFFM_SETSTATUSTEXTA = WM_USER + 100;
        public const int BFFM_ENABLEOK = WM_USER + 101;
        public const int BFFM_SETSELECTIONA = WM_USER + 102;
        /// <summary>
        /// The W variants are used because the callback sends Unicode strings and buffers.
        /// </summary>
        public const int BFFM_SETSELECTIONW = WM_USER + 103;
        public const int BFFM_SETSTATUSTEXTW = WM_USER + 104;
        public const int BFFM_SETOKTEXT = WM_USER + 105; // Unicode only
        public const int BFFM_SETEXPANDED = WM_USER + 106; // Unicode only
        #region Custom Win32 imports
        private enum CSIDL
        {
            CSIDL_NETWORK = 0x0012,      // Network Neighborhood (My Network Places)
        }
        [DllImport("shell32.dll", SetLastError = true)]
        private static extern int SHGetSpecialFolderLocation(IntPtr hwndOwner, CSIDL nFolder, ref IntPtr ppidl);

        private const uint SIGDN_DESKTOPABSOLUTEPARSING = 0x80028000;

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SHGetNameFromIDList(IntPtr pidl, uint sigdnName, out IntPtr ppszName);

        private static string GetParsingName(IntPtr pidl)
        {
            IntPtr name;
            if(SHGetNameFromIDList(pidl, SIGDN_DESKTOPABSOLUTEPARSING, out name) < 0)
                return String.Empty;
            try
            {
                return Marshal.PtrToStringUni(name);
            }
            finally
            {
                Marshal.FreeCoTaskMem(name);
            }
        }
        #endregion
    }
}
