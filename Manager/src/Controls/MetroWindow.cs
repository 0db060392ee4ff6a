/*
 * Gives a WPF window its own chrome. The template's title bar, caption buttons and edge rectangles
 * are looked up when the template is applied and wired to handlers that move, resize, maximize,
 * minimize and close the window. Resizing and the window menu go through Win32 by sending
 * WM_SYSCOMMAND to the handle captured in OnApplyTemplate, so those handlers depend on that call
 * having run first. Dragging a maximized title bar uses the _restoreIfMove flag, which the press,
 * move and release handlers share. A message hook, added once the window source is initialized,
 * rewrites WM_GETMINMAXINFO so that a maximized window fills only the monitor's working area.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace Manager.Controls
{
    [TemplatePart(Name = PART_TITLEBAR, Type = typeof(Border))]
    [TemplatePart(Name = PART_CLOSE_BUTTON, Type = typeof(Button))]
    [TemplatePart(Name = PART_MAXIMIZE_RESTORE_BUTTON, Type = typeof(Button))]
    [TemplatePart(Name = PART_MINIMIZE_BUTTON, Type = typeof(Button))]
    [TemplatePart(Name = PART_TOPLEFT_RECT, Type = typeof(Rectangle))]
    [TemplatePart(Name = PART_TOP_RECT, Type = typeof(Rectangle))]
    [TemplatePart(Name = PART_TOPRIGHT_RECT, Type = typeof(Rectangle))]
    [TemplatePart(Name = PART_RIGHT_RECT, Type = typeof(Rectangle))]
    [TemplatePart(Name = PART_BOTTOM_RECT, Type = typeof(Rectangle))]
    [TemplatePart(Name = PART_BOTTOMLEFT_RECT, Type = typeof(Rectangle))]
    [TemplatePart(Name = PART_LEFT_RECT, Type = typeof(Rectangle))]
    [TemplatePart(Name = PART_TOPLEFT, Type = typeof(Border))]
    [TemplatePart(Name = PART_TOP, Type = typeof(Border))]
    public class MetroWindow : Window
    {
        #region Imports

        [DllImport("user32.dll")]
        private static extern int TrackPopupMenu(IntPtr hMenu, uint uFlags, int x, int y,
                        int nReserved, IntPtr hWnd, IntPtr prcRect);

        [DllImport("user32.dll", SetLastError = true)]
        static extern int PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool GetCursorPos(out POINT pt);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        static extern bool SetMenuItemInfo(IntPtr hMenu, uint uItem, bool fByPosition, [In] ref MENUITEMINFO lpmii);

        [DllImport("user32.dll")]
        static extern bool SetMenuDefaultItem(IntPtr hMenu, uint uItem, uint fByPos);
        #endregion Imports

        #region Typedefs

        /// <summary>
        /// Win32 system command identifiers. They are also the item ids of the window's system
        /// menu, which lets ShowWindowDefaultContextMenu address menu items by command rather than
        /// by position.
        /// </summary>
        private enum SystemCommands
        {
            SC_SIZE = 0xF000,
            SC_MOVE = 0xF010,
            SC_MINIMIZE = 0xF020,
            SC_MAXIMIZE = 0xF030,
            SC_MAXIMIZE2 = 0xF032,
            SC_NEXTWINDOW = 0xF040,
            SC_PREVWINDOW = 0xF050,
            SC_CLOSE = 0xF060,
            SC_VSCROLL = 0xF070,
            SC_HSCROLL = 0xF080,
            SC_MOUSEMENU = 0xF090,
            SC_KEYMENU = 0xF100,
            SC_ARRANGE = 0xF110,
            SC_RESTORE = 0xF120,
            SC_RESTORE2 = 0xF122,
            SC_TASKLIST = 0xF130,
            SC_SCREENSAVE = 0xF140,
            SC_HOTKEY = 0xF150,
            SC_DEFAULT = 0xF160,
            SC_MONITORPOWER = 0xF170,
            SC_CONTEXTHELP = 0xF180,
            SC_SEPARATOR = 0xF00F,
        }

        /// <summary>
        /// Holds point coordinates.
        /// </summary>
        public struct POINT
        {
            /// <summary>
            /// X coordinate.
            /// </summary>
            public int X;

            /// <summary>
            /// Y coordinate.
            /// </summary>
            public int Y;

            /// <summary>
            /// Point constructor.
            /// </summary>
            /// <param name="x">X coordinate.</param>
            /// <param name="y">Y coordinate.</param>
            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }
        }

        /// <summary>
        /// Minimum and maximum size and position information of a window.
        /// </summary>
        public struct MINMAXINFO
        {
            /// <summary>
            /// Reserved
            /// </summary>
            public POINT ptReserved;

            /// <summary>
            /// Maximum size of window.
            /// </summary>
            public POINT ptMaxSize;

            /// <summary>
            /// Maximum position of window.
            /// </summary>
            public POINT ptMaxPosition;

            /// <summary>
            /// Minimum track size of window.
            /// </summary>
            public POINT ptMinTrackSize;

            /// <summary>
            /// Maximum track size of window.
            /// </summary>
            public POINT ptMaxTrackSize;
        }

        /// <summary>
        /// Menu item info struct.
        /// </summary>
        struct MENUITEMINFO
        {
            /// <summary>
            /// Item info size.
            /// </summary>
            public uint cbSize;

            /// <summary>
            /// Mask.
            /// </summary>
            public uint fMask;

            /// <summary>
            /// Type.
            /// </summary>
            public uint fType;

            /// <summary>
            /// State.
            /// </summary>
            public uint fState;

            /// <summary>
            /// ID.
            /// </summary>
            public uint wID;

            /// <summary>
            /// Sub menu.
            /// </summary>
            public IntPtr hSubMenu;

            /// <summary>
            /// Checked bitmap image.
            /// </summary>
            public IntPtr hbmpChecked;

            /// <summary>
            /// Unchecked bitmap image.
            /// </summary>
            public IntPtr hbmpUnchecked;

            /// <summary>
            /// Item data.
            /// </summary>
            public IntPtr dwItemData;

            /// <summary>
            /// String data.
            /// </summary>
            public string dwTypeData;

            /// <summary>
            /// Length of string.
            /// </summary>
            public uint cch;

            /// <summary>
            /// Item image.
            /// </summary>
            public IntPtr hbmpItem;

            /// <summary>
            /// Struct size.
            /// </summary>
            public static uint sizeOf
            {
                // Marshal.SizeOf gives the unmanaged layout size, with the dwTypeData string
                // counted as a pointer, and that is the size cbSize must carry for the native menu
                // calls.
                get { return ((uint)Marshal.SizeOf(typeof(MENUITEMINFO))); }
            }
        }

        #endregion Typedefs

        #region Template parts

        /// <summary>
        /// These are the names the template must use for each part. Every part is optional, because
        /// OnApplyTemplate null-checks each lookup and skips any part that is missing.
        /// </summary>
        internal const string PART_TITLEBAR = "PART_TITLEBAR";
        internal const string PART_CLOSE_BUTTON = "PART_CLOSE_BUTTON";
        internal const string PART_MAXIMIZE_RESTORE_BUTTON = "PART_MAXIMIZE_RESTORE_BUTTON";
        internal const string PART_MINIMIZE_BUTTON = "PART_MINIMIZE_BUTTON";
        internal const string PART_TOPLEFT_RECT = "PART_TOPLEFT_RECT";
        internal const string PART_TOP_RECT = "PART_TOP_RECT";
        internal const string PART_TOPRIGHT_RECT = "PART_TOPRIGHT_RECT";
        internal const string PART_RIGHT_RECT = "PART_RIGHT_RECT";
        internal const string PART_BOTTOM_RECT = "PART_BOTTOM_RECT";
        internal const string PART_BOTTOMLEFT_RECT = "PART_BOTTOMLEFT_RECT";
        internal const string PART_LEFT_RECT = "PART_LEFT_RECT";
        internal const string PART_TOPLEFT = "PART_TOPLEFT";
        internal const string PART_TOP = "PART_TOP";

        #endregion Template parts

        #region Variables

        /// <summary>
        /// Holds the cursor for each edge and corner. Resize and DisplayResizeCursor index this map
        /// with the rectangle's Tag, so every Tag must be a BorderPosition that is present here, or
        /// the lookup throws.
        /// </summary>
        private readonly Dictionary<BorderPosition, Cursor> _cursors = new Dictionary<BorderPosition, Cursor>()
        {
            {BorderPosition.Left, Cursors.SizeWE},
            {BorderPosition.Right, Cursors.SizeWE},
            {BorderPosition.Top, Cursors.SizeNS},
            {BorderPosition.Bottom, Cursors.SizeNS},
            {BorderPosition.BottomLeft, Cursors.SizeNESW},
            {BorderPosition.TopRight, Cursors.SizeNESW},
            {BorderPosition.BottomRight, Cursors.SizeNWSE},
            {BorderPosition.TopLeft, Cursors.SizeNWSE}
        };

        /// <summary>
        /// Set by a left-button press on the title bar of a maximized window. It stays set until
        /// the first mouse move over the title bar or until the button is released, and the move
        /// handler uses it to restore the window exactly once.
        /// </summary>
        private bool _restoreIfMove = false;
        /// <summary>
        /// Captured in OnApplyTemplate and used by the resize, menu and restore-on-drag code. It
        /// stays IntPtr.Zero until then.
        /// </summary>
        private IntPtr _windowHandle;

        // https://msdn.microsoft.com/en-us/library/windows/desktop/ms646360(v=vs.85).aspx//
        private const Int32 WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// Makes TrackPopupMenu return the chosen command id instead of sending it to the window,
        /// so this class can post the command itself.
        /// </summary>
        private const Int32 TPM_RETURNCMD = 0x0100;

        // Missing reference, this is from WinUser.h, used within WindowProc.
        private const int WM_GETMINMAXINFO = 0x0024;

        // State constants.
        private const uint MIIM_STATE = 0x00000001;
        /// <summary>
        /// These values are used together with MIIM_STATE, which tells SetMenuItemInfo to read only
        /// fState from the struct.
        /// </summary>
        private const uint MF_ENABLED = 0x00000000;
        private const uint MF_GRAYED = 0x00000001;

        // System command for moving the window.
        private const int SC_MOVE = 0xF010;

        #endregion Variables

        #region Constructor

        /// <summary> Initializes the <see cref="MetroWindow"/> class.
        /// </summary>
        public MetroWindow()
        {
            // The message hook needs an HWND, and one exists only from SourceInitialized onward,
            // so the hook is attached in that handler rather than here.
            SourceInitialized += Window_SourceInitialized;
        }

        #endregion Constructor

        #region Apply Template

        /// <summary>
        /// On apply template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // WindowInteropHelper.Handle is IntPtr.Zero if the window has no HWND yet, and every
            // later Win32 call in this class uses this value.
            _windowHandle = new WindowInteropHelper(this).Handle;

            // Each part is fetched by name and cast with as, so a part that is missing or has
            // another type is skipped without error.
            var titleBar = GetTemplateChild(PART_TITLEBAR) as Border;
            if (titleBar != null)
            {
                titleBar.MouseLeftButtonDown += PART_TITLEBAR_MouseLeftButtonDown;
                titleBar.MouseMove += PART_TITLEBAR_OnMouseMove;
                titleBar.MouseLeftButtonUp += PART_TITLEBAR_OnMouseLeftButtonUp;
            }

            var closeButton = GetTemplateChild(PART_CLOSE_BUTTON) as Button;
            if (closeButton != null)
            {
                closeButton.Click += PART_CLOSE_Click;
            }

            var maximizeRestoreButton = GetTemplateChild(PART_MAXIMIZE_RESTORE_BUTTON) as Button;
            if (maximizeRestoreButton != null)
            {
                maximizeRestoreButton.Click += PART_MAXIMIZE_RESTORE_Click;
            }

            var minimizeButton = GetTemplateChild(PART_MINIMIZE_BUTTON) as Button;
            if (minimizeButton != null)
            {
                minimizeButton.Click += PART_MINIMIZE_Click;
            }

            // Each edge rectangle receives the same three handlers. ApplyResizeEvents ignores
            // nulls, so any of these seven rectangles may be absent.
            ApplyResizeEvents(GetTemplateChild(PART_TOPLEFT_RECT) as Rectangle);
            ApplyResizeEvents(GetTemplateChild(PART_TOP_RECT) as Rectangle);
            ApplyResizeEvents(GetTemplateChild(PART_TOPRIGHT_RECT) as Rectangle);
            ApplyResizeEvents(GetTemplateChild(PART_RIGHT_RECT) as Rectangle);
            ApplyResizeEvents(GetTemplateChild(PART_BOTTOM_RECT) as Rectangle);
            ApplyResizeEvents(GetTemplateChild(PART_BOTTOMLEFT_RECT) as Rectangle);
            ApplyResizeEvents(GetTemplateChild(PART_LEFT_RECT) as Rectangle);

            // The top-left part opens the system menu on a left press, and the top part opens it
            // on a right-button release. Both mark the event handled so it stops bubbling up the
            // tree.
            var topLeft = GetTemplateChild(PART_TOPLEFT) as Border;
            if (topLeft != null)
            {
                topLeft.MouseLeftButtonDown += PART_TOPLEFT_MouseLeftButtonDown;
            }

            var topBorder = GetTemplateChild(PART_TOP) as Border;
            if (topBorder != null)
            {
                topBorder.MouseRightButtonUp += PART_TOP_OnMouseRightButtonUp;
            }
        }

        private void PART_TOPLEFT_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ShowWindowDefaultContextMenu();
            e.Handled = true;
        }

        #endregion Apply Template

        #region Events

        /// <summary>
        /// Passes the BorderPosition value itself as the WM_SYSCOMMAND command code, so each
        /// member's numeric value must be the system command that starts the matching resize.
        /// </summary>
        private void ResizeWindow(BorderPosition direction)
        {
            SendMessage(_windowHandle, WM_SYSCOMMAND, (IntPtr)(int)direction, IntPtr.Zero);
        }

        /// <summary>
        /// Returns the cursor to the arrow when the pointer leaves an edge. It skips this while the
        /// left button is held, so the resize cursor survives a drag that strays off the rectangle.
        /// </summary>
        private void ResetCursor(object Sender, MouseEventArgs e)
        {
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Runs on the preview press, before child elements see it. Resizing is allowed only in the
        /// Normal state, so edge presses on a maximized or minimized window do nothing.
        /// </summary>
        private void Resize(object sender, MouseButtonEventArgs e)
        {
            var rec = sender as Rectangle;
            if (rec != null && WindowState == WindowState.Normal)
            {
                Cursor = _cursors[(BorderPosition)rec.Tag];
                ResizeWindow((BorderPosition)rec.Tag);
            }
        }

        /// <summary>
        /// Shows the edge's resize cursor while the pointer hovers over it, again only in the
        /// Normal state.
        /// </summary>
        private void DisplayResizeCursor(object sender, MouseEventArgs e)
        {
            var rec = sender as Rectangle;
            if (rec != null && WindowState == WindowState.Normal) Cursor = _cursors[(BorderPosition)rec.Tag];        
        }

        /// <summary>
        /// A double click toggles between maximized and normal only when ResizeMode allows
        /// resizing, so NoResize and CanMinimize windows ignore it. A single press starts DragMove,
        /// and first flags a maximized window so the next mouse move restores it under the cursor.
        /// </summary>
        private void PART_TITLEBAR_MouseLeftButtonDown(object Sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                if (ResizeMode == ResizeMode.CanResize || ResizeMode == ResizeMode.CanResizeWithGrip)
                {
                    SwitchState();
                }
            }
            else
            {
                if (WindowState == WindowState.Maximized)
                {
                    _restoreIfMove = true;
                }
                DragMove();
            }
        }

        private void PART_CLOSE_Click(object Sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Any state other than Normal, including Minimized, goes back to Normal.
        /// </summary>
        private void PART_MAXIMIZE_RESTORE_Click(object Sender, RoutedEventArgs e)
        {
            if (WindowState == WindowState.Normal)
            {
                WindowState = WindowState.Maximized;
            }
            else
            {
                WindowState = WindowState.Normal;
            }
        }

        private void PART_MINIMIZE_Click(object Sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// On the first move after a press on a maximized title bar, this restores the window,
        /// centres its restored width on the cursor and starts a new drag. Example: with cursor X
        /// 1800, a restored width of 800 and a working area 1920 wide, left is 1400; since 1400 +
        /// 800 exceeds 1920, left is pinned to 1120.
        /// </summary>
        private void PART_TITLEBAR_OnMouseMove(object Sender, MouseEventArgs e)
        {
            if (_restoreIfMove)
            {
                var screen = System.Windows.Forms.Screen.FromHandle(_windowHandle);

                // when the mouse hits the top of the screen, having _restoreIfMove set to true
                // causes the window to restore but then tries to move itself such that it is
                // centered under the mouse. Reset the flag so the restore happens only once.
                _restoreIfMove = false;

                var cursorPos = System.Windows.Forms.Control.MousePosition;
                // RestoreBounds holds the size the window returns to, not its maximized size, so
                // the centring uses the width the user will actually see.
                var realWidth = RestoreBounds.Width;
                var left = cursorPos.X - realWidth / 2d;
                if (left + realWidth > screen.WorkingArea.Width)
                {
                    left = screen.WorkingArea.Width - realWidth;
                }
                // Top is set to 0 so the restored window starts at the screen's top edge, and
                // DragMove then carries on the drag from that spot.
                WindowState = WindowState.Normal;
                Left = left;
                Top = 0;
                DragMove();
            }
        }

        /// <summary>
        /// Toggles between Normal and Maximized. A minimized window is left unchanged.
        /// </summary>
        private void SwitchState()
        {
            switch (WindowState)
            {
                case WindowState.Normal:
                    {
                        WindowState = WindowState.Maximized;
                        break;
                    }
                case WindowState.Maximized:
                    {
                        WindowState = WindowState.Normal;
                        break;
                    }
            }
        }

        private void PART_TITLEBAR_OnMouseLeftButtonUp(object Sender, MouseButtonEventArgs e)
        {
            // Releasing the button without moving clears the flag, so a later move over the title
            // bar does not restore the window.
            _restoreIfMove = false;
        }

        private void PART_TOP_OnMouseRightButtonUp(object Sender, MouseButtonEventArgs e)
        {
            ShowWindowDefaultContextMenu();
            e.Handled = true;
        }

        /// <summary>
        /// https://msdn.microsoft.com/en-us/library/windows/desktop/ms646360(v=vs.85).aspx
        /// </summary>
        private void ShowWindowDefaultContextMenu()
        {
            // GetSystemMenu with false returns the window's own menu copy, and its item states
            // persist between calls. That is why every item is re-enabled before the
            // state-specific items are grayed; otherwise an item grayed while the window was
            // maximized would stay grayed after a restore.
            var windowMenuPointer = GetSystemMenu(_windowHandle, false);

            // We can be null, probably due to Visibility=Hidden
            if (windowMenuPointer != IntPtr.Zero)
            {
                // Setup the MenuItem structure.
                var menuInfo = new MENUITEMINFO();
                // With fMask set to MIIM_STATE, only fState is applied. The same struct is reused
                // for every item, and fState is switched from enabled to grayed between the two
                // passes.
                unchecked
                {
                    menuInfo.cbSize = (uint)Marshal.SizeOf(typeof(MENUITEMINFO));
                    menuInfo.fMask = MIIM_STATE;
                    menuInfo.fType = 0;
                    menuInfo.fState = MF_ENABLED;

                    // Enable everything that can be.
                    SetMenuItemInfo(windowMenuPointer, (uint)SystemCommands.SC_RESTORE, false, ref menuInfo);
                    SetMenuItemInfo(windowMenuPointer, (uint)SystemCommands.SC_SIZE, false, ref menuInfo);
                    SetMenuItemInfo(windowMenuPointer, (uint)SystemCommands.SC_MOVE, false, ref menuInfo);
                    SetMenuItemInfo(windowMenuPointer, (uint)SystemCommands.SC_MAXIMIZE, false, ref menuInfo);
                    SetMenuItemInfo(windowMenuPointer, (uint)SystemCommands.SC_MINIMIZE, false, ref menuInfo);

                    // Gray out options based on the current window state.
                    menuInfo.fState = MF_GRAYED;
                    // Items are addressed by command id, because fByPosition is false. Example:
                    // when the window is maximized, Size, Move and Maximize are grayed, Restore
                    // and Minimize stay enabled, and Close becomes the default, bold item.
                    switch (WindowState)
                    {
                        case WindowState.Maximized:
                            SetMenuItemInfo(windowMenuPointer, (uint)SystemCommands.SC_SIZE, false, ref menuInfo);
                            SetMenuItemInfo(windowMenuPointer, (uint)SystemCommands.SC_MOVE, false, ref menuInfo);
                            SetMenuItemInfo(windowMenuPointer, (uint)SystemCommands.SC_MAXIMIZE, false, ref menuInfo);
                            SetMenuDefaultItem(windowMenuPointer, (uint)SystemCommands.SC_CLOSE, 0);
                            break;
                        case WindowState.Minimized:
                            SetMenuItemInfo(windowMenuPointer, (uint)SystemCommands.SC_MINIMIZE, false, ref menuInfo);
                            SetMenuDefaultItem(windowMenuPointer, (uint)SystemCommands.SC_RESTORE, 0);
                            break;
                        case WindowState.Normal:
                            SetMenuItemInfo(windowMenuPointer, (uint)SystemCommands.SC_RESTORE, false, ref menuInfo);
                            SetMenuDefaultItem(windowMenuPointer, (uint)SystemCommands.SC_CLOSE, 0);
                            break;
                        default:
                            break;
                    }
                }

                POINT lpClickPoint;
                // The menu opens at the cursor's current screen position.
                GetCursorPos(out lpClickPoint);
                // With TPM_RETURNCMD, this call blocks until the menu closes. It returns the
                // chosen command id, or 0 if the menu was dismissed without a choice.
                var command = TrackPopupMenu(
                    windowMenuPointer,
                    TPM_RETURNCMD,
                    lpClickPoint.X, lpClickPoint.Y, 0, _windowHandle, 
                    IntPtr.Zero);
                if( command != 0 )
                {
                    // Posting WM_SYSCOMMAND with the chosen id lets the window carry out the
                    // command as if it came from the native menu. Posting puts the command in the
                    // queue instead of running it within this handler.
                    PostMessage(
                        _windowHandle,
                        WM_SYSCOMMAND, command, 0);
                }
            }
        }

        #endregion Events

        #region Private Methods

        /// <summary>
        /// Hooks a border rectangle up to the press, hover and leave handlers. A null argument,
        /// which comes from a missing template part, is ignored.
        /// </summary>
        private void ApplyResizeEvents(Rectangle rect)
        {
            if (rect != null)
            {
                rect.PreviewMouseLeftButtonDown += Resize;
                rect.MouseMove += DisplayResizeCursor;
                rect.MouseLeave += ResetCursor;
            }
        }

        /// <summary>
        /// Window source initialized.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(WindowProc);
        }

        /// <summary>
        /// Window message hook.
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        private static System.IntPtr WindowProc(
            System.IntPtr hwnd,
            int msg,
            System.IntPtr wParam,
            System.IntPtr lParam,
            ref bool handled)
        {
            // Only WM_GETMINMAXINFO is acted on. handled is never set and zero is returned, so WPF
            // and the default window procedure still process every message, including this one
            // after its structure has been rewritten.
            switch (msg)
            {
                case WM_GETMINMAXINFO:
                    WmGetMinMaxInfo(hwnd, lParam);
                    break;
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Set position and max size for maximized window (avoid overlap taskbar).
        /// </summary>
        /// <param name="hwnd">Window handle.</param>
        /// <param name="lParam">Additional parameter.</param>
        private static void WmGetMinMaxInfo(System.IntPtr hwnd, System.IntPtr lParam)
        {
            // mmi is a copy of the system buffer, and changes count only once they are written
            // back below. A max position at the working area's offset within the monitor and a
            // max size equal to the working area keep a
            // maximized window off the taskbar. Example: a 1920x1080 monitor with a 40 px bottom
            // taskbar gives a 1920x1040 maximized size.
            var mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));
            var screen = System.Windows.Forms.Screen.FromHandle(hwnd);
            // The max position is relative to the monitor, not to the whole desktop. Example: a
            // monitor at Bounds.Left 1920 with a 60 px taskbar on its left has WorkingArea.Left
            // 1980, so X becomes 60.
            mmi.ptMaxPosition.X = screen.WorkingArea.Left - screen.Bounds.Left;
            mmi.ptMaxPosition.Y = screen.WorkingArea.Top - screen.Bounds.Top;
            mmi.ptMaxSize.X = screen.WorkingArea.Width;
            mmi.ptMaxSize.Y = screen.WorkingArea.Height;

            // Writes the edited copy back into the system's buffer so that the new limits take
            // effect.
            Marshal.StructureToPtr(mmi, lParam, true);
        }

        #endregion Private Methods
    }
}
