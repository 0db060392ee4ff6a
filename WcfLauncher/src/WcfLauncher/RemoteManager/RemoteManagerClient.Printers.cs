/*
 * Exposes printer-administration calls on the remote manager service in up to three calling
 * styles: removing, adding and renaming printers, reading trays, updating tray aliases, listing
 * models and ports, and updating TCP/IP ports, plus the event-based path for a test email report.
 * Synchronous methods and the Begin/End pairs forward straight to the WCF channel of the duplex
 * client base. Each event-based XxxAsync method packs its arguments into an object array and hands
 * it, with three cached delegates, to ClientBase.InvokeAsync. That base method calls the OnBegin
 * delegate, which unpacks the array by position and calls Begin. When the call finishes it runs
 * the OnEnd delegate, which wraps the result in a one-element array, then posts the OnCompleted
 * callback to the synchronization context captured when the call started, raising the matching
 * Completed event.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Threading;
using PluginInterface;
namespace WcfLauncher.RemoteManager
{
	public partial class RemoteManagerClient : DuplexClientBase<IRemoteManager>, IRemoteManager
	{
		/// <summary>
		/// Runs through the SendOrPostCallback that InvokeAsync posts once the call has ended. The
		/// state is the InvokeAsyncCompletedEventArgs built by the base: Results holds the array
		/// returned by the end delegate, and Error holds any exception thrown while ending the
		/// call.
		/// </summary>
		private void OnMakeTestEmailReportCompleted(object state)
		{
			// With no subscriber the outcome is dropped, including any error, because nothing else
			// observes it.
			if (this.MakeTestEmailReportCompleted != null)
			{
				ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = (ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)state;
				// The base's results, error, cancel flag and user state are rewrapped in the
				// operation-specific args type that subscribers receive.
				this.MakeTestEmailReportCompleted(this, new MakeTestEmailReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

		/// <summary>
		/// This overload passes null as userState, so a handler cannot tell overlapping calls of
		/// this operation apart.
		/// </summary>
		public void MakeTestEmailReportAsync(string sentinel, EmailReportSettings settings, string str1, string str2, string str3, string str4)
		{
			this.MakeTestEmailReportAsync(sentinel, settings, str1, str2, str3, str4, null);
		}

		public void MakeTestEmailReportAsync(string sentinel, EmailReportSettings settings, string str1, string str2, string str3, string str4, object userState)
		{
			// The three delegates are built on first use and kept in fields, so later calls reuse
			// the same instances instead of allocating new ones.
			if (this.onBeginMakeTestEmailReportDelegate == null)
			{
				this.onBeginMakeTestEmailReportDelegate = new ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginMakeTestEmailReport);
			}
			if (this.onEndMakeTestEmailReportDelegate == null)
			{
				this.onEndMakeTestEmailReportDelegate = new ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndMakeTestEmailReport);
			}
			if (this.onMakeTestEmailReportCompletedDelegate == null)
			{
				this.onMakeTestEmailReportCompletedDelegate = new SendOrPostCallback(this.OnMakeTestEmailReportCompleted);
			}
			// Element order is the contract with the begin delegate, which reads the values back
			// by index: six values go in, sentinel first and str4 last.
			object[] inValues = new object[]
			{
				sentinel,
				settings,
				str1,
				str2,
				str3,
				str4
			};
			// Returns at once. The outcome arrives only through MakeTestEmailReportCompleted,
			// raised on the synchronization context current at this point, for example the UI
			// thread of a forms app.
			base.InvokeAsync(this.onBeginMakeTestEmailReportDelegate, inValues, this.onEndMakeTestEmailReportDelegate, this.onMakeTestEmailReportCompletedDelegate, userState);
		}

		/// <summary>
		/// Blocks the caller until the service replies. Faults and communication exceptions surface
		/// here directly rather than through an event.
		/// </summary>
		public string RemoveCsPrinter(string printers, string printer)
		{
			return this.Channel.RemoveCsPrinter(printers, printer);
		}

		/// <summary>
		/// EditorBrowsable Advanced hides this Begin/End pair from IntelliSense by default. It is
		/// the APM form that the event-based path drives through OnBeginRemoveCsPrinter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IAsyncResult BeginRemoveCsPrinter(string printers, string printer, AsyncCallback callback, object asyncState)
		{
			return this.Channel.BeginRemoveCsPrinter(printers, printer, callback, asyncState);
		}

		/// <summary>
		/// Takes the IAsyncResult returned by the matching Begin call, then waits for that call to
		/// finish and yields its string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string EndRemoveCsPrinter(IAsyncResult result)
		{
			return this.Channel.EndRemoveCsPrinter(result);
		}

		/// <summary>
		/// Unpacks by position: index 0 is printers and index 1 is printer, matching the
		/// two-element array built in RemoveCsPrinterAsync. A reordered array passes wrong
		/// arguments, and a shorter one throws IndexOutOfRangeException.
		/// </summary>
		private IAsyncResult OnBeginRemoveCsPrinter(object[] inValues, AsyncCallback callback, object asyncState)
		{
			string printers = (string)inValues[0];
			string printer = (string)inValues[1];
			return this.BeginRemoveCsPrinter(printers, printer, callback, asyncState);
		}

		/// <summary>
		/// InvokeAsync expects the end delegate to return object[], so the single string is wrapped
		/// in a one-element array. That array becomes e.Results in OnRemoveCsPrinterCompleted.
		/// </summary>
		private object[] OnEndRemoveCsPrinter(IAsyncResult result)
		{
			string text = this.EndRemoveCsPrinter(result);
			return new object[]
			{
				text
			};
		}

		private void OnRemoveCsPrinterCompleted(object state)
		{
			if (this.RemoveCsPrinterCompleted != null)
			{
				// The cast holds because InvokeAsync posts an InvokeAsyncCompletedEventArgs as the
				// callback state.
				ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = (ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)state;
				this.RemoveCsPrinterCompleted(this, new RemoveCsPrinterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

		public void RemoveCsPrinterAsync(string printers, string printer)
		{
			this.RemoveCsPrinterAsync(printers, printer, null);
		}

		/// <summary>
		/// The event-based entry point: it returns immediately, and the string result reaches
		/// RemoveCsPrinterCompleted handlers together with this userState.
		/// </summary>
		public void RemoveCsPrinterAsync(string printers, string printer, object userState)
		{
			if (this.onBeginRemoveCsPrinterDelegate == null)
			{
				this.onBeginRemoveCsPrinterDelegate = new ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginRemoveCsPrinter);
			}
			if (this.onEndRemoveCsPrinterDelegate == null)
			{
				this.onEndRemoveCsPrinterDelegate = new ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndRemoveCsPrinter);
			}
			if (this.onRemoveCsPrinterCompletedDelegate == null)
			{
				this.onRemoveCsPrinterCompletedDelegate = new SendOrPostCallback(this.OnRemoveCsPrinterCompleted);
			}
			// For example, RemoveCsPrinterAsync("a", "b") builds { "a", "b" }, which
			// OnBeginRemoveCsPrinter reads back as printers = "a" and printer = "b".
			object[] inValues = new object[2]
			{
				printers,
				printer
			};
			// The base calls the begin delegate with inValues, the end delegate when the call
			// completes, and the completed delegate last, on the captured context.
			base.InvokeAsync(this.onBeginRemoveCsPrinterDelegate, inValues, this.onEndRemoveCsPrinterDelegate, this.onRemoveCsPrinterCompletedDelegate, userState);
		}

		public string AddCsPrinter(string printers, string model, string port)
		{
			return this.Channel.AddCsPrinter(printers, model, port);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IAsyncResult BeginAddCsPrinter(string printers, string model, string port, AsyncCallback callback, object asyncState)
		{
			return this.Channel.BeginAddCsPrinter(printers, model, port, callback, asyncState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string EndAddCsPrinter(IAsyncResult result)
		{
			return this.Channel.EndAddCsPrinter(result);
		}

		/// <summary>
		/// Three positions, in the order AddCsPrinterAsync writes them: printers at 0, model at 1,
		/// port at 2.
		/// </summary>
		private IAsyncResult OnBeginAddCsPrinter(object[] inValues, AsyncCallback callback, object asyncState)
		{
			string printers = (string)inValues[0];
			string model = (string)inValues[1];
			string port = (string)inValues[2];
			return this.BeginAddCsPrinter(printers, model, port, callback, asyncState);
		}

		private object[] OnEndAddCsPrinter(IAsyncResult result)
		{
			// Any exception from the channel's End call propagates out of here, and InvokeAsync
			// records it as the Error of the completed args.
			string text = this.EndAddCsPrinter(result);
			return new object[]
			{
				text
			};
		}

		private void OnAddCsPrinterCompleted(object state)
		{
			// The handler sees the returned string in the wrapped results and the user state
			// passed to AddCsPrinterAsync.
			if (this.AddCsPrinterCompleted != null)
			{
				ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = (ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)state;
				this.AddCsPrinterCompleted(this, new AddCsPrinterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

		public void AddCsPrinterAsync(string printers, string model, string port)
		{
			this.AddCsPrinterAsync(printers, model, port, null);
		}

		public void AddCsPrinterAsync(string printers, string model, string port, object userState)
		{
			// Same lazy creation as the other operations; each operation has its own three
			// delegate fields, so they never share callbacks.
			if (this.onBeginAddCsPrinterDelegate == null)
			{
				this.onBeginAddCsPrinterDelegate = new ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginAddCsPrinter);
			}
			if (this.onEndAddCsPrinterDelegate == null)
			{
				this.onEndAddCsPrinterDelegate = new ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndAddCsPrinter);
			}
			if (this.onAddCsPrinterCompletedDelegate == null)
			{
				this.onAddCsPrinterCompletedDelegate = new SendOrPostCallback(this.OnAddCsPrinterCompleted);
			}
			// Must stay in step with the indices read in OnBeginAddCsPrinter.
			object[] inValues = new object[3]
			{
				printers,
				model,
				port
			};
			base.InvokeAsync(this.onBeginAddCsPrinterDelegate, inValues, this.onEndAddCsPrinterDelegate, this.onAddCsPrinterCompletedDelegate, userState);
		}

		public string RenamePrinter(string printers, string oldName, string newName)
		{
			return this.Channel.RenamePrinter(printers, oldName, newName);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IAsyncResult BeginRenamePrinter(string printers, string oldName, string newName, AsyncCallback callback, object asyncState)
		{
			return this.Channel.BeginRenamePrinter(printers, oldName, newName, callback, asyncState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string EndRenamePrinter(IAsyncResult result)
		{
			return this.Channel.EndRenamePrinter(result);
		}

		/// <summary>
		/// oldName sits at index 1 and newName at index 2. Swapping them in RenamePrinterAsync
		/// would still compile and cast without error, because both are strings, but the service
		/// would receive the names reversed.
		/// </summary>
		private IAsyncResult OnBeginRenamePrinter(object[] inValues, AsyncCallback callback, object asyncState)
		{
			string printers = (string)inValues[0];
			string oldName = (string)inValues[1];
			string newName = (string)inValues[2];
			return this.BeginRenamePrinter(printers, oldName, newName, callback, asyncState);
		}

		private object[] OnEndRenamePrinter(IAsyncResult result)
		{
			string text = this.EndRenamePrinter(result);
			return new object[]
			{
				text
			};
		}

		private void OnRenamePrinterCompleted(object state)
		{
			if (this.RenamePrinterCompleted != null)
			{
				ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = (ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)state;
				this.RenamePrinterCompleted(this, new RenamePrinterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

		public void RenamePrinterAsync(string printers, string oldName, string newName)
		{
			this.RenamePrinterAsync(printers, oldName, newName, null);
		}

		public void RenamePrinterAsync(string printers, string oldName, string newName, object userState)
		{
			if (this.onBeginRenamePrinterDelegate == null)
			{
				this.onBeginRenamePrinterDelegate = new ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginRenamePrinter);
			}
			if (this.onEndRenamePrinterDelegate == null)
			{
				this.onEndRenamePrinterDelegate = new ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndRenamePrinter);
			}
			if (this.onRenamePrinterCompletedDelegate == null)
			{
				this.onRenamePrinterCompletedDelegate = new SendOrPostCallback(this.OnRenamePrinterCompleted);
			}
			// Order printers, oldName, newName mirrors the synchronous RenamePrinter signature.
			object[] inValues = new object[3]
			{
				printers,
				oldName,
				newName
			};
			base.InvokeAsync(this.onBeginRenamePrinterDelegate, inValues, this.onEndRenamePrinterDelegate, this.onRenamePrinterCompletedDelegate, userState);
		}

		public string[] GetPrinterTrays(string printerName)
		{
			// Returns the string array produced by the service, one call per request.
			return this.Channel.GetPrinterTrays(printerName);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IAsyncResult BeginGetPrinterTrays(string printerName, AsyncCallback callback, object asyncState)
		{
			return this.Channel.BeginGetPrinterTrays(printerName, callback, asyncState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string[] EndGetPrinterTrays(IAsyncResult result)
		{
			return this.Channel.EndGetPrinterTrays(result);
		}

		private IAsyncResult OnBeginGetPrinterTrays(object[] inValues, AsyncCallback callback, object asyncState)
		{
			// Only one input value, so the array built in GetPrinterTraysAsync has length 1.
			string printerName = (string)inValues[0];
			return this.BeginGetPrinterTrays(printerName, callback, asyncState);
		}

		private object[] OnEndGetPrinterTrays(IAsyncResult result)
		{
			// The whole array is stored as a single element, so e.Results has length 1 rather than
			// one entry per tray.
			string[] array = this.EndGetPrinterTrays(result);
			return new object[]
			{
				array
			};
		}

		private void OnGetPrinterTraysCompleted(object state)
		{
			if (this.GetPrinterTraysCompleted != null)
			{
				ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = (ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)state;
				this.GetPrinterTraysCompleted(this, new GetPrinterTraysCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

		public void GetPrinterTraysAsync(string printerName)
		{
			this.GetPrinterTraysAsync(printerName, null);
		}

		public void GetPrinterTraysAsync(string printerName, object userState)
		{
			if (this.onBeginGetPrinterTraysDelegate == null)
			{
				this.onBeginGetPrinterTraysDelegate = new ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetPrinterTrays);
			}
			if (this.onEndGetPrinterTraysDelegate == null)
			{
				this.onEndGetPrinterTraysDelegate = new ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetPrinterTrays);
			}
			if (this.onGetPrinterTraysCompletedDelegate == null)
			{
				this.onGetPrinterTraysCompletedDelegate = new SendOrPostCallback(this.OnGetPrinterTraysCompleted);
			}
			// For example, GetPrinterTraysAsync("P1") produces { "P1" }, read back at index 0 as
			// printerName.
			object[] inValues = new object[1]
			{
				printerName
			};
			base.InvokeAsync(this.onBeginGetPrinterTraysDelegate, inValues, this.onEndGetPrinterTraysDelegate, this.onGetPrinterTraysCompletedDelegate, userState);
		}

		public string UpdatePrinterTrayAlias(string printer, string trayName, string newAlias)
		{
			return this.Channel.UpdatePrinterTrayAlias(printer, trayName, newAlias);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IAsyncResult BeginUpdatePrinterTrayAlias(string printer, string trayName, string newAlias, AsyncCallback callback, object asyncState)
		{
			return this.Channel.BeginUpdatePrinterTrayAlias(printer, trayName, newAlias, callback, asyncState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string EndUpdatePrinterTrayAlias(IAsyncResult result)
		{
			return this.Channel.EndUpdatePrinterTrayAlias(result);
		}

		private IAsyncResult OnBeginUpdatePrinterTrayAlias(object[] inValues, AsyncCallback callback, object asyncState)
		{
			// Read in the order printer, trayName, newAlias, exactly as
			// UpdatePrinterTrayAliasAsync packs them.
			string printer = (string)inValues[0];
			string trayName = (string)inValues[1];
			string newAlias = (string)inValues[2];
			return this.BeginUpdatePrinterTrayAlias(printer, trayName, newAlias, callback, asyncState);
		}

		private object[] OnEndUpdatePrinterTrayAlias(IAsyncResult result)
		{
			string text = this.EndUpdatePrinterTrayAlias(result);
			return new object[]
			{
				text
			};
		}

		private void OnUpdatePrinterTrayAliasCompleted(object state)
		{
			if (this.UpdatePrinterTrayAliasCompleted != null)
			{
				ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = (ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)state;
				this.UpdatePrinterTrayAliasCompleted(this, new UpdatePrinterTrayAliasCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

		public void UpdatePrinterTrayAliasAsync(string printer, string trayName, string newAlias)
		{
			this.UpdatePrinterTrayAliasAsync(printer, trayName, newAlias, null);
		}

		public void UpdatePrinterTrayAliasAsync(string printer, string trayName, string newAlias, object userState)
		{
			// Delegates are created once per client instance and reused for every later alias
			// update.
			if (this.onBeginUpdatePrinterTrayAliasDelegate == null)
			{
				this.onBeginUpdatePrinterTrayAliasDelegate = new ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginUpdatePrinterTrayAlias);
			}
			if (this.onEndUpdatePrinterTrayAliasDelegate == null)
			{
				this.onEndUpdatePrinterTrayAliasDelegate = new ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndUpdatePrinterTrayAlias);
			}
			if (this.onUpdatePrinterTrayAliasCompletedDelegate == null)
			{
				this.onUpdatePrinterTrayAliasCompletedDelegate = new SendOrPostCallback(this.OnUpdatePrinterTrayAliasCompleted);
			}
			object[] inValues = new object[3]
			{
				printer,
				trayName,
				newAlias
			};
			base.InvokeAsync(this.onBeginUpdatePrinterTrayAliasDelegate, inValues, this.onEndUpdatePrinterTrayAliasDelegate, this.onUpdatePrinterTrayAliasCompletedDelegate, userState);
		}

		public PrinterModel[] GetPrinterModels()
		{
			// Takes no arguments and returns the model array sent by the service.
			return this.Channel.GetPrinterModels();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IAsyncResult BeginGetPrinterModels(AsyncCallback callback, object asyncState)
		{
			return this.Channel.BeginGetPrinterModels(callback, asyncState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public PrinterModel[] EndGetPrinterModels(IAsyncResult result)
		{
			return this.Channel.EndGetPrinterModels(result);
		}

		private IAsyncResult OnBeginGetPrinterModels(object[] inValues, AsyncCallback callback, object asyncState)
		{
			// inValues is ignored because the operation takes no arguments, which is why
			// GetPrinterModelsAsync can pass null for it.
			return this.BeginGetPrinterModels(callback, asyncState);
		}

		private object[] OnEndGetPrinterModels(IAsyncResult result)
		{
			PrinterModel[] array = this.EndGetPrinterModels(result);
			return new object[]
			{
				array
			};
		}

		private void OnGetPrinterModelsCompleted(object state)
		{
			if (this.getPrinterModelsCompleted != null)
			{
				// The cast relies on the same state type posted by InvokeAsync as every other
				// completion callback here.
				ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = (ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)state;
				this.getPrinterModelsCompleted(this, new GetPrinterModelsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

		public void GetPrinterModelsAsync()
		{
			this.GetPrinterModelsAsync(null);
		}

		public void GetPrinterModelsAsync(object userState)
		{
			if (this.onBeginGetPrinterModelsDelegate == null)
			{
				this.onBeginGetPrinterModelsDelegate = new ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetPrinterModels);
			}
			if (this.onEndGetPrinterModelsDelegate == null)
			{
				this.onEndGetPrinterModelsDelegate = new ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetPrinterModels);
			}
			if (this.onGetPrinterModelsCompletedDelegate == null)
			{
				this.onGetPrinterModelsCompletedDelegate = new SendOrPostCallback(this.OnGetPrinterModelsCompleted);
			}
			// Null stands in for the argument array. This works only because
			// OnBeginGetPrinterModels never reads it; giving the operation a parameter would mean
			// building an array here as the other operations do.
			base.InvokeAsync(this.onBeginGetPrinterModelsDelegate, null, this.onEndGetPrinterModelsDelegate, this.onGetPrinterModelsCompletedDelegate, userState);
		}

		public string[] GetPorts()
		{
			return this.Channel.GetPorts();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IAsyncResult BeginGetPorts(AsyncCallback callback, object asyncState)
		{
			return this.Channel.BeginGetPorts(callback, asyncState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string[] EndGetPorts(IAsyncResult result)
		{
			return this.Channel.EndGetPorts(result);
		}

		private IAsyncResult OnBeginGetPorts(object[] inValues, AsyncCallback callback, object asyncState)
		{
			// As with printer models, inValues is not read, since GetPortsAsync passes null.
			return this.BeginGetPorts(callback, asyncState);
		}

		private object[] OnEndGetPorts(IAsyncResult result)
		{
			// The port list is wrapped as one element, so handlers find the whole array in the
			// first result slot.
			string[] array = this.EndGetPorts(result);
			return new object[]
			{
				array
			};
		}

		private void OnGetPortsCompleted(object state)
		{
			if (this.getPortsCompleted != null)
			{
				// The posted state carries the port array, any error and the caller's user state
				// into the GetPorts event args.
				ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs e = (ClientBase<IRemoteManager>.InvokeAsyncCompletedEventArgs)state;
				this.getPortsCompleted(this, new GetPortsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
			}
		}

		public void GetPortsAsync()
		{
			this.GetPortsAsync(null);
		}

		public void GetPortsAsync(object userState)
		{
			if (this.onBeginGetPortsDelegate == null)
			{
				this.onBeginGetPortsDelegate = new ClientBase<IRemoteManager>.BeginOperationDelegate(this.OnBeginGetPorts);
			}
			if (this.onEndGetPortsDelegate == null)
			{
				this.onEndGetPortsDelegate = new ClientBase<IRemoteManager>.EndOperationDelegate(this.OnEndGetPorts);
			}
			if (this.onGetPortsCompletedDelegate == null)
			{
				this.onGetPortsCompletedDelegate = new SendOrPostCallback(this.OnGetPortsCompleted);
			}
			// Passes null for the argument array, matching the argument-free OnBeginGetPorts.
			base.InvokeAsync(this.onBeginGetPortsDelegate, null, this.onEndGetPortsDelegate, this.onGetPortsCompletedDelegate, userState);
		}

		public string[] UpdateTcpIpPorts(string[] ports)
		{
			// Sends the whole port list in one call and returns the string array the service
			// replies with.
			return this.Channel.UpdateTcpIpPorts(ports);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IAsyncResult BeginUpdateTcpIpPorts(string[] ports, AsyncCallback callback, object asyncState)
		{
			return this.Channel.BeginUpdateTcpIpPorts(ports, callback, asyncState);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string[] EndUpdateTcpIpPorts(IAsyncResult result)
		{
			return this.Channel.EndUpdateTcpIpPorts(result);
		}

		private IAsyncResult OnBeginUpdateTcpIpPorts(object[] inValues, AsyncCallback callback, object asyncState)
		{
			// Index 0 must hold a string[]. An argument array that listed the ports as separate
			// elements would fail this cast.
			string[] array = (string[])inValues[0];
			return this.BeginUpdateTcpIpPorts(array, callback, asyncState);
		}

		private object[] OnEndUpdateTcpIpPorts(IAsyncResult result)
		{
			// Wrapped in a one-element array to fit the end-delegate shape that InvokeAsync
			// expects.
			string[] array = this.EndUpdateTcpIpPorts(result);
			return new object[]
			{
				array
			};
		}
	}
}
