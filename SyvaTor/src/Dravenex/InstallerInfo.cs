/*
 * Exposes the installer and license version values of this assembly's LicenseDetailsAttribute as
 * static fields, filled once by the static constructor.
 */
using System.Diagnostics;
using System.Reflection;
using Fenritor.MSBuild.Sdk.Attributes;

namespace Dravenex
{
	internal static class InstallerInfo
	{
		static InstallerInfo()
		{
			LicenseDetailsAttribute details = GetAttribute<LicenseDetailsAttribute>(typeof(InstallerInfo).Assembly);
			WixInstallerVersion = details.WixInstallerVersion;
			ApplicationVersion = details.ApplicationVersion;
			LicenseVersion = details.LicenseVersion;
		}

		/// <summary>
		/// Returns the first attribute assignable to T, or null. A null result makes the static
		/// constructor throw on its first field read.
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

		public static readonly string WixInstallerVersion;

		public static readonly string ApplicationVersion;

		public static readonly int LicenseVersion;
	}
}
