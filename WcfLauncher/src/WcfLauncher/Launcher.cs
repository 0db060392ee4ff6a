/*
 * Runs a tray icon that watches and controls a Windows service. InitContextMenu builds the menu
 * items, puts start or stop into the shared _startStop slot according to the current service
 * state, and starts two timers. One timer polls every second and swaps the slot and tray icon when
 * the service state changes outside the menu. The other reloads the product name from the first
 * installed product every 60 seconds. Start and stop run on thread-pool threads and send their
 * menu updates back to the WPF dispatcher. Dispose stops both timers and removes the static tray
 * icon.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using Dravenex;
using Dravenex.Helpers;
using Application = System.Windows.Application;
using Timer = System.Threading.Timer;
using ToolStripItem = System.Windows.Forms.ToolStripItem;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;

namespace WcfLauncher
{
    internal class Launcher : IDisposable
    {
        /// <summary>
        /// Static, so every Launcher shares one icon and a new one replaces it. Dispose sets it to
        /// null, so a later Dispose call skips it.
        /// </summary>
        private static NotifyIcon _tray;
        private ContextMenuStrip _contextMenu;

        /// <summary>
        /// Drives OnCheckLicenseWarnings; the start handler also pauses it during a service start
        /// and sets it running again afterwards.
        /// </summary>
        private Timer _timer;

        // menu items
        #region Context menu's items
        private ToolStripMenuItem _help;
        private ToolStripMenuItem _manager;
        private ToolStripMenuItem _quit;
        private ToolStripMenuItem _start;
        private ToolStripMenuItem _stop;
        /// <summary>
        /// After InitContextMenu this holds either _start or _stop, whichever is in the menu now.
        /// ServiceCallback and the click handlers compare it by reference and swap it through
        /// UpdateContextMenuItemAndTrayIcon.
        /// </summary>
        private ToolStripMenuItem _startStop;
        private ToolStripMenuItem _printingManager;
        #endregion

        // flag have we started stopping application already?
        private bool _stopping;

        /// <summary>
        /// Cleared while a start or stop is running, so ServiceCallback neither swaps the
        /// start/stop item nor changes its enabled state. It is set again on the dispatcher once
        /// the menu shows the result.
        /// </summary>
        private bool _allowUpdateStartStop = true;
        /// <summary>
        /// Bit flag tested against the product's addon mask (32 is bit 5).
        /// </summary>
        public const short ADDON_SPECIFIC_DRIVER_PACK = 32;

        public Launcher()
        {
            // Shows the not-available icon until InitContextMenu loads the real service state.
            _tray = new NotifyIcon { Icon = Properties.Resources.NotAvailable, Visible = true };
        }

        private void TrayOnDoubleClick(object sender, EventArgs eventArgs)
        {
            // Manager.exe is launched only while the service is started, which matches when the
            // manager menu item is enabled.
            if (!ServiceHelper.IsServiceStarted())
                return;

            // DirectoryInfo is built on the assembly file path, so Parent is the folder that holds
            // the executable; Manager.exe is looked for in that folder.
            var directoryInfo = new DirectoryInfo(Assembly.GetExecutingAssembly().Location);
            if (directoryInfo.Parent != null)
            {
                try
                {
                    Process.Start(Path.Combine(directoryInfo.Parent.FullName, "Manager.exe"));
                }
                catch (Exception exc)
                {
                    EventLog.WriteEntry(App.EventLogSource, "Error during Sentinel Manager start" + exc.Message);
                }
            }
        }

        /// <summary>
        /// Runs on a timer thread with the Launcher as its state. The timer is paused first so that
        /// a slow lookup cannot overlap the next tick, and it is then set back to 60 seconds. A
        /// null _timer means Dispose has run, so it is checked again before re-arming.
        /// </summary>
        private static void OnCheckLicenseWarnings(object obj)
        {
            var lunch = obj as Launcher;
            if (lunch == null || lunch._timer == null)
                return;
            lunch._timer.Change(Timeout.Infinite, Timeout.Infinite);
            try
            {
                //Get local server information. It's the first product.
                var localServer = LicenseInfoService.Instance.GetInstalledProducts(App.Current.Settings.LangID)[0];
                // Any failure here, such as an empty product list, is swallowed so that the timer
                // is still set running again below.
                App.Current.ProductName = localServer.ProductName;
            }
            catch (Exception)
            {
                //The other threads modifies too the context.
            }

            if (lunch._timer != null) lunch._timer.Change(60000, 60000);
        }
        /// <summary>
        /// Holds the one-second ServiceCallback timer created in InitContextMenu; Dispose stops it
        /// and sets it to null.
        /// </summary>
        public Timer Timer { get; set; }

        /// <summary>
        /// Callback that handles updating tray icon and context menu items depending
        /// upon what state the service is currently in
        /// </summary>
        /// <param name="state"></param>
        private void ServiceCallback(object state)
        {
            try
            {
                if (_allowUpdateStartStop)
                {
                    var startStopIcon = state as NotifyIcon;
                    var status = ServiceHelper.GetServiceStatus();

                    // The item is swapped only when the menu disagrees with the service: _stop is
                    // shown while Stopped, or _start while Running. Pending states leave the item
                    // alone; e.g. StartPending with _start shown changes nothing here, and the
                    // item is only disabled below.
                    if ((_startStop == _stop && status == ServiceControllerStatus.Stopped)
                        || (_startStop == _start && status == ServiceControllerStatus.Running))
                    {
                        if (startStopIcon != null)
                            startStopIcon.Icon = status == ServiceControllerStatus.Running
                                                        ? Properties.Resources.Available
                                                        : Properties.Resources.NotAvailable;

                        // The assignment inside the argument list sets _startStop to the new item,
                        // but IndexOf is evaluated before it, so the old item's position is the
                        // one that gets replaced.
                        UpdateContextMenuItemAndTrayIcon(_contextMenu, _contextMenu.Items.IndexOf(_startStop), _startStop = (status == ServiceControllerStatus.Running) ? _stop : _start);
                    }

                    // Start/stop is disabled during either pending state. The manager item is
                    // enabled in any state other than StopPending, Stopped and StartPending, e.g.
                    // Running or Paused.
                    _startStop.Enabled = status != ServiceControllerStatus.StartPending && status != ServiceControllerStatus.StopPending;
                    _manager.Enabled = status != ServiceControllerStatus.StopPending && status != ServiceControllerStatus.Stopped && status != ServiceControllerStatus.StartPending;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates every menu item with its click handler. This must run before _startStop is
        /// chosen and before GetContextMenuItems, because both read these fields.
        /// </summary>
        private void InitNotifiedItems()
        {


            // printing manager
            _printingManager = new ToolStripMenuItem(Properties.Resources.LblPrintingMan, null, (s, a) =>
            {
                string currentLanguage = string.Empty;
                string iniPath = string.Empty;
                try
                {
                    string appPath = QuaneRelUtils.GetQuanerelProductPath();
                    if (!string.IsNullOrEmpty(appPath))
                    {
                        string programPath = Path.Combine(appPath, "lppa.ini");
                        // The buffer is 260 bytes. Folder id 0x23 is requested from
                        // SHGetSpecialFolderPath, and the result is used as the common application
                        // data path.
                        IntPtr pStr = Marshal.AllocHGlobal(260);

                        NativeMethods.SHGetSpecialFolderPath(IntPtr.Zero, pStr, 0x23, 0);
                        string commonApplicationData = Marshal.PtrToStringAuto(pStr);

                        StringBuilder lsPath = new StringBuilder();
                        // The cs.ini location is read from the CONFIG_FILES section of lppa.ini in
                        // the product folder, with the common data path as the default. A
                        // %COMMON_APPDATA% token is then expanded and \cs.ini is appended; e.g.
                        // "%COMMON_APPDATA%\X" becomes "<common data>\X\cs.ini".
                        NativeMethods.GetPrivateProfileString("CONFIG_FILES", "cs.ini", commonApplicationData, lsPath, 260, programPath);

                        lsPath = lsPath.Replace("%COMMON_APPDATA%", commonApplicationData);
                        lsPath.Append(@"\cs.ini");

                        iniPath = lsPath.ToString();

                        StringBuilder prLanguageSB = new StringBuilder();
                        // The current general/Reference value is saved before it is overwritten
                        // with 2. The finally block writes the saved value back after the launch
                        // attempt, but only if it was not empty.
                        NativeMethods.GetPrivateProfileString("general", "Reference", string.Empty, prLanguageSB, 260, iniPath);
                        currentLanguage = prLanguageSB.ToString();

                        NativeMethods.WritePrivateProfileString("general", "Reference", "2", iniPath);
                        Marshal.FreeHGlobal(pStr);
                    }

                    if (QuaneRelUtils.IsQuanerelRegistrationNeeded())
                    {
                        QuaneRelUtils.RegisterQuanerel();
                    }
                  

                    var secureDecrypt = new SecureDecrypt();
                    // Late-bound COM calls through reflection. AppProg is set to 2. _pfn1 returns
                    // a password, which is decrypted with the server key and encrypted again with
                    // the client key. _pfn2 takes that value and returns the object whose
                    // properties are set below.
                    var app = Activator.CreateInstance(Type.GetTypeFromProgID("Secure.Application"));
                    app.GetType().InvokeMember("AppProg", BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, app, new object[] { 0x02 });

                    var passWord = app.GetType().InvokeMember("_pfn1", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, app, null);
                    var passwordstring = secureDecrypt.DecryptText(passWord.ToString(), SecureDecrypt.DecryptPassword.ServerPassword);
                    var encryptPasswordString = secureDecrypt.EncryptText(passwordstring, SecureDecrypt.DecryptPassword.ClientPassword);
                    object utlxmlvariable = app.GetType().InvokeMember("_pfn2", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, app, new object[] { encryptPasswordString });

                    var localServer = LicenseInfoService.Instance.GetInstalledProducts(App.Current.Settings.LangID)[0];
                    // The flag is copied only when the first installed product has the addon bit;
                    // e.g. a mask of 33 (32|1) gives 33 & 32 = 32, so ProductInfos.Addon is set to
                    // 32.
                    if ((localServer.SentinelAddons & ADDON_SPECIFIC_DRIVER_PACK) == ADDON_SPECIFIC_DRIVER_PACK)
                    {
                        object productInfo = utlxmlvariable.GetType().InvokeMember("ProductInfos", BindingFlags.GetProperty, null, utlxmlvariable, null);
                        productInfo.GetType().InvokeMember("Addon", BindingFlags.SetProperty, null, productInfo, new object[] { ADDON_SPECIFIC_DRIVER_PACK });
                    }

                    utlxmlvariable.GetType().InvokeMember("Caption", BindingFlags.SetProperty, null, utlxmlvariable,
                        new object[] { Properties.Resources.LblPrintingMan });
                    utlxmlvariable.GetType().InvokeMember("UserControl", BindingFlags.SetProperty, null, utlxmlvariable,
                        new object[] { true });
                    utlxmlvariable.GetType().InvokeMember("QuitKernelProcessOnUIClosing", BindingFlags.SetProperty, null, utlxmlvariable,
                        new object[] { true });
                    utlxmlvariable.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, utlxmlvariable,
                        new object[] { true });
                }
                catch (Exception exc)
                {
                    EventLog.WriteEntry(App.EventLogSource, "Erros during CS start " + exc.Message);
                }
                finally
                {
                    if (!string.IsNullOrEmpty(currentLanguage))
                        NativeMethods.WritePrivateProfileString("general", "Reference", currentLanguage, iniPath);
                }
            });
            // help item
            var title = String.Format(Properties.Resources.HelpStr, App.Current.ProductName);
            _help = new ToolStripMenuItem(title, Properties.Resources.HELP.ToBitmap(), (s, a) =>
            {
                // If an About window is already open, the last one is brought forward and no new
                // one is created; otherwise a modal About dialog is shown.
                if (Application.Current.Windows.OfType<About>().Any())
                {
                    About about = Application.Current.Windows.OfType<About>().Last();

                    // Setting Topmost to true and then false raises the window above the others
                    // without leaving it pinned on top.
                    about.Topmost = true;
                    about.Topmost = false;
                }
                else
                {
                    var aboutDlg = new About(new AboutDlgModel(LicenseInfoService.Instance)) { Title = Properties.Resources.AboutTitle };
                    aboutDlg.ShowDialog();
                }
            });

            // manager item
            _manager = new ToolStripMenuItem(Properties.Resources.NtfStartManager, Properties.Resources.MA.ToBitmap(), (s, a) =>
            {
                // Same launch as the double-click handler, but without the service check; the item
                // itself is disabled while the service is not running. Launch failures are
                // ignored.
                var directoryInfo = new DirectoryInfo(Assembly.GetExecutingAssembly().Location);
                if (directoryInfo.Parent != null)
                {
                    try
                    {
                        Process.Start(Path.Combine(directoryInfo.Parent.FullName, "Manager.exe"));
                    }
                    catch (Exception)
                    { }
                }
            });

            // quit item
            _quit = new ToolStripMenuItem(Properties.Resources.NtfQuit, null, (s, a) =>
            {
                // _stopping blocks a second quit while the confirmation box is open. It is reset
                // in finally, so a quit that was declined or failed can be tried again.
                if (_stopping)
                    return;
                _stopping = true;
                try
                {
                    // If the service is already stopped, no question is asked. Otherwise the user
                    // must answer Yes; then the service is stopped and the WPF application shuts
                    // down. On No the application keeps running.
                    if (ServiceHelper.IsServiceStopped() || System.Windows.Forms.MessageBox.Show(Properties.Resources.NtfStopService, App.Current.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        ServiceHelper.ServiceStop();
                        StopApplication();
                    }
                }
                catch (Exception)
                {
                    // do nothing
                } 
                finally
                {
                    _stopping = false;
                }
            });

            // start item
            _start = new ToolStripMenuItem(Properties.Resources.NtfStart, Properties.Resources.MA.ToBitmap(), (s, a) =>
            {
                try
                {
                    // Both flags are changed on the UI thread before the work is queued, so no
                    // ServiceCallback tick can swap or re-enable the item while the start is
                    // running.
                    _startStop.Enabled = false;
                    _allowUpdateStartStop = false; 
                    ThreadPool.QueueUserWorkItem(obj => 
                    {
                        // The license timer is paused for the blocking start call and set back to
                        // 60 seconds after the license check.
                        _timer.Change(Timeout.Infinite, Timeout.Infinite);
                        bool isRunning = ServiceHelper.StartService(App.Current.ProductName, 60);

                        //Get local server information. It's the first product.
                        var localServer = LicenseInfoService.Instance.GetInstalledProducts(App.Current.Settings.LangID)[0];
                        // Only these two statuses show a message; any other status shows nothing.
                        switch(LicenseInfoService.IsValidLicense(localServer))
                        {
                            case LicenseInfoService.LicenseValidStatus.RunRemoteKernelDown : 
                                    MessageBox.Show(Properties.Resources.LicenseRemoteWarning, localServer.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
                                    break;
                            case LicenseInfoService.LicenseValidStatus.NoValidLicense:
                                    MessageBox.Show(Properties.Resources.LicenseNone, localServer.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
                                    break;
                        }

                        _timer.Change(60000, 60000);
                        LicenseInfoService.Instance.ResetDisplayLostConnectionWarning();
                        LicenseInfoService.Instance.ResetDisplayRentalWarning();

                        // The menu changes are sent back to the dispatcher thread. Polling resumes
                        // only after _startStop matches isRunning; e.g. a failed start leaves
                        // _start shown and the manager disabled.
                        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            _startStop.Enabled = true;
                            _manager.Enabled = isRunning;
                            UpdateContextMenuItemAndTrayIcon(_contextMenu, _contextMenu.Items.IndexOf(_startStop), _startStop = isRunning ? _stop : _start);
                            _allowUpdateStartStop = true;
                        }));
                        
                    });
                }
                catch (Exception)
                {
                    EventLog.WriteEntry(App.EventLogSource, "Starting service error");
                }
            })
            {
                // This initializer replaces the image given to the constructor with the Start
                // icon.
                Image = Properties.Resources.Start.ToBitmap()
            };

            // stop item
            _stop = new ToolStripMenuItem(Properties.Resources.NtfStop, Properties.Resources.Stop.ToBitmap(), (s, a) =>
            {
                try
                {

                    // Stopping asks for confirmation first; on No nothing changes and the item
                    // stays enabled.
                    if (System.Windows.Forms.MessageBox.Show(Properties.Resources.NtfStopService, App.Current.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        _startStop.Enabled = false;
                        _manager.Enabled = false;
                        _allowUpdateStartStop = false;
                        ThreadPool.QueueUserWorkItem(obj =>
                        {
                            // isStopped decides both the item shown and the manager state: true
                            // shows _start and disables the manager, while false keeps _stop and
                            // the manager enabled.
                            bool isStopped = ServiceHelper.ServiceStop();
                            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                            {
                                _startStop.Enabled = true;
                                _manager.Enabled = !isStopped;
                                UpdateContextMenuItemAndTrayIcon(_contextMenu, _contextMenu.Items.IndexOf(_startStop), _startStop = isStopped ? _start : _stop);
                                _allowUpdateStartStop = true;
                            }));
                        });
                    }
                }
                catch (Exception)
                {
                    // do nothing
                }
            });
        }

        private void StopApplication()
        {
            // Dispose runs first, so the timers stop and the tray icon is removed before the WPF
            // application shuts down.
            Dispose();
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Replaces the item at index in place, so it keeps its position between the separators.
        /// The tray icon is set from the item now shown: _stop means the service is running. Layout
        /// is suspended so that the remove and the insert are laid out together.
        /// </summary>
        private void UpdateContextMenuItemAndTrayIcon(ContextMenuStrip strip, int index, ToolStripItem stripItem)
        {
            strip.SuspendLayout();
            strip.Items.RemoveAt(index);
            strip.Items.Insert(index, stripItem);
            _tray.Icon = (stripItem == _stop) ? Properties.Resources.Available : Properties.Resources.NotAvailable;
            strip.ResumeLayout();

            strip.Refresh();
        }

        // returns an item collection
        private ToolStripItemCollection GetContextMenuItems(ContextMenuStrip strip)
        {
            // Whether Manager.exe exists next to the executable decides visibility: the chained
            // assignment shows or hides both the manager item and the separator that follows the
            // printing manager.
            var directoryInfo = new DirectoryInfo(Assembly.GetExecutingAssembly().Location);
            var managerPath = string.Empty;
            if (directoryInfo.Parent != null)
                managerPath = Path.Combine(directoryInfo.Parent.FullName, "Manager.exe");
            var managerFile = new FileInfo(managerPath);

            // separator between about | manager and start | stop
            var separator = new ToolStripSeparator { Visible = _manager.Visible = managerFile.Exists };
            EventLog.WriteEntry(App.EventLogSource, "Manager path" + managerPath, EventLogEntryType.Information);
            // Formatted again with the current ProductName, which the license timer or the start
            // handler may have changed since InitNotifiedItems ran.
            _help.Text = String.Format(Properties.Resources.HelpStr, App.Current.ProductName);
            // The order fixes the layout: help, then manager and printing manager, then the
            // _startStop slot, then quit. UpdateContextMenuItemAndTrayIcon swaps the slot at its
            // index.
            return new ToolStripItemCollection(
                strip,
				new ToolStripItem[] {
					_help,
					new ToolStripSeparator(),
					_manager,
                    _printingManager,
					separator,
					_startStop,
					new ToolStripSeparator(),
					_quit
				});
        }

        /// <summary>
        /// Initialize tray icon with proper icon and context menu - menu items and their state
        /// depend on what state the service is currently in
        /// </summary>
        public void InitContextMenu()
        {

            // Order matters: the items must exist before _startStop is chosen and before
            // GetContextMenuItems reads them, and the timers start only once the menu is filled.
            // The status timer fires at once and then every second, with the tray icon as its
            // state; the license timer first fires after 65 seconds and then every 60.
            _contextMenu = new ContextMenuStrip();

            // init notified menu items
            InitNotifiedItems();

            // service not currently started?
            bool isStarted = ServiceHelper.IsServiceStarted();

            // start or stop item
            _startStop = isStarted ? _stop : _start;

            // load icon
            _tray.Icon = isStarted ? Properties.Resources.Available
                : Properties.Resources.NotAvailable;

            // disable manager if service is not started
            _manager.Enabled = isStarted;

            // load drop down items
            _contextMenu.Items.AddRange(GetContextMenuItems(_contextMenu));

            // create timer for updating context menu every second
            Timer = new Timer(ServiceCallback, _tray, 0, 1000);

            //init timer for checking and notifiying license warnings every 60s
            _timer = new Timer(OnCheckLicenseWarnings, this, 65000, 60000);

            // The menu is attached only once it is complete, so the first right-click shows every
            // item.
            _tray.ContextMenuStrip = _contextMenu;

            // handle double click on tray icon
            _tray.DoubleClick += TrayOnDoubleClick;

        }

        // dispose stuff
        public void Dispose()
        {
            // Each part is checked for null and set to null after it is disposed, so a repeated
            // call skips parts already released.
            if (_timer != null)
            {
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
                _timer.Dispose();
                _timer = null;
            }

            // The tray is gone after a first Dispose (quit disposes, then App.OnExit disposes again).
            if (_tray != null)
            {
                // The menu is emptied and the double-click handler detached before the icon is
                // disposed, so the handler cannot run after teardown.
                _tray.ContextMenuStrip.Items.Clear();
                _tray.DoubleClick -= TrayOnDoubleClick;
                _tray.Dispose();
                _tray = null;
            }

            // The public Timer that drives ServiceCallback is stopped and released last.
            if (Timer != null)
            {
                Timer.Change(Timeout.Infinite, Timeout.Infinite);
                Timer.Dispose();
                Timer = null;
            }
        }
    }
}
