/*
 * Builds the list of usable plugins from the "*.alx" files in the "PlugIns" folder next to the
 * running assembly, and answers lookups on that list by module name. LoadPlugins loads a file only
 * when its signing certificate has the expected thumbprint. In a loaded file it takes types marked
 * with a "pnp" Description whose static EnableLicence returns true. It then reads their metadata
 * through reflection from static members into InfoPlugin records. The owner's license program
 * picks which file names are allowed. LazyDictionary is a separate dictionary that creates values
 * on first request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using KernelModel.PluginInterface;
using PluginInterface;

namespace KernelModel.KernelObjects
{
	public class InfoPlugins : IEnumerable<InfoPlugin>
	{
		public const ushort Demo = 0;

		public const ushort PrintPack = 1;

		public const ushort DataExchange = 2;

		public const ushort PrintModule = 3;

		/// <summary>
		/// Keys are license program numbers. Each value is a comma-separated list of allowed module
		/// names.
		/// </summary>
		private readonly Dictionary<ushort, string> moduleFilters = new Dictionary<ushort, string>
		{
			{ Demo, "12481849,23C95AF44BBF6C6A2B37DDBB86B2B46BE1A3017B" },
			{ PrintPack, "22D231AFB7430B38E60342276653F622" },
			{ DataExchange, "12481849,23C95AF44BBF6C6A2B37DDBB86B2B46BE1A3017B" },
			{ PrintModule, "4768172EBF47B92C9B090C874CBBBE3D" }
		};

		private const string CertificateThumbprint = "33CB33935A9D2B736BE390C8A7E462954C9CBC12";

		private readonly List<InfoPlugin> plugins = new List<InfoPlugin>();

		private Application owner;

		public Application Owner
		{
			get { return owner; }
			private set { owner = value; }
		}

		public int Count
		{
			get { return plugins.Count; }
		}

		/// <summary>
		/// The owning Application supplies the event log and the license service that LoadPlugins
		/// and the indexer use.
		/// </summary>
		internal InfoPlugins(Application application)
		{
			Owner = application;
		}

		public IEnumerator<InfoPlugin> GetEnumerator()
		{
			return plugins.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public bool Exists(string module)
		{
			return plugins.Any(e => String.Compare(e.Module, module, StringComparison.InvariantCultureIgnoreCase) == 0);
		}

		public InfoPlugin this[string module]
		{
			get
			{
				foreach (InfoPlugin plugin in plugins)
				{
					if (String.Compare(plugin.Module, module, StringComparison.InvariantCultureIgnoreCase) == 0)
						return plugin;
				}
				// When nothing matches, the error is written to the owner's event log before the
				// ArgumentException is thrown, so callers can check Exists first to avoid a logged
				// error.
				var error = $"KernelModel.KernelObjects.InfoPlugins : {module} is missing";
				Owner.Log.WriteEntry(error, EventLogEntryType.Error);
				throw new ArgumentException(error);
			}
		}

		internal void LoadPlugins()
		{
			string[] assemblyNames = null;
			ushort module;

			TraceManager.Instance.WriteInfo(TraceContext.TraceModule, TracingLevel.Info, Dravenex.ServiceMetadata.ServiceName, "EnumeratePlugins");
			// Clearing first means a repeated call rebuilds the list instead of appending
			// duplicates.
			plugins.Clear();

			module = Owner.LicenseService.SentinelProgram;

			// A program number with no entry falls back to the Demo filter. The selected entry is
			// split at commas, so a two-part entry gives two allowed names.
			string[] filter = moduleFilters[(moduleFilters.ContainsKey(module) ? module : Demo)].Split(',');

			// This sits outside the per-file try, so a missing PlugIns folder makes GetFiles throw
			// out of this method.
			assemblyNames = System.IO.Directory.GetFiles(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "PlugIns"), "*.alx");

			foreach (string assemblyName in assemblyNames)
			{
				// The module name is the lowercased file name without its extension. For example,
				// "Print.Converter.alx" becomes "print.converter", which is the name
				// DisableProgrammerPlugin removes.
				string filename = Path.GetFileNameWithoutExtension(assemblyName).ToLower(CultureInfo.InvariantCulture);

				try
				{
					TraceManager.Instance.WriteInfo(TraceContext.TraceModule, TracingLevel.Info, Dravenex.ServiceMetadata.ServiceName, "LoadPlugin {0}", assemblyName);
					// An unsigned or unreadable file throws here and lands in the catch, so one
					// bad file does not stop the others from loading.
					X509Certificate2 certificate = new X509Certificate2(X509Certificate.CreateFromCertFile(assemblyName));
					Assembly loAssembly;

					// Only an exact thumbprint match loads the assembly. Any other certificate
					// leads to the "Certificate error" trace below.
					if ("33CB33935A9D2B736BE390C8A7E462954C9CBC12" == certificate.Thumbprint)
						loAssembly = Assembly.LoadFrom(assemblyName);
					else
						loAssembly = null;

					if (loAssembly != null)
					{
						Type[] toConnectors = loAssembly.GetTypes();

						for (int connector = 0; connector < toConnectors.Length; connector++)
						{
							object[] attributes;

							Type toC = toConnectors[connector];
							// Inherited attributes count, and only the first DescriptionAttribute
							// found is examined.
							attributes = toC.GetCustomAttributes(typeof(DescriptionAttribute), true);
							if (attributes.Length != 0)
							{
								DescriptionAttribute loDescription = attributes[0] as DescriptionAttribute;

								if (loDescription != null)
								{
									if (String.Compare(loDescription.Description, "pnp", true) == 0)
									{
										// The allowed names are matched exactly, so the lowercase
										// module name must equal one of the filter parts.
										if (filter.Contains(filename))
										{
											// EnableLicence must be a public static parameterless
											// method returning bool. If it is missing or throws,
											// the catch also skips every remaining type in this
											// file.
											if ((bool)toC.InvokeMember("EnableLicence", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null))
											{
												InfoPlugin loPlugIn = new InfoPlugin
												{
													FileName = assemblyName,
													AssemblyName = loAssembly.FullName,
													TypeName = toC.FullName,
													Module = filename,
													Copyright = toC.InvokeMember("Copyright", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty, null, null, null) as string,
													Purpose = (KernelModel.PluginInterface.PurposeFlag)toC.InvokeMember("Purpose", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty, null, null, null),
													Format = (int)toC.InvokeMember("Formats", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty, null, null, null)
												};

												Dictionary<int, string> language;

												// Languages, Descriptions and Versions are optional.
												// A null or non-matching value leaves the record's
												// existing dictionary in place.
												language = toC.InvokeMember("Languages", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty, null, null, null) as Dictionary<int, string>;
												if (language != null)
													loPlugIn.Names = language;

												language = toC.InvokeMember("Descriptions", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty, null, null, null) as Dictionary<int, string>;
												if (language != null)
													loPlugIn.Descriptions = language;

												language = toC.InvokeMember("Versions", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty, null, null, null) as Dictionary<int, string>;
												if (language != null)
													loPlugIn.Versions = language;

												plugins.Add(loPlugIn);
											}
										}
									}
								}
							}
						}
					}
					else
						TraceManager.Instance.WriteError(TraceContext.TraceModule, TracingLevel.Info, Dravenex.ServiceMetadata.ServiceName, "Certificate error {0}", assemblyName);
				}
				catch (Exception e)
				{
					// The full exception goes to the event log, and then the message of every
					// nested inner exception is traced one by one.
					Owner.Log.WriteEntry(e.ToString(), EventLogEntryType.Error);
					TraceManager.Instance.WriteError(TraceContext.TraceModule, TracingLevel.Info, Dravenex.ServiceMetadata.ServiceName, "Load {0} Assembly error", assemblyName);

					TraceManager.Instance.WriteError(TraceContext.TraceModule, TracingLevel.Info, Dravenex.ServiceMetadata.ServiceName, "Bad Assembly {0} error {1} {2}", assemblyName, e.GetType().FullName, e.Message);
					while (e.InnerException != null)
					{
						e = e.InnerException;
						TraceManager.Instance.WriteError(TraceContext.TraceModule, TracingLevel.Info, Dravenex.ServiceMetadata.ServiceName, "Bad Assembly internal {0} error {1} {2}", assemblyName, e.GetType().FullName, e.Message);
					}
				}
			}
			TraceManager.Instance.WriteInfo(TraceContext.TraceModule, TracingLevel.Info, Dravenex.ServiceMetadata.ServiceName, "EnumeratePlugins done");
		}

		public void DisableProgrammerPlugin()
		{
			// Only the first plugin whose module matches, ignoring case, is removed.
			InfoPlugin toConverter = plugins.FirstOrDefault(e => string.Compare(e.Module, "print.converter", StringComparison.OrdinalIgnoreCase) == 0);
			if (toConverter != null)
				plugins.Remove(toConverter);
		}
	}

	/// <summary>
	/// A dictionary whose value for a key is built with T1's parameterless constructor the first
	/// time it is requested.
	/// </summary>
	sealed class LazyDictionary<T0, T1> : Dictionary<T0, T1> where T1 : new()
	{
		private readonly object syncRoot = new object();

		public T1 GetOrCreate(T0 toKey)
		{
			// The check is repeated inside the lock so two threads that both miss the first check
			// cannot both call Add, which would throw on the duplicate key.
			if (!base.ContainsKey(toKey))
			{
				lock (syncRoot)
				{
					if (!base.ContainsKey(toKey))
						base.Add(toKey, new T1());
				}
			}
			T1 toValue;

			base.TryGetValue(toKey, out toValue);

			return toValue;
		}
	}
}
