/*
 * Declares a print plug-in that a host kernel loads and drives. Static members give the kernel the
 * plug-in's purpose and its per-category names, descriptions and versions, plus entry points to
 * enable it, initialise it from a settings file and shut down its print engines. Static fields
 * hold state shared by every instance, such as the engine host and pools, the printer list and a
 * timer, while each instance carries job settings like label, printer, quantities and timeouts.
 * The constructor fills job defaults, LastError hands out its message once, and assigning Sentinel
 * carries stored settings from the old sentinel value to the new one.
 */
using System.Linq;
using KernelModel.PluginInterface;
using PluginInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using SyvaTor.Interfaces.Entities;
using SyvaTor.Interfaces.Services;
using SyvaTor.Services;
using SyvaTor.QuaneTra;
using SyvaTor.Properties;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Printing;
using SyvaTor.Entities;



namespace SyvaTor
{
  [Description("pnp")]
  public partial class Plugin : IPrintPluginContract, IPluginProcess, IPlugin
  {
    
    private static object SyncRoot;

    private static IPrintEnginesHost printEnginesHost;
    private static IPrintEnginesPool primaryEnginesPool;
    private static IPrintEnginesPool secondaryEnginesPool;
    private readonly string TraceSource = Strings.SaveDocument;
    private static readonly System.Globalization.CultureInfo Culture;
    private static readonly System.Collections.Generic.List<PrinterItem> PrinterItems;
    private static readonly object LockObject;
    private static readonly Dictionary<string, string> NameMap;
    /// <summary>
    /// Defaults to CancellationToken.None, a token that can never be cancelled.
    /// </summary>
    private CancellationToken cancelToken = CancellationToken.None;
    private string pendingMessage = string.Empty;
    private IKernel kernel;
    private const string LstExtension = ".lst";
    private const int MaxRetries = 10;
    private const string PreviewTitle = "DRAVENEX CENTRAL preview";
    /// <summary>
    /// Equals uint.MaxValue, the value Win32 wait functions treat as INFINITE.
    /// </summary>
    private const uint InfiniteTimeout = 0xFFFFFFFF;
    private string lastError = string.Empty;
    private string sentinel = string.Empty;
    private readonly List<string> PendingUpdates = new List<string>();
    private IPrintEngineItem currentEngineItem;
    /// <summary>
    /// Reads through currentEngineItem on every access, so it follows whichever engine item is
    /// current, and it throws NullReferenceException while currentEngineItem is null.
    /// </summary>
    private QuaneTra.PrintEngine _engine => currentEngineItem.Engine;
    internal static CustomTimer PollTimer;
    private static int ConcurrencyLevel;
    private static int EnabledFlag;
    private static int BufferSize;
    private int priorityLevel;

    // Plugin state monitoring stuffs
    protected static LimitedConcurrencyLevelTaskScheduler PluginStateCheckTaskScheduler;
    protected static TaskFactory PluginStateCheckTaskFactory;

    /// <summary>
    /// The Win32 call copies the key's value from an INI file into returnedValue, or defaultValue
    /// when the key is absent; size counts characters, and the return value is the number of
    /// characters copied.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
    private static extern uint GetPrivateProfileString(string section, string key, string defaultValue, System.Text.StringBuilder returnedValue, uint size, string filePath);

    /// <summary>
    /// UseCsEvents and RetryPrint are static, so creating any instance resets them for every
    /// instance. The other assignments set this instance's job defaults: one label, one label copy,
    /// one page copy, a 60 timeout and a PDF quality of 300.
    /// </summary>
    public Plugin()
    {
      Label = string.Empty;
      Printer = string.Empty;
      DefaultExt = string.Empty;
      ImagePath = string.Empty;
      ImageFormat = ResourceStrings.LookupString(28067);
      ImageSize = 100;
      PdfQuality = 300;
      PdfMode = 1;
      UseCsEvents = true;
      PrintTimeout = 60;
      Quantity = 1;
      LabelCopy = 1;
      PageCopy = 1;
      ClearOnLoad = true;
      RetryPrint = 1;
      OpenMergeDatabase = false;
      RefreshTableLookupBeforePrinting = false;
    }

