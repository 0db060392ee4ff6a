using System;

namespace KernelModel.KernelEvents
{
	/// <summary>
	/// Event arguments about sentinel enabling.
	/// </summary>
	public class SentinelEnableEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the identifier of the sentinel.
		/// </summary>
		public string Id { get; private set; }

		/// <summary>
		/// Gets a flag indicating if the sentinel is enabled or disabled.
		/// </summary>
		public bool Enable { get; private set; }

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="id">The identifier of the sentinel.</param>
		/// <param name="enable">The flag indicating if the sentinel is enabled or disabled.</param>
		public SentinelEnableEventArgs(string id, bool enable)
		{
			// The identifier is stored as given, so a null or empty id is not rejected here.
			Id = id;
			// True means the sentinel was switched on, false switched off.
			Enable = enable;
		}
	}
}
