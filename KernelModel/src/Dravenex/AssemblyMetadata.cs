using System;
using System.Reflection;
using MSBuild.Sdk.Attributes;

namespace Dravenex
{
	internal static class AssemblyMetadata
	{
		public static readonly string AssemblyVersion;
		public static readonly string FileVersion;
		public static readonly string ProductName;
		public static readonly string CompanyName;
		public static readonly string Copyright;
		public static readonly string InstallerVersion;
		public static readonly string ApplicationVersion;
		public static readonly int LicenseVersion;
		public static readonly string AttributeVersion;
		
		static AssemblyMetadata()
		{
			var a = typeof(AssemblyMetadata).Assembly;
			var fileVersion = GetAssemblyAttribute<AssemblyFileVersionAttribute>(a);
			var companyName = GetAssemblyAttribute<AssemblyCompanyAttribute>(a);
			var applicationName = GetAssemblyAttribute<AssemblyProductAttribute>(a);
			var copyright = GetAssemblyAttribute<AssemblyCopyrightAttribute>(a);
			var versionInfo = GetAssemblyAttribute<VersionAttribute>(a);
			var licenseInfo = GetAssemblyAttribute<LicenseInfoAttribute>(a);
			
			AssemblyVersion = fileVersion.Version;
			FileVersion = fileVersion.Version;
			ProductName = applicationName.Product;
			CompanyName = companyName.Company;
			Copyright = copyright.Copyright;
			InstallerVersion = licenseInfo.WixInstallerVersion;
			ApplicationVersion = licenseInfo.ApplicationVersion;
			LicenseVersion = licenseInfo.LicenseVersion;
			AttributeVersion = versionInfo.Version;
		}
		
		/// <summary>
		/// Scans the non-inherited custom attributes and returns the first one of type T, or null
		/// if none matches; the constructor reads members from each result directly, so each
		/// attribute it asks for must be on the assembly.
		/// </summary>
		static T GetAssemblyAttribute<T>(Assembly assembly) where T : class
		{
			foreach (var attr in assembly.GetCustomAttributes(false))
				if (attr is T attr_cast) return attr_cast;
			return default(T);
		}
	}
}
