using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using KernelModel.KernelEvents;
using KernelModel.KernelObjects;
using KernelModel.PluginInterface;
using PluginInterface;
using WcfLauncher.RemoteManager;
using NotificationType = WcfLauncher.RemoteManager.NotificationType;

namespace WcfKernelService
{
	/// <summary>
	/// The RemoteManager service over the kernel: one instance for every client. A sentinel is
	/// named on the wire "Group_Name" (the clients split it on '_'); the kernel's id is
	/// "Group/Name". The kernel's events go to every connected client through its callback.
	/// The plug-ins' settings, the printers and the rest are in RemoteManager.Plugins.cs.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
		AddressFilterMode = AddressFilterMode.Any, IncludeExceptionDetailInFaults = true)]
	public partial class RemoteManager : IRemoteManager
	{
		#region Sessions
		private class Session
		{
			public uint Index;
			public string LogListener;
			public IRemoteManagerCallback Callback;
			public string Id;
		}

		private readonly Application app;
		// Les objets du noyau ne sont pas faits pour plusieurs fils : un verrou pour eux.
		private readonly object kernelLock = new object();
		private readonly List<Session> sessions = new List<Session>();
		private readonly Dictionary<string, string> jobLists = new Dictionary<string, string>();
		private uint lastIndex;

		public RemoteManager(Application app)
		{
			this.app = app;
			app.SentinelState += e => Broadcast(c => c.SentinelState(WireId(e.Id), e.Time, (int)e.State, e.Processed, e.Errors));
			app.SentinelEnable += e => Broadcast(c => c.SentinelEnable(WireId(e.Id), e.Enable));
			app.SentinelRefresh += e => Broadcast(c => c.SentinelRefresh(WireId(e.Id)));
			app.SentinelListChanged += () => Broadcast(c => c.SentinelListChanged());
			app.NewJobList += OnNewJobList;
			app.SendNotification += e => Broadcast(c => c.Notify(e.TitleID, e.MessageID, (NotificationType)(int)e.NotificationType, e.MessageParams));
			LogManager.LineWritten += (id, line) => Broadcast(c => c.SentinelLogChanged(WireId(id), line), s => s.LogListener == id);
		}

		/// <summary>
		/// Calls every connected client; a client that went away (its callback throws or its
		/// channel is no longer open) is dropped.
		/// </summary>
		private void Broadcast(Action<IRemoteManagerCallback> call, Func<Session, bool> filter = null)
		{
			Session[] targets;
			lock (sessions)
				targets = sessions.Where(s => filter == null || filter(s)).ToArray();
			foreach (var session in targets)
			{
				try
				{
					if (((ICommunicationObject)session.Callback).State != CommunicationState.Opened)
						throw new CommunicationObjectAbortedException();
					call(session.Callback);
				}
				catch (Exception)
				{
					lock (sessions)
						sessions.Remove(session);
					app.JobsRecipient.Remove(session.Index);
				}
			}
		}

		private static IRemoteManagerCallback CurrentCallback()
		{
			return OperationContext.Current.GetCallbackChannel<IRemoteManagerCallback>();
		}

		private Session CurrentSession()
		{
			lock (sessions)
				return sessions.FirstOrDefault(s => s.Id == OperationContext.Current.SessionId);
		}

		internal void NotifyServiceStopped()
		{
			Broadcast(c => c.ServiceStopped());
		}

		/// <summary>
		/// Index 0 tells the client that the user or the password is wrong; the client's callback is
		/// kept either way (the launcher connects under its own name for the notifications). The
		/// service's own client name (the Manager's auto-start) without a password is the administrator.
		/// </summary>
		public UserInfo Connect(string user, string pwd)
		{
			User found;
			lock (kernelLock)
				found = user == Dravenex.ServiceMetadata.ClientName && string.IsNullOrEmpty(pwd)
					? new User { Name = user, Level = 4 }
					: app.SentinelUserManager.GetUser(user, pwd ?? string.Empty);
			var session = new Session { Callback = CurrentCallback(), Id = OperationContext.Current.SessionId };
			lock (sessions)
			{
				if (found != null)
					session.Index = ++lastIndex;
				sessions.RemoveAll(s => s.Id == session.Id);
				sessions.Add(session);
			}
			return new UserInfo { Index = session.Index, Level = found != null ? found.Level : 0, Language = app.Settings.Language };
		}

		public void Disconnect(uint id)
		{
			lock (sessions)
				sessions.RemoveAll(s => s.Id == OperationContext.Current.SessionId || (id != 0 && s.Index == id));
			app.JobsRecipient.Remove(id);
		}

		public bool Ping()
		{
			return true;
		}

		public string GetHostName()
		{
			return Dns.GetHostName();
		}

		public void SetLanguage(int language)
		{
			lock (kernelLock)
			{
				if (!Settings.Languages.ContainsKey(language))
					return;
				app.Settings.Language = language;
				app.Write();
			}
		}

		public void SetEmergencyMode(bool bEmergencyMode)
		{
			lock (kernelLock)
				app.Settings.EmergencyMode = bEmergencyMode;
		}

		public bool IsServerResponding(string serverName, int serverPort)
		{
			try
			{
				using (var client = new TcpClient())
					return client.ConnectAsync(serverName, serverPort).Wait(TimeSpan.FromSeconds(5)) && client.Connected;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool IsAdminHasNotPassword()
		{
			lock (kernelLock)
				return app.SentinelUserManager.IsAdminHasNotPassword();
		}
		#endregion

		#region Sentinels
		private static string WireId(string kernelId)
		{
			int i = kernelId.IndexOf('/');
			return i < 0 ? kernelId : kernelId.Substring(0, i) + "_" + kernelId.Substring(i + 1);
		}

		private static string KernelId(string wireId)
		{
			int i = wireId.IndexOf('_');
			return i < 0 ? wireId : wireId.Substring(0, i) + "/" + wireId.Substring(i + 1);
		}

		/// <summary>The sentinel "Group_Name"; an unknown one throws (the kernel logs it).</summary>
		private Sentinel Find(string wireId)
		{
			int i = wireId.IndexOf('_');
			return i < 0 ? app.Groups[wireId][string.Empty] : app.Groups[wireId.Substring(0, i)][wireId.Substring(i + 1)];
		}

		private static string PluginText(Dictionary<int, string> texts, int language, string module)
		{
			if (texts == null)
				return module;
			string text;
			return texts.TryGetValue(language, out text) || texts.TryGetValue(0, out text) ? text : module;
		}

		/// <summary>Sentinels may be added while the licence's limit (0: none) is not reached.</summary>
		private bool SentinelLimitReached()
		{
			int max = app.LicenseService.MaxSentinels;
			return max > 0 && app.Groups.Sum(g => g.Count) >= max;
		}

		private void Saved()
		{
			app.Write();
		}

		private void AddPlugins(Sentinel sentinel, string modules, PurposeFlag role)
		{
			foreach (var module in (modules ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				if (app.InfoPlugins.Exists(module))
					sentinel.Add(app.InfoPlugins[module], role);
		}

		/// <summary>
		/// stopOnError sets bit 1 (a job error stops), stopIndex 1 or 2 sets bit 2 (the group) or
		/// bit 4 (all groups), as Sentinel.HandleFailure reads them. The map comes last: it
		/// updates the sentinel's state (under construction or stopped).
		/// </summary>
		private void Configure(Sentinel sentinel, string input, string process, string output, string report, string map,
			string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath)
		{
			sentinel.Clear();
			AddPlugins(sentinel, input, PurposeFlag.Input);
			AddPlugins(sentinel, process, PurposeFlag.Process);
			AddPlugins(sentinel, output, PurposeFlag.Output);
			AddPlugins(sentinel, report, PurposeFlag.Report);
			sentinel.Comment = comment ?? string.Empty;
			sentinel.StopOnError = (stopOnError ? 1 : 0) | (stopIndex << 1);
			sentinel.PriorityLevel = priorityLevel;
			sentinel.JobErrorsPath = jobErrorsPath ?? string.Empty;
			sentinel.Map = map ?? string.Empty;
		}

		private void RemoveSentinel(Sentinel sentinel)
		{
			Group group = sentinel.Owner;
			group.Remove(sentinel.Name);
			if (group.Count == 0)
				app.Groups.Remove(group.Name);
		}

		public string[] GetGroupList()
		{
			lock (kernelLock)
				return app.Groups.Select(g => g.Name).ToArray();
		}

		public SentinelItem[] GetSentinelList()
		{
			lock (kernelLock)
				return app.Groups.SelectMany(g => g).Select(s => new SentinelItem
				{
					Id = WireId(s.Id),
					Enable = s.Enable,
					State = (int)s.State,
					Processed = s.Processed,
					Errors = s.Errors,
					PriorityLevel = s.PriorityLevel
				}).ToArray();
		}

		public SentinelInfo GetSentinelInfo(string id, int language)
		{
			lock (kernelLock)
			{
				Sentinel sentinel = Find(id);
				InfoPlugin input = sentinel.InputPlugin;
				Func<IEnumerable<InfoPlugin>, string> names = items => string.Join(",", items.Select(p => PluginText(p.Names, language, p.Module)));
				Func<IEnumerable<InfoPlugin>, string> modules = items => string.Join(";", items.Select(p => p.Module));
				return new SentinelInfo
				{
					Input = input != null ? PluginText(input.Names, language, input.Module) : string.Empty,
					InputModule = input != null ? input.Module : string.Empty,
					Process = names(sentinel.ProcessPlugins),
					ProcessModules = modules(sentinel.ProcessPlugins),
					Output = names(sentinel.OutputPlugins),
					OutputModules = modules(sentinel.OutputPlugins),
					Report = names(sentinel.ReportPlugins),
					ReportModules = modules(sentinel.ReportPlugins),
					Map = sentinel.Map,
					MapFullPath = string.IsNullOrEmpty(sentinel.Map) ? string.Empty : app.Settings.MapFileFullPath(sentinel.Map),
					ValidMap = app.Settings.IsMapValid(sentinel.Map),
					NeedMap = sentinel.NeedMap,
					Comment = sentinel.Comment,
					StopOnError = sentinel.StopOnError,
					PriorityLevel = sentinel.PriorityLevel,
					JobErrorsPath = sentinel.JobErrorsPath
				};
			}
		}

		public int GetSentinelState(string id)
		{
			lock (kernelLock)
				return (int)Find(id).State;
		}

		/// <summary>The started sentinels, one id a line (as StartSentinel takes them).</summary>
		public string GetActiveSentinels()
		{
			lock (kernelLock)
				return string.Join(Environment.NewLine, app.Groups.SelectMany(g => g)
					.Where(s => (s.State & SentinelStates.Started) == SentinelStates.Started).Select(s => WireId(s.Id)));
		}

		/// <summary>
		/// Returns the new sentinel's name, "_" when the licence allows no more sentinels, or an
		/// empty string when the group already holds that name.
		/// </summary>
		public string NewSentinel(string group, string name, string input, string process, string output, string report, string map,
			string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath)
		{
			lock (kernelLock)
			{
				if (SentinelLimitReached())
					return "_";
				if (app.Groups.Exists(group) && app.Groups[group].Exists(name))
					return string.Empty;
				Sentinel sentinel = app.Groups.Add(group).Add(name);
				Configure(sentinel, input, process, output, report, map, comment, stopIndex, stopOnError, priorityLevel, jobErrorsPath);
				Saved();
			}
			app.OnSentinelListChanged();
			return name;
		}

		/// <summary>
		/// A stopped sentinel only. Moved to another group or renamed, it is made again under its
		/// new name (keeping its log and its enable flag).
		/// </summary>
		public string EditSentinel(string oldgroup, string oldname, string group, string name, string input, string process, string output,
			string report, string map, string comment, int stopIndex, bool stopOnError, int priorityLevel, string jobErrorsPath)
		{
			lock (kernelLock)
			{
				Sentinel sentinel = app.Groups[oldgroup][oldname];
				if ((sentinel.State & SentinelStates.Started) == SentinelStates.Started)
					return string.Empty;
				if (oldgroup != group || oldname != name)
				{
					if (app.Groups.Exists(group) && app.Groups[group].Exists(name))
						return string.Empty;
					RemoveSentinel(sentinel);
					Sentinel moved = app.Groups.Add(group).Add(name);
					moved.Enable = sentinel.Enable;
					moved.LogFile = sentinel.LogFile;
					moved.LogSize = sentinel.LogSize;
					sentinel = moved;
				}
				Configure(sentinel, input, process, output, report, map, comment, stopIndex, stopOnError, priorityLevel, jobErrorsPath);
				Saved();
			}
			app.OnSentinelListChanged();
			return name;
		}

		/// <summary>A copy in the same group, named "Name (n)", disabled; "_" past the licence's limit.</summary>
		public string DuplicateSentinel(string id)
		{
			string name;
			lock (kernelLock)
			{
				Sentinel source = Find(id);
				if (SentinelLimitReached())
					return "_";
				int n = 2;
				while (source.Owner.Exists(name = string.Format("{0} ({1})", source.Name, n)))
					n++;
				Sentinel copy = source.Owner.Add(name);
				foreach (var plugin in source.ToList())
					copy.Add(plugin.Item, plugin.Role);
				copy.Comment = source.Comment;
				copy.StopOnError = source.StopOnError;
				copy.PriorityLevel = source.PriorityLevel;
				copy.JobErrorsPath = source.JobErrorsPath;
				copy.LogFile = source.LogFile;
				copy.LogSize = source.LogSize;
				copy.Map = source.Map;
				Saved();
			}
			app.OnSentinelListChanged();
			return name;
		}

		public void DeleteSentinel(string id)
		{
			lock (kernelLock)
			{
				Sentinel sentinel = Find(id);
				sentinel.Stop();
				RemoveSentinel(sentinel);
				Saved();
			}
			app.OnSentinelListChanged();
		}

		/// <summary>
		/// ids: one sentinel id a line. The licence decides first, as the kernel does: without a
		/// licence (or under SBS out of emergency mode, or past the licence's number of sentinels)
		/// the sentinel is not started and the caller is told why.
		/// </summary>
		public void StartSentinel(string id)
		{
			var callback = CurrentCallback();
			ILicenseService licence = app.LicenseService;
			foreach (var one in id.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] refusal = null;
				lock (kernelLock)
				{
					Sentinel sentinel = Find(one.Trim());
					bool overLimit = licence.MaxSentinels > 0 && app.Groups.RunningCount() >= licence.MaxSentinels;
					// Sentinel.Start vérifie lui-même la licence (IsNoLicense, SBS).
					if (!overLimit)
						sentinel.Start();
					if (licence.IsNoLicense)
						refusal = new[] { "LicenseNoneTitle", "LicenseNone", NotificationType.WarningLicenseNone.ToString() };
					else if (licence.IsSBS && !app.Settings.EmergencyMode)
						refusal = new[] { "LicenseSBS", "LicenseSBS", NotificationType.WarningLicenseSBS.ToString() };
					else if (overLimit)
						refusal = new[] { "LicenseMaxSentinelTitle", "LicenseMaxSentinel", NotificationType.LicenseMaxSentinel.ToString() };
				}
				if (refusal != null)
				{
					try
					{
						callback.Notify(refusal[0], refusal[1], (NotificationType)Enum.Parse(typeof(NotificationType), refusal[2]), new object[] { one.Trim() });
					}
					catch (Exception) { }
					break;
				}
			}
		}

		public void StopSentinel(string id)
		{
			lock (kernelLock)
				Find(id).Stop();
		}

		/// <summary>Clears the counters and the error flag of a sentinel.</summary>
		public void ResetSentinel(string id)
		{
			Sentinel sentinel;
			lock (kernelLock)
			{
				sentinel = Find(id);
				sentinel.Processed = 0;
				sentinel.Errors = 0;
				sentinel.State &= ~SentinelStates.Error;
			}
			app.OnSentinelState(new SentinelStateEventArgs(sentinel.Id, sentinel.State, 0, 0));
		}

		public void EnableSentinel(string id, bool bEnable)
		{
			Sentinel sentinel;
			lock (kernelLock)
			{
				sentinel = Find(id);
				sentinel.Enable = bEnable;
				Saved();
			}
			app.OnSentinelEnable(new SentinelEnableEventArgs(sentinel.Id, bEnable));
		}
		#endregion

		#region Plugins
		private PluginInfo[] Plugins(PurposeFlag role, int language)
		{
			lock (kernelLock)
				return app.InfoPlugins.Where(p => (p.Purpose & role) != 0).Select(p => new PluginInfo
				{
					Module = p.Module,
					Name = PluginText(p.Names, language, p.Module),
					Description = PluginText(p.Descriptions, language, string.Empty),
					Version = PluginText(p.Versions, language, string.Empty),
					Format = p.Format
				}).ToArray();
		}

		public PluginInfo[] GetInputPlugins(int language) { return Plugins(PurposeFlag.Input, language); }
		public PluginInfo[] GetProcessPlugins(int language) { return Plugins(PurposeFlag.Process, language); }
		public PluginInfo[] GetOutputPlugins(int language) { return Plugins(PurposeFlag.Output, language); }
		public PluginInfo[] GetReportPlugins(int language) { return Plugins(PurposeFlag.Report, language); }
		#endregion

		#region Maps
		public bool IsValidMapFile(string name)
		{
			return app.Settings.IsMapValid(name);
		}

		public string MapFileFolder()
		{
			return app.Settings.MapPath;
		}

		public string MapFileFullPath(string name)
		{
			return app.Settings.MapFileFullPath(name);
		}

		public void SetDefaultMapPath(string path)
		{
			lock (kernelLock)
			{
				app.Settings.MapPath = path;
				Saved();
			}
		}
		#endregion

		#region Files
		public string[] GetFixedDrivesList()
		{
			return DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Fixed && d.IsReady).Select(d => d.Name).ToArray();
		}

		public string[] GetDirectoryList(string path)
		{
			return Directory.GetDirectories(path).OrderBy(d => d, StringComparer.OrdinalIgnoreCase).ToArray();
		}

		/// <summary>searchPattern may hold several patterns separated by ';' ("*.map;*.xml").</summary>
		public string[] GetFileList(string path, string searchPattern)
		{
			return (string.IsNullOrEmpty(searchPattern) ? "*" : searchPattern).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
				.SelectMany(p => Directory.GetFiles(path, p.Trim())).Distinct().OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToArray();
		}

		/// <summary>Makes path\name (or "name (n)" when taken) and returns its full path.</summary>
		public string MakeFolder(string path, string name)
		{
			string folder = Path.Combine(path, name);
			for (int n = 2; Directory.Exists(folder) || File.Exists(folder); n++)
				folder = Path.Combine(path, string.Format("{0} ({1})", name, n));
			return Directory.CreateDirectory(folder).FullName;
		}

		public string MakeFolderFromWeb(string path, string name)
		{
			return MakeFolder(path, name);
		}

		/// <summary>Renames the folder from to the name to (in the same parent folder).</summary>
		public bool RenameFolder(string from, string to)
		{
			try
			{
				Directory.Move(from, Path.Combine(Path.GetDirectoryName(from.TrimEnd('\\', '/')), to));
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool IsFolderValid(string path)
		{
			return !string.IsNullOrEmpty(path) && Directory.Exists(path);
		}

		public bool IsValidFile(string name)
		{
			return !string.IsNullOrEmpty(name) && File.Exists(name);
		}
		#endregion

		#region Users
		public UserListItem[] GetUsers()
		{
			lock (kernelLock)
				return app.SentinelUserManager.UsersList.Select(u => new UserListItem { UserName = u.Name, Password = u.Password, Level = u.Level }).ToArray();
		}

		public void AddUser(string name, string password, int level)
		{
			lock (kernelLock)
				app.SentinelUserManager.AddUser(name, password ?? string.Empty, level);
		}

		public void RemoveUser(string name)
		{
			lock (kernelLock)
				app.SentinelUserManager.RemoveUser(name);
		}

		public void SetUserLevel(string name, int level)
		{
			lock (kernelLock)
				app.SentinelUserManager.SetUserLevel(name, level);
		}

		public void SetUserPassword(string name, string password)
		{
			lock (kernelLock)
				app.SentinelUserManager.SetUserPassword(name, password ?? string.Empty);
		}
		#endregion

		#region Logs and jobs
		/// <summary>The lines of the sentinel's log file (LogManager's "time\tid\ttype\tmessage") that are its own.</summary>
		private static bool IsLineOf(string line, string kernelId)
		{
			string[] parts = line.Split('\t');
			return parts.Length > 1 && parts[1] == kernelId;
		}

		public string[] GetLogsList(string sentinelId)
		{
			string file, kernelId;
			lock (kernelLock)
			{
				Sentinel sentinel = Find(sentinelId);
				file = sentinel.LogFile;
				kernelId = sentinel.Id;
			}
			return File.Exists(file) ? File.ReadAllLines(file).Where(l => IsLineOf(l, kernelId)).ToArray() : new string[0];
		}

		/// <summary>Removes the sentinel's lines from its log file; returns what is left of them (nothing).</summary>
		public string[] DeleteLog(string sentinelId)
		{
			lock (kernelLock)
			{
				Sentinel sentinel = Find(sentinelId);
				if (File.Exists(sentinel.LogFile))
					File.WriteAllLines(sentinel.LogFile, File.ReadAllLines(sentinel.LogFile).Where(l => !IsLineOf(l, sentinel.Id)).ToArray());
			}
			return GetLogsList(sentinelId);
		}

		/// <summary>A job list (one job a line: name, date, size, path) goes to the clients listening to that sentinel.</summary>
		private void OnNewJobList(JobListEventArgs e)
		{
			lock (jobLists)
				jobLists[e.Id] = e.JobList;
			Broadcast(c => c.JobList(WireId(e.Id), e.JobList), s => s.Index != 0 && app.JobsRecipient.Recipient(s.Index) == e.Id);
		}

		/// <summary>The client (id: its session) listens to the jobs of sentinel name (none when empty).</summary>
		public void RegisterJobListener(uint id, string name)
		{
			if (string.IsNullOrEmpty(name))
				app.JobsRecipient.Remove(id);
			else
				app.JobsRecipient.Set(id, KernelId(name));
		}

		public void RegisterLogListener(uint id, string name)
		{
			Session session = CurrentSession();
			if (session != null)
				session.LogListener = string.IsNullOrEmpty(name) ? null : KernelId(name);
		}

		/// <summary>Sends the caller the last job list of the sentinel.</summary>
		public void RefreshJobs(string id)
		{
			string list;
			lock (jobLists)
				jobLists.TryGetValue(KernelId(id), out list);
			try
			{
				CurrentCallback().JobList(id, list ?? string.Empty);
			}
			catch (Exception) { }
		}

		/// <summary>Deletes the job file path of the sentinel and sends the list without it.</summary>
		public void DeleteJob(string id, string path)
		{
			if (File.Exists(path))
				File.Delete(path);
			string kernelId = KernelId(id);
			lock (jobLists)
			{
				string list;
				if (jobLists.TryGetValue(kernelId, out list))
					jobLists[kernelId] = string.Join("\n", list.Split('\n').Where(j => j.Split('\t').ElementAtOrDefault(3) != path));
			}
			RefreshJobs(id);
		}
		#endregion

		#region Licence and tracing
		/// <summary>The licence as the kernel's backend reports it (the refusing stand-in: no licence, no key).</summary>
		private LicenseProductInfo[] Products(bool refresh)
		{
			ILicenseService licence = app.LicenseService;
			enumLicenseKeyMode mode = licence.GetMode(refresh, false);
			return new[]
			{
				new LicenseProductInfo
				{
					ProductName = licence.ProductName,
					ProductVersion = Dravenex.Product.ProductVersion,
					SerialNumber = licence.SerialNumber,
					Id = licence.GetId,
					Port = licence.Port,
					KeyMode = mode,
					KeyStatus = licence.KeyStatus,
					KeyStatusString = licence.KeyStatusString,
					KeyType = licence.KeyType,
					KeyTypeInfo = licence.KeyTypeInfo,
					Error = licence.GetError,
					IsNoLicense = licence.IsNoLicense,
					IsDemoLicense = mode == enumLicenseKeyMode.KEY_MODE_DEMO,
					IsRental = licence.IsRental,
					IsOnline = licence.IsOnLineLicense,
					IsPlatinum = licence.IsPlatinumLicense,
					IsVirtualEnvironment = licence.IsVirtualEnvironment,
					IsVirtualEnvironmentLicense = licence.IsVirtualEnvironmentLicense,
					IsLicenseInfoOlder = licence.IsLicenseInfoOlder,
					IsUpdateLicenseInfoSuccess = licence.IsUpdateLicenseInfoSuccess,
					DaysLeft = licence.DaysLeft,
					DaysLeftCaseNoWeb = licence.DaysLeftCaseNoWeb,
					DeactivationsCount = licence.DeactivationsCount.ToString(),
					MaxPrinters = licence.MaxPrinters,
					SentinelAddons = licence.SentinelAddOn,
					Locale = licence.Locale,
					LicenseInfoFromService = true
				}
			};
		}

		public LicenseProductInfo[] GetInstalledProducts()
		{
			return Products(false);
		}

		public LicenseProductInfo[] UpdateLicenseInfo()
		{
			return Products(true);
		}

		public TracingInfo GetTracingInfo()
		{
			return new TracingInfo { TraceLevel = app.Settings.TraceLevel, MaxTraceSize = app.Settings.MaxTraceSize, TracePath = app.Settings.TracePath };
		}

		public void PutTracingInfo(int traceLevel, int maxTraceSize, string tracePath)
		{
			lock (kernelLock)
			{
				app.Settings.TraceLevel = traceLevel;
				app.Settings.MaxTraceSize = maxTraceSize;
				app.Settings.TracePath = tracePath;
				Saved();
			}
		}
		#endregion
	}
}
