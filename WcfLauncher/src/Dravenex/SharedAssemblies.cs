namespace Dravenex
{
	using System;
	using System.Reflection;

	internal static class MainAssemblyInfo
	{
		public static readonly string TalralioAssemblyVersion;
		public static readonly string TalralioFileVersion;
		public static readonly string TalralioProduct;
		public static readonly string TalralioCompany;
		public static readonly string TalralioCopyright;
		public static readonly string TalralioWixInstallerVersion;
		public static readonly string TalralioApplicationVersion;
		public static readonly int TalralioLicenseVersion;
		public static readonly string TalralioProductionYear;

		/// <summary>
		/// Runs once, before the first field access. If an attribute is missing, GetAttribute
		/// returns null and the dereference below throws, which surfaces as a
		/// TypeInitializationException.
		/// </summary>
		static MainAssemblyInfo()
		{
			var a = typeof(MainAssemblyInfo).Assembly;

			var fileVersionAttribute = GetAttribute<AssemblyFileVersionAttribute>(a);
			var companyAttribute = GetAttribute<AssemblyCompanyAttribute>(a);
			var productAttribute = GetAttribute<AssemblyProductAttribute>(a);
			var copyrightAttribute = GetAttribute<AssemblyCopyrightAttribute>(a);
			var productionYearAttribute = GetAttribute<Fenritor.MSBuild.Sdk.Attributes.ProductionYearAttribute>(a);
			var customInfo = GetAttribute<Fenritor.MSBuild.Sdk.Attributes.FenritorMsiVersionAttribute>(a);

			// Both version fields take the same file version string; the assembly version
			// attribute is not read.
			TalralioAssemblyVersion = fileVersionAttribute.Version;
			TalralioFileVersion = fileVersionAttribute.Version;
			TalralioProduct = productAttribute.Product;
			TalralioCompany = companyAttribute.Company;
			TalralioCopyright = copyrightAttribute.Copyright;
			TalralioWixInstallerVersion = customInfo.WixInstallerVersion;
			TalralioApplicationVersion = customInfo.ApplicationVersion;
			TalralioLicenseVersion = customInfo.LicenseVersion;
			TalralioProductionYear = productionYearAttribute.Version;
		}

		private static T GetAttribute<T>(Assembly assembly) where T : class
		{
			// Passing false skips inherited attributes. The first instance assignable to T is
			// returned, and null is returned when none matches.
			var atts = assembly.GetCustomAttributes(false);

			for (int i = 0; i < atts.Length; i++)
			{
				if (atts[i] is T)
					return (T)atts[i];
			}

			return null;
		}
	}

	internal static class CommonAssemblyInfo
	{
		public static readonly string TalralioWixInstallerVersion;
		public static readonly string TalralioApplicationVersion;
		public static readonly int TalralioLicenseVersion;

		static CommonAssemblyInfo()
		{
			var a = typeof(CommonAssemblyInfo).Assembly;

			// Same lookup as MainAssemblyInfo, but for the client MSI attribute.
			var customInfo = GetAttribute<Fenritor.MSBuild.Sdk.Attributes.ClientMsiVersionAttribute>(a);

			TalralioWixInstallerVersion = customInfo.WixInstallerVersion;
			TalralioApplicationVersion = customInfo.ApplicationVersion;
			TalralioLicenseVersion = customInfo.LicenseVersion;
		}

		private static T GetAttribute<T>(Assembly assembly) where T : class
		{
			var atts = assembly.GetCustomAttributes(false);

			for (int i = 0; i < atts.Length; i++)
			{
				if (atts[i] is T)
					return (T)atts[i];
			}

			return null;
		}
	}
}
