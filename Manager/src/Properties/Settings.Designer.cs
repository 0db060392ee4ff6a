namespace Manager.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastServer {
            get { return (string)this["LastServer"]; }
            set { this["LastServer"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUser {
            get { return (string)this["LastUser"]; }
            set { this["LastUser"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LastLanguage {
            get { return (int)this["LastLanguage"]; }
            set { this["LastLanguage"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MainWindowPlacement {
            get { return (string)this["MainWindowPlacement"]; }
            set { this["MainWindowPlacement"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastPassword {
            get { return (string)this["LastPassword"]; }
            set { this["LastPassword"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowInfo {
            get { return (bool)this["ShowInfo"]; }
            set { this["ShowInfo"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("180")]
        public double InfoPanelHeight {
            get { return (double)this["InfoPanelHeight"]; }
            set { this["InfoPanelHeight"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public double WidthColum1 {
            get { return (double)this["WidthColum1"]; }
            set {this["WidthColum1"] = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public double WidthColum2 {
            get { return (double)this["WidthColum2"]; }
            set {this["WidthColum2"] = value; }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double WidthColum3 {
            get { return (double)this["WidthColum3"]; }
            set {this["WidthColum3"] = value; }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("140")]
        public double WidthColum4 {
            get { return (double)this["WidthColum4"]; }
            set {this["WidthColum4"] = value; }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public double WidthColum5 {
            get { return (double)this["WidthColum5"]; }
            set {this["WidthColum5"] = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public double WidthColum6 {
            get { return (double)this["WidthColum6"]; }
            set {this["WidthColum6"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastMapFileFolder {
            get { return (string)this["LastMapFileFolder"]; }
            set {this["LastMapFileFolder"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int LastTimePeriod {
            get { return (int)this["LastTimePeriod"]; }
            set { this["LastTimePeriod"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastFenritorInputFolder {
            get {return (string)this["LastFenritorInputFolder"]; }
            set {this["LastFenritorInputFolder"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastFenritorReportFolder {
            get { return (string)this["LastFenritorReportFolder"]; }
            set {this["LastFenritorReportFolder"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastFenritorOutputFolder {
            get { return (string)this["LastFenritorOutputFolder"]; }
            set {this["LastFenritorOutputFolder"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastFenritorOutputFailureFolder {
            get { return (string)this["LastFenritorOutputFailureFolder"]; }
            set {this["LastFenritorOutputFailureFolder"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int InfoTabIndex {
            get { return (int)this["InfoTabIndex"]; }
            set {this["InfoTabIndex"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SavePassword {
            get { return (bool)this["SavePassword"]; }
            set {this["SavePassword"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("admin")]
        public string SkipAdmin {
            get { return (string)this["SkipAdmin"]; }
            set {this["SkipAdmin"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SkipPassword {
            get { return (string)this["SkipPassword"]; }
            set {this["SkipPassword"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("localhost")]
        public string SkipHost {
            get {return (string)this["SkipHost"]; }
            set {this["SkipHost"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SkipLogin {
            get { return (bool)this["SkipLogin"]; }
            set {this["SkipLogin"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public double PrinterColum1 {
            get { return (double)this["PrinterColum1"]; }
            set {this["PrinterColum1"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("160")]
        public double PrinterColum3 {
            get { return (double)this["PrinterColum3"]; }
            set {this["PrinterColum3"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double PrinterColum4 {
            get { return (double)this["PrinterColum4"]; }
            set {this["PrinterColum4"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("220")]
        public double PrinterColum2 {
            get {return (double)this["PrinterColum2"]; }
            set {this["PrinterColum2"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SyvaTorWindowPlacement {
            get { return (string)this["SyvaTorWindowPlacement"]; }
            set {this["SyvaTorWindowPlacement"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReconnectPassword {
            get { return (string)this["ReconnectPassword"]; }
            set { this["ReconnectPassword"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FenritorDbWatchWindowPlacement {
            get {return (string)this["FenritorDbWatchWindowPlacement"]; }
            set {this["FenritorDbWatchWindowPlacement"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogWrap {
            get { return (bool)this["LogWrap"]; }
            set {this["LogWrap"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FontName {
            get { return (string)this["FontName"]; }
            set {this["FontName"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public double FontSize {
            get { return (double)this["FontSize"]; }
            set {this["FontSize"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FenritorProgrammerWindowPlacement {
            get {return (string)this["FenritorProgrammerWindowPlacement"]; }
            set {this["FenritorProgrammerWindowPlacement"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double ProgrammerResultHeight {
            get { return (double)this["ProgrammerResultHeight"]; }
            set {this["ProgrammerResultHeight"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastImportPath {
            get {return (string)this["LastImportPath"]; }
            set {this["LastImportPath"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("165")]
        public double TrayNameColumn {
            get {return (double)this["TrayNameColumn"]; }
            set {this["TrayNameColumn"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public double TrayAliasColumn {
            get {return (double)this["TrayAliasColumn"]; }
            set {this["TrayAliasColumn"] = value; }
        }
        
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public double WidthColum7 {
            get {return (double)this["WidthColum7"]; }
            set {this["WidthColum7"] = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FenritorSFTPLastPrivateKeyPath {
            get { return (string)this["FenritorSFTPLastPrivateKeyPath"]; }
            set {this["FenritorSFTPLastPrivateKeyPath"] = value; }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastCertificatePath {
            get { return (string)this["LastCertificatePath"]; }
            set { this["LastCertificatePath"] = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastApiKeyFilePath {
            get { return (string)this["LastApiKeyFilePath"]; }
            set { this["LastApiKeyFilePath"] = value; }
        }
    }
}
