/*
 * Holds the web server address and port for editing. The constructor requests them from the
 * service, and the asynchronous GetWebServerSettings reply fills them in along with the adapter
 * list. The constructor subscribes the reply handler and Exit unsubscribes it. Validation checks
 * only the port range.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using WcfLauncher.RemoteManager;

namespace Manager.ViewModel
{
	public class FenritorWebServerViewModel : ViewModelBase, IDataErrorInfo
	{
		private readonly ObservableCollection<AdapterItem> _adapters = new ObservableCollection<AdapterItem>();

		private string _address = string.Empty;
		private int _port = 8080;

		/// <summary>
		/// The settings request is asynchronous, so Address and Port keep their current values
		/// until the completion handler runs.
		/// </summary>
		public FenritorWebServerViewModel(string module, string id, MainViewModel model, bool allowEdit)
		{
			Owner = model;
			AllowEdit = allowEdit;

			Owner.Client.GetWebServerSettingsCompleted += ClientOnGetWebServerSettingsCompleted;

			Owner.Client.GetWebServerSettingsAsync(module, id);

			if (Port == 0)
			{
				Port = 5001;
			}
		}

		public MainViewModel Owner { get; private set; }

		public bool AllowEdit { get; private set; }

		public string Address
		{
			get { return _address; }
			set
			{
				if (_address != value)
				{
					_address = value;
					RaisePropertyChanged("Address");
				}
			}
		}

		public int Port
		{
			get { return _port; }
			set
			{
				if (_port != value)
				{
					_port = value;
					RaisePropertyChanged("Port");
				}
			}
		}

		public ObservableCollection<AdapterItem> Adapters
		{
			get { return _adapters; }
		}

		/// <summary>
		/// On error nothing changes. Otherwise the adapter string is split on '\n' into one item
		/// per entry; for example, "a\nb" gives two adapters.
		/// </summary>
		private void ClientOnGetWebServerSettingsCompleted(object sender, GetWebServerSettingsCompletedEventArgs e)
		{
			if (e.Error == null)
			{
				Adapters.Clear();
				foreach (var address in e.Result.Adapters.Split('\n'))
				{
					Adapters.Add(new AdapterItem(address));
				}

				Address = e.Result.Address;
				Port = e.Result.Port;
			}
		}

		/// <summary>
		/// Detaches the completion handler so later replies on the shared client no longer update
		/// this view model.
		/// </summary>
		internal void Exit()
		{
			Owner.Client.GetWebServerSettingsCompleted -= ClientOnGetWebServerSettingsCompleted;
		}

		public string this[string columnName]
		{
			get
			{
				if (columnName == "Port")
				{
					// Only the port is validated, to the range 1 to 65535; every other property
					// reports no error.
					if (Port <= 0 || Port > 0xFFFF)
					{
						return string.Format(Properties.Resources.SockPlgPortNumber, 1, (ushort) 0xFFFF);
					}
				}

				return string.Empty;
			}
		}

		public string Error { get; private set; }
	}
}
