/*
 * Copies the service, mutex and client names and the default print engine count from one
 * configuration attribute on its own assembly into static read-only fields when the type is first
 * used.
 */
using System.Reflection;
using MSBuild.Sdk.Attributes;

namespace Dravenex
{
	internal static class ServiceMetadata
	{
		public static readonly string ServiceName;
		public static readonly string MutexName;
		public static readonly string ClientName;
		public static readonly int DefaultPrintEnginesCount;
		
		static ServiceMetadata()
		{
			var x = GetAssemblyAttribute<ServiceConfigAttribute>(typeof(ServiceMetadata).Assembly);
			
			ServiceName = x.ServiceName;
			MutexName = x.MutexName;
			ClientName = x.ClientName;
			DefaultPrintEnginesCount = x.DefaultPrintEnginesCount;
		}
		
		static T GetAssemblyAttribute<T>(Assembly assembly) where T : class
		{
			foreach (var attr in assembly.GetCustomAttributes(false))
				if (attr is T attr_cast) return attr_cast;
			return default(T);
		}
	}
}
