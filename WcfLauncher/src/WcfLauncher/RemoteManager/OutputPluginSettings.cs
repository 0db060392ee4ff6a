using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace WcfLauncher.RemoteManager
{
    /// <summary>
    /// Provides the data structure for the configuration of the output plugin.
    /// </summary>
    [Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "OutputPluginSettings", Namespace = "http://schemas.datacontract.org/2004/07/WcfKernelService")]
    public class OutputPluginSettings : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField()]
        private int DaysField;

        [OptionalField()]
        private string ErrorMsgField;

        [OptionalField()]
        private bool IsOnFailCheckedField;

        [OptionalField()]
        private bool IsOnSuccessCheckedField;

        [OptionalField()]
        private string PathOnFailField;

        [OptionalField()]
        private string PathOnSuccessField;

        public event PropertyChangedEventHandler PropertyChanged;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return extensionDataField;
            }
            set
            {
                extensionDataField = value;
            }
        }

        [DataMemberAttribute()]
        public int Days
        {
            get
            {
                return DaysField;
            }
            set
            {
                if ((DaysField.Equals(value) != true))
                {
                    DaysField = value;
                    RaisePropertyChanged("Days");
                }
            }
        }

        /// <summary>
        /// Identifies the Error Message
        /// </summary>
        [DataMemberAttribute()]
        public string ErrorMsg
        {
            get
            {
                return ErrorMsgField;
            }
            set
            {
                if ((object.ReferenceEquals(ErrorMsgField, value) != true))
                {
                    ErrorMsgField = value;
                    RaisePropertyChanged("ErrorMsg");
                }
            }
        }

        [DataMemberAttribute()]
        public bool IsOnFailChecked
        {
            get
            {
                return IsOnFailCheckedField;
            }
            set
            {
                if ((IsOnFailCheckedField.Equals(value) != true))
                {
                    IsOnFailCheckedField = value;
                    RaisePropertyChanged("IsOnFailChecked");
                }
            }
        }

        [DataMemberAttribute()]
        public bool IsOnSuccessChecked
        {
            get
            {
                return IsOnSuccessCheckedField;
            }
            set
            {
                if ((IsOnSuccessCheckedField.Equals(value) != true))
                {
                    IsOnSuccessCheckedField = value;
                    RaisePropertyChanged("IsOnSuccessChecked");
                }
            }
        }

        [DataMemberAttribute()]
        public string PathOnFail
        {
            get
            {
                return PathOnFailField;
            }
            set
            {
                if ((object.ReferenceEquals(PathOnFailField, value) != true))
                {
                    PathOnFailField = value;
                    RaisePropertyChanged(nameof(PathOnFail));
                }
            }
        }

        [DataMemberAttribute()]
        public string PathOnSuccess
        {
            get
            {
                return PathOnSuccessField;
            }
            set
            {
                if ((object.ReferenceEquals(PathOnSuccessField, value) != true))
                {
                    PathOnSuccessField = value;
                    RaisePropertyChanged(nameof(PathOnSuccess));
                }
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged == null))
            {
                return;
            }

            propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
