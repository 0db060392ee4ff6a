using System;

namespace KernelModel.KernelEvents
{
	/// <summary>
	/// Event arguments about sentinel refreshing.
	/// </summary>
	public class SentinelRefreshEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the identifier of the sentinel.
		/// </summary>
		public string Id { get; private set; }

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="id">The identifier of the sentinel.</param>
		public SentinelRefreshEventArgs(string id)
		{
			// The identifier is stored unchecked, so handlers should not assume it is non-null.
			Id = id;
		}
	}
}
