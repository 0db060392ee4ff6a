/*
 * Exposes the service name, mutex name, client name and default print engine count from this
 * assembly's ServiceSettingsAttribute as static fields, set once at type initialization.
 */
using System.Diagnostics;
using System.Reflection;
using Fenritor.MSBuild.Sdk.Attributes;

namespace Dravenex
{
	internal static class ServiceSettings
	{
		static ServiceSettings()
		{
			// If the attribute is missing, settings is null and the next line throws, so every
			// later access to ServiceSettings fails with a TypeInitializationException.
			ServiceSettingsAttribute settings = GetAttribute<ServiceSettingsAttribute>(typeof(ServiceSettings).Assembly);
			ServiceName = settings.ServiceName;
			MutexName = settings.MutexName;
			ClientName = settings.ClientName;
			DefaultPrintEnginesCount = settings.DefaultPrintEnginesCount;
		}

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

		public static readonly string ServiceName;

		public static readonly string MutexName;

		public static readonly string ClientName;

		public static readonly int DefaultPrintEnginesCount;
	}
}
