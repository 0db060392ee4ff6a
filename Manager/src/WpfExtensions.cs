/*
 * Extension and helper methods for strings, WPF element trees and Win32 window styles. The string
 * helpers take the text after a marker, flatten a value to text and check bracket balance. The
 * tree helpers check validation recursively and hit-test a ListView for items under a point or
 * inside a rectangle. The window helpers act on a Window's native handle through NativeMethods, so
 * the HWND must exist before they are called. ShowHelp opens a help topic, keeps its window inside
 * the monitor's working area, and shows a warning box if anything throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Dravenex.Helpers;
using Manager.Controls;

namespace Manager
{

    /// <summary>
    /// The wpf extensions.
    /// </summary>
    internal static class WpfExtensions
    {
        /// <summary>
        /// The Win32 SWP_NOZORDER flag, which lets SetWindowPos in RemoveIcon keep the window's
        /// stacking order.
        /// </summary>
        private const uint SwpNoZOrder = 0x0004;

        #region Public Methods and Operators

        /// <summary>
        /// Returns the text after the first ordinal match of search, or an empty string when there
        /// is no match. Example: "key=value".Right("=") gives "value", and an empty search matches
        /// at index 0 and returns the whole source.
        /// </summary>
        public static string Right(this string source, string search)
        {
            int index = source.IndexOf(search, StringComparison.Ordinal);
            if (index < 0 || index >= source.Length)
                return string.Empty;

            return source.Substring(index + search.Length);
        }

        // Get string from source object
        public static string String(object source)
        {
            // An array is reduced to its first element, recursively for nested arrays. An empty
            // array falls through to ToString, which yields the array's type name, and null gives
            // an empty string.
            if (source != null && (source is Array && (source as Array).Length > 0))
            {
                return String((source as Array).GetValue(0));
            }

            return source == null ? string.Empty : source.ToString();
        }

        /// <summary>
        /// The is balanced bracket.
        /// </summary>
        /// <param name="str">
        /// The str.
        /// </param>
        /// <param name="leftParenthesis">
        /// The left parenthesis.
        /// </param>
        /// <param name="rightParenthesis">
        /// The right parenthesis.
        /// </param>
        /// <returns>
        /// The is balanced bracket.
        /// </returns>
        public static bool IsBalancedBracket(this string str, char leftParenthesis, char rightParenthesis)
        {
            // The count is unsigned and checked, so a closing bracket with no open bracket to
            // match would drop it below zero; that throws OverflowException, which is reported as
            // unbalanced. Example: "(a)" ends at 0 and is true, ")(" fails at its first character,
            // and "((" ends at 2 and is false. A string with neither bracket is balanced.
            checked
            {
                uint count = 0;
                try
                {
                    foreach (char c in str)
                    {
                        if (c == leftParenthesis)
                        {
                            count++;
                        }
                        else if (c == rightParenthesis)
                        {
                            count--;
                        }
                    }
                }
                catch (OverflowException)
                {
                    return false;
                }

                return count == 0;
            }
        }

        /// <summary>
        /// The is valid.
        /// </summary>
        /// <param name="instance">
        /// The instance.
        /// </param>
        /// <returns>
        /// The is valid.
        /// </returns>
        public static bool IsValid(this DependencyObject instance)
        {
            // Returns false at the first element with a validation error. Otherwise it recurses
            // through the logical children, and All stops at the first invalid one.
            if (Validation.GetHasError(instance))
            {
                return false;
            }

            // GetChildren yields plain objects, so children that are not DependencyObjects, such
            // as text content, are skipped.
            var children = LogicalTreeHelper.GetChildren(instance).OfType<DependencyObject>();
            return children.All((child) => IsValid(child));
        }

        /// <summary>
        /// The get item at.
        /// </summary>
        /// <param name="listView">
        /// The list view.
        /// </param>
        /// <param name="clientRelativePosition">
        /// The client relative position.
        /// </param>
        /// <returns>
        /// The System.Windows.Controls.ListViewItem.
        /// </returns>
        public static ListViewItem GetItemAt(this ListView listView, Point clientRelativePosition)
        {
            // Hit-tests at the point, which is relative to listView, then walks visual parents up
            // from the hit element to the nearest ListViewItem. Returns null when nothing is hit
            // or the hit lies outside every item.
            HitTestResult hitResult = VisualTreeHelper.HitTest(listView, clientRelativePosition);
            DependencyObject obj = hitResult != null ? hitResult.VisualHit : null;
            while (obj != null)
            {
                if (obj is ListViewItem)
                {
                    break;
                }

                obj = VisualTreeHelper.GetParent(obj);
            }

            return obj as ListViewItem;
        }

        /// <summary>
        /// The get selected items by rect.
        /// </summary>
        /// <param name="parent">
        /// The list view.
        /// </param>
        /// <param name="selectArea">
        /// The selected area.
        /// </param>
        /// <returns>
        /// The System.Collections.Generic.List`1[T -> System.Windows.Controls.ListViewItem].
        /// </returns>
        public static List<ListViewItem> GetItemsFromSelection(this ListView parent, Rect selectArea)
        {
            var selectedItems = new List<ListViewItem>();
            var area = new GeometryHitTestParameters(new RectangleGeometry(selectArea));
            // Items are gathered in the filter callback, which WPF calls for visuals as it walks
            // the tree under parent. Returning Continue keeps the walk descending, and the result
            // callback only keeps the test going. The list follows the order of the walk.
            HitTestResultCallback resultHandler = (result) => HitTestResultBehavior.Continue;
            HitTestFilterCallback filterHandler = (elem) =>
                {
                    var item = elem as ListViewItem;
                    if (item != null)
                    {
                        selectedItems.Add(item);
                    }

                    return HitTestFilterBehavior.Continue;
                };
            VisualTreeHelper.HitTest(parent, filterHandler, resultHandler, area);
            return selectedItems;
        }

        /// <summary>
        /// Removes the applications Icon from Window.
        /// </summary>
        /// <param name="iWindow">Window.</param>
        public static void RemoveIcon(this Window iWindow)
        {
            // Handle is IntPtr.Zero until the window's source is initialized, so this method must
            // run after that point.
            IntPtr windowHandle = new System.Windows.Interop.WindowInteropHelper(iWindow).Handle;

            var extendedStyle = NativeMethods.GetWindowLong(windowHandle, NativeMethods.GWL_EXSTYLE);
            // Adds WS_EX_DLGMODALFRAME to the extended style. SWP_FRAMECHANGED then makes the new
            // style take effect, while NOSIZE, NOMOVE and SwpNoZOrder keep the position, size and
            // order, which is why zeros are passed as coordinates.
            extendedStyle |= NativeMethods.WS_EX_DLGMODALFRAME;
            NativeMethods.SetWindowLong(windowHandle, NativeMethods.GWL_EXSTYLE, extendedStyle);
            NativeMethods.SetWindowPos(
                windowHandle,
                IntPtr.Zero,
                0,
                0,
                0,
                0,
                NativeMethods.SWP_FRAMECHANGED | NativeMethods.SWP_NOSIZE
                | NativeMethods.SWP_NOMOVE | SwpNoZOrder);
            // Sending WM_SETICON with a zero icon handle clears the icon the window would
            // otherwise keep.
            NativeMethods.SendMessage(windowHandle, NativeMethods.WM_SETICON, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Shows the help.
        /// </summary>
        /// <param name="window">Window.</param>
        /// <param name="helpFile">Help File.</param>
        /// <param name="left">Left.</param>
        /// <param name="top">Top.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        public static void ShowHelp(this Window window, string helpFile, int left, int top, int width, int height)
        {
            try
            {
                var windowHandleInteropHelper = new System.Windows.Interop.WindowInteropHelper(window);
                // HtmlHelp returns the help window's handle, or zero if no window opened, in which
                // case the repositioning is skipped.
                IntPtr ptr = NativeMethods.HtmlHelp(
                    windowHandleInteropHelper.Handle, helpFile, NativeMethods.HH_DISPLAY_TOPIC, 0);
                if (ptr != IntPtr.Zero)
                {
                    System.Drawing.Rectangle screen = System.Windows.Forms.Screen.FromHandle(windowHandleInteropHelper.Handle).WorkingArea;
                    // First caps the size to the working area, then pulls the top-left corner
                    // inside it, then pushes the corner back so the far edge fits. Example: with a
                    // working area of 0,0,1920x1040, a left of 1500 and a width of 800 give a left
                    // of 1120.
                    width = Math.Min(width, screen.Width);
                    height = Math.Min(height, screen.Height);
                    left = Math.Max(left, screen.X);
                    top = Math.Max(top, screen.Y);

                    if (left > (screen.X + screen.Width - width))
                        left = screen.X + screen.Width - width;
                    if (top > (screen.Y + screen.Height - height))
                        top = screen.Y + screen.Height - height;
                    NativeMethods.MoveWindow(ptr, left, top, width, height, true);
                }
            }
            catch
            {
                // Any exception from the help call or the move shows this warning box instead of
                // propagating.
                MessageBoxEx.Show(
                    new MessageBoxExInfo
                    {
                        Title = Manager.Properties.Resources.WarningText, 
                        Text = Manager.Properties.Resources.FailedToLaunchHelpWarningText, 
                        Icon = MessageBoxExIcons.Warning, 
                        Buttons = new List<MessageBoxExButton>()
                                                        {
                                                            new MessageBoxExButton(
                                                                "OK", 
                                                                Manager.Properties.Resources.YesText, 
                                                                true)
                                                        }
                    });
            }
        }

        /// <summary>
        /// Hides the minimize and maximize buttons in browse window.
        /// </summary>
        /// <param name="window">Instance of Window Control.</param>
        public static void HideMinimizeAndMaximizeButtons(this Window window)
        {
            IntPtr windowHandle = new System.Windows.Interop.WindowInteropHelper(window).Handle;

            var currentStyle = NativeMethods.GetWindowLong(windowHandle, NativeMethods.GWL_STYLE);

            // Clears only the maximize-box and minimize-box bits of the current style and keeps
            // every other style bit.
            NativeMethods.SetWindowLong(
                windowHandle, 
                NativeMethods.GWL_STYLE, 
                (currentStyle & ~NativeMethods.WS_MAXIMIZEBOX & ~NativeMethods.WS_MINIMIZEBOX));
        }

        #endregion
    }
}
