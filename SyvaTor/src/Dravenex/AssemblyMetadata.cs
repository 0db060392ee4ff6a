/*
 * Reads assembly-level attributes once, in the static constructor, and exposes their values as
 * read-only static fields. GetAttribute finds each attribute by scanning the assembly's custom
 * attributes.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Fenritor.MSBuild.Sdk.Attributes;

namespace Dravenex
{
	internal static class AssemblyMetadata
	{
		/// <summary>
		/// Runs once, before the first read of any field below. If an attribute is absent,
		/// GetAttribute yields null, the dereference throws, and the type cannot be initialized for
		/// the rest of the process.
		/// </summary>
		static AssemblyMetadata()
		{
			Assembly assembly = typeof(AssemblyMetadata).Assembly;
			AssemblyFileVersionAttribute fileVersion = GetAttribute<AssemblyFileVersionAttribute>(assembly);
			AssemblyCompanyAttribute company = GetAttribute<AssemblyCompanyAttribute>(assembly);
			AssemblyProductAttribute product = GetAttribute<AssemblyProductAttribute>(assembly);
			AssemblyCopyrightAttribute copyright = GetAttribute<AssemblyCopyrightAttribute>(assembly);
			VersionAttribute version = GetAttribute<VersionAttribute>(assembly);
			WixLicenseAttribute wixLicense = GetAttribute<WixLicenseAttribute>(assembly);
			FileVersion = fileVersion.Version;
			// Version is also taken from the file version string, so it always equals FileVersion;
			// ModuleVersion comes from VersionAttribute instead.
			Version = fileVersion.Version;
			ProductName = product.Product;
			CompanyName = company.Company;
			Copyright = copyright.Copyright;
			WixInstallerVersion = wixLicense.WixInstallerVersion;
			ApplicationVersion = wixLicense.ApplicationVersion;
			LicenseVersion = wixLicense.LicenseVersion;
			ModuleVersion = version.Version;
		}

		/// <summary>
		/// Returns the first attribute that is a T or derives from it, in the order
		/// GetCustomAttributes yields them, or null when none matches.
		/// </summary>
		[DebuggerNonUserCode]
		private static T GetAttribute<T>(Assembly f) where T : class
		{
			checked
			{
				foreach (object obj in f.GetCustomAttributes(false))
				{
					T result;
					if ((result = (obj as T)) != null)
					{
						return result;
					}
				}
				return default(T);
			}
		}

		public static readonly string FileVersion;

		public static readonly string Version;

		public static readonly string ProductName;

		public static readonly string CompanyName;

		public static readonly string Copyright;

		public static readonly string WixInstallerVersion;

		public static readonly string ApplicationVersion;

		public static readonly int LicenseVersion;

		public static readonly string ModuleVersion;
	}
}
