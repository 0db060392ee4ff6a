namespace Dravenex.Helpers
{
	/// <summary>
	/// WINDOWPLACEMENT structure of GetWindowPlacement/SetWindowPlacement (winuser.h), serialized
	/// as XML by WindowPlacement (Manager/src/Dravenex/Helpers/PositionUtils.cs).
	/// </summary>
	[System.Serializable]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public struct WINDOWPLACEMENT
	{
		public int length;
		public int flags;
		public int showCmd;
		public POINT minPosition;
		public POINT maxPosition;
		public RECT normalPosition;
	}
}
