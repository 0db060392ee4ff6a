using System;
using System.IO;
using System.Runtime.Versioning;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;

namespace Manager.Helpers {
    /// <summary>
    ///    Options for the file dialogs shown by <see cref="DialogsHelper"/>.
    /// </summary>
    public class DialogInfo {
        #region Properties

        /// <summary>
        ///     Gets or sets a flag indicating whether the dialog box warns if the user specifies a file that does not exist.
        /// </summary>
        public bool? CheckFileExists { get; set; }

        /// <summary>
        ///    Gets or sets a flag indicating whether the dialog box warns if the user specifies a path that does not exist.
        /// </summary>
        public bool? CheckPathExists { get; set; }

        /// <summary>
        ///     Gets or sets the default file name extension.
        /// </summary>
        public string DefaultExt { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets the file name selected in the file dialog box.
        /// </summary>
        public string FileName { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets the current file name filter string, which determines the choices that appear in
        ///     the "Save as file type" or ""Files of type" box in the dialog box.
        /// </summary>
        public string Filter { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets a value indicating whether the dialog box allows multiple files to be selected.
        /// </summary>
        public bool? Multiselect { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the Open dialog box restores the current directory before closing.
        /// </summary>
        public bool? RestoreDirectory { get; set; }

        /// <summary>
        ///     Gets or sets the initial directory displayed by the dialog box.
        /// </summary>
        public string InitialDirectory { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets the file dialog box title.
        /// </summary>
        public string Title { get; set; } = string.Empty;

        #endregion
    }

    /// <summary>
    ///     Helper to provide abstraction on <see cref="OpenFileDialog" /> and supports of server core.
    /// </summary>
    public static class DialogsHelper {
        #region Constructors

        /// <summary>
        /// Evaluated once per process; every path assigns IsWindowsServerCore, so it is never left
        /// unset.
        /// </summary>
        static DialogsHelper() {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) {
                try {
                    // If the key is missing, reg is null and GetValue throws; the catch below
                    // turns that into false.
                    using (var reg = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion")) {
                        // Only an exact case-insensitive "Server Core" match counts; a missing or
                        // non-string value compares as not equal.
                        if (string.Equals(reg.GetValue("InstallationType") as string, "Server Core", StringComparison.OrdinalIgnoreCase)) {
                            IsWindowsServerCore = true;
                        }
                        else {
                            IsWindowsServerCore = false;
                        }
                    }
                }
                catch {
                    IsWindowsServerCore = false;
                }
            }
            else {
                IsWindowsServerCore = false;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        ///     Gets a flag indicating wheter the current user is running on Windows Server Core.
        /// </summary>
        public static readonly bool IsWindowsServerCore;

        #endregion

        #region Static

        /// <summary>
        ///     Prompts the user to open files.
        /// </summary>
        /// <param name="dialogInfo">The dialog instance.</param>
        /// <param name="fileName">The selected file collection, if any.</param>
        /// <returns>true if the user clicks the OK button; otherwise, false.</returns>
        public static bool ShowOpenFileDialog(DialogInfo dialogInfo, out string[] fileName) {
            // Server Core takes the Windows Forms dialogs; every other system uses the
            // Microsoft.Win32 dialogs.
            if (!IsWindowsServerCore) {
                return ShowWin32OpenFileDialog(dialogInfo, out fileName);
            }

            return ShowWinFormsOpenFileDialog(dialogInfo, out fileName);
        }

        /// <summary>
        ///     Prompts the user to save files.
        /// </summary>
        /// <param name="initialDirectory">The initial directory.</param>
        /// <param name="fileName">The file name.</param>
        /// <param name="filters">The filters.</param>
        /// <param name="defExt">The default file extension.</param>
        /// <returns>true if the user clicks the OK button; otherwise, false.</returns>
        public static bool ShowSaveFileDialog(string initialDirectory, ref string fileName, string filters, string defExt) {
            if (!IsWindowsServerCore) {
                return ShowWin32SaveFileDialog(initialDirectory, ref fileName, filters, defExt);
            }

            return ShowWinFormSaveFileDialog(initialDirectory, ref fileName, filters, defExt);
        }

        /// <summary>
        ///     Prompts the user to open files.
        ///     Uses the older <see cref="System.Windows.Forms.OpenFileDialog" /> when in Windows Server Core.
        /// </summary>
        /// <param name="dialogInfo">The dialog instance.</param>
        /// <param name="fileName">The selected file collection, if any.</param>
        /// <returns>true if the user clicks the OK button; otherwise, false.</returns>
        [ResourceConsumption(ResourceScope.Machine, ResourceScope.Machine)]
        [ResourceExposure(ResourceScope.None)]
        private static bool ShowWinFormsOpenFileDialog(DialogInfo dialogInfo, out string[] fileName) {
            // This method is reached only when IsWindowsServerCore is true, so AutoUpgradeEnabled
            // is false and the older dialog style is kept.
            var dialog = new System.Windows.Forms.OpenFileDialog { Filter = dialogInfo.Filter, DefaultExt = dialogInfo.DefaultExt, AutoUpgradeEnabled = !IsWindowsServerCore };

            // Null options leave the dialog's own defaults in place; only explicitly set values
            // override them.
            if (dialogInfo.CheckFileExists.HasValue) {
                dialog.CheckFileExists = dialogInfo.CheckFileExists.Value;
            }

            if (dialogInfo.CheckPathExists.HasValue) {
                dialog.CheckPathExists = dialogInfo.CheckPathExists.Value;
            }

            if (dialogInfo.Multiselect.HasValue) {
                dialog.Multiselect = dialogInfo.Multiselect.Value;
            }

            // A missing or nonexistent directory is ignored, so the dialog falls back to its
            // default location and no error occurs.
            if (!string.IsNullOrEmpty(dialogInfo.InitialDirectory) && Directory.Exists(dialogInfo.InitialDirectory)) {
                dialog.InitialDirectory = dialogInfo.InitialDirectory;
            }

            if (!string.IsNullOrEmpty(dialogInfo.FileName)) {
                dialog.FileName = dialogInfo.FileName;
            }

            if (!string.IsNullOrEmpty(dialogInfo.Title)) {
                dialog.Title = dialogInfo.Title;
            }

            if (dialogInfo.RestoreDirectory.HasValue) {
                dialog.RestoreDirectory = dialogInfo.RestoreDirectory.Value;
            }

            var isChecked = dialog.ShowDialog() == DialogResult.OK;
            // fileName is never null: a cancel yields an empty array, so callers can iterate
            // without a check.
            fileName = isChecked ? dialog.FileNames : new string[0];

            return isChecked;
        }

        /// <summary>
        ///     Prompts the user to open files.
        ///     Uses the Win32 <see cref="OpenFileDialog" /> when not running on Windows Server Core.
        /// </summary>
        /// <param name="dialogInfo">The dialog instance.</param>
        /// <param name="fileName">The selected file collection, if any.</param>
        /// <returns>true if the user clicks the OK button; otherwise, false.</returns>
        [ResourceConsumption(ResourceScope.Machine, ResourceScope.Machine)]
        [ResourceExposure(ResourceScope.None)]
        private static bool ShowWin32OpenFileDialog(DialogInfo dialogInfo, out string[] fileName) {
            var dialog = new OpenFileDialog {
                Filter = dialogInfo.Filter,
                DefaultExt = dialogInfo.DefaultExt
            };

            if (dialogInfo.CheckFileExists.HasValue) {
                dialog.CheckFileExists = dialogInfo.CheckFileExists.Value;
            }

            if (dialogInfo.CheckPathExists.HasValue) {
                dialog.CheckPathExists = dialogInfo.CheckPathExists.Value;
            }

            if (dialogInfo.Multiselect.HasValue) {
                dialog.Multiselect = dialogInfo.Multiselect.Value;
            }

            if (!string.IsNullOrEmpty(dialogInfo.InitialDirectory) && Directory.Exists(dialogInfo.InitialDirectory)) {
                dialog.InitialDirectory = dialogInfo.InitialDirectory;
            }

            if (!string.IsNullOrEmpty(dialogInfo.FileName)) {
                dialog.FileName = dialogInfo.FileName;
            }

            if (!string.IsNullOrEmpty(dialogInfo.Title)) {
                dialog.Title = dialogInfo.Title;
            }

            if (dialogInfo.RestoreDirectory.HasValue) {
                dialog.RestoreDirectory = dialogInfo.RestoreDirectory.Value;
            }

            // ShowDialog returns bool?; a null result is treated the same as cancel.
            var isChecked = dialog.ShowDialog();
            fileName = isChecked.HasValue && isChecked.Value ? dialog.FileNames : new string[0];

            return isChecked.HasValue && isChecked.Value;
        }

        /// <summary>
        ///     Prompts the user to save files.
        ///     Uses the older <see cref="System.Windows.Forms.SaveFileDialog" /> when in Windows Server Core.
        /// </summary>
        /// <param name="initialDirectory">The initial directory.</param>
        /// <param name="fileName">The file name.</param>
        /// <param name="filters">The filters.</param>
        /// <param name="defExt">The default file extension.</param>
        /// <returns>true if the user clicks the OK button; otherwise, false.</returns>
        [ResourceConsumption(ResourceScope.Machine, ResourceScope.Machine)]
        [ResourceExposure(ResourceScope.None)]
        private static bool ShowWinFormSaveFileDialog(string initialDirectory, ref string fileName, string filters, string defExt) {
            // OverwritePrompt is always on, so choosing an existing file asks the user before
            // returning.
            var dialog = new System.Windows.Forms.SaveFileDialog {
                Filter = filters, DefaultExt = defExt, OverwritePrompt = true, FileName = fileName, AutoUpgradeEnabled = !IsWindowsServerCore
            };

            if (!string.IsNullOrEmpty(initialDirectory) && Directory.Exists(initialDirectory)) {
                dialog.InitialDirectory = initialDirectory;
            }

            var isChecked = dialog.ShowDialog() == DialogResult.OK;
            // On cancel the caller's fileName stays unchanged, which keeps the suggested name for
            // a retry.
            if (isChecked) {
                fileName = dialog.FileName;
            }

            return isChecked;
        }

        /// <summary>
        ///     Prompts the user to save files.
        ///     Uses the Win32 <see cref="SaveFileDialog" /> when not running on Windows Server Core.
        /// </summary>
        /// <param name="initialDirectory">The initial directory.</param>
        /// <param name="fileName">The file name.</param>
        /// <param name="filters">The filters.</param>
        /// <param name="defExt">The default file extension.</param>
        /// <returns>true if the user clicks the OK button; otherwise, false.</returns>
        [ResourceConsumption(ResourceScope.Machine, ResourceScope.Machine)]
        [ResourceExposure(ResourceScope.None)]
        private static bool ShowWin32SaveFileDialog(string initialDirectory, ref string fileName, string filters, string defExt) {
            var dialog = new SaveFileDialog {
                Filter = filters, DefaultExt = defExt, OverwritePrompt = true, FileName = fileName
            };

            if (!string.IsNullOrEmpty(initialDirectory) && Directory.Exists(initialDirectory)) {
                dialog.InitialDirectory = initialDirectory;
            }

            var isChecked = dialog.ShowDialog();
            // Only an explicit true counts as OK; false or null leaves fileName as passed in.
            if (isChecked.HasValue && isChecked.Value) {
                fileName = dialog.FileName;
            }

            return isChecked.HasValue && isChecked.Value;
        }

        #endregion
    }
}
