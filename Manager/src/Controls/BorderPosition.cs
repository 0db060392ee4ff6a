namespace Manager.Controls
{
    /// <summary>
    /// Side or corner of a window border (resize grips of MetroWindow); mirrored for right-to-left
    /// layouts by FlowDirectionToBorderPositionConverter.
    /// </summary>
    public enum BorderPosition
    {
        Left,
        Right,
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
