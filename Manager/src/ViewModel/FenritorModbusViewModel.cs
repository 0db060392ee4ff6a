/*
 * Fetches one module's Modbus settings asynchronously through Owner.Client and exposes them as
 * bindable properties. The constructor subscribes to the completion event before starting the
 * request, and Exit must be called later to unsubscribe. A successful completion copies the
 * values, rebuilds the adapter list, and picks the first listed adapter when the stored one is
 * absent. It then marks the data ready and broadcasts RefreshDialogCommand. An errored completion
 * changes nothing.
 */
using System.Collections.ObjectModel;
using System.Linq;
using WcfLauncher.RemoteManager;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;

namespace Manager.ViewModel
{
    public class FenritorModbusViewModel : ViewModelBase
    {
        /// <summary>
        /// The same instance is kept for bindings; it is cleared and refilled on each successful
        /// load.
        /// </summary>
        readonly ObservableCollection<AdapterItem> _adapters = new ObservableCollection<AdapterItem>();
        private string _adapter;
        private int _port, _minlength;
        private byte _modbusErrorCode;
        private bool _synched;
        /// <summary>
        /// Set to true once a successful result has been applied.
        /// </summary>
        private bool _isDataReady;

        public MainViewModel Owner { get; private set; }

        /// <summary>
        /// Fixed at construction from the caller's argument.
        /// </summary>
        public bool AllowEdit { get; private set; }

        public ObservableCollection<AdapterItem> Adapters { get { return _adapters; } }

        public string Adapter
        {
            get { return _adapter; }
            set
            {
                if (_adapter != value)
                {
                    _adapter = value;
                    RaisePropertyChanged("Adapter");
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

        public int MinLength
        {
            get { return _minlength; }
            set
            {
                if (_minlength != value)
                {
                    _minlength = value;
                    RaisePropertyChanged("MinLength");
                }
            }
        }

        public byte ModbusErrorCode
        {
            get
            {
                return _modbusErrorCode;
            }
            set
            {
                if (_modbusErrorCode != value)
                {
                    _modbusErrorCode = value;
                    RaisePropertyChanged("ModbusErrorCode");
                }
            }
        }

        public bool Synched
        {
            get
            {
                return _synched;
            }
            set
            {
                if (_synched != value)
                {
                    _synched = value;
                    RaisePropertyChanged("Synched");
                }
            }
        }

        public FenritorModbusViewModel(string module, string id, MainViewModel model, bool allowEdit)
        {
            Owner = model;
            AllowEdit = allowEdit;
            // Subscribing before starting the call makes sure the completion is not missed.
            Owner.Client.GetFenritorModbusSettingsCompleted += Client_GetFenritorModbusSettingsCompleted;
            Owner.Client.GetFenritorModbusSettingsAsync(module, id);
        }

        void Client_GetFenritorModbusSettingsCompleted(object sender, GetFenritorModbusSettingsCompletedEventArgs e)
        {
            // On error, the properties keep their defaults, _isDataReady stays false and no
            // refresh message is sent.
            if (e.Error == null)
            {
                Adapter = e.Result.Adapter;
                Port = e.Result.Port;
                MinLength = e.Result.MinLength;
                ModbusErrorCode = e.Result.ModbusErrorCode;
                Synched = e.Result.Synched;
                Adapters.Clear();
                if (e.Result.Adapters != null)
                {
                    // AdapterItem takes the entry's Value as its Address, which is what Adapter is
                    // compared against. Entries equal to the filtered literal are skipped.
                    foreach (var adapter in e.Result.Adapters)
                        if (adapter.Value != "0.0.0.0")
                            Adapters.Add(new AdapterItem(adapter.Value, adapter.Key));
                    
                    // Falls back to the first adapter when the stored one is not listed; for
                    // example, stored X with list [A, B] becomes A. An empty or null list leaves
                    // Adapter unchanged.
                    var current = (from n in Adapters
                                   where n.Address == Adapter
                                   select n).FirstOrDefault();
                    if (current == null && Adapters.Count > 0)
                        Adapter = Adapters[0].Address;
                }

                _isDataReady = true;
                // Sent through the default messenger after every property is set, so receivers see
                // the complete data.
                Messenger.Default.Send(new RefreshDialogCommand());
            }
        }

        /// <summary>
        /// The handler is attached to the client's event, so without this call later completions on
        /// that client would keep updating this instance.
        /// </summary>
        internal void Exit()
        {
            Owner.Client.GetFenritorModbusSettingsCompleted -= Client_GetFenritorModbusSettingsCompleted;
        }

    }
}
