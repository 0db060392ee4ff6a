using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginInterface
{
	/// <summary>
	/// A category of the label archive: a name, its id and the id of its parent (0 at the top).
	/// </summary>
	[DataContract]
	public class LasCategory
	{
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public int Id { get; set; }
		[DataMember]
		public int ParentId { get; set; }

		public LasCategory()
		{
		}

		public LasCategory(string name, int id, int parentId)
		{
			Name = name;
			Id = id;
			ParentId = parentId;
		}
	}

	/// <summary>
	/// A printer model of a family, or a port (family "$", the port as the model).
	/// </summary>
	[DataContract]
	public class PrinterModel
	{
		[DataMember]
		public string Family { get; set; }
		[DataMember]
		public string Model { get; set; }
	}

	/// <summary>
	/// What the service asks of the print plug-in for the Manager (printers, ports, trays and the
	/// label archive).
	/// </summary>
	public interface IPrintPluginContract
	{
		string Name { get; }
		LasCategory[] GetCategories(string lasServer, string source);
		List<PrinterModel> GetPrinterModels();
		List<string> GetPorts();
		List<string> UpdateTcpIpPorts(string[] ports);
		void ChangePort(string oldFullName, string port);
		void UpdatePrinterSettings();
		List<string> GetPrinterTrays(string printerName);
		string UpdatePrinterTrayAlias(string printerName, string printerPort, string trayName);
		string AddPrinter(string printers, string model, string port);
		string RemovePrinter(string printers, string printer);
		string RenamePrinter(string printers, string oldName, string newName);
	}
}
