/*
 * Resolves a printer share name to a local printer name through WMI, clears the jobs of a print
 * queue, writes localized traces and runs an engine settings sync behind a static busy flag. A
 * printer path is split into server and queue by ParsePrinterPath, which then hands both to
 * PurgeQueue. TraceLocalized and RunUpdateOptions share instance state with the rest of the
 * partial class through kernel, Name and Sentinel. The static constructor sets the shared lock
 * objects, the name mapping table and the task factory for plugin state checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Printing;
using System.Threading.Tasks;
using System.Management;
using KernelModel.PluginInterface;
using PluginInterface;
using SyvaTor.Properties;
using Microsoft.Win32;
using SyvaTor.QuaneTra;

namespace SyvaTor
{
	public partial class Plugin : PluginInterface.IPrintPluginContract, IPluginProcess, IPlugin
	{
		/// <summary>
		/// Walks every Win32_Printer entry and returns the Name of the first one whose ShareName
		/// matches. It returns an empty string when nothing matches or the WMI query throws.
		/// </summary>
		private string FindPrinterNameByDriver(string sPrinterShare)
		{
			string result;
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("Select * from Win32_Printer");
				using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = managementObjectSearcher.Get().GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ManagementBaseObject managementBaseObject = enumerator.Current;
						string text = managementBaseObject.GetPropertyValue("Name").ToString();
						string text2 = managementBaseObject.GetPropertyValue("ShareName")?.ToString();
						// The comparison ignores case, so "HP01" matches "hp01". A printer without
						// a share name yields null, which matches only when sPrinterShare is null
						// too.
						if (string.Compare(sPrinterShare, text2, StringComparison.OrdinalIgnoreCase) == 0)
						{
							return text;
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceManager.Instance.WriteError(this.Name, TracingLevel.Level_1, this.Name, "GetPrinterNameFromShare: {0}", new object[]
				{
					ex.Message
				});
			}
			TraceManager.Instance.WriteInfo(this.Name, TracingLevel.Level_1, this.Name, "Print server not found for {0}", new object[]
			{
				sPrinterShare
			});
			// Reached after a logged exception as well as after a full search with no match.
			result = "";
			return result;
		}

		/// <summary>
		/// Does nothing for a null or empty printer name. Errors from opening or purging the queue
		/// are logged and not rethrown.
		/// </summary>
		private void PurgeQueue(string sPrinterName, string sPrintServer)
		{
			bool flag = string.IsNullOrEmpty(sPrinterName);
			if (!flag)
			{
				try
				{
					// An empty server name means the local print server. Otherwise the queue is
					// opened on the named server.
					bool flag2 = string.IsNullOrEmpty(sPrintServer);
					PrintServer printServer;
					if (flag2)
					{
						TraceManager.Instance.WriteInfo("PluginInterface", TracingLevel.Level_1, "QuaneTra", "GetPrintServer PrintServer.LocalServer", new object[0]);
						printServer = new PrintServer();
					}
					else
					{
						TraceManager.Instance.WriteInfo("PluginInterface", TracingLevel.Level_1, "QuaneTra", "GetPrintServer {0}", new object[]
						{
							sPrintServer
						});
						printServer = new PrintServer(sPrintServer);
					}
					// Administrative rights on the printer are requested here because Purge needs
					// them.
					using (PrintQueue printQueue = new PrintQueue(printServer, sPrinterName, PrintSystemDesiredAccess.AdministratePrinter))
					{
						TraceManager.Instance.WriteInfo("PluginInterface", TracingLevel.Level_1, "QuaneTra", "Found {0} jobs in Print Que", new object[]
						{
							printQueue.NumberOfJobs
						});
						// With zero jobs the purge is skipped and only a trace line is written.
						bool flag3 = printQueue.NumberOfJobs > 0;
						if (flag3)
						{
							printQueue.Purge();
						}
						else
						{
							TraceManager.Instance.WriteInfo("PluginInterface", TracingLevel.Level_1, "QuaneTra", "No jobs in Print Que", new object[0]);
						}
					}
					printServer.Dispose();
				}
				catch (Exception ex)
				{
					TraceManager.Instance.WriteError("PluginInterface", TracingLevel.Level_1, "QuaneTra", "CleanUpJobInPrintQue {0}", new object[]
					{
						ex.Message
					});
				}
			}
		}

		/// <summary>
		/// Only a path that starts with the resource prefix gets a server part, taken up to the
		/// last backslash. Any other path is purged on the local server.
		/// </summary>
		private void ParsePrinterPath(string sPathToPDF)
		{
			string text = string.Empty;
			bool flag = sPathToPDF.StartsWith(ResourceStrings.LookupString(11454));
			if (flag)
			{
				int num = sPathToPDF.LastIndexOf("\\");
				bool flag2 = num == -1;
				if (!flag2)
				{
					// For "\\srv\q1" the last backslash is at index 5, so the server becomes
					// "\\srv".
					text = sPathToPDF.Substring(0, num);
				}
			}
			// The whole path, not only its last segment, is passed as the queue name.
			this.PurgeQueue(sPathToPDF, text);
		}

		/// <summary>
		/// Returns the resource text in the kernel's current culture, formatted with args when any
		/// are given. The trace itself is written with the en-US text.
		/// </summary>
		private string TraceLocalized(string sKey, TracingType tType, TracingLevel tLevel, params object[] args)
		{
			string text = Properties.Resources.ResourceManager.GetString(sKey, this.kernel.CurrentCulture);
			string text2 = text;
			// When the current culture differs from en-US, the en-US text is fetched for the trace
			// so that logs stay in English.
			bool flag = !this.kernel.CurrentCulture.Equals(Plugin.Culture);
			if (flag)
			{
				text2 = Properties.Resources.ResourceManager.GetString(sKey, Plugin.Culture);
			}
			// A culture mismatch forces the trace out even below the kernel's trace level.
			bool flag2 = flag || (int)tLevel >= this.kernel.TraceLevel;
			if (flag2)
			{
				TraceManager.Instance.WriteTrace(tType, tLevel, this.Sentinel, this.Name, text2, args);
			}
			// With no args the text is returned raw, so braces in it are never parsed as format
			// items.
			bool flag3 = args.Length == 0;
			string result;
			if (flag3)
			{
				result = text;
			}
			else
			{
				result = string.Format(text, args);
			}
			return result;
		}

		/// <summary>
		/// Sets IsUpdateOptionsActive while SyncEngineSettings runs. A failure goes to the kernel's
		/// event log, or is dropped if there is no kernel.
		/// </summary>
		private void RunUpdateOptions(object state)
		{
			Plugin.IsUpdateOptionsActive = true;
			try
			{
				this.SyncEngineSettings();
			}
			catch (Exception ex)
			{
				bool flag = this.kernel != null;
				if (flag)
				{
					this.kernel.Log.WriteEntry(ex.ToString(), EventLogEntryType.Error);
				}
			}
			// Reset after the catch, so the flag clears whether or not the sync failed.
			Plugin.IsUpdateOptionsActive = false;
		}

		static Plugin()
		{
			Plugin.SyncRoot = new object();
			Plugin.Culture = CultureInfo.GetCultureInfo("en-US");
			Plugin.PrinterItems = new List<PrinterItem>();
			Plugin.LockObject = new object();
			// Maps names to the names that replace them, such as the "[JOB_NAME]" placeholder to
			// "[Ctl$job_name]". Both "[User Name]" and "[User_Name]" map to the same target.
			Plugin.NameMap = new Dictionary<string, string>
			{
				{
					"true",
					"True"
				},
				{
					"use_saved_jdt",
					"TRUE"
				},
				{
					"[NONAME]",
					"[n.n.]"
				},
				{
					"Model",
					"QuaneTraTtfModel"
				},
				{
					"Creator",
					"QuaneTraTtfCreator"
				},
				{
					"Company",
					"QuaneTraTtfCompany"
				},
				{
					"[JOB_NAME]",
					"[Ctl$job_name]"
				},
				{
					"[User Name]",
					"[User$user_name]"
				},
				{
					"[Domain_V]",
					"[Ctl$domain_v]"
				},
				{
					"[User_Name]",
					"[User$user_name]"
				},
				{
					"[Machine_Name]",
					"[Ctl$machine_name]"
				},
				{
					"TemplateToUse",
					"QuaneTraCreatorTemplateToUse"
				},
				{
					"FailoverToLocalPrintDriver",
					"QuaneTraCreatorFailoverToLocalPrintDriver"
				}
			};
			Plugin.PollTimer = null;
			Plugin.ConcurrencyLevel = 1;
			// Built with ConcurrencyLevel 1. Tasks from PluginStateCheckTaskFactory all run on
			// this scheduler.
			Plugin.PluginStateCheckTaskScheduler = new LimitedConcurrencyLevelTaskScheduler(Plugin.ConcurrencyLevel);
			Plugin.PluginStateCheckTaskFactory = new TaskFactory(Plugin.PluginStateCheckTaskScheduler);
			Plugin.EnabledFlag = 1;
			Plugin.BufferSize = 240;
		}
	}
}
