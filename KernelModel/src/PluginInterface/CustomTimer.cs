using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;

namespace PluginInterface
{
	/// <summary>
	/// A timer shared by the instances of a plug-in: each tick raises CustomElapsed, and the tasks
	/// that the handlers start are kept in InputPluginsTasks (ended ones are dropped on each tick).
	/// </summary>
	public class CustomTimer : Timer
	{
		public event EventHandler CustomElapsed;

		public List<Task> InputPluginsTasks { get; } = new List<Task>();

		public CustomTimer()
		{
			Elapsed += OnElapsed;
		}

		private void OnElapsed(object sender, ElapsedEventArgs e)
		{
			lock (InputPluginsTasks)
				InputPluginsTasks.RemoveAll(t => t.IsCompleted);
			CustomElapsed?.Invoke(this, e);
		}
	}
}
