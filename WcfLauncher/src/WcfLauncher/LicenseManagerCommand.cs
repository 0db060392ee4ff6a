/*
 * Command that launches LicenseManager.exe from the folder holding the running assembly. The
 * constructor builds that path once, and CanExecute checks on each call whether the file exists.
 * Execute first shows a warning box titled with the product name and starts the program after it
 * is dismissed. Any exception from the box or the launch is caught and ignored.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace WcfLauncher
{
    public class LicenseManagerCommand : ICommand
    {
        private readonly string licManPath;
        private readonly string productName;

        public LicenseManagerCommand(string productName)
        {
            string directoryName;
            // The assembly location is a file path, so Parent is the folder that contains it.
            var source = new DirectoryInfo(Assembly.GetExecutingAssembly().Location);
            this.productName = productName;
            if (source.Parent != null)
            {
                directoryName = source.Parent.FullName;
                licManPath = Path.Combine(directoryName, "LicenseManager.exe");
                EventLog.WriteEntry(App.EventLogSource, "Path not found for LicenseManager.exe in the directory " + licManPath);
            }
        }

        #region ICommand Members

        public void Execute(object parameter)
        {
            try
            {
                MessageBox.Show(Properties.Resources.StartLicManWarning, productName, MessageBoxButton.OK, MessageBoxImage.Exclamation);

                // Runs only after the user closes the OK-only warning box.
                Process.Start(licManPath);
            }
            catch (Exception)
            {
            }
        }

        public bool CanExecute(object parameter)
        {
            // Checks the disk on every call, so a file added or removed later changes the result.
            return new FileInfo(licManPath).Exists;
        }

        public event EventHandler CanExecuteChanged;

        #endregion
    }
}
