/*
 * Shows a Windows service's state as a tray icon with a context menu for starting and stopping the
 * service, launching companion programs and quitting. InitNotifyIconMenu must run once after
 * construction: it builds the menu items, picks the start or stop item for the toggle slot, sets
 * the icon and starts two timers. A one-second timer polls the service and posts icon and menu
 * updates to the WPF dispatcher. A minute timer refreshes the product name. Start and stop run on
 * thread-pool workers while _buttonEnabled pauses the poll, then swap the menu item back on the
 * dispatcher. Dispose stops both timers and removes the icon.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Dravenex.Helpers;
using Drawing = System.Drawing;
using MessageBox = System.Windows.MessageBox;
using Timer = System.Threading.Timer;
using UserControl = System.Windows.Controls.UserControl;
using WcfLauncher.RemoteManager;

namespace WcfLauncher
{
    /// <summary>
    /// Owns the tray icon, its menu and both timers; nothing but the bare icon exists until
    /// InitNotifyIconMenu is called.
    /// </summary>
    internal sealed class NotificationTrayIcon : IDisposable
    {
        #region Fileds

        /// <summary>
        /// Static, so every instance shares one icon: each constructor overwrites it and Dispose
        /// sets it to null; SwitchMenuItems reads it directly.
        /// </summary>
        private static NotifyIcon _notifyIcon;
        private ContextMenuStrip _notifyIconMenu;
        private Timer _timerServiceStatus;
        private ToolStripMenuItem _menuHelp;
        private ToolStripMenuItem _menuStartManager;
        private ToolStripMenuItem _menuQuit;
        private ToolStripMenuItem _menuStart;
        private ToolStripMenuItem _menuStop;
        /// <summary>
        /// Always refers to either _menuStart or _menuStop, whichever currently occupies the toggle
        /// slot; SwitchMenuItems finds that slot by looking this reference up in the menu, so it
        /// must match the item actually shown.
        /// </summary>
        private ToolStripMenuItem _menuCurState;
        private ToolStripMenuItem _menuPrintingManager;
        /// <summary>
        /// Re-entry guard used only by OnQuitClicked, so a second Quit click while the confirmation
        /// is open is ignored.
        /// </summary>
        private bool _restartServiceInProcess = false;
        /// <summary>
        /// False while a start or stop worker is running; the one-second poll skips its work so it
        /// cannot swap menu items in the middle of that operation.
        /// </summary>
        private bool _buttonEnabled = true;
        /// <summary>
        /// Bit mask tested against the product's SentinelAddons and, when set, written into the
        /// print manager's options flags.
        /// </summary>
        public const Int16 Quanerel64BitFlag = 32;

        #endregion

        #region Constructor
        public NotificationTrayIcon()
        {
            // Starts with the NotAvailable icon until InitNotifyIconMenu reads the real service
            // state.
            _notifyIcon = new NotifyIcon
                              {
                                  // Setting notification icon
                                  Icon = Properties.Resources.NotAvailable,
                                  // Notification icon visibility
                                  Visible = true
                              };
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Code to be executed when double clicking on tray icon.
        /// </summary>
        /// <param name="sender">Object data.</param>
        /// <param name="e">Event arguments.</param>
        void NotifyIconMouseDoubleClick(object sender, EventArgs e)
        {
            // Only acts while the service is started; otherwise a double click does nothing.
            bool bRunning = ServiceHelper.IsServiceStarted();
            if (bRunning)
            {
                // Location is the assembly's file path, so Parent is the folder holding the
                // executable, where the launched programs are expected.
                var di = new DirectoryInfo(Assembly.GetExecutingAssembly().Location);
                if (di.Parent == null)
                    return;
                try
                {
                    // A launch failure is only written to the event log; the user sees nothing.
                    Process.Start(Path.Combine(di.Parent.FullName + @"\", Constants.Resource.sProductUpdater));
                }
                catch (Exception ex)
                {
                    EventLog.WriteEntry(App.EventLogSource,
                        Constants.Resource.sLaunchProductFailed + ex.Message);
                }
            }
        }

        /// <summary>
        /// Minute-timer callback; the state object is the tray instance passed in
        /// InitNotifyIconMenu, and any other object makes it return at once.
        /// </summary>
        private static void TimerCallBackOnServiceFail(object o)
        {
            var tray = o as NotificationTrayIcon;
            if (tray == null)
            {
                return;
            }
            var timer = tray._timerServiceStatus;
            if (timer == null)
            {
                return;
            }
            // Pauses the timer so a slow license lookup cannot overlap the next tick.
            timer.Change(Timeout.Infinite, Timeout.Infinite);
            try
            {
                // Takes the first installed product's name; an empty list or a lookup failure
                // throws, is swallowed, and the previous name is kept.
                var products = LicenseInfoService.Instance.GetInstalledProducts(App.Current.Settings.LangID);
                App.Current.ProductName = products[0].ProductName;
            }
            catch (Exception)
            {
                // No need to report this exception
            }
            // Re-reads the field rather than the local because Dispose may have nulled it during
            // the lookup; then re-arms for every 60 seconds.
            if (null != tray._timerServiceStatus)
            {
                tray._timerServiceStatus.Change(60000, 60000);
            }
        }

        /// <summary>
        /// The one-second poll timer created in InitNotifyIconMenu and stopped in Dispose.
        /// </summary>
        public Timer Timer { get; set; }

        /// <summary>
        /// Updates tray icon.
        /// </summary>
        private void UpdateCurrentTrayState(object o)
        {
            // Runs on a timer thread, so all menu and icon work is posted to the WPF dispatcher; o
            // is the NotifyIcon passed as timer state.
            try
            {
                System.Windows.Application.Current.Dispatcher.
                    BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                    new System.Action(() =>
            {
            try
            {
                // Skipped while a start or stop worker owns the toggle item.
                if (_buttonEnabled)
                {
                    var status = ServiceHelper.GetServiceStatus();
                    // Swaps only on a mismatch, e.g. the stop item is shown but the service is
                    // Stopped, so the start item goes in; pending states match neither branch and
                    // leave the item as it is.
                    if ((_menuCurState == _menuStop && status == ServiceControllerStatus.Stopped) ||
                        (_menuCurState == _menuStart && status == ServiceControllerStatus.Running))
                    {
                        var notifyIcon = o as NotifyIcon;
                        if (notifyIcon != null)
                            notifyIcon.Icon = (status == ServiceControllerStatus.Running) ? Properties.Resources.Available : Properties.Resources.NotAvailable;

                        // Arguments evaluate left to right, so IndexOf finds the old item's slot
                        // before the assignment makes the new item current and passes it as the
                        // replacement.
                        SwitchMenuItems(_notifyIconMenu, _notifyIconMenu.Items.IndexOf(_menuCurState), _menuCurState = status == ServiceControllerStatus.Running ? _menuStop : _menuStart);
                    }

                    // The toggle is greyed out while the service is starting or stopping.
                    _menuCurState.Enabled = (status != ServiceControllerStatus.StartPending && status != ServiceControllerStatus.StopPending);
                    // Enabled only when the service is none of Stopped, StopPending or
                    // StartPending, such as Running.
                    _menuStartManager.Enabled = (status != ServiceControllerStatus.StopPending && status != ServiceControllerStatus.Stopped && status != ServiceControllerStatus.StartPending);
                }
            }
            catch (Exception)
            {
                // no need to catch anything
            }
            }));
            }
            catch (Exception)
            {
                // no need to catch anything
            }
        }

        /// <summary>
        /// Creates the item objects only; which of start or stop goes into the menu is decided by
        /// InitNotifyIconMenu. The help text is set again in GetMenuItems.
        /// </summary>
        private void InitNotifyIconMenuItems()
        {
            _menuPrintingManager = new ToolStripMenuItem(Properties.Resources.LblPrintingMan, null, OnPrintManClicked);
            var sAbout = String.Format(Properties.Resources.HelpStr, App.Current.ProductName);
            _menuHelp = new ToolStripMenuItem(sAbout, Properties.Resources.HELP.ToBitmap(), OnHelpClicked);
            _menuStartManager = new ToolStripMenuItem(Properties.Resources.NtfStartManager, Properties.Resources.MA.ToBitmap(), OnStartManagerClicked);
            _menuQuit = new ToolStripMenuItem(Properties.Resources.NtfQuit, null, OnQuitClicked);
            // The constructor's image is replaced by the Start image through the initializer.
            _menuStart = new ToolStripMenuItem(Properties.Resources.NtfStart, Properties.Resources.MA.ToBitmap(), OnStartServiceClicked)
                             {
                                 Image = Properties.Resources.Start.ToBitmap()
                             };
            _menuStop = new ToolStripMenuItem(Properties.Resources.NtfStop, Properties.Resources.Stop.ToBitmap(), OnStopServiceClicked);
        }

        /// <summary>
        /// Application closing.
        /// </summary>
        private void Quit()
        {
            // Timers and icon are released before the application shuts down.
            Dispose();
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// Replaces the item at iIndex in place; an index of -1, meaning the current item was not
        /// found, makes RemoveAt throw. The icon is updated here, so icon and toggle item always
        /// change together.
        /// </summary>
        private void SwitchMenuItems(ContextMenuStrip menu, int iIndex, ToolStripItem newMenuItem)
        {
            // Layout is suspended so the remove and insert are laid out once.
            menu.SuspendLayout();
            menu.Items.RemoveAt(iIndex);
            menu.Items.Insert(iIndex, newMenuItem);
            _notifyIcon.Icon = (newMenuItem == _menuStop) ? Properties.Resources.Available : Properties.Resources.NotAvailable;
            menu.ResumeLayout();
            menu.Refresh();
        }

        /// <summary>
        /// Builds the fixed menu order; _menuCurState must already be set because it fills the
        /// toggle slot, the sixth entry.
        /// </summary>
        private ToolStripItemCollection GetMenuItems(ContextMenuStrip menu)
        {
            var di = new DirectoryInfo(Assembly.GetExecutingAssembly().Location);
            string sHelpFile = string.Empty;
            if (di.Parent != null)
            {
                sHelpFile = Path.Combine(di.Parent.FullName + @"\", Constants.Resource.sEditionGuide);
            }
            var file = new FileInfo(sHelpFile);
            ToolStripSeparator separator = new ToolStripSeparator();
            // Chained assignment: the start-manager item and the separator after the print item
            // are both visible only when the guide file exists next to the executable.
            separator.Visible = _menuStartManager.Visible = file.Exists;
            // Logs the guide path that was checked, as an information entry.
            EventLog.WriteEntry(App.EventLogSource, Constants.Resource.sHelpFilePath + sHelpFile,
                                EventLogEntryType.Information);
            // Refreshed here because ProductName may have changed since InitNotifyIconMenu created
            // the item.
            _menuHelp.Text = String.Format(Properties.Resources.HelpStr, App.Current.ProductName);

            ToolStripItemCollection menuItems = new ToolStripItemCollection(menu, new ToolStripItem[]
                                              {
                                                  _menuHelp,
                                                  new ToolStripSeparator(),
                                                  _menuStartManager,
                                                  _menuPrintingManager,
                                                  separator,
                                                  _menuCurState,
                                                  new ToolStripSeparator(),
                                                  _menuQuit
                                              });
            return menuItems;
        }

        /// <summary>
        /// Order matters: items must exist and _menuCurState be chosen before GetMenuItems places
        /// it, and the menu must be filled before the poll timer can swap entries.
        /// </summary>
        public void InitNotifyIconMenu()
        {
            _notifyIconMenu = new ContextMenuStrip();
            InitNotifyIconMenuItems();
            bool bRunning = ServiceHelper.IsServiceStarted();
            _menuCurState = bRunning ? _menuStop : _menuStart;
            _notifyIcon.Icon = bRunning ? Properties.Resources.Available : Properties.Resources.NotAvailable;
            _menuStartManager.Enabled = bRunning;
            _notifyIconMenu.Items.AddRange(GetMenuItems(_notifyIconMenu));
            // Polls at once and then every second, with the NotifyIcon as timer state.
            Timer = new Timer(UpdateCurrentTrayState, _notifyIcon, 0, 1000);
            // First product-name refresh after 65 seconds, then every 60 seconds.
            _timerServiceStatus = new Timer(TimerCallBackOnServiceFail, this, 65000, 60000);
            _notifyIcon.ContextMenuStrip = _notifyIconMenu;
            _notifyIcon.DoubleClick += NotifyIconMouseDoubleClick;
        }

        /// <summary>
        /// Make sure all unmanaged resources all released before exiting.
        /// </summary>
        public void Dispose()
        {
            // Every resource is checked for null and then nulled, so a second Dispose call does
            // nothing.
            var timer = _timerServiceStatus;
            if (timer != null)
            {
                _timerServiceStatus.Change(Timeout.Infinite, Timeout.Infinite);
                _timerServiceStatus.Dispose();
                _timerServiceStatus = null;
            }

            if (_notifyIcon != null)
            {
                // Menu items are cleared and the double-click handler detached before the icon is
                // disposed.
                _notifyIcon.ContextMenuStrip.Items.Clear();
                _notifyIcon.DoubleClick -= NotifyIconMouseDoubleClick;
                _notifyIcon.Dispose();
                _notifyIcon = null;
            }

            if (Timer != null)
            {
                Timer.Change(Timeout.Infinite, Timeout.Infinite);
                Timer.Dispose();
                Timer = null;
            }
        }

        void OnQuitClicked(object sender, EventArgs e)
        {
            // Set here and cleared in finally, so the guard lasts exactly as long as this handler
            // runs.
            if (_restartServiceInProcess) return;
            _restartServiceInProcess = true;
            try
            {
                DialogResult result = DialogResult.Yes;
                // Asks only when the service is not stopped; a stopped service keeps the default
                // Yes and quits without a prompt.
                if (!ServiceHelper.IsServiceStopped())
                {
                    result = System.Windows.Forms.MessageBox.Show(Properties.Resources.NtfStopService, App.Current.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                }
                if (result == DialogResult.Yes)
                {
                    // Any exception from stopping or quitting is swallowed and the application
                    // keeps running.
                    ServiceHelper.ServiceStop();
                    Quit();
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                _restartServiceInProcess = false;
            }
        }

        /// <summary>
        /// Starts the manager executable from the application folder; failures are ignored.
        /// </summary>
        private static void OnStartManagerClicked(object sender, EventArgs e)
        {
            var di = new DirectoryInfo(Assembly.GetExecutingAssembly().Location);
            if (di.Parent != null)
            {
                try
                {
                    Process.Start(Path.Combine(di.Parent.FullName, Constants.Resource.sStartManagerExe));
                }
                catch (Exception)
                {
                    // No need to report this exception
                }
            }
        }

        /// <summary>
        /// Temporarily overrides a key in a user ini file, launches the print manager through
        /// late-bound COM, then restores the key's old value in finally, on success or failure.
        /// </summary>
        private static void OnPrintManClicked(object sender, EventArgs e)
        {
            string sOldValue = string.Empty;
            string sIniFile = string.Empty;
            try
            {
                // An empty product path skips the ini step, so sOldValue stays empty and finally
                // writes nothing.
                string sProductPath = QuaneRelUtils.GetQuanerelProductPath();
                if (!string.IsNullOrEmpty(sProductPath))
                {
                    string sProductIni = Path.Combine(sProductPath, Constants.Resource.sQuanerelIniFile);
                    // A native buffer receives the folder path from the shell call and is then
                    // read back as a managed string.
                    IntPtr pCommonAppData = Marshal.AllocHGlobal(260);
                    Dravenex.Helpers.NativeMethods.SHGetSpecialFolderPath(IntPtr.Zero, pCommonAppData, 35, 0);
                    string sCommonAppData = Marshal.PtrToStringAuto(pCommonAppData);
                    var sbIniFile = new StringBuilder(260);
                    // Reads the ini location from the product ini, defaulting to the folder path;
                    // every occurrence of the token is replaced by that folder, then the user ini
                    // file name is appended.
                    Dravenex.Helpers.NativeMethods.GetPrivateProfileString(Constants.Resource.sIniPathSection, Constants.Resource.sIniPathKey, sCommonAppData, sbIniFile, 260u, sProductIni);
                    sbIniFile = sbIniFile.Replace(Constants.Resource.sCommonAppDataToken, sCommonAppData);
                    sbIniFile.Append(Constants.Resource.sUserIniFile);
                    sIniFile = sbIniFile.ToString();
                    var sbOldValue = new StringBuilder(260);
                    // The current value is saved so finally can restore it; if it was empty,
                    // nothing is restored and the new value stays.
                    Dravenex.Helpers.NativeMethods.GetPrivateProfileString(Constants.Resource.sPrintManSection, Constants.Resource.sPrintManKey, string.Empty, sbOldValue, 260u, sIniFile);
                    sOldValue = sbOldValue.ToString();
                    // Written before the COM launch so the launched program reads the override.
                    Dravenex.Helpers.NativeMethods.WritePrivateProfileString(Constants.Resource.sPrintManSection, Constants.Resource.sPrintManKey, Constants.Resource.sPrintManValue, sIniFile);
                    Marshal.FreeHGlobal(pCommonAppData);
                }

                // The COM component is registered first, if needed, so its ProgID can be resolved.
                if (QuaneRelUtils.IsQuanerelRegistrationNeeded())
                    QuaneRelUtils.RegisterQuanerel();

                var crypto = new Dravenex.SecureDecrypt();
                // Late-bound sequence: set the mode property to 2, fetch a key, decrypt it with
                // the server password, re-encrypt it with the client password, and pass that to
                // the launch method, which returns the print manager object.
                object application = Activator.CreateInstance(Type.GetTypeFromProgID(Constants.Resource.sQuanerelProgId));
                application.GetType().InvokeMember(Constants.Resource.sComModeProperty,
                                                   BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty,
                                                   null, application, new object[] { 2 });
                object serverKey = application.GetType().InvokeMember(Constants.Resource.sComKeyMethod,
                                                                      BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                                                                      null, application, null);
                string sKey = crypto.DecryptText(serverKey.ToString(), Dravenex.SecureDecrypt.DecryptPassword.ServerPassword);
                string sClientKey = crypto.EncryptText(sKey, Dravenex.SecureDecrypt.DecryptPassword.ClientPassword);
                object printManager = application.GetType().InvokeMember(Constants.Resource.sComLaunchMethod,
                                                                         BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                                                                         null, application, new object[] { sClientKey });

                // Uses the first installed product; for example SentinelAddons 35 has bit 32 set,
                // so the flag is written, while 3 does not and is skipped.
                var product = LicenseInfoService.Instance.GetInstalledProducts(App.Current.Settings.LangID)[0];
                if ((product.SentinelAddons & Quanerel64BitFlag) == Quanerel64BitFlag)
                {
                    object options = printManager.GetType().InvokeMember(Constants.Resource.sComOptionsProperty,
                                                                         BindingFlags.GetProperty, null, printManager, null);
                    options.GetType().InvokeMember(Constants.Resource.sComFlagsProperty, BindingFlags.SetProperty,
                                                   null, options, new object[] { Quanerel64BitFlag });
                }

                // Sets the caption, then turns on three switch properties.
                printManager.GetType().InvokeMember(Constants.Resource.sComCaptionProperty, BindingFlags.SetProperty,
                                                    null, printManager, new object[] { Properties.Resources.LblPrintingMan });
                printManager.GetType().InvokeMember(Constants.Resource.sComSwitchProperty1, BindingFlags.SetProperty,
                                                    null, printManager, new object[] { true });
                printManager.GetType().InvokeMember(Constants.Resource.sComSwitchProperty2, BindingFlags.SetProperty,
                                                    null, printManager, new object[] { true });
                printManager.GetType().InvokeMember(Constants.Resource.sComSwitchProperty3, BindingFlags.SetProperty,
                                                    null, printManager, new object[] { true });
            }
            catch (Exception ex)
            {
                // Logs and returns; the finally block still restores the ini value.
                EventLog.WriteEntry(App.EventLogSource, Constants.Resource.sFailedToStartApp + ex.Message);
                return;
            }
            finally
            {
                if (!string.IsNullOrEmpty(sOldValue))
                {
                    Dravenex.Helpers.NativeMethods.WritePrivateProfileString(Constants.Resource.sPrintManSection, Constants.Resource.sPrintManKey, sOldValue, sIniFile);
                }
            }
        }

        /// <summary>
        /// Only one About window: if one is already open, the most recent one is brought forward
        /// instead of opening another.
        /// </summary>
        private static void OnHelpClicked(object sender, EventArgs e)
        {
            if (System.Windows.Application.Current.Windows.OfType<About>().Any())
            {
                var about = System.Windows.Application.Current.Windows.OfType<About>().Last();
                // Setting Topmost on and then off raises the window above others without leaving
                // it pinned on top.
                about.Topmost = true;  // important
                about.Topmost = false; // important
                return;
            }

            var dialog = new About(new AboutDlgModel(LicenseInfoService.Instance));
            dialog.Title = Properties.Resources.AboutTitle;
            // Modal, so this handler stays blocked until the dialog is closed.
            dialog.ShowDialog();
        }

        /// <summary>
        /// Starting Service.
        /// </summary>
        void OnStartServiceClicked(object sender, EventArgs e)
        {
            try
            {
                // Disables the toggle and pauses the poll before queuing the worker; the worker's
                // dispatcher callback re-enables both.
                _menuCurState.Enabled = false;
                _buttonEnabled = false;
                ThreadPool.QueueUserWorkItem(AsyncStartService);
            }
            catch (Exception)
            {
                EventLog.WriteEntry(App.EventLogSource, Constants.Resource.sFailedToStartService);
            }
        }

        private void AsyncStartService(object o)
        {
            // The minute timer is paused while the service starts and re-armed below, after the
            // license check.
            _timerServiceStatus.Change(Timeout.Infinite, Timeout.Infinite);
            // Returns whether the start succeeded; that result decides the toggle item below.
            bool bIsChanged = ServiceHelper.StartService(App.Current.ProductName, 60);
            var product = LicenseInfoService.Instance.GetInstalledProducts(App.Current.Settings.LangID)[0];
            // License warnings are shown from this worker thread, after the start attempt and
            // whatever its result.
            LicenseInfoService.LicenseValidStatus validStatus = LicenseInfoService.IsValidLicense(product);
            if (validStatus == LicenseInfoService.LicenseValidStatus.RunRemoteKernelDown)
            {
                MessageBox.Show(Properties.Resources.LicenseRemoteWarning, product.ProductName,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }
            else if (validStatus == LicenseInfoService.LicenseValidStatus.NoValidLicense)
            {
                MessageBox.Show(Properties.Resources.LicenseNone, product.ProductName,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }
            _timerServiceStatus.Change(60000, 60000);
            LicenseInfoService.Instance.ResetDisplayLostConnectionWarning();

            // UI changes go back through the dispatcher: success shows the stop item and enables
            // the start manager, failure keeps the start item.
            System.Windows.Application.Current.Dispatcher.
                BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                new System.Action(() =>
                {
                    var oldItem = _menuCurState;
                    oldItem.Enabled = true;
                    _menuStartManager.Enabled = bIsChanged;
                    // As in the poll, IndexOf reads the old item before the assignment replaces
                    // it.
                    SwitchMenuItems(_notifyIconMenu, _notifyIconMenu.Items.IndexOf(_menuCurState), _menuCurState = bIsChanged ? _menuStop : _menuStart);
                    _buttonEnabled = true;
                }));
        }

        /// <summary>
        /// Stopping service.
        /// </summary>
        void OnStopServiceClicked(object sender, EventArgs e)
        {
            try
            {
                // Nothing changes unless the user confirms with Yes.
                DialogResult result = System.Windows.Forms.MessageBox.Show(Properties.Resources.NtfStopService, App.Current.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                if (result == DialogResult.Yes)
                {
                    // Toggle and start manager stay disabled, and the poll paused, until the
                    // worker posts its result.
                    _menuCurState.Enabled = false;
                    _menuStartManager.Enabled = false;
                    _buttonEnabled = false;
                    ThreadPool.QueueUserWorkItem(AsyncStopService);
                }
            }
            catch (Exception)
            {
                // no need to catch anything
            }
        }

        private void AsyncStopService(object o)
        {
            // Runs on the worker; on success the start item replaces stop and the start manager
            // stays disabled, on failure the stop item is put back and the manager re-enabled.
            bool bIsChanged = ServiceHelper.ServiceStop();
            System.Windows.Application.Current.Dispatcher.
                BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                new System.Action(() =>
                {
                    var oldItem = _menuCurState;
                    oldItem.Enabled = true;
                    _menuStartManager.Enabled = !bIsChanged;
                    SwitchMenuItems(_notifyIconMenu, _notifyIconMenu.Items.IndexOf(_menuCurState), _menuCurState = bIsChanged ? _menuStart : _menuStop);
                    _buttonEnabled = true;
                }));
        }
        #endregion
    }
}
