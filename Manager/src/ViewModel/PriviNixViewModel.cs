/*
 * Edits a network module's settings: port, maximum clients, connection string, the adapter to use
 * and three report flags. The constructor requests the stored values. The reply fills them, lists
 * the adapters and falls back to the first adapter when the stored one is not listed. The flags
 * live in one three-bit BitArray, which ProcResult, Errors and DetailedEvent read and write at
 * indices 0, 1 and 2. Validation of Clients and Port starts only after the first reply, and Exit
 * detaches the reply handler.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight;
using Manager.Properties;
using WcfLauncher.RemoteManager;

namespace Manager.ViewModel
{
    public class PriviNixViewModel : ViewModelBase, IDataErrorInfo
    {   
      
        private string _connectionString;
        private int _clients;
        private int _port;
        private bool _isDataReady;
        private string _device;
        /// <summary>
        /// Holds three cleared flags until settings arrive; the flag properties index into it
        /// directly.
        /// </summary>
        private BitArray _reportFlags = new BitArray(3);
        private readonly ObservableCollection<AdapterItem> _networkAdapters = new ObservableCollection<AdapterItem>();

        public PriviNixViewModel(string module, string id, MainViewModel owner, bool allowEdit)
        {
            Owner = owner; 
            AllowEdit = allowEdit;
            Owner.Client.GetPriviNixSettingsCompleted += Client_GetPriviNixSettingsCompleted;
            Owner.Client.GetPriviNixSettingsAsync(module, id);          
        }

        private void Client_GetPriviNixSettingsCompleted(object sender, GetPriviNixSettingsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                Port = e.Result.Port;
                Clients = e.Result.MaxUsers;
                ConnectionString = e.Result.ConnectionString;
                NetworkAdapters.Clear();

                foreach (var p in e.Result.Adapters)
                {
                    if (p.Value != @"0.0.0.0")
                    {
                        NetworkAdapters.Add(new AdapterItem(p.Value, p.Key));
                    }
                }

                Device = e.Result.Adapter;

                // A stored adapter that is not listed is replaced by the first listed one. With no
                // adapters, Device keeps the stored value.
                if (NetworkAdapters.FirstOrDefault(n => n.Address == Device) == null && NetworkAdapters.Count > 0)
                {
                    Device = NetworkAdapters[0].Address;
                }

                // A missing flag set becomes three cleared flags, so the flag getters and setters
                // always have an array to index.
                ReportFlags = e.Result.ReportFlags ?? new BitArray(3);
            }

            // ReportFlags raises no notification of its own, so the three derived properties are
            // announced here. These notifications and the ready flag are also applied when the
            // call failed.
            RaisePropertyChanged("ProcResult");
            RaisePropertyChanged("Errors");
            RaisePropertyChanged("DetailedEvent");
            // Set after the notifications above, so validation queried during the load itself
            // still reports nothing.
            _isDataReady = true;
        }

        internal void Exit()
        {
            Owner.Client.GetPriviNixSettingsCompleted -= Client_GetPriviNixSettingsCompleted;
        }

        public MainViewModel Owner { get; private set; }

        public bool AllowEdit { get; private set; }

        public ObservableCollection<AdapterItem> NetworkAdapters
        {
            get { return _networkAdapters; }
        }

        public string ConnectionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                if (_connectionString != value)
                {
                    _connectionString = value;
                    RaisePropertyChanged("ConnectionString");
                }
            }
        }
       
            
        public BitArray ReportFlags
        {
            get
            {
                return _reportFlags;
            }
            set
            {
                // BitArray does not override Equals, so this compares references. Assigning a
                // different array with equal bits still replaces the stored one.
                if (!Equals(_reportFlags, value))
                {
                    _reportFlags = value;
                }
            }
        }
        
 
        public string Device
        {
            get
            {
                return _device;
            }
            set
            {
                if (_device != value)
                {
                    _device = value;
                    RaisePropertyChanged("Device");
                }
            }
        }
        public int Clients
        {
            get
            {
                return _clients;
            }
            set
            {
                if (_clients != value)
                {
                    _clients = value;
                    RaisePropertyChanged("Clients");
                }
            }
        }

        public int Port
        {
            get
            {
                return _port;
            }
            set
            {
                if (Port != value)
                {
                    _port = value;
                    RaisePropertyChanged("Port");
                }
            }
        }


        public bool ProcResult
        {
            get
            {
                // A null array makes the getter return false.
                return ReportFlags != null && ReportFlags.Get(0);
            }
            set
            {
                // The setter assumes ReportFlags is set; it holds three cleared flags until a load replaces them.
                if (ReportFlags.Get(0) != value)
                {
                    ReportFlags.Set(0, value);
                    RaisePropertyChanged("ProcResult");
                }
            }
        }

        public bool Errors
        {
            get
            {
                return ReportFlags != null && ReportFlags.Get(1);
            }
            set
            {
                if (ReportFlags.Get(1) != value)
                {
                    ReportFlags.Set(1, value);
                    RaisePropertyChanged("Errors");
                }
            }
        }

        public bool DetailedEvent
        {
            get
            {
                return ReportFlags != null && ReportFlags.Get(2);
            }
            set
            {
                if (ReportFlags.Get(2) != value)
                {
                    ReportFlags.Set(2, value);
                    RaisePropertyChanged("DetailedEvent");
                }
            }
        }

        #region IDataErrorInfo

        public string this[string columnName]
        {
            get
            {
                // Until the first reply, every property validates as correct.
                if (_isDataReady)
                {
                    switch (columnName)
                    {            
                        case "Clients":
                            // Clients must be at least 1.
                            if (Clients <= 0)                            
                            {
                                return Resources.SockPlgClientNum;
                            }
                            break;                    
                        case "Port":
                            // Port must lie between 1 and 65535, since ushort.MinValue + 1 is 1.
                            // Example: 0 or 70000 gives the message with those bounds.
                            if ((Port <= 0) || (Port > ushort.MaxValue))
                            {
                                return string.Format(Resources.SockPlgPortNumber, ushort.MinValue + 1,
                                             ushort.MaxValue);
                            }
                            break;
                    }
                }

                return string.Empty;
            }
        }

        public string Error { get; private set; }

        #endregion
    }
}
