/*
 * Dialog that edits a TCP address for a SyvaTorViewModel and can test it. The test runs on a
 * thread-pool thread. Each attempt posts its result to the UI thread, then blocks on an
 * AutoResetEvent until the user answers the prompt. A failed attempt is retried for as long as the
 * user answers yes.
 */
namespace Manager
{
	using System;
	using System.Net;
	using System.Net.Sockets;
	using System.Threading;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;

	using GalaSoft.MvvmLight.CommandWpf;
	using GalaSoft.MvvmLight.Messaging;
	using GalaSoft.MvvmLight.Threading;

	using Manager.Controls;
	using Manager.ViewModel;

	public partial class TcpIpAddressDialog : Window
	{
		/// <summary>
		/// Starts unsignaled; each Set from Prompt releases exactly one WaitOne in the test loop.
		/// </summary>
		private readonly AutoResetEvent _event = new AutoResetEvent(false);

		private RelayCommand _closeCommand;
		private RelayCommand _testConnectionCommand;

		/// <summary>
		/// True while a test is running; both commands report they cannot execute then.
		/// </summary>
		private bool _testActive;
		/// <summary>
		/// Set by Prompt and read by the worker loop after the event fires: true ends the loop,
		/// false requests another attempt.
		/// </summary>
		private bool _bStop;

		public TcpIpAddressDialog()
		{
			this.InitializeComponent();
		}

		public TcpIpAddressDialog(SyvaTorViewModel model)
		: this()
		{
			this.DataContext = model;
			// Address changes announced by message re-run the OK command's CanExecute check.
			Messenger.Default.Register<UpdateIpAddressMessage>(this, action => this.CloseCommand.RaiseCanExecuteChanged());
		}

		public RelayCommand CloseCommand
		{
			get
			{
				return this._closeCommand ?? (this._closeCommand =
						new RelayCommand(() =>
									{
										// The model's TcpAddress is only written on OK, so
										// cancelling leaves it unchanged.
										SyvaTorViewModel model = this.DataContext as SyvaTorViewModel;
										if (model != null)
											model.TcpAddress = this._ipControl.Text;
										this.DialogResult    = true;
										this.Close();
									}, ()
							   => this._ipControl.ValidateIp() && !this._testActive && this.IsValid()));
			}
		}

		public RelayCommand TestConnectionCommand
		{
			get
			{
				return this._testConnectionCommand ?? (this._testConnectionCommand =
							new RelayCommand(() =>
											{
												var vm = this.DataContext as SyvaTorViewModel;
												if (vm != null)
												{
													var str = this._ipControl.Text;
													// The text is read on the UI thread before queuing,
													// so the worker never touches the control.
													ThreadPool.QueueUserWorkItem(state => this.TestConnection(str, vm.TcpPort));
												}
											}, ()
								  => this._ipControl.ValidateIp() && !this._testActive && this.IsValid()));
			}
		}

		private void Prompt(bool result)
		{
			Mouse.OverrideCursor = null;
			// Stop is the default; only a yes answer to the failure prompt clears it.
			this._bStop          = true;
			if (result)
			{
				MessageBoxEx.Show(new MessageBoxExInfo
								  {
									  Owner   = Application.Current.MainWindow,
									  Text    = Properties.Resources.TestConnectionSuccessText,
									  Title   = Properties.Resources.TestConnectionText,
									  Icon    = MessageBoxExIcons.Information,
									  Buttons = new System.Collections.Generic.List<MessageBoxExButton>
												{
													new MessageBoxExButton("Y", Properties.Resources.OkText, true)
												}
								  });
			}
			else if (MessageBoxEx.Show(new MessageBoxExInfo
									   {
										   Owner   = Application.Current.MainWindow,
										   Text    = Properties.Resources.TestConnectionFailText,
										   Title   = Properties.Resources.TestConnectionText,
										   Icon    = MessageBoxExIcons.Question,
										   Buttons = new System.Collections.Generic.List<MessageBoxExButton>
													 {
														 new MessageBoxExButton("Y", Properties.Resources.YesText, true),
														 new MessageBoxExButton("N", Properties.Resources.NoText,  false)
													 }
									   }) == "Y")
			{
				this._bStop = false;
			}
			// Signals the waiting worker only after _bStop holds the user's decision.
			this._event.Set();
		}

		private void TestConnection(string server, int port)
		{
			// Parse throws on text that is not an IP address; this sits outside the try, so such
			// input is not retried.
			this._testActive = true;
			bool       success = false;
			IPAddress  ipAddress  = IPAddress.Parse(server);
			IPEndPoint ipEndpoint = new IPEndPoint(ipAddress, port);
			do
			{
				DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() => Mouse.OverrideCursor = Cursors.Wait));
				try
				{
					using (Socket socket = new Socket(ipEndpoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
					{
						socket.Connect(ipEndpoint);
						// Any socket exception is swallowed and leaves success false, so it counts
						// as a failed attempt.
						success = socket.Connected;
					}
				}
				catch (Exception)
				{
				}
				// Copied into a per-iteration local so the posted lambda sees this attempt's
				// value, not a later change to success.
				var result = success;
				DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() => this.Prompt(result)));

				// Blocks the worker until Prompt has shown its box and set the event.
				this._event.WaitOne();
			} while (!this._bStop && !success);

			this._testActive = false;
		}
	}
}
