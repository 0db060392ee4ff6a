using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace KernelModel.PluginInterface
{
	/// <summary>
	/// Every plug-in: the kernel creates it, hands it the kernel and the sentinel id, pushes the
	/// priority level and activates it before the sentinel starts.
	/// </summary>
	public interface IPlugin
	{
		string Name { get; }
		string LastError { get; }
		object Settings { get; set; }
		int PriorityLevel { get; set; }
		void Initialize(IKernel kernel, string sentinel);
		FunctionResult Activation();
	}

	/// <summary>
	/// A plug-in that receives the mapped variables of each target of a job.
	/// </summary>
	public interface IPluginProcess : IPlugin
	{
		/// <summary>Key of the miner's target whose document is handed to Process.</summary>
		string TargetKey { get; }
		void Attach(CancellationToken token);
		void Detach();
		FunctionResult Prepare();
		FunctionResult Process(Dictionary<string, global::PluginInterface.VarItem> variables, string initialDocument);
		FunctionResult UnPrepare();
		void StopProcess();
	}

	/// <summary>
	/// The plug-in that brings the data of the jobs (it calls IKernel.OnNewData).
	/// </summary>
	public interface IPluginInput : IPlugin
	{
		Task StartInput(CancellationTokenSource cancellation);
		void Stop();
	}

	/// <summary>
	/// A plug-in told of the end of every job.
	/// </summary>
	public interface IPluginOutput : IPlugin
	{
		FunctionResult DataDone(object data, string message, DataType type, DataState state);
	}

	/// <summary>
	/// A plug-in that reports the events of a sentinel that pass its filter.
	/// </summary>
	public interface IPluginReport : IPlugin
	{
		EventType EventFilter { get; }
		FunctionResult Report(EventType type, string module, string message);
	}

	/// <summary>
	/// An input that captures files.
	/// </summary>
	public interface IPluginFileCapture : IPluginInput
	{
	}

	/// <summary>
	/// An input that serves a REST api; it gives back the last process error to its callers.
	/// </summary>
	public interface IPluginWebServerRestApi : IPluginInput
	{
		string LastProcessErrorMessage { get; set; }
	}

	/// <summary>
	/// A TCP/IP report server.
	/// </summary>
	public interface IPluginTcpIp : IPluginReport
	{
		bool ReportOnly { get; set; }
		void StopServer(string sentinel);
	}

	/// <summary>
	/// An input fed by a printer spool.
	/// </summary>
	public interface ISpoolPluginInput : IPluginInput
	{
		string Printer { get; }
	}
}
