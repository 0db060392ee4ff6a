using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

namespace KernelModel.PluginInterface
{
	/// <summary>
	/// The kernel as the plug-ins see it (KernelModel.KernelObjects.Application implements it).
	/// A sentinel id has the form "Group/Sentinel" (Sentinel.Id).
	/// </summary>
	public interface IKernel
	{
		string DataPath { get; }
		EventLog Log { get; }
		ILicenseService LicenseService { get; }

		FunctionResult OnNewData(string id, object data, string name, DataType type);
		/// <summary>
		/// The default for type is compiled into each caller, so a call that omits it logs as
		/// EventType.Error. Changing the default reaches a plug-in only once that plug-in is
		/// rebuilt.
		/// </summary>
		void OnLogEvent(string id, string module, string message, EventType type = EventType.Error);
		void NewLogEvent(string message, string sentinel, EventType eventType);

		bool JobListNeeded(string id);
		void SendJobList(string id, string jobs);
		int NextCounter(string id, int modul);
		List<global::PluginInterface.VarItem> VariableList(string id);
		void Abort(string id);

		bool HasActivePrinting { get; }
		int CountActivePrinting { get; }

		int TraceSize { get; }
		int TraceLevel { get; }
		string TracePath { get; }
		/// <summary>
		/// This is the only member here that plug-ins can set.
		/// </summary>
		int MaxConcurrencyLevel { get; set; }
		int Language { get; }
		CultureInfo CurrentCulture { get; }
	}
}
