using System;
using KernelModel.KernelObjects;

namespace KernelModel.KernelEvents
{
	/// <summary>
	/// Event arguments about sentinel state change.
	/// </summary>
	public class SentinelStateEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the identifier of the sentinel.
		/// </summary>
		public string Id { get; private set; }

		/// <summary>
		/// Gets the sentinel state.
		/// </summary>
		public SentinelStates State { get; private set; }

		/// <summary>
		/// Gets the number of processed records in the last scan.
		/// </summary>
		public int Processed { get; private set; }

		/// <summary>
		/// Gets the number of job processing with error from the last scan.
		/// </summary>
		public int Errors { get; private set; }

		/// <summary>
		/// Gets the time when the state changed.
		/// </summary>
		public DateTime Time { get; private set; }

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="id">The identifier of the sentinel.</param>
		/// <param name="state">The sentinel state.</param>
		/// <param name="processed">The number of processed records in the last scan.</param>
		/// <param name="errors">The number of job processing with error from the last scan.</param>
		public SentinelStateEventArgs(string id, SentinelStates state, int processed, int errors)
		{
			Id = id;
			State = state;
			// Counts are stored unchecked; nothing here keeps them non-negative or keeps errors at
			// or below processed.
			Processed = processed;
			Errors = errors;
			// The time is taken at construction in local time, not when a handler reads the event,
			// so late raising shifts it.
			Time = DateTime.Now;
		}
	}
}
