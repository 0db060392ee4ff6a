using System;
using System.Globalization;
using System.IO;
using KernelModel.PluginInterface;

namespace PluginInterface
{
	/// <summary>
	/// Writes the events of the sentinels to their log file (SentinelEvent.log by default). When the
	/// file passes size kilobytes, it is renamed to .bak and a new one begins.
	/// </summary>
	public static class LogManager
	{
		private static readonly object syncRoot = new object();

		/// <summary>Raised for each line written, with the sentinel's id (the service sends it to its log listeners).</summary>
		public static event Action<string, string> LineWritten;

		public static void NewLogEvent(string message, string sentinel, EventType type, int size, string logFile)
		{
			if (string.IsNullOrEmpty(logFile))
				return;

			string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}", DateTime.Now, sentinel, type, message);
			lock (syncRoot)
			{
				string folder = Path.GetDirectoryName(logFile);
				if (!string.IsNullOrEmpty(folder))
					Directory.CreateDirectory(folder);
				FileInfo info = new FileInfo(logFile);
				if (info.Exists && size > 0 && info.Length > size * 1024L)
				{
					string backup = Path.ChangeExtension(logFile, ".bak");
					File.Delete(backup);
					File.Move(logFile, backup);
				}
				File.AppendAllText(logFile, line + Environment.NewLine);
			}
			LineWritten?.Invoke(sentinel, line);
		}
	}
}