    #region PluginInterface dll properties
    public static PurposeFlag Purpose => PurposeFlag.Fenritor;
    public static int Formats => 0;

    /// <summary>
    /// A new dictionary is built on every read, so callers may change the result without affecting
    /// other callers. The same applies to Descriptions and Versions.
    /// </summary>
    public static Dictionary<int, string> Languages => new Dictionary<int, string>
    {
      {(int) Category.LabelPrinter, Strings.LabelPrinter},
      {(int) Category.History, Strings.History},
      {(int) Category.TestPrintOnly, Strings.TestPrintOnly},
    };

    public static Dictionary<int, string> Descriptions => new Dictionary<int, string>
    {
      {(int) Category.LabelPrinter, Strings.Print},
      {(int) Category.History, Strings.ncHistory},
      {(int) Category.TestPrintOnly, Strings.ncTestPrintOnly},
    };

    /// <summary>
    /// Each entry formats the executing assembly's version, with minor and build padded to at least
    /// two digits. For example, version 3.5.7 passes 3, "05" and "07" to the format string, and a
    /// build of 123 stays "123".
    /// </summary>
    public static Dictionary<int, string> Versions
    {
      get
      {
        var ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        return new Dictionary<int, string>
        {
          {(int) Category.LabelPrinter, string.Format(Strings.GroupCom1, ver.Major, ver.Minor.ToString("00"), ver.Build.ToString("00"))},
          {(int) Category.History, string.Format(Strings.GroupCom1, ver.Major, ver.Minor.ToString("00"), ver.Build.ToString("00"))},
          {(int) Category.TestPrintOnly, string.Format(Strings.TestPrintGroup, ver.Major, ver.Minor.ToString("00"), ver.Build.ToString("00"))},
        };
      }
    }

    public static string Copyright
    {
      get
      {
        // Indexes the first attribute, so it throws IndexOutOfRangeException if the assembly
        // carries no AssemblyCopyrightAttribute.
        var coBattr = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0] as AssemblyCopyrightAttribute;
        return coBattr.Copyright;
      }
    }

    // The kernel's names: EnableLicence when it loads the plug-in, Init with its settings file, Quit
    // when it ends the print engines.
    public static bool EnableLicence() => Init();
    public static void Init(string fileName) => InitOptions(fileName);
    public static void Quit() => QuitAllPrintEngine();
    #endregion

    #region Printers Management
    /// <summary>
    /// Unlike Languages, this returns the shared static list itself, so a caller's changes are seen
    /// by every user of the plug-in.
    /// </summary>
    public static List<PrinterItem> Printers => PrinterItems;
    #endregion


    #region Instance Properties
    public string Label { get; set; }
    public string SpecificLabelsPath { get; set; } = string.Empty;
    public bool IsSpecificLabelsPath { get; set; }
    public string Printer { get; set; }
    public int Quantity { get; set; }
    public int LabelCopy { get; set; }
    public int PageCopy { get; set; }
    public int Intercut { get; set; }
    public int StartLabel { get; set; }
    public bool ClearOnLoad { get; set; }
    public bool OwnPrintEngine { get; set; }
        
    public static string LasUser { get; set; }

    public static string LasPassword { get; set; }

    public static string LasPathLab { get; set; }

    public int LasHistoryMask { get; set; }
        

    public bool OpenMergeDatabase { get; set; }
    public static bool UseLppa { get; set; }
    public static int MaxQuantity { get; set; }
    public bool LasActive { get; set; }
    public static bool LoadLabelPrinter { get; set; }
    public static bool LoadPrinterSetup { get; set; }
    public static string PathLabel { get; set; }
    public static string PathPicture { get; set; }
    public static string PathGlobalVar { get; set; }
    public static string PathIniFiles { get; set; }
    public static string PathDll { get; set; }
    public static string PathPrintOut { get; set; }
    public static string ClientIds { get; set; }

