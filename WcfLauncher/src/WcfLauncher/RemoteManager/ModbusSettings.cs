namespace WcfLauncher.RemoteManager {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ModbusSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    public class ModbusSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdapterField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, string> AdaptersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MinLengthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte ModbusErrorCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PortField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SynchedField;

        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Adapter {
            get {
                return this.AdapterField;
            }
            set {
                if ((object.ReferenceEquals(this.AdapterField, value) != true)) {
                    this.AdapterField = value;
                    this.RaisePropertyChanged("Adapter");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Adapters {
            get {
                return this.AdaptersField;
            }
            set {
                if ((object.ReferenceEquals(this.AdaptersField, value) != true)) {
                    this.AdaptersField = value;
                    this.RaisePropertyChanged("Adapters");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MinLength {
            get {
                return this.MinLengthField;
            }
            set {
                if ((this.MinLengthField.Equals(value) != true)) {
                    this.MinLengthField = value;
                    this.RaisePropertyChanged("MinLength");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte ModbusErrorCode {
            get {
                return this.ModbusErrorCodeField;
            }
            set {
                if ((this.ModbusErrorCodeField.Equals(value) != true)) {
                    this.ModbusErrorCodeField = value;
                    this.RaisePropertyChanged("ModbusErrorCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Port {
            get {
                return this.PortField;
            }
            set {
                if ((this.PortField.Equals(value) != true)) {
                    this.PortField = value;
                    this.RaisePropertyChanged("Port");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Synched {
            get {
                return this.SynchedField;
            }
            set {
                if ((this.SynchedField.Equals(value) != true)) {
                    this.SynchedField = value;
                    this.RaisePropertyChanged("Synched");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2000 = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2001;
                PropertyChangedEvent2001 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(PropertyChangedEvent2000, value);
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2002 = default(System.ComponentModel.PropertyChangedEventHandler);
                PropertyChangedEvent2002 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent2001, PropertyChangedEvent2000);
                while ((PropertyChangedEvent2002 != PropertyChangedEvent2000)) {
                    PropertyChangedEvent2000 = PropertyChangedEvent2002;
                    PropertyChangedEvent2001 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(PropertyChangedEvent2000, value);
                    PropertyChangedEvent2002 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent2001, PropertyChangedEvent2000);
                }
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2003 = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2004;
                PropertyChangedEvent2004 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(PropertyChangedEvent2003, value);
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2005 = default(System.ComponentModel.PropertyChangedEventHandler);
                PropertyChangedEvent2005 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent2004, PropertyChangedEvent2003);
                while ((PropertyChangedEvent2005 != PropertyChangedEvent2003)) {
                    PropertyChangedEvent2003 = PropertyChangedEvent2005;
                    PropertyChangedEvent2004 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(PropertyChangedEvent2003, value);
                    PropertyChangedEvent2005 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent2004, PropertyChangedEvent2003);
                }
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2006 = this.PropertyChangedEvent;
            if ((PropertyChangedEvent2006 != null)) {
                PropertyChangedEvent2006((this), new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
