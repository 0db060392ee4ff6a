using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using DorvaRia;
using DorvaRia.Interfaces;
using KernelModel.KernelObjects;
using KernelModel.PluginInterface;
using PluginInterface;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// The TCP/IP server report plug-in (007) in a sentinel of the kernel, made as the kernel tests
	/// make it: the refusing licence stand-in, plug-ins registered behind the signature check, the
	/// sentinel's start work (RunWorker) run behind the licence check. A TCP client on loopback
	/// talks to it in the plug-in's frames (PluginInterface.Message).
	/// </summary>
	public class PriviNixTests : IDisposable
	{
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
		private readonly string _data = Path.Combine(Path.GetTempPath(), "privinix-" + Guid.NewGuid().ToString("N"));

		public PriviNixTests()
		{
			Directory.CreateDirectory(_data);
			lock (KernelTestProcess.Received) KernelTestProcess.Received.Clear();
		}

		public void Dispose() { try { Directory.Delete(_data, true); } catch { } }

		private class NoCallback : IMinerCallback { public void OnDataReady(ref bool cancel) { } }

		/// <summary>
		/// A kernel with a user "op" and a sentinel (test input, test process, the plug-in as
		/// TcpIpServerReportPlugin) whose dynamic map reads &lt;NAME=value&gt; blocks ended by "#";
		/// the plug-in's settings name a free loopback port and the report flags.
		/// </summary>
		private Sentinel NewSentinel(BitArray reportFlags, out int port)
		{
			var app = KernelTestHost.NewKernel(_data, "PriviNixTests");
			app.SentinelUserManager.AddUser("op", "pw", 1);

			var design = new Miner(new NoCallback());
			design.MainDoc.IsDynamic = true;
			design.MainDoc.DynAStart = "<";
			design.MainDoc.DynAEnd = ">";
			design.MainDoc.DynASep = "=";
			design.MainDoc.DynBreak = "#";
			Directory.CreateDirectory(app.Settings.MapPath);
			Assert.True(design.SaveAs(Path.Combine(app.Settings.MapPath, "job.map")));

			InfoPlugin Register(Type type, string module) => KernelTestHost.Register(app, type, module);

			var sentinel = app.Groups.Add("Line 1").Add("Labels");
			sentinel.Add(Register(typeof(KernelTestInput), "testinput"), PurposeFlag.Input);
			sentinel.Add(Register(typeof(KernelTestProcess), "testprocess"), PurposeFlag.Process);
			// LoadPlugins names a module after its file name, lower-cased
			sentinel.Add(Register(typeof(PriviNix.Plugin), "tcpipserverreportplugin"), PurposeFlag.Report);
			sentinel.Map = "job.map";
			sentinel.Enable = true;

			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			var settings = new PriviNix.Plugin();
			settings.Initialize(app, sentinel.Id);
			settings.Settings = new object[] { port, 5, string.Empty, "127.0.0.1", reportFlags };

			typeof(Sentinel).GetField("kernelCancellation", Private).SetValue(sentinel, new CancellationTokenSource());
			typeof(Sentinel).GetMethod("RunWorker", Private).Invoke(sentinel, null);
			Assert.Equal(SentinelStates.Started | SentinelStates.Waiting, sentinel.State);
			return sentinel;
		}

		/// <summary>The server starts listening on its own task: the client retries until it does.</summary>
		private static void Connect(TcpClient client, int port)
		{
			Assert.True(SpinWait.SpinUntil(() =>
			{
				try { client.Connect(IPAddress.Loopback, port); return true; }
				catch (SocketException) { Thread.Sleep(50); return false; }
			}, 10000));
		}

		private static void Send(NetworkStream stream, int command, string info, string data)
		{
			var message = new Message();
			message.Set(command, 0, 0, info, data);
			byte[] frame = message.GetStream();
			stream.Write(frame, 0, frame.Length);
		}

		private static Message Read(NetworkStream stream)
		{
			byte[] header = ReadBytes(stream, new byte[Message.HeaderSize], 0);
			byte[] frame = new byte[BitConverter.ToInt32(header, 12)];
			Array.Copy(header, frame, header.Length);
			return Message.GetMessage(ReadBytes(stream, frame, header.Length));
		}

		private static byte[] ReadBytes(NetworkStream stream, byte[] buffer, int offset)
		{
			while (offset < buffer.Length)
			{
				int n = stream.Read(buffer, offset, buffer.Length - offset);
				Assert.True(n > 0, "connection closed");
				offset += n;
			}
			return buffer;
		}

		/// <summary>The events (command 1) that come before the answer to a request.</summary>
		private static List<Message> ReadUntilAnswer(NetworkStream stream, int command, out Message answer)
		{
			var events = new List<Message>();
			while ((answer = Read(stream)).Command != command)
				events.Add(answer);
			return events;
		}

		[Fact]
		public void Sentinel_TcpClientLogsInSendsJob_ProcessGetsVariablesClientGetsEventsAndAnswer_StopClosesServer()
		{
			var sentinel = NewSentinel(new BitArray(3, true), out int port);
			using (var client = new TcpClient())
			{
				Connect(client, port);
				var stream = client.GetStream();
				stream.ReadTimeout = 10000;

				Send(stream, 0, "op", "wrong");
				ReadUntilAnswer(stream, 0, out Message login);
				Assert.Equal(0, login.Param1);
				Send(stream, 2, "job 0", "<Ref=X-1>#");
				ReadUntilAnswer(stream, 2, out Message refused);
				Assert.Equal((int)FunctionResult.Failed, refused.Param1);

				Send(stream, 0, "op", "pw");
				ReadUntilAnswer(stream, 0, out login);
				Assert.Equal(1, login.Param1);
				Send(stream, 2, "job 1", "<Ref=A-17><Qty=5>#");
				var events = ReadUntilAnswer(stream, 2, out Message answer);

				Assert.Equal((int)FunctionResult.Continue, answer.Param1);
				Assert.Equal("job 1", answer.Info);
				Assert.Single(KernelTestProcess.Received);
				Assert.Equal("A-17", KernelTestProcess.Received[0]["REF"]);
				Assert.Equal("5", KernelTestProcess.Received[0]["QTY"]);
				Assert.Contains(events, e => e.Command == 1 && e.Param1 == (int)EventType.Verbose && e.Data.Contains("job 1"));

				sentinel.Stop();
				Message stop = Read(stream);
				Assert.Equal(3, stop.Command);
				Assert.Equal(2, stop.Param1);
			}
			Assert.True(SpinWait.SpinUntil(() => (sentinel.State & SentinelStates.Stopped) != 0, 10000));
			var again = new TcpClient();
			Assert.Throws<SocketException>(() => again.Connect(IPAddress.Loopback, port));
		}

		[Fact]
		public void StartInput_PortInUse_FailureGoesToLastError()
		{
			var busy = new TcpListener(IPAddress.Loopback, 0);
			busy.Start();
			try
			{
				var app = KernelTestHost.NewKernel(_data, "PriviNixTests");
				var sentinel = app.Groups.Add("Line 1").Add("Labels");
				var plugin = new PriviNix.Plugin();
				plugin.Initialize(app, sentinel.Id);
				plugin.Settings = new object[] { ((IPEndPoint)busy.LocalEndpoint).Port, 5, string.Empty, "127.0.0.1", new BitArray(3, true) };
				plugin.StartInput(new CancellationTokenSource());
				Assert.NotEmpty(plugin.LastError);
			}
			finally
			{
				busy.Stop();
			}
		}

		[Fact]
		public void Report_OnlyErrorsFlag_ProcessedJobSendsNoEventToClients()
		{
			var sentinel = NewSentinel(new BitArray(new[] { false, true, false }), out int port);
			using (var client = new TcpClient())
			{
				Connect(client, port);
				var stream = client.GetStream();
				stream.ReadTimeout = 10000;
				Send(stream, 0, "op", "pw");
				ReadUntilAnswer(stream, 0, out _);

				Send(stream, 2, "job 1", "<Ref=A-17>#");
				var events = ReadUntilAnswer(stream, 2, out Message answer);

				Assert.Equal((int)FunctionResult.Continue, answer.Param1);
				Assert.Single(KernelTestProcess.Received);
				Assert.Empty(events);
				sentinel.Stop();
			}
		}
	}
}
