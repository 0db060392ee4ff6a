using System;

namespace KernelModel.PluginInterface
{
	/// <summary>
	/// Result of a plug-in call. The kernel goes on only with Continue; the print plug-in's OK,
	/// Success and NoAction mean the same and carry the same value, its Failure is the kernel's
	/// Failed.
	/// </summary>
	public enum FunctionResult
	{
		Continue = 0,
		OK = 0,
		Success = 0,
		NoAction = 0,
		Failed = 1,
		Failure = 1,
		Abort = 2,
		Error = 3,
		Warning = 4,
		NotSupported = 5
	}

	/// <summary>
	/// Kinds of events; a reporter's EventFilter is a set of them (Sentinel tests EventFilter &amp; type).
	/// </summary>
	[Flags]
	public enum EventType
	{
		None = 0,
		Minimum = 0x1,
		Verbose = 0x2,
		HighVerbose = 0x4,
		Information = 0x8,
		INFORMATION = Information,
		Warning = 0x10,
		WARNING_E = Warning,
		Error = 0x20,
		SentinelWarning = 0x40,
		SentinelError = 0x80,
		System = 0x100,
		SystemError = 0x200,
		Initialization = 0x400,
		Alert = 0x800,
		Debug = 0x1000,
		All = 0x1FFF
	}

	/// <summary>
	/// What the data handed to IKernel.OnNewData is.
	/// </summary>
	public enum DataType
	{
		None = 0,
		Nothing = 1,
		Buffer = 2,
		FileLocation = 3,
		Stream = 4,
		JsonFormat = 5
	}

	/// <summary>
	/// State of a job told to the output plug-ins.
	/// </summary>
	public enum DataState
	{
		Processed = 0,
		Error = 1
	}

	/// <summary>
	/// Categories of the print plug-in's items.
	/// </summary>
	public enum Category
	{
		LabelPrinter = 0,
		History = 1,
		TestPrintOnly = 2
	}

	/// <summary>
	/// Roles of a plug-in in a sentinel (values as on the RemoteManager wire). The maker's own
	/// print plug-ins declare Fenritor: they are process plug-ins.
	/// </summary>
	[Flags]
	public enum PurposeFlag
	{
		Input = 1,
		Output = 2,
		Process = 4,
		Fenritor = Process,
		Report = 8
	}

	/// <summary>
	/// Status of the licence key (values as on the RemoteManager wire).
	/// </summary>
	public enum KeyStatus
	{
		KeyStatusUnknown = 0,
		Locked = 1,
		KEY_DEMO = 2,
		KEY_ENCRYPT = 3,
		LicenseExpired = 4,
		Disabled = 5
	}

	/// <summary>
	/// Kind of licence key (values as on the RemoteManager wire).
	/// </summary>
	public enum KeyType
	{
		None = 0,
		Hasp = 3,
		Network = 4,
		Software = 5,
		Dongle = 10
	}

	/// <summary>
	/// Errors of the licence backend. The kernel's notification codes come first; the key and
	/// network codes take the values of the RemoteManager wire.
	/// </summary>
	public enum enumDongleKeyError
	{
		NoError = 0,
		NoErrorHost = 1,
		NoKey = 2,
		Obsolete = 3,
		Outdate = 4,
		BadDate = 5,
		BadGang = 6,
		Network = 7,
		LocalServer = 8,
		ServerTCP = 9,
		ServerError = 10,
		GrandError = 11,
		LICENSE_FILE_NOT_FOUND = 102,
		TooManyUsers = 103,
		KEY_TOO_MANY_USERS = TooManyUsers,
		LICENSE_FILE_INVALID = 104,
		KEY_WRITE_FAILED = 105,
		KEY_NETWORK_FAILED = 106,
		KEY_NETWORK_PROTOCOL_MISMATCH = 107,
		KEY_NETWORK_SYSTEM_TIME_TURNED_BACK = 108,
		KEY_NETWORK_CONNECTION_REQUIRED = 109,
		KEY_NETWORK_VIRTUAL_MACHINE_UNSUPPORTED = 110,
		KEY_NETWORK_CANNOT_FIND_SERVER = 111,
		KEY_NETWORK_HARDWARE_CHANGED = 112,
		KEY_NETWORK_DEMO_UNSUPPORTED = 113,
		KEY_NETWORK_VIRTUAL_IMAGE_UNSUPPORTED = 114,
		Unknown = 900
	}

	/// <summary>
	/// Mode of the licence. Without a licence the product is in demo mode.
	/// </summary>
	public enum enumLicenseKeyMode
	{
		LICENSE_NO_ERROR = 0,
		CANT_READ_KEY = 1,
		NOT_SENTINEL_KEY = 2,
		VERSION_MISMATCH_KEY = 3,
		KEY_MODE_DEMO = 4,
		Demo = KEY_MODE_DEMO,
		KEY_MODE_OUTDATE = 5,
		TimeLimited = 6,
		File = 7,
		KeyAndFile = 8
	}
}
