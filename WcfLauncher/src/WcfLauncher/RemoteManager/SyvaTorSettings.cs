namespace WcfLauncher.RemoteManager {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// SyvaTorSettings
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SyvaTorSettings", Namespace="http://schemas.datacontract.org/2004/07/WcfKernelService")]
    [System.SerializableAttribute()]
    public class SyvaTorSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ClearOnLoadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ClientCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DefaultExtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMsgField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasActivePrintingField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IntercutField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSpecificDriverPackField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSpecificLabelsPathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LabelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LabelCopyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool LasActiveField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LasHistoryMaskField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LasPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LasPathLabField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LasUserField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool LoadLabelPrinterField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool LoadPrinterSetupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxPrintersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OpenMergeDatabaseField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageCopyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PathDllField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PathGlobalVarField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PathIniFilesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PathLabelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PathPictureField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrinterField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrinterTraysField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrintersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QuantityField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RefreshTableLookupBeforePrintingField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpecificLabelsPathField;
        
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
        public bool ClearOnLoad {
            get {
                return this.ClearOnLoadField;
            }
            set {
                if ((this.ClearOnLoadField.Equals(value) != true)) {
                    this.ClearOnLoadField = value;
                    this.RaisePropertyChanged("ClearOnLoad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ClientCount {
            get {
                return this.ClientCountField;
            }
            set {
                if ((this.ClientCountField.Equals(value) != true)) {
                    this.ClientCountField = value;
                    this.RaisePropertyChanged("ClientCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultExt {
            get {
                return this.DefaultExtField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultExtField, value) != true)) {
                    this.DefaultExtField = value;
                    this.RaisePropertyChanged("DefaultExt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMsg {
            get {
                return this.ErrorMsgField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMsgField, value) != true)) {
                    this.ErrorMsgField = value;
                    this.RaisePropertyChanged("ErrorMsg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasActivePrinting {
            get {
                return this.HasActivePrintingField;
            }
            set {
                if ((this.HasActivePrintingField.Equals(value) != true)) {
                    this.HasActivePrintingField = value;
                    this.RaisePropertyChanged("HasActivePrinting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Intercut {
            get {
                return this.IntercutField;
            }
            set {
                if ((this.IntercutField.Equals(value) != true)) {
                    this.IntercutField = value;
                    this.RaisePropertyChanged("Intercut");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSpecificDriverPack {
            get {
                return this.IsSpecificDriverPackField;
            }
            set {
                if ((this.IsSpecificDriverPackField.Equals(value) != true)) {
                    this.IsSpecificDriverPackField = value;
                    this.RaisePropertyChanged("IsSpecificDriverPack");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSpecificLabelsPath {
            get {
                return this.IsSpecificLabelsPathField;
            }
            set {
                if ((this.IsSpecificLabelsPathField.Equals(value) != true)) {
                    this.IsSpecificLabelsPathField = value;
                    this.RaisePropertyChanged("IsSpecificLabelsPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Label {
            get {
                return this.LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.LabelField, value) != true)) {
                    this.LabelField = value;
                    this.RaisePropertyChanged("Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LabelCopy {
            get {
                return this.LabelCopyField;
            }
            set {
                if ((this.LabelCopyField.Equals(value) != true)) {
                    this.LabelCopyField = value;
                    this.RaisePropertyChanged("LabelCopy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LasActive {
            get {
                return this.LasActiveField;
            }
            set {
                if ((this.LasActiveField.Equals(value) != true)) {
                    this.LasActiveField = value;
                    this.RaisePropertyChanged("LasActive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LasHistoryMask {
            get {
                return this.LasHistoryMaskField;
            }
            set {
                if ((this.LasHistoryMaskField.Equals(value) != true)) {
                    this.LasHistoryMaskField = value;
                    this.RaisePropertyChanged("LasHistoryMask");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LasPassword {
            get {
                return this.LasPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.LasPasswordField, value) != true)) {
                    this.LasPasswordField = value;
                    this.RaisePropertyChanged("LasPassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LasPathLab {
            get {
                return this.LasPathLabField;
            }
            set {
                if ((object.ReferenceEquals(this.LasPathLabField, value) != true)) {
                    this.LasPathLabField = value;
                    this.RaisePropertyChanged("LasPathLab");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LasUser {
            get {
                return this.LasUserField;
            }
            set {
                if ((object.ReferenceEquals(this.LasUserField, value) != true)) {
                    this.LasUserField = value;
                    this.RaisePropertyChanged("LasUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LoadLabelPrinter {
            get {
                return this.LoadLabelPrinterField;
            }
            set {
                if ((this.LoadLabelPrinterField.Equals(value) != true)) {
                    this.LoadLabelPrinterField = value;
                    this.RaisePropertyChanged("LoadLabelPrinter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LoadPrinterSetup {
            get {
                return this.LoadPrinterSetupField;
            }
            set {
                if ((this.LoadPrinterSetupField.Equals(value) != true)) {
                    this.LoadPrinterSetupField = value;
                    this.RaisePropertyChanged("LoadPrinterSetup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxPrinters {
            get {
                return this.MaxPrintersField;
            }
            set {
                if ((this.MaxPrintersField.Equals(value) != true)) {
                    this.MaxPrintersField = value;
                    this.RaisePropertyChanged("MaxPrinters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OpenMergeDatabase {
            get {
                return this.OpenMergeDatabaseField;
            }
            set {
                if ((this.OpenMergeDatabaseField.Equals(value) != true)) {
                    this.OpenMergeDatabaseField = value;
                    this.RaisePropertyChanged("OpenMergeDatabase");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageCopy {
            get {
                return this.PageCopyField;
            }
            set {
                if ((this.PageCopyField.Equals(value) != true)) {
                    this.PageCopyField = value;
                    this.RaisePropertyChanged("PageCopy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PathDll {
            get {
                return this.PathDllField;
            }
            set {
                if ((object.ReferenceEquals(this.PathDllField, value) != true)) {
                    this.PathDllField = value;
                    this.RaisePropertyChanged("PathDll");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PathGlobalVar {
            get {
                return this.PathGlobalVarField;
            }
            set {
                if ((object.ReferenceEquals(this.PathGlobalVarField, value) != true)) {
                    this.PathGlobalVarField = value;
                    this.RaisePropertyChanged("PathGlobalVar");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PathIniFiles {
            get {
                return this.PathIniFilesField;
            }
            set {
                if ((object.ReferenceEquals(this.PathIniFilesField, value) != true)) {
                    this.PathIniFilesField = value;
                    this.RaisePropertyChanged("PathIniFiles");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PathLabel {
            get {
                return this.PathLabelField;
            }
            set {
                if ((object.ReferenceEquals(this.PathLabelField, value) != true)) {
                    this.PathLabelField = value;
                    this.RaisePropertyChanged("PathLabel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PathPicture {
            get {
                return this.PathPictureField;
            }
            set {
                if ((object.ReferenceEquals(this.PathPictureField, value) != true)) {
                    this.PathPictureField = value;
                    this.RaisePropertyChanged("PathPicture");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Printer {
            get {
                return this.PrinterField;
            }
            set {
                if ((object.ReferenceEquals(this.PrinterField, value) != true)) {
                    this.PrinterField = value;
                    this.RaisePropertyChanged("Printer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrinterTrays {
            get {
                return this.PrinterTraysField;
            }
            set {
                if ((object.ReferenceEquals(this.PrinterTraysField, value) != true)) {
                    this.PrinterTraysField = value;
                    this.RaisePropertyChanged("PrinterTrays");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Printers {
            get {
                return this.PrintersField;
            }
            set {
                if ((object.ReferenceEquals(this.PrintersField, value) != true)) {
                    this.PrintersField = value;
                    this.RaisePropertyChanged("Printers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Quantity {
            get {
                return this.QuantityField;
            }
            set {
                if ((this.QuantityField.Equals(value) != true)) {
                    this.QuantityField = value;
                    this.RaisePropertyChanged("Quantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RefreshTableLookupBeforePrinting {
            get {
                return this.RefreshTableLookupBeforePrintingField;
            }
            set {
                if ((this.RefreshTableLookupBeforePrintingField.Equals(value) != true)) {
                    this.RefreshTableLookupBeforePrintingField = value;
                    this.RaisePropertyChanged("RefreshTableLookupBeforePrinting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpecificLabelsPath {
            get {
                return this.SpecificLabelsPathField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecificLabelsPathField, value) != true)) {
                    this.SpecificLabelsPathField = value;
                    this.RaisePropertyChanged("SpecificLabelsPath");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
