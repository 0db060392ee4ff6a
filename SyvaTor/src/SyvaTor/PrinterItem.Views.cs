using System;

namespace SyvaTor
{
	/// <summary>
	/// The other views of a printer entry. Name is "printer,port" as the engine lists it; a
	/// printer added by control variable is named "serial|address" and takes its accounting
	/// aliases as Alias. The settings and printer lists give Alias, Enabled, Rotation and IsTht
	/// under their list names.
	/// </summary>
	public partial class PrinterItem
	{
		public string Engine => Name;

		public string UniquePrinterName => Alias;

		/// <summary>
		/// No print queue address is kept for a printer here, so it adds nothing to the name.
		/// </summary>
		public string QueueURLChecksum => string.Empty;

		public bool IsBusy => Enabled;

		public int LppaPort => Rotation;

		public bool IsChecked => IsTht;

		public bool Active => Enabled;

		public string NetBios => Name.Contains("|") ? Name.Split('|')[1].Split(',')[0] : string.Empty;
	}
}
