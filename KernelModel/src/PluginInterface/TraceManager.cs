using System;
using System.Globalization;
using System.IO;
using KernelModel.PluginInterface;

namespace PluginInterface
{
	/// <summary>
	/// Levels of the traces: a trace is written when its level is not above the level the kernel
	/// is set to (Settings' TraceLevel). The names used by the parts are kept side by side.
	/// </summary>
	public enum TracingLevel
	{
		None = 0,
		TL0 = 0,
		TOP = 1,
		Low = 1,
		Level1 = 1,
		Level_1 = 1,
		ERROR = 1,
		TL_ERROR = 1,
		LessDetails = 1,
		TL_ERROR_EXTENDED = 2,
		INFO = 2,
		Info = 2,
		Normal = 2,
		Medium = 2,
		Warning = 2,
		TL2 = 2,
		MIDDLE = 3,
		High = 3,
		HIGH = 3,
		TL3 = 3,
		Intensive = 4,
		VERBOSE = 4,
		Verbose = 4,
		Maximum = 4,
		DEBUG = 5,
		Debug = 5,
		TL_DEBUG = 5,
		DEVELOP = 6
	}

	public enum TracingType
	{
		Info = 0,
		Warning = 1,
		Error = 2,
		Alert = 3
	}

	/// <summary>
	/// Source name of the kernel's own traces.
	/// </summary>
	public static class TraceContext
	{
		public static string TraceModule => "KernelModel";
	}

	/// <summary>
	/// Writes the traces of the kernel and its plug-ins to Trace.log in the kernel's TracePath. The
	/// file is renamed to Trace.bak once it passes TraceSize kilobytes.
	/// </summary>
	public class TraceManager
	{
		private static TraceManager instance = new TraceManager(null);
		private readonly object syncRoot = new object();
		private readonly IKernel kernel;

		private TraceManager(IKernel kernel)
		{
			this.kernel = kernel;
		}

		public static TraceManager Instance => instance;

		/// <summary>The kernel this manager traces for (null before Init).</summary>
		public IKernel Kernel => kernel;

		public static void Init(IKernel kernel)
		{
			instance = new TraceManager(kernel);
		}

		public TracingLevel TracingLevel => kernel == null ? TracingLevel.None : (TracingLevel)kernel.TraceLevel;

		public void WriteInfo(string source, TracingLevel level, string module, string format, params object[] args)
		{
			Write(TracingType.Info, level, source, module, format, args);
		}

		public void WriteWarning(string source, TracingLevel level, string module, string format, params object[] args)
		{
			Write(TracingType.Warning, level, source, module, format, args);
		}

		public void WriteError(string source, TracingLevel level, string module, string format, params object[] args)
		{
			Write(TracingType.Error, level, source, module, format, args);
		}

		public void WriteTrace(TracingType type, TracingLevel level, string source, string module, string format, params object[] args)
		{
			Write(type, level, source, module, format, args);
		}

		private void Write(TracingType type, TracingLevel level, string source, string module, string format, object[] args)
		{
			TracingLevel current = TracingLevel;
			if (current == TracingLevel.None || level > current || kernel == null || string.IsNullOrEmpty(kernel.TracePath))
				return;

			try
			{
				string text = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format ?? string.Empty, args);
				string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t{3}\t{4}\t{5}", DateTime.Now, type, (int)level, source, module, text);
				string file = Path.Combine(kernel.TracePath, "Trace.log");
				lock (syncRoot)
				{
					Directory.CreateDirectory(kernel.TracePath);
					FileInfo info = new FileInfo(file);
					if (info.Exists && kernel.TraceSize > 0 && info.Length > kernel.TraceSize * 1024L)
					{
						string backup = Path.ChangeExtension(file, ".bak");
						File.Delete(backup);
						File.Move(file, backup);
					}
					File.AppendAllText(file, line + Environment.NewLine);
				}
			}
			catch (Exception)
			{
				// A trace never stops the caller.
			}
		}
	}
}
