using System;
using System.IO;
using System.Linq;
using KernelModel.KernelObjects;
using KernelModel.PluginInterface;
using WcfLauncher.RemoteManager;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// The service (WcfKernelService) through the RemoteManager library's duplex client, as the
	/// Manager (005) and the launcher (001) build it.
	/// </summary>
	public class ServiceTests : IDisposable
	{
		private readonly ServiceFixture service = new ServiceFixture();

		public void Dispose() { service.Dispose(); }

		private static void RegisterPlugins(Application app)
		{
			ServiceFixture.RegisterPlugin(app, "fileinput", PurposeFlag.Input, "File input");
			ServiceFixture.RegisterPlugin(app, "labelprint", PurposeFlag.Process, "Label print");
			ServiceFixture.RegisterPlugin(app, "fileoutput", PurposeFlag.Output, "File output");
			ServiceFixture.RegisterPlugin(app, "filereport", PurposeFlag.Report, "File report");
		}

		/// <summary>
		/// The service started as the README says: a user and a folder made through it are there
		/// after a restart; the launcher's endpoint reports no licence; the kernel's licence check
		/// (demonstration mode) then ends the service, telling its clients.
		/// </summary>
		[Fact]
		public void Service_UsersAndFolders_KeptAfterRestart_LicenceCheckEndsIt()
		{
			service.Start();
			UserInfo admin;
			var client = service.Connect(new ServiceCallback(), "admin", "", out admin);
			Assert.NotEqual(0u, admin.Index);
			Assert.Equal(4, admin.Level);
			Assert.Empty(client.GetGroupList());
			Assert.Empty(client.GetSentinelList());

			client.AddUser("operator", "secret", 2);
			UserInfo refused;
			service.Connect(new ServiceCallback(), "operator", "wrong", out refused);
			Assert.Equal(0u, refused.Index);
			string folder = client.MakeFolder(service.DataPath, "Jobs");
			Assert.Equal(Path.Combine(service.DataPath, "Jobs"), folder);

			service.Restart();
			var events = new ServiceCallback();
			UserInfo user;
			client = service.Connect(events, "operator", "secret", out user);
			Assert.NotEqual(0u, user.Index);
			Assert.Equal(2, user.Level);
			Assert.Contains(folder, client.GetDirectoryList(service.DataPath));

			UserInfo launcherUser;
			var launcher = service.Connect(new ServiceCallback(), "WcfLauncher", "", out launcherUser, launcher: true);
			Assert.True(launcher.GetInstalledProducts().Single().IsNoLicense);

			Assert.NotNull(events.WaitFor("ServiceStopped", 20));
			Assert.True(service.Process.WaitForExit(10000));
			Assert.Equal(1, service.Process.ExitCode);
		}

		/// <summary>
		/// The service started by mono-service as the README says listens on both endpoints and
		/// answers; SIGTERM to the process in the lock file stops it through OnStop, telling its
		/// clients (mono-service then removes its lock file, which the licence stop's exit leaves).
		/// </summary>
		[Fact]
		public void Service_UnderMonoService_AnswersAndStopsOnSigterm()
		{
			service.StartAsService();
			var events = new ServiceCallback();
			UserInfo admin, launcherUser;
			var client = service.Connect(events, "admin", "", out admin);
			Assert.NotEqual(0u, admin.Index);
			Assert.True(service.Connect(new ServiceCallback(), "WcfLauncher", "", out launcherUser, launcher: true).Ping());

			System.Diagnostics.Process.Start("kill", "-TERM " + File.ReadAllText(service.LockFile).Trim()).WaitForExit();
			Assert.NotNull(events.WaitFor("ServiceStopped"));
			for (int i = 0; i < 50 && File.Exists(service.LockFile); i++)
				System.Threading.Thread.Sleep(100);
			Assert.False(File.Exists(service.LockFile));
		}

		/// <summary>
		/// A sentinel made with a map and plug-ins (registered behind the signature check), read
		/// back, edited into another group, duplicated and deleted; every change reaches the
		/// client (a client that went away is left out) and survives a restart.
		/// </summary>
		[Fact]
		public void Sentinel_WithPlugins_CreatedEditedDuplicatedDeleted()
		{
			service.StartInProcess(RegisterPlugins);
			var events = new ServiceCallback();
			UserInfo admin;
			var client = service.Connect(events, "admin", "", out admin);
			Assert.Equal(new[] { "fileinput" }, client.GetInputPlugins(0).Select(p => p.Module));
			UserInfo other;
			ServiceFixture.Close(service.Connect(new ServiceCallback(), "admin", "", out other));

			Assert.Equal("Labels", client.NewSentinel("Line1", "Labels", "fileinput", "labelprint", "fileoutput", "filereport", "job.map", "", 0, false, 2, ""));
			Assert.NotNull(events.WaitFor("SentinelListChanged"));
			var info = client.GetSentinelInfo("Line1_Labels", 0);
			Assert.Equal("fileinput", info.InputModule);
			Assert.Equal("File input", info.Input);
			Assert.Equal("labelprint", info.ProcessModules);
			Assert.Equal("fileoutput", info.OutputModules);
			Assert.Equal("filereport", info.ReportModules);
			Assert.True(info.NeedMap);
			Assert.Equal(SentinelStates.Stopped, (SentinelStates)client.GetSentinelState("Line1_Labels"));

			Assert.Equal("Labels2", client.EditSentinel("Line1", "Labels", "Line2", "Labels2", "fileinput", "", "fileoutput", "", "", "", 0, false, 2, ""));
			Assert.NotNull(events.WaitFor("SentinelListChanged"));
			Assert.Equal(new[] { "Line2" }, client.GetGroupList());
			info = client.GetSentinelInfo("Line2_Labels2", 0);
			Assert.Equal("", info.ProcessModules);
			Assert.False(info.NeedMap);

			Assert.Equal("Labels2 (2)", client.DuplicateSentinel("Line2_Labels2"));
			Assert.NotNull(events.WaitFor("SentinelListChanged"));
			Assert.Equal("fileoutput", client.GetSentinelInfo("Line2_Labels2 (2)", 0).OutputModules);
			client.DeleteSentinel("Line2_Labels2");
			Assert.NotNull(events.WaitFor("SentinelListChanged"));

			service.Restart();
			client = service.Connect(new ServiceCallback(), "admin", "", out admin);
			Assert.Equal(new[] { "Line2_Labels2 (2)" }, client.GetSentinelList().Select(s => s.Id));
			info = client.GetSentinelInfo("Line2_Labels2 (2)", 0);
			Assert.Equal("fileinput", info.InputModule);
			Assert.Equal("fileoutput", info.OutputModules);
		}

		/// <summary>A complete, enabled sentinel is not started without a licence, and the caller is told so.</summary>
		[Fact]
		public void StartSentinel_RefusingLicence_StaysStoppedAndCallerIsTold()
		{
			service.StartInProcess(RegisterPlugins);
			var events = new ServiceCallback();
			UserInfo admin;
			var client = service.Connect(events, "admin", "", out admin);
			client.NewSentinel("Line1", "Labels", "fileinput", "", "fileoutput", "", "", "", 0, false, 2, "");
			client.EnableSentinel("Line1_Labels", true);
			Assert.Equal(true, events.WaitFor("SentinelEnable")[2]);

			client.StartSentinel("Line1_Labels");
			var notice = events.WaitFor("Notify");
			Assert.Equal(NotificationType.WarningLicenseNone, notice[3]);
			Assert.Equal(SentinelStates.Stopped, (SentinelStates)client.GetSentinelState("Line1_Labels"));
			Assert.Equal("", client.GetActiveSentinels());
		}

		/// <summary>The jobs of a sentinel that the kernel sends reach the client listening to that sentinel only.</summary>
		[Fact]
		public void JobList_ReachesTheClientListeningToThatSentinel()
		{
			service.StartInProcess(null);
			var listening = new ServiceCallback();
			var other = new ServiceCallback();
			UserInfo info, otherInfo;
			var client = service.Connect(listening, "admin", "", out info);
			service.Connect(other, "admin", "", out otherInfo).RegisterJobListener(otherInfo.Index, "Line1_Other");
			client.RegisterJobListener(info.Index, "Line1_Labels");

			var kernel = service.Host.Kernel;
			Assert.True(kernel.JobListNeeded("Line1/Labels"));
			kernel.SendJobList("Line1/Labels", "job1.txt\t10:00\t2\tWaiting");
			var call = listening.WaitFor("JobList");
			Assert.Equal("Line1_Labels", call[1]);
			Assert.Equal("job1.txt\t10:00\t2\tWaiting", call[2]);
			Assert.Null(other.WaitFor("JobList", 1));
		}
	

		/// <summary>
		/// The Manager's auto-start (SkipLogin) connects as the service's own client name without a
		/// password and gets an administrator's session; with a password that name is an unknown user.
		/// </summary>
		[Fact]
		public void Connect_ServiceClientName_IsAdministrator_OnlyWithoutPassword()
		{
			service.StartInProcess(null);
			UserInfo info;
			service.Connect(new ServiceCallback(), Dravenex.Product.SpecialClientName, "", out info);
			Assert.NotEqual(0u, info.Index);
			Assert.Equal(4, info.Level);
			service.Connect(new ServiceCallback(), Dravenex.Product.SpecialClientName, "secret", out info);
			Assert.Equal(0u, info.Index);
		}

		/// <summary>A line written to a sentinel's log reaches the client listening to that sentinel's log only.</summary>
		[Fact]
		public void LogLine_ReachesTheClientListeningToThatSentinelsLog()
		{
			service.StartInProcess(RegisterPlugins);
			var listening = new ServiceCallback();
			var other = new ServiceCallback();
			UserInfo info, otherInfo;
			var client = service.Connect(listening, "admin", "", out info);
			client.NewSentinel("Line1", "A", "fileinput", "", "fileoutput", "", "", "", 0, false, 2, "");
			client.NewSentinel("Line1", "B", "fileinput", "", "fileoutput", "", "", "", 0, false, 2, "");
			client.RegisterLogListener(info.Index, "Line1_A");
			service.Connect(other, "admin", "", out otherInfo).RegisterLogListener(otherInfo.Index, "Line1_B");

			service.Host.Kernel.OnLogEvent("Line1/A", "", "paper out", EventType.System);
			var call = listening.WaitFor("SentinelLogChanged");
			Assert.Equal("Line1_A", call[1]);
			Assert.EndsWith("\tLine1/A\tSystem\tpaper out", (string)call[2]);
			Assert.Null(other.WaitFor("SentinelLogChanged", 1));
		}

		/// <summary>DeleteJob takes the path the Manager sends (field 3 of its job line): that file goes, and its line.</summary>
		[Fact]
		public void DeleteJob_RemovesTheFileAndTheLineOfThatPath()
		{
			service.StartInProcess(null);
			var events = new ServiceCallback();
			UserInfo info;
			var client = service.Connect(events, "admin", "", out info);
			client.RegisterJobListener(info.Index, "Line1_Labels");
			string first = Path.Combine(service.DataPath, "a.txt"), second = Path.Combine(service.DataPath, "b.txt");
			File.WriteAllText(first, "");
			File.WriteAllText(second, "");
			service.Host.Kernel.SendJobList("Line1/Labels", "a.txt\t10:00\t1\t" + first + "\nb.txt\t10:01\t2\t" + second);
			Assert.NotNull(events.WaitFor("JobList"));

			client.DeleteJob("Line1_Labels", first);
			Assert.Equal("b.txt\t10:01\t2\t" + second, events.WaitFor("JobList")[2]);
			Assert.False(File.Exists(first));
			Assert.True(File.Exists(second));
		}
	}
}