    public static bool IsUpdateOptionsActive { get; set; }

    /// <summary>
    /// Counts ASCII digit characters, not numbers. For example, "1,2,10" gives 4. A null ClientIds
    /// makes Enumerable.Count throw ArgumentNullException.
    /// </summary>
    public static int ClientCount => ClientIds.Count(x => ((x >= '0') && (x <= '9')));

    public int ImageMode { get; set; }
    public int ImageName { get; set; }
    public string ImagePath { get; set; }
    public string ImageFormat { get; set; }
    public short ImageSize { get; set; }

    public int PrintTimeout { get; set; }

    public int PdfQuality { get; set; }

    public int PdfMode { get; set; }
    public bool WasPrintToPdf { get; set; }

    public bool RefreshTableLookupBeforePrinting { get; set; }

    public static int OperationTimeout { get; set; }

    public static int PrintingTimeout { get; set; }

    /// <summary>
    /// Like IsPrintersManagement and SettingsFile, this reads through kernel, so kernel must be set
    /// before it is read or a NullReferenceException follows.
    /// </summary>
    public int MaxPrinters => kernel.LicenseService.MaxPrinters;

    public string DefaultExt { get; set; }

    /// <summary>
    /// The settings file sits in the kernel's data folder under a fixed file name.
    /// </summary>
    internal string SettingsFile => Path.Combine(kernel.DataPath, Strings.GlobalSettingsFileName);

    public static bool RestartPrintEngine { get; set; }

    public static int JobBuffering { get; set; }

    public static int MaxEngines { get; set; }

    public bool IsPrintersManagement => kernel.LicenseService.IsPrintersManagement;

    public static string BlankDoc { get; private set; }

    public static bool TriggerForm { get; set; }

    public static int EngineRebootInterval { get; set; }

    public static bool LabelInfoVer { get; set; }

    public static int CloseLabelsOnTimer { get; set; }

    public static bool UseCsEvents { get; set; }

    public static string QuaneRelInternalVersion { get; set; }

    public static int RetryPrint { get; set; }

    /// <summary>
    /// Each instance starts with its own monitor in the NotActive state.
    /// </summary>
    private PluginStateMonitor SyvaTorMonitor { get; set; } = new PluginStateMonitor(SyvaTorPluginState.NotActive);
    
    private bool IsRetryProcess { get; set; }
    public SyvaTorPluginState State { get; private set; }

    private string CurrentPrinterTray { get; set; }
    private bool IsTrayChanged { get; set; }

    private static bool HideSentinelSpoolPrinters { get; set; }
    
    #endregion

    #region Instance Methods implementing IPrintPluginContract
    /// <summary>
    /// Uses the kernel's current culture once a kernel is set; before that, it builds a culture
    /// from a looked-up culture name.
    /// </summary>
    public string Name => Resources.ResourceManager.GetString(nameof(Resources.PluginName),
      kernel == null ? new System.Globalization.CultureInfo(ResourceStrings.LookupString(26658)) : kernel.CurrentCulture);

    public string LastError
    {
      get
      {
        // Reading clears the stored message, so a second read returns an empty string until a new
        // error is stored.
        var lastMessage = lastError;
        lastError = string.Empty;
        return lastMessage;
      }
    }
    public string Sentinel
    {
      get { return sentinel; }
      set
      {
        // The order matters. Settings are first loaded under the old sentinel, then that
        // sentinel's entries are cleared from the settings file, and only then does the new value
        // take over. Settings are saved under the new sentinel only when it is non-empty, so
        // assigning an empty string leaves the file with no entry for either value.
        LoadSettings(sentinel);
        Common.Utils.ClearSentinelXml(SettingsFile, sentinel);
        sentinel = value;
        if (!string.IsNullOrEmpty(sentinel))
          SaveSettings(sentinel, false);
      }
    }
    #endregion

  }
}
