namespace Dravenex.Helpers
{
    /// <summary>
    /// RECT structure required by GetWindowPlacement, SetWindowPlacement.
    /// </summary>
    [System.Serializable]
    public struct RECT
    {
        /// <summary>
        /// RECT constructor.
        /// </summary>
        /// <param name="left">Left coordinates.</param>
        /// <param name="top">Top coordinates.</param>
        /// <param name="right">Right coordinates.</param>
        /// <param name="bottom">Bottom coordinates.</param>
        public RECT(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        /// <summary>
        /// Left coordinates.
        /// </summary>
        public int Left;

        /// <summary>
        /// Top coordinates.
        /// </summary>
        public int Top;

        /// <summary>
        /// Right coordinates.
        /// </summary>
        public int Right;

        /// <summary>
        /// Bottom coordinates.
        /// </summary>
        public int Bottom;
    }

    /// <summary>
    /// POINT structure required by WINDOWPLACEMENT.
    /// </summary>
    [System.Serializable]
    public struct POINT
    {
        /// <summary>
        /// POINT Constructor.
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        public POINT(int x, int y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// X coordinate.
        /// </summary>
        public int X;

        /// <summary>
        /// Y coordinate.
        /// </summary>
        public int Y;
    }

    /// <summary>
    /// static helper class used to retrieve and apply the screen position and size (placement)
    /// of a window as an xml string.
    /// </summary>
    public static class WindowPlacement
    {
        #region Imports

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetWindowPlacement(
            System.IntPtr hWnd, [System.Runtime.InteropServices.In] ref WINDOWPLACEMENT lpwndpl);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool GetWindowPlacement(System.IntPtr hWnd, out WINDOWPLACEMENT lpwndpl);

        #endregion Imports

        #region Constants

        // winuser.h line 768
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;

        #endregion Constants

        #region Static Variables

        private static readonly System.Text.Encoding Encoding = new System.Text.UTF8Encoding();
        /// <summary>
        /// Built once and reused, since constructing an XmlSerializer for a type is costly.
        /// </summary>
        private static readonly System.Xml.Serialization.XmlSerializer Serializer =
            new System.Xml.Serialization.XmlSerializer(typeof(WINDOWPLACEMENT));

        #endregion Static Variables

        #region Public Methods

        /// <summary>
        /// Restores position and size for window based on serialized placement.
        /// </summary>
        /// <param name="windowHandle">Window handle.</param>
        /// <param name="placementXml">Placement XML.</param>
        public static void SetPlacement(System.IntPtr windowHandle, string placementXml)
        {
            // Null or empty input leaves the window where it is.
            if (string.IsNullOrEmpty(placementXml))
            {
                return;
            }

            WINDOWPLACEMENT placement;
            byte[] xmlBytes = Encoding.GetBytes(placementXml);

            // Malformed or mismatched XML makes Deserialize throw InvalidOperationException. It is
            // swallowed, so the window keeps its current placement.
            try
            {
                using (var memoryStream = new System.IO.MemoryStream(xmlBytes))
                {
                    placement = (WINDOWPLACEMENT)Serializer.Deserialize(memoryStream);
                }

                // Whatever the stored XML held, length is set to the native structure size and
                // flags are cleared.
                placement.length = System.Runtime.InteropServices.Marshal.SizeOf(typeof(WINDOWPLACEMENT));
                placement.flags = 0;
                // A window saved minimized comes back normal: showCmd 2 becomes 1, and other
                // values such as 3 pass through unchanged.
                placement.showCmd = (placement.showCmd == SW_SHOWMINIMIZED ? SW_SHOWNORMAL : placement.showCmd);
                SetWindowPlacement(windowHandle, ref placement);
            }
            catch (System.InvalidOperationException) { }
        }

        /// <summary>
        /// Gets the specified window's size and position as serialized placement XML.
        /// </summary>
        /// <param name="windowHandle">Window handle.</param>
        public static string GetPlacement(System.IntPtr windowHandle)
        {
            var placement = new WINDOWPLACEMENT();
            GetWindowPlacement(windowHandle, out placement);

            using (var memoryStream = new System.IO.MemoryStream())
            {
                using (var xmlTextWriter = new System.Xml.XmlTextWriter(memoryStream, System.Text.Encoding.UTF8))
                {
                    Serializer.Serialize(xmlTextWriter, placement);
                    byte[] xmlBytes = memoryStream.ToArray();
                    return Encoding.GetString(xmlBytes);
                }
            }
        }

        #endregion Public Methods
    }
}
