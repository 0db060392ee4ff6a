namespace WcfLauncher.RemoteManager
{
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseClearingMethod", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    public enum DatabaseClearingMethod : int
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoNotClean = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AfterProcessing = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FixedInterval = 2,
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PluginInfo", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class PluginInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModuleField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VersionField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this.DescriptionField; }
            set
            {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true))
                {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Module
        {
            get { return this.ModuleField; }
            set
            {
                if ((object.ReferenceEquals(this.ModuleField, value) != true))
                {
                    this.ModuleField = value;
                    this.RaisePropertyChanged("Module");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get { return this.NameField; }
            set
            {
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FormatField;

        /// <summary>
        /// The plug-in's data format (an input plug-in of format 3 delivers mapped data: its
        /// sentinel needs no map).
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Format
        {
            get { return this.FormatField; }
            set
            {
                if ((this.FormatField.Equals(value) != true))
                {
                    this.FormatField = value;
                    this.RaisePropertyChanged("Format");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version
        {
            get { return this.VersionField; }
            set
            {
                if ((object.ReferenceEquals(this.VersionField, value) != true))
                {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SentinelItem", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class SentinelItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PriorityLevelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ProcessedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StateField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enable
        {
            get { return this.EnableField; }
            set
            {
                if ((this.EnableField.Equals(value) != true))
                {
                    this.EnableField = value;
                    this.RaisePropertyChanged("Enable");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Errors
        {
            get { return this.ErrorsField; }
            set
            {
                if ((this.ErrorsField.Equals(value) != true))
                {
                    this.ErrorsField = value;
                    this.RaisePropertyChanged("Errors");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id
        {
            get { return this.IdField; }
            set
            {
                if ((object.ReferenceEquals(this.IdField, value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PriorityLevel
        {
            get { return this.PriorityLevelField; }
            set
            {
                if ((this.PriorityLevelField.Equals(value) != true))
                {
                    this.PriorityLevelField = value;
                    this.RaisePropertyChanged("PriorityLevel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Processed
        {
            get { return this.ProcessedField; }
            set
            {
                if ((this.ProcessedField.Equals(value) != true))
                {
                    this.ProcessedField = value;
                    this.RaisePropertyChanged("Processed");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int State
        {
            get { return this.StateField; }
            set
            {
                if ((this.StateField.Equals(value) != true))
                {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SentinelInfo", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class SentinelInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InputField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InputModuleField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JobErrorsPathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MapField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MapFullPathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NeedMapField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OutputField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OutputModulesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PriorityLevelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessModulesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReportField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReportModulesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StopOnErrorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ValidMapField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment
        {
            get { return this.CommentField; }
            set
            {
                if ((object.ReferenceEquals(this.CommentField, value) != true))
                {
                    this.CommentField = value;
                    this.RaisePropertyChanged("Comment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Input
        {
            get { return this.InputField; }
            set
            {
                if ((object.ReferenceEquals(this.InputField, value) != true))
                {
                    this.InputField = value;
                    this.RaisePropertyChanged("Input");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InputModule
        {
            get { return this.InputModuleField; }
            set
            {
                if ((object.ReferenceEquals(this.InputModuleField, value) != true))
                {
                    this.InputModuleField = value;
                    this.RaisePropertyChanged("InputModule");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JobErrorsPath
        {
            get { return this.JobErrorsPathField; }
            set
            {
                if ((object.ReferenceEquals(this.JobErrorsPathField, value) != true))
                {
                    this.JobErrorsPathField = value;
                    this.RaisePropertyChanged("JobErrorsPath");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Map
        {
            get { return this.MapField; }
            set
            {
                if ((object.ReferenceEquals(this.MapField, value) != true))
                {
                    this.MapField = value;
                    this.RaisePropertyChanged("Map");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MapFullPath
        {
            get { return this.MapFullPathField; }
            set
            {
                if ((object.ReferenceEquals(this.MapFullPathField, value) != true))
                {
                    this.MapFullPathField = value;
                    this.RaisePropertyChanged("MapFullPath");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NeedMap
        {
            get { return this.NeedMapField; }
            set
            {
                if ((this.NeedMapField.Equals(value) != true))
                {
                    this.NeedMapField = value;
                    this.RaisePropertyChanged("NeedMap");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Output
        {
            get { return this.OutputField; }
            set
            {
                if ((object.ReferenceEquals(this.OutputField, value) != true))
                {
                    this.OutputField = value;
                    this.RaisePropertyChanged("Output");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OutputModules
        {
            get { return this.OutputModulesField; }
            set
            {
                if ((object.ReferenceEquals(this.OutputModulesField, value) != true))
                {
                    this.OutputModulesField = value;
                    this.RaisePropertyChanged("OutputModules");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PriorityLevel
        {
            get { return this.PriorityLevelField; }
            set
            {
                if ((this.PriorityLevelField.Equals(value) != true))
                {
                    this.PriorityLevelField = value;
                    this.RaisePropertyChanged("PriorityLevel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Process
        {
            get { return this.ProcessField; }
            set
            {
                if ((object.ReferenceEquals(this.ProcessField, value) != true))
                {
                    this.ProcessField = value;
                    this.RaisePropertyChanged("Process");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessModules
        {
            get { return this.ProcessModulesField; }
            set
            {
                if ((object.ReferenceEquals(this.ProcessModulesField, value) != true))
                {
                    this.ProcessModulesField = value;
                    this.RaisePropertyChanged("ProcessModules");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Report
        {
            get { return this.ReportField; }
            set
            {
                if ((object.ReferenceEquals(this.ReportField, value) != true))
                {
                    this.ReportField = value;
                    this.RaisePropertyChanged("Report");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportModules
        {
            get { return this.ReportModulesField; }
            set
            {
                if ((object.ReferenceEquals(this.ReportModulesField, value) != true))
                {
                    this.ReportModulesField = value;
                    this.RaisePropertyChanged("ReportModules");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StopOnError
        {
            get { return this.StopOnErrorField; }
            set
            {
                if ((this.StopOnErrorField.Equals(value) != true))
                {
                    this.StopOnErrorField = value;
                    this.RaisePropertyChanged("StopOnError");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ValidMap
        {
            get { return this.ValidMapField; }
            set
            {
                if ((this.ValidMapField.Equals(value) != true))
                {
                    this.ValidMapField = value;
                    this.RaisePropertyChanged("ValidMap");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserInfo", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class UserInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint IndexField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LanguageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LevelField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint Index
        {
            get { return this.IndexField; }
            set
            {
                if ((this.IndexField.Equals(value) != true))
                {
                    this.IndexField = value;
                    this.RaisePropertyChanged("Index");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Language
        {
            get { return this.LanguageField; }
            set
            {
                if ((this.LanguageField.Equals(value) != true))
                {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Level
        {
            get { return this.LevelField; }
            set
            {
                if ((this.LevelField.Equals(value) != true))
                {
                    this.LevelField = value;
                    this.RaisePropertyChanged("Level");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserListItem", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class UserListItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LevelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Level
        {
            get { return this.LevelField; }
            set
            {
                if ((this.LevelField.Equals(value) != true))
                {
                    this.LevelField = value;
                    this.RaisePropertyChanged("Level");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password
        {
            get { return this.PasswordField; }
            set
            {
                if ((object.ReferenceEquals(this.PasswordField, value) != true))
                {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get { return this.UserNameField; }
            set
            {
                if ((object.ReferenceEquals(this.UserNameField, value) != true))
                {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InputSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class InputSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FilterField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FolderField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int KeyTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PeriodField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PublicKeyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SignedField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Filter
        {
            get { return this.FilterField; }
            set
            {
                if ((object.ReferenceEquals(this.FilterField, value) != true))
                {
                    this.FilterField = value;
                    this.RaisePropertyChanged("Filter");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Folder
        {
            get { return this.FolderField; }
            set
            {
                if ((object.ReferenceEquals(this.FolderField, value) != true))
                {
                    this.FolderField = value;
                    this.RaisePropertyChanged("Folder");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int KeyType
        {
            get { return this.KeyTypeField; }
            set
            {
                if ((this.KeyTypeField.Equals(value) != true))
                {
                    this.KeyTypeField = value;
                    this.RaisePropertyChanged("KeyType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Period
        {
            get { return this.PeriodField; }
            set
            {
                if ((this.PeriodField.Equals(value) != true))
                {
                    this.PeriodField = value;
                    this.RaisePropertyChanged("Period");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PublicKey
        {
            get { return this.PublicKeyField; }
            set
            {
                if ((object.ReferenceEquals(this.PublicKeyField, value) != true))
                {
                    this.PublicKeyField = value;
                    this.RaisePropertyChanged("PublicKey");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Signed
        {
            get { return this.SignedField; }
            set
            {
                if ((this.SignedField.Equals(value) != true))
                {
                    this.SignedField = value;
                    this.RaisePropertyChanged("Signed");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SFTPSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class SFTPSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FilterField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FolderField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int KeyTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PassphraseField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PeriodField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PortField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrivateKeyPathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PublicKeyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServerField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SignedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UsePrivateKeyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Filter
        {
            get { return this.FilterField; }
            set
            {
                if ((object.ReferenceEquals(this.FilterField, value) != true))
                {
                    this.FilterField = value;
                    this.RaisePropertyChanged("Filter");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Folder
        {
            get { return this.FolderField; }
            set
            {
                if ((object.ReferenceEquals(this.FolderField, value) != true))
                {
                    this.FolderField = value;
                    this.RaisePropertyChanged("Folder");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int KeyType
        {
            get { return this.KeyTypeField; }
            set
            {
                if ((this.KeyTypeField.Equals(value) != true))
                {
                    this.KeyTypeField = value;
                    this.RaisePropertyChanged("KeyType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Passphrase
        {
            get { return this.PassphraseField; }
            set
            {
                if ((object.ReferenceEquals(this.PassphraseField, value) != true))
                {
                    this.PassphraseField = value;
                    this.RaisePropertyChanged("Passphrase");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password
        {
            get { return this.PasswordField; }
            set
            {
                if ((object.ReferenceEquals(this.PasswordField, value) != true))
                {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Period
        {
            get { return this.PeriodField; }
            set
            {
                if ((this.PeriodField.Equals(value) != true))
                {
                    this.PeriodField = value;
                    this.RaisePropertyChanged("Period");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Port
        {
            get { return this.PortField; }
            set
            {
                if ((this.PortField.Equals(value) != true))
                {
                    this.PortField = value;
                    this.RaisePropertyChanged("Port");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrivateKeyPath
        {
            get { return this.PrivateKeyPathField; }
            set
            {
                if ((object.ReferenceEquals(this.PrivateKeyPathField, value) != true))
                {
                    this.PrivateKeyPathField = value;
                    this.RaisePropertyChanged("PrivateKeyPath");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PublicKey
        {
            get { return this.PublicKeyField; }
            set
            {
                if ((object.ReferenceEquals(this.PublicKeyField, value) != true))
                {
                    this.PublicKeyField = value;
                    this.RaisePropertyChanged("PublicKey");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Server
        {
            get { return this.ServerField; }
            set
            {
                if ((object.ReferenceEquals(this.ServerField, value) != true))
                {
                    this.ServerField = value;
                    this.RaisePropertyChanged("Server");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Signed
        {
            get { return this.SignedField; }
            set
            {
                if ((this.SignedField.Equals(value) != true))
                {
                    this.SignedField = value;
                    this.RaisePropertyChanged("Signed");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UsePrivateKey
        {
            get { return this.UsePrivateKeyField; }
            set
            {
                if ((this.UsePrivateKeyField.Equals(value) != true))
                {
                    this.UsePrivateKeyField = value;
                    this.RaisePropertyChanged("UsePrivateKey");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User
        {
            get { return this.UserField; }
            set
            {
                if ((object.ReferenceEquals(this.UserField, value) != true))
                {
                    this.UserField = value;
                    this.RaisePropertyChanged("User");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SFTPConnectionFault", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class SFTPConnectionFault : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DbWatchPluginSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class DbWatchPluginSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AliasField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AssignmentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConnectionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DetectionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsOrderField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PolyFieldField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QueryField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SeparatorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SqlModeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TableField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UniqueField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Alias
        {
            get { return this.AliasField; }
            set
            {
                if ((object.ReferenceEquals(this.AliasField, value) != true))
                {
                    this.AliasField = value;
                    this.RaisePropertyChanged("Alias");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Assignment
        {
            get { return this.AssignmentField; }
            set
            {
                if ((object.ReferenceEquals(this.AssignmentField, value) != true))
                {
                    this.AssignmentField = value;
                    this.RaisePropertyChanged("Assignment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Connection
        {
            get { return this.ConnectionField; }
            set
            {
                if ((object.ReferenceEquals(this.ConnectionField, value) != true))
                {
                    this.ConnectionField = value;
                    this.RaisePropertyChanged("Connection");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Detection
        {
            get { return this.DetectionField; }
            set
            {
                if ((this.DetectionField.Equals(value) != true))
                {
                    this.DetectionField = value;
                    this.RaisePropertyChanged("Detection");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOrder
        {
            get { return this.IsOrderField; }
            set
            {
                if ((this.IsOrderField.Equals(value) != true))
                {
                    this.IsOrderField = value;
                    this.RaisePropertyChanged("IsOrder");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderBy
        {
            get { return this.OrderByField; }
            set
            {
                if ((object.ReferenceEquals(this.OrderByField, value) != true))
                {
                    this.OrderByField = value;
                    this.RaisePropertyChanged("OrderBy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PolyField
        {
            get { return this.PolyFieldField; }
            set
            {
                if ((object.ReferenceEquals(this.PolyFieldField, value) != true))
                {
                    this.PolyFieldField = value;
                    this.RaisePropertyChanged("PolyField");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Query
        {
            get { return this.QueryField; }
            set
            {
                if ((object.ReferenceEquals(this.QueryField, value) != true))
                {
                    this.QueryField = value;
                    this.RaisePropertyChanged("Query");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Separator
        {
            get { return this.SeparatorField; }
            set
            {
                if ((object.ReferenceEquals(this.SeparatorField, value) != true))
                {
                    this.SeparatorField = value;
                    this.RaisePropertyChanged("Separator");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SqlMode
        {
            get { return this.SqlModeField; }
            set
            {
                if ((this.SqlModeField.Equals(value) != true))
                {
                    this.SqlModeField = value;
                    this.RaisePropertyChanged("SqlMode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status
        {
            get { return this.StatusField; }
            set
            {
                if ((object.ReferenceEquals(this.StatusField, value) != true))
                {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Table
        {
            get { return this.TableField; }
            set
            {
                if ((object.ReferenceEquals(this.TableField, value) != true))
                {
                    this.TableField = value;
                    this.RaisePropertyChanged("Table");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Unique
        {
            get { return this.UniqueField; }
            set
            {
                if ((object.ReferenceEquals(this.UniqueField, value) != true))
                {
                    this.UniqueField = value;
                    this.RaisePropertyChanged("Unique");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmailReportSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class EmailReportSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromEmailField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EmailGoogleAuthentification GoogleCredentinalField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EmailEventSettings OnErrorsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EmailEventSettings OnLicenseExpireField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EmailEventSettings OnStartStopField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EmailEventSettings OnWarningField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PortField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServerField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EmailServerAuthentification ServerCredentinalField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseGoogleAuthentificationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseSecureConnectionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseServerAuthentificationField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromEmail
        {
            get { return this.FromEmailField; }
            set
            {
                if ((object.ReferenceEquals(this.FromEmailField, value) != true))
                {
                    this.FromEmailField = value;
                    this.RaisePropertyChanged("FromEmail");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public EmailGoogleAuthentification GoogleCredentinal
        {
            get { return this.GoogleCredentinalField; }
            set
            {
                if ((object.ReferenceEquals(this.GoogleCredentinalField, value) != true))
                {
                    this.GoogleCredentinalField = value;
                    this.RaisePropertyChanged("GoogleCredentinal");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public EmailEventSettings OnErrors
        {
            get { return this.OnErrorsField; }
            set
            {
                if ((object.ReferenceEquals(this.OnErrorsField, value) != true))
                {
                    this.OnErrorsField = value;
                    this.RaisePropertyChanged("OnErrors");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public EmailEventSettings OnLicenseExpire
        {
            get { return this.OnLicenseExpireField; }
            set
            {
                if ((object.ReferenceEquals(this.OnLicenseExpireField, value) != true))
                {
                    this.OnLicenseExpireField = value;
                    this.RaisePropertyChanged("OnLicenseExpire");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public EmailEventSettings OnStartStop
        {
            get { return this.OnStartStopField; }
            set
            {
                if ((object.ReferenceEquals(this.OnStartStopField, value) != true))
                {
                    this.OnStartStopField = value;
                    this.RaisePropertyChanged("OnStartStop");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public EmailEventSettings OnWarning
        {
            get { return this.OnWarningField; }
            set
            {
                if ((object.ReferenceEquals(this.OnWarningField, value) != true))
                {
                    this.OnWarningField = value;
                    this.RaisePropertyChanged("OnWarning");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Port
        {
            get { return this.PortField; }
            set
            {
                if ((this.PortField.Equals(value) != true))
                {
                    this.PortField = value;
                    this.RaisePropertyChanged("Port");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Server
        {
            get { return this.ServerField; }
            set
            {
                if ((object.ReferenceEquals(this.ServerField, value) != true))
                {
                    this.ServerField = value;
                    this.RaisePropertyChanged("Server");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public EmailServerAuthentification ServerCredentinal
        {
            get { return this.ServerCredentinalField; }
            set
            {
                if ((object.ReferenceEquals(this.ServerCredentinalField, value) != true))
                {
                    this.ServerCredentinalField = value;
                    this.RaisePropertyChanged("ServerCredentinal");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseGoogleAuthentification
        {
            get { return this.UseGoogleAuthentificationField; }
            set
            {
                if ((this.UseGoogleAuthentificationField.Equals(value) != true))
                {
                    this.UseGoogleAuthentificationField = value;
                    this.RaisePropertyChanged("UseGoogleAuthentification");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseSecureConnection
        {
            get { return this.UseSecureConnectionField; }
            set
            {
                if ((this.UseSecureConnectionField.Equals(value) != true))
                {
                    this.UseSecureConnectionField = value;
                    this.RaisePropertyChanged("UseSecureConnection");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseServerAuthentification
        {
            get { return this.UseServerAuthentificationField; }
            set
            {
                if ((this.UseServerAuthentificationField.Equals(value) != true))
                {
                    this.UseServerAuthentificationField = value;
                    this.RaisePropertyChanged("UseServerAuthentification");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmailGoogleAuthentification", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class EmailGoogleAuthentification : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientSecreteField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TokenField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseServiceAccountField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientId
        {
            get { return this.ClientIdField; }
            set
            {
                if ((object.ReferenceEquals(this.ClientIdField, value) != true))
                {
                    this.ClientIdField = value;
                    this.RaisePropertyChanged("ClientId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientSecrete
        {
            get { return this.ClientSecreteField; }
            set
            {
                if ((object.ReferenceEquals(this.ClientSecreteField, value) != true))
                {
                    this.ClientSecreteField = value;
                    this.RaisePropertyChanged("ClientSecrete");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get { return this.EmailField; }
            set
            {
                if ((object.ReferenceEquals(this.EmailField, value) != true))
                {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Token
        {
            get { return this.TokenField; }
            set
            {
                if ((object.ReferenceEquals(this.TokenField, value) != true))
                {
                    this.TokenField = value;
                    this.RaisePropertyChanged("Token");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseServiceAccount
        {
            get { return this.UseServiceAccountField; }
            set
            {
                if ((this.UseServiceAccountField.Equals(value) != true))
                {
                    this.UseServiceAccountField = value;
                    this.RaisePropertyChanged("UseServiceAccount");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmailEventSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class EmailEventSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FormatField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnabledField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get { return this.EmailField; }
            set
            {
                if ((object.ReferenceEquals(this.EmailField, value) != true))
                {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Format
        {
            get { return this.FormatField; }
            set
            {
                if ((object.ReferenceEquals(this.FormatField, value) != true))
                {
                    this.FormatField = value;
                    this.RaisePropertyChanged("Format");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnabled
        {
            get { return this.IsEnabledField; }
            set
            {
                if ((this.IsEnabledField.Equals(value) != true))
                {
                    this.IsEnabledField = value;
                    this.RaisePropertyChanged("IsEnabled");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmailServerAuthentification", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class EmailServerAuthentification : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LoginField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Login
        {
            get { return this.LoginField; }
            set
            {
                if ((object.ReferenceEquals(this.LoginField, value) != true))
                {
                    this.LoginField = value;
                    this.RaisePropertyChanged("Login");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password
        {
            get { return this.PasswordField; }
            set
            {
                if ((object.ReferenceEquals(this.PasswordField, value) != true))
                {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FenritorWebServerConnectionSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class FenritorWebServerConnectionSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AddressField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApiKeyFilePathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DatabaseClearingMethod DatabaseClearingMethodField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HttpsCertificatePasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HttpsCertificatePathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdentifierField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsApiKeyAuthActivatedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsHttpsActivatedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsLockedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.TimeSpan> JobsClearingIntervalField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PortField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address
        {
            get { return this.AddressField; }
            set
            {
                if ((object.ReferenceEquals(this.AddressField, value) != true))
                {
                    this.AddressField = value;
                    this.RaisePropertyChanged("Address");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApiKeyFilePath
        {
            get { return this.ApiKeyFilePathField; }
            set
            {
                if ((object.ReferenceEquals(this.ApiKeyFilePathField, value) != true))
                {
                    this.ApiKeyFilePathField = value;
                    this.RaisePropertyChanged("ApiKeyFilePath");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DatabaseClearingMethod DatabaseClearingMethod
        {
            get { return this.DatabaseClearingMethodField; }
            set
            {
                if ((this.DatabaseClearingMethodField.Equals(value) != true))
                {
                    this.DatabaseClearingMethodField = value;
                    this.RaisePropertyChanged("DatabaseClearingMethod");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HttpsCertificatePassword
        {
            get { return this.HttpsCertificatePasswordField; }
            set
            {
                if ((object.ReferenceEquals(this.HttpsCertificatePasswordField, value) != true))
                {
                    this.HttpsCertificatePasswordField = value;
                    this.RaisePropertyChanged("HttpsCertificatePassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HttpsCertificatePath
        {
            get { return this.HttpsCertificatePathField; }
            set
            {
                if ((object.ReferenceEquals(this.HttpsCertificatePathField, value) != true))
                {
                    this.HttpsCertificatePathField = value;
                    this.RaisePropertyChanged("HttpsCertificatePath");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Identifier
        {
            get { return this.IdentifierField; }
            set
            {
                if ((this.IdentifierField.Equals(value) != true))
                {
                    this.IdentifierField = value;
                    this.RaisePropertyChanged("Identifier");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsApiKeyAuthActivated
        {
            get { return this.IsApiKeyAuthActivatedField; }
            set
            {
                if ((this.IsApiKeyAuthActivatedField.Equals(value) != true))
                {
                    this.IsApiKeyAuthActivatedField = value;
                    this.RaisePropertyChanged("IsApiKeyAuthActivated");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsHttpsActivated
        {
            get { return this.IsHttpsActivatedField; }
            set
            {
                if ((this.IsHttpsActivatedField.Equals(value) != true))
                {
                    this.IsHttpsActivatedField = value;
                    this.RaisePropertyChanged("IsHttpsActivated");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLocked
        {
            get { return this.IsLockedField; }
            set
            {
                if ((this.IsLockedField.Equals(value) != true))
                {
                    this.IsLockedField = value;
                    this.RaisePropertyChanged("IsLocked");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.TimeSpan> JobsClearingInterval
        {
            get { return this.JobsClearingIntervalField; }
            set
            {
                if ((this.JobsClearingIntervalField.Equals(value) != true))
                {
                    this.JobsClearingIntervalField = value;
                    this.RaisePropertyChanged("JobsClearingInterval");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Port
        {
            get { return this.PortField; }
            set
            {
                if ((this.PortField.Equals(value) != true))
                {
                    this.PortField = value;
                    this.RaisePropertyChanged("Port");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FenritorWebServerRestApiSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class FenritorWebServerRestApiSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] AdaptersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int[] BusyPortsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FenritorWebServerConnectionSettings[] ConnectionsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid SelectedConnectionIdentifierField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Adapters
        {
            get { return this.AdaptersField; }
            set
            {
                if ((object.ReferenceEquals(this.AdaptersField, value) != true))
                {
                    this.AdaptersField = value;
                    this.RaisePropertyChanged("Adapters");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] BusyPorts
        {
            get { return this.BusyPortsField; }
            set
            {
                if ((object.ReferenceEquals(this.BusyPortsField, value) != true))
                {
                    this.BusyPortsField = value;
                    this.RaisePropertyChanged("BusyPorts");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public FenritorWebServerConnectionSettings[] Connections
        {
            get { return this.ConnectionsField; }
            set
            {
                if ((object.ReferenceEquals(this.ConnectionsField, value) != true))
                {
                    this.ConnectionsField = value;
                    this.RaisePropertyChanged("Connections");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SelectedConnectionIdentifier
        {
            get { return this.SelectedConnectionIdentifierField; }
            set
            {
                if ((this.SelectedConnectionIdentifierField.Equals(value) != true))
                {
                    this.SelectedConnectionIdentifierField = value;
                    this.RaisePropertyChanged("SelectedConnectionIdentifier");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FenritorSpoolSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class FenritorSpoolSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrinterField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrintersField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Printer
        {
            get { return this.PrinterField; }
            set
            {
                if ((object.ReferenceEquals(this.PrinterField, value) != true))
                {
                    this.PrinterField = value;
                    this.RaisePropertyChanged("Printer");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Printers
        {
            get { return this.PrintersField; }
            set
            {
                if ((object.ReferenceEquals(this.PrintersField, value) != true))
                {
                    this.PrintersField = value;
                    this.RaisePropertyChanged("Printers");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FenritorDatabaseSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class FenritorDatabaseSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TaskNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TasksField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TasksPathField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaskName
        {
            get { return this.TaskNameField; }
            set
            {
                if ((object.ReferenceEquals(this.TaskNameField, value) != true))
                {
                    this.TaskNameField = value;
                    this.RaisePropertyChanged("TaskName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tasks
        {
            get { return this.TasksField; }
            set
            {
                if ((object.ReferenceEquals(this.TasksField, value) != true))
                {
                    this.TasksField = value;
                    this.RaisePropertyChanged("Tasks");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TasksPath
        {
            get { return this.TasksPathField; }
            set
            {
                if ((object.ReferenceEquals(this.TasksPathField, value) != true))
                {
                    this.TasksPathField = value;
                    this.RaisePropertyChanged("TasksPath");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SocketSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class SocketSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdapterField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, string> AdaptersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConnectionStringField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxUsersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PortField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.BitArray ReportFlagsField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Adapter
        {
            get { return this.AdapterField; }
            set
            {
                if ((object.ReferenceEquals(this.AdapterField, value) != true))
                {
                    this.AdapterField = value;
                    this.RaisePropertyChanged("Adapter");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Adapters
        {
            get { return this.AdaptersField; }
            set
            {
                if ((object.ReferenceEquals(this.AdaptersField, value) != true))
                {
                    this.AdaptersField = value;
                    this.RaisePropertyChanged("Adapters");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConnectionString
        {
            get { return this.ConnectionStringField; }
            set
            {
                if ((object.ReferenceEquals(this.ConnectionStringField, value) != true))
                {
                    this.ConnectionStringField = value;
                    this.RaisePropertyChanged("ConnectionString");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxUsers
        {
            get { return this.MaxUsersField; }
            set
            {
                if ((this.MaxUsersField.Equals(value) != true))
                {
                    this.MaxUsersField = value;
                    this.RaisePropertyChanged("MaxUsers");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Port
        {
            get { return this.PortField; }
            set
            {
                if ((this.PortField.Equals(value) != true))
                {
                    this.PortField = value;
                    this.RaisePropertyChanged("Port");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.BitArray ReportFlags
        {
            get { return this.ReportFlagsField; }
            set
            {
                if ((object.ReferenceEquals(this.ReportFlagsField, value) != true))
                {
                    this.ReportFlagsField = value;
                    this.RaisePropertyChanged("ReportFlags");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TracingInfo", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class TracingInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxTraceSizeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TraceLevelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TracePathField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxTraceSize
        {
            get { return this.MaxTraceSizeField; }
            set
            {
                if ((this.MaxTraceSizeField.Equals(value) != true))
                {
                    this.MaxTraceSizeField = value;
                    this.RaisePropertyChanged("MaxTraceSize");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TraceLevel
        {
            get { return this.TraceLevelField; }
            set
            {
                if ((this.TraceLevelField.Equals(value) != true))
                {
                    this.TraceLevelField = value;
                    this.RaisePropertyChanged("TraceLevel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TracePath
        {
            get { return this.TracePathField; }
            set
            {
                if ((object.ReferenceEquals(this.TracePathField, value) != true))
                {
                    this.TracePathField = value;
                    this.RaisePropertyChanged("TracePath");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReVersePluginSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public partial class ReVersePluginSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FixPartField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FolderField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VarPartField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FixPart
        {
            get { return this.FixPartField; }
            set
            {
                if ((object.ReferenceEquals(this.FixPartField, value) != true))
                {
                    this.FixPartField = value;
                    this.RaisePropertyChanged("FixPart");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Folder
        {
            get { return this.FolderField; }
            set
            {
                if ((object.ReferenceEquals(this.FolderField, value) != true))
                {
                    this.FolderField = value;
                    this.RaisePropertyChanged("Folder");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VarPart
        {
            get { return this.VarPartField; }
            set
            {
                if ((object.ReferenceEquals(this.VarPartField, value) != true))
                {
                    this.VarPartField = value;
                    this.RaisePropertyChanged("VarPart");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
