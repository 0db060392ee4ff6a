using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace WcfLauncher.RemoteManager
{
    /// <summary>
    /// Provides the data structure for the configuration of the file report log.
    /// </summary>
    [Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "FileReportSettings", Namespace = "http://schemas.datacontract.org/2004/07/WcfKernelService")]
    public class FileReportSettings : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField()]
        private string ErrorMsgField;

        [OptionalField()]
        private string FolderField;

        [OptionalField()]
        private string LogFormatField;

        [OptionalField()]
        private int MaxLogSizeField;

        [OptionalField()]
        private bool OptDetailsField;

        [OptionalField()]
        private bool OptErrorsField;

        [OptionalField()]
        private bool OptLicenseExpField;

        [OptionalField()]
        private bool OptProcessedField;

        [OptionalField()]
        private string StandardLogFolderField;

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
                    RaisePropertyChanged(nameof(ErrorMsg));
                }
            }
        }

        [DataMemberAttribute()]
        public string Folder
        {
            get
            {
                return FolderField;
            }
            set
            {
                if ((object.ReferenceEquals(FolderField, value) != true))
                {
                    FolderField = value;
                    RaisePropertyChanged(nameof(Folder));
                }
            }
        }

        [DataMemberAttribute()]
        public string LogFormat
        {
            get
            {
                return LogFormatField;
            }
            set
            {
                if ((object.ReferenceEquals(LogFormatField, value) != true))
                {
                    LogFormatField = value;
                    RaisePropertyChanged(nameof(LogFormat));
                }
            }
        }

        /// <summary>
        /// Identifies the max size of report file.
        /// </summary>
        [DataMemberAttribute()]
        public int MaxLogSize
        {
            get
            {
                return MaxLogSizeField;
            }
            set
            {
                if ((MaxLogSizeField.Equals(value) != true))
                {
                    MaxLogSizeField = value;
                    RaisePropertyChanged(nameof(MaxLogSize));
                }
            }
        }

        [DataMemberAttribute()]
        public bool OptDetails
        {
            get
            {
                return OptDetailsField;
            }
            set
            {
                if ((OptDetailsField.Equals(value) != true))
                {
                    OptDetailsField = value;
                    RaisePropertyChanged(nameof(OptDetails));
                }
            }
        }

        [DataMemberAttribute()]
        public bool OptErrors
        {
            get
            {
                return OptErrorsField;
            }
            set
            {
                if ((OptErrorsField.Equals(value) != true))
                {
                    OptErrorsField = value;
                    RaisePropertyChanged(nameof(OptErrors));
                }
            }
        }

        [DataMemberAttribute()]
        public bool OptLicenseExp
        {
            get
            {
                return OptLicenseExpField;
            }
            set
            {
                if ((OptLicenseExpField.Equals(value) != true))
                {
                    OptLicenseExpField = value;
                    RaisePropertyChanged(nameof(OptLicenseExp));
                }
            }
        }

        [DataMemberAttribute()]
        public bool OptProcessed
        {
            get
            {
                return OptProcessedField;
            }
            set
            {
                if ((OptProcessedField.Equals(value) != true))
                {
                    OptProcessedField = value;
                    RaisePropertyChanged(nameof(OptProcessed));
                }
            }
        }

        /// <summary>
        /// Defines the path for directory where will be stored the standard log, if necessary .
        /// </summary>
        [DataMemberAttribute()]
        public string StandardLogFolder
        {
            get
            {
                return StandardLogFolderField;
            }
            set
            {
                if ((object.ReferenceEquals(StandardLogFolderField, value) != true))
                {
                    StandardLogFolderField = value;
                    RaisePropertyChanged(nameof(StandardLogFolder));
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
