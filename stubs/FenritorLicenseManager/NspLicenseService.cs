// Stand-in for the licence backend FenritorLicenseManager.NspLicenseService (the maker's
// dongle / licence server client), which can't be had here. It finds no key, ever: the mode is
// demonstration, there is no licence, no product, no printer and no sentinel allowed.
using System;
using KernelModel.PluginInterface;

namespace FenritorLicenseManager
{
	public class NspLicenseService : ILicenseService
	{
		private readonly short locale;

		/// <param name="remote">Whether the key is asked through the service.</param>
		/// <param name="langID">Language of the texts.</param>
		/// <param name="wizOptions">Options of the licence wizard.</param>
		public NspLicenseService(bool remote, int langID, int wizOptions)
		{
			locale = (short)langID;
		}

		public enumLicenseKeyMode GetMode(bool refresh, bool check) => enumLicenseKeyMode.KEY_MODE_DEMO;
		public enumLicenseKeyMode LastLicenseCheck => enumLicenseKeyMode.KEY_MODE_DEMO;
		public enumDongleKeyError GetError => enumDongleKeyError.NoKey;
		public KeyStatus KeyStatus => KeyStatus.KeyStatusUnknown;
		public string KeyStatusString => "No key found";
		public KeyType KeyType => KeyType.None;
		public string KeyTypeInfo => string.Empty;

		public bool IsNoLicense => true;
		public bool IsRental => false;
		public bool IsSBS => false;
		public bool IsSDP => false;
		public bool IsPrintToPdf => false;
		public bool IsPrintersManagement => false;
		public bool IsTCLicense => false;
		public bool IsPlatinumLicense => false;
		public bool IsOnLineLicense => false;
		public bool IsVirtualEnvironmentLicense => false;
		public bool IsVirtualEnvironment => false;
		public bool IsLicenseInfoOlder => false;
		public bool IsUpdateLicenseInfoSuccess => false;

		public int DaysLeft => -1;
		public int DaysLeftCaseNoWeb => -1;
		public int DeactivationsCount => -1;
		public int MaxPrinters => 0;
		public int MaxSentinels => 0;
		public short SentinelAddOn => 0;
		public ushort SentinelProgram => 0;
		public short Locale => locale;

		public string ProductName => string.Empty;
		public string GetId => string.Empty;
		public string SerialNumber => string.Empty;
		public string Port => string.Empty;

		public void Dispose()
		{
		}
	}
}
