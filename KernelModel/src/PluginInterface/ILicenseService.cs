using System;

namespace KernelModel.PluginInterface
{
	/// <summary>
	/// The licence backend (a dongle or licence server) that the host hands to the kernel.
	/// </summary>
	public interface ILicenseService : IDisposable
	{
		/// <summary>
		/// GetMode is the only method in this interface. Despite their names, GetError and GetId
		/// below are properties and are read without parentheses.
		/// </summary>
		enumLicenseKeyMode GetMode(bool refresh, bool check);
		enumLicenseKeyMode LastLicenseCheck { get; }
		enumDongleKeyError GetError { get; }
		KeyStatus KeyStatus { get; }
		string KeyStatusString { get; }
		KeyType KeyType { get; }
		string KeyTypeInfo { get; }

		bool IsNoLicense { get; }
		bool IsRental { get; }
		bool IsSBS { get; }
		bool IsSDP { get; }
		bool IsPrintToPdf { get; }
		bool IsPrintersManagement { get; }
		bool IsTCLicense { get; }
		bool IsPlatinumLicense { get; }
		bool IsOnLineLicense { get; }
		bool IsVirtualEnvironmentLicense { get; }
		bool IsVirtualEnvironment { get; }
		bool IsLicenseInfoOlder { get; }
		bool IsUpdateLicenseInfoSuccess { get; }

		int DaysLeft { get; }
		int DaysLeftCaseNoWeb { get; }
		int DeactivationsCount { get; }
		int MaxPrinters { get; }
		int MaxSentinels { get; }
		/// <summary>
		/// These three are 16-bit, unlike the int counts above, and callers receive exactly these
		/// widths.
		/// </summary>
		short SentinelAddOn { get; }
		ushort SentinelProgram { get; }
		short Locale { get; }

		string ProductName { get; }
		string GetId { get; }
		string SerialNumber { get; }
		string Port { get; }
	}
}
