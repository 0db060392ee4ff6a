/*
 * Starts the application. It tries to set up a Windows event log source, routes process-wide
 * unhandled exceptions into that log, and checks that the per-user settings file loads. It then
 * opens the main window, either directly after auto-connecting the shell view model or after a
 * successful login dialog. Shutdown stays explicit until the main window exists, so closing the
 * login dialog on its own cannot end the process.
 */
namespace Manager
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using Controls;
    using GalaSoft.MvvmLight.Ioc;
    using GalaSoft.MvvmLight.Threading;
    using Microsoft.Practices.ServiceLocation;
    using Shell = ViewModel.MainViewModel;

    public partial class App
    {
        /// <summary>
        /// Stays null when the source cannot be created or opened, and the exception handler checks
        /// for that before writing.
        /// </summary>
        private static EventLog _logger;
        private const string EventSource = "SentinelManager";
        private const string EventLog = "Application";

        /// <summary>
        /// Runs before any other App member is used, so MvvmLight's DispatcherHelper captures the
        /// dispatcher of the thread that starts the application.
        /// </summary>
        static App()
        {
            DispatcherHelper.Initialize();
        }

        private void ApplicationStartup(object sender, StartupEventArgs e)
        {
            // Try to set up system logging. If it fails, just eat the erros
            try
            {
                // Check to see if the source exists already
                if (!System.Diagnostics.EventLog.SourceExists(EventSource))
                {
                    // sets up the logging source and log type
                    // this needs to be set up by an admin for the first time
                    System.Diagnostics.EventLog.CreateEventSource(EventSource, EventLog);
                }

                // create an event logger object
                _logger = new System.Diagnostics.EventLog {Source = EventSource, Log = EventLog};
            }
            catch (Exception)
            {
            }

            // This handler only records the exception, because handling this event cannot stop the
            // process from terminating.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            
            // don't shutdown since we need to wait for login
            Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;

            // Must run before Settings.Default is read below, since a corrupted user settings file
            // would otherwise fail on that first settings access.
            CheckApplicationSettings();

            if (Manager.Properties.Settings.Default.SkipLogin)
            {
                // auto-start
                ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
                SimpleIoc.Default.Register<Shell>();
                // FirstOrDefault gives null if the container returns no instance, and in that case
                // the shell is not configured and no window is created.
                var shell = ServiceLocator.Current.GetAllInstances<Shell>().FirstOrDefault();
                if (shell != null)
                {
                    shell.User = Dravenex.SpecialServiceInfo.ClientName;
                    shell.Server = Manager.Properties.Settings.Default.SkipHost;
                    // The connection is started with the configured host before the main window is
                    // built.
                    shell.ConnectCommand.Execute(null);
                    var wnd = new MainWindow();
                    // From here on, closing the main window ends the application.
                    Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
                    Application.Current.MainWindow = wnd;
                    wnd.Show();
                }
            }
            else
            {
                var logWindow = new Login();
                // ShowDialog returns a bool?, and only true proceeds; false or null ends the
                // process with exit code -1.
                var result = logWindow.ShowDialog();
                if (result == true)
                {
                    var wnd = new MainWindow();
                    Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
                    Application.Current.MainWindow = wnd;
                    wnd.Show();
                }
                else
                {
                    Application.Current.Shutdown(-1);
                }
            }
        }

        private void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and need not be an Exception, so non-exception
            // objects are not logged; ToString() carries the message, stack trace and inner
            // exceptions.
            var arguments = e.ExceptionObject as Exception;
            if (arguments != null && _logger != null)
            {
                _logger.WriteEntry(arguments.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Opening the merged roaming-and-local user configuration serves only as a load test, and
        /// the returned object is discarded.
        /// </summary>
        private void CheckApplicationSettings()
        {
            try
            {
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            }
            catch (ConfigurationErrorsException ex)
            {
                // The path of the file that failed to load, which is shown to the user and deleted
                // if they agree.
                var filename = ex.Filename;
                var arguments = new MessageBoxExInfo
                {
                    Text = string.Format(Properties.Resources.CorruptedSettingsErrorText, Properties.Resources.ManagerText, filename),
                    Title = Properties.Resources.CorruptedSettingsErrorTitleText,
                    Icon = MessageBoxExIcons.Error,
                    Buttons = new List<MessageBoxExButton>
                    {
                        new MessageBoxExButton("Y", Properties.Resources.YesText, true),
                        new MessageBoxExButton("N", Properties.Resources.NoText, false),
                    }
                };

                // MessageBoxEx.Show returns the identifier of the chosen button, and any result
                // other than "Y" kills the process at once, skipping normal WPF shutdown.
                if (MessageBoxEx.Show(arguments) == "Y")
                {
                    File.Delete(filename);
                    // Makes the settings object read its values again now that the bad file is
                    // gone.
                    Manager.Properties.Settings.Default.Reload();
                }
                else
                {
                    Process.GetCurrentProcess().Kill();
                }
            }
        }
    }
}
