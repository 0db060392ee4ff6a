using System;

namespace MSBuild.Sdk.Attributes
{
	[AttributeUsage(AttributeTargets.Assembly)]
	internal sealed class VersionAttribute : Attribute
	{
		private readonly string _version;

		public VersionAttribute(string Version)
		{
			_version = Version;
		}

		public string Version => _version;
	}
}

namespace MSBuild.Sdk.Attributes
{
	[AttributeUsage(AttributeTargets.Assembly)]
	internal sealed class LicenseInfoAttribute : Attribute
	{
		private readonly int _licenseVersion;
		private readonly string _wixInstallerVersion;
		private readonly string _applicationVersion;

		public LicenseInfoAttribute(int LicenseVersion, string WixInstallerVersion, string ApplicationVersion)
		{
			_licenseVersion = LicenseVersion;
			_wixInstallerVersion = WixInstallerVersion;
			_applicationVersion = ApplicationVersion;
		}

		public int LicenseVersion => _licenseVersion;

		public string WixInstallerVersion => _wixInstallerVersion;

		public string ApplicationVersion => _applicationVersion;
	}
}

namespace MSBuild.Sdk.Attributes
{
	[AttributeUsage(AttributeTargets.Assembly)]
	internal sealed class ServiceConfigAttribute : Attribute
	{
		private readonly string _serviceName;
		private readonly string _mutexName;
		private readonly string _clientName;
		private readonly int _defaultPrintEnginesCount;

		public ServiceConfigAttribute(string ServiceName, string MutexName, string ClientName, int DefaultPrintEnginesCount)
		{
			_serviceName = ServiceName;
			_mutexName = MutexName;
			_clientName = ClientName;
			_defaultPrintEnginesCount = DefaultPrintEnginesCount;
		}

		public string ServiceName => _serviceName;

		public string MutexName => _mutexName;

		public string ClientName => _clientName;

		public int DefaultPrintEnginesCount => _defaultPrintEnginesCount;
	}
}
