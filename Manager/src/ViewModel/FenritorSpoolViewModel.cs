/*
 * Manages a spool module's printer choice. The printer list arrives from the service as one
 * pipe-separated string; Printer holds the selected name and NewPrinter the name typed for adding.
 * A stored printer missing from the list is sent to the service to be added, as is any name passed
 * to AddPrinter, and each such reply carries a fresh list that replaces Printers. After each list
 * rebuild, a RefreshDialogCommand is sent through Messenger. Exit detaches both client handlers.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Manager.Properties;
using WcfLauncher.RemoteManager;

namespace Manager.ViewModel
{

    public class FenritorSpoolViewModel : ViewModelBase, IDataErrorInfo
    {
        #region Fields

        private string _printer = string.Empty;
        private string _newPrinter = string.Empty;

        /// <summary>
        /// Characters the indexer refuses in a new printer name.
        /// </summary>
        private static readonly char[] InvalidChars = new[] { '.', '/', '\\', '!', '|', ':', '%', '<', '>', '?', '*' };
        private static readonly char[] Separator = new[] { '|' };
        private readonly ObservableCollection<SelectablePrinter> _printers = new ObservableCollection<SelectablePrinter>();

        #endregion
      
        public FenritorSpoolViewModel(string module, string id, MainViewModel model, bool allowEdit)
        {
            Owner = model;
            AllowEdit = allowEdit;

            Owner.Client.GetFenritorSpoolSettingsCompleted += ClientOnGetFenritorSpoolSettingsCompleted;
            Owner.Client.GetFenritorSpoolSettingsAsync(module, id);
            Owner.Client.AddSentinelPrinterCompleted += ClientOnAddSentinelPrinterCompleted;
        }

        private void ClientOnGetFenritorSpoolSettingsCompleted(object sender, GetFenritorSpoolSettingsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // Empty segments are dropped, so a trailing or doubled separator adds no blank
                // entry.
                Printers.Clear();

                foreach (var p in e.Result.Printers.Split(Separator, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    Printers.Add(new SelectablePrinter(p));
                }

                Printer = e.Result.Printer;

                // With no stored printer, the first listed one is chosen. With an empty list,
                // Printer stays empty.
                if (string.IsNullOrEmpty(Printer) && Printers.Count > 0)
                {
                    Printer = Printers[0].Name;
                }

                // A stored name that is not in the list is sent for adding, and the reply is
                // handled in ClientOnAddSentinelPrinterCompleted.
                if (!string.IsNullOrEmpty(Printer) && !Printers.Any(p => p.Name == Printer))
                {
                    Owner.Client.AddSentinelPrinterAsync(Printer);
                }

                Messenger.Default.Send(new RefreshDialogCommand());
            }
        }

        private void ClientOnAddSentinelPrinterCompleted(object sender, AddSentinelPrinterCompletedEventArgs e)
        {
            // An empty reply leaves both the list and the selection as they were.
            if (e.Error == null && !string.IsNullOrEmpty(e.Result))
            {
                var selected = Printer;
                Printers.Clear();

                foreach (var p in e.Result.Split(Separator, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    Printers.Add(new SelectablePrinter(p));
                }

                // Clearing the field first makes the setter below see a change even when the name
                // is unchanged, so Printer is announced again after the list items were replaced.
                // Example: with P1 selected, the field becomes empty, then Printer = P1 raises the
                // change.
                _printer = string.Empty;

                // The previous selection is kept; only an empty selection falls back to the first
                // listed name.
                Printer = string.IsNullOrEmpty(selected) && Printers.Count > 0 ? Printers[0].Name : selected;
               
                Messenger.Default.Send(new RefreshDialogCommand());
            }
        }

        public MainViewModel Owner { get; private set; }

        public bool AllowEdit { get; private set; }

        public ObservableCollection<SelectablePrinter> Printers
        {
            get { return _printers; }
        }

        public string Printer
        {
            get
            {
                return _printer;
            }
            set
            {
                if (_printer != value)
                {
                    _printer = value;
                    RaisePropertyChanged("Printer");
                }
            }
        }

        public string NewPrinter
        {
            get
            {
                return _newPrinter;
            }
            set
            {
                if (_newPrinter != value)
                {
                    _newPrinter = value;
                    RaisePropertyChanged("NewPrinter");
                }
            }
        }

        internal void Exit()
        {
            Owner.Client.GetFenritorSpoolSettingsCompleted -= ClientOnGetFenritorSpoolSettingsCompleted;   
            Owner.Client.AddSentinelPrinterCompleted -= ClientOnAddSentinelPrinterCompleted;   
        }


        /// <summary>
        /// Sends the trimmed name and clears the input at once. The list is updated when the reply
        /// arrives.
        /// </summary>
        internal void AddPrinter()
        {
            Owner.Client.AddSentinelPrinterAsync(NewPrinter.Trim());
            NewPrinter = string.Empty;
        }

        #region IDataErrorInfo members

        public string this[string columnName]
        {
            get
            {
                // Only NewPrinter is checked, and an empty or blank name gives no error. The
                // duplicate test compares the trimmed input with the listed names using exact,
                // case-sensitive equality.
                if (columnName == "NewPrinter")
                {
                    var printer = NewPrinter.Trim();

                    if (!string.IsNullOrEmpty(printer))
                    {
                        if (Printers.Any(s => s.Name == printer))
                        {
                            return Resources.NameAlreadyUsedText;
                        }

                        if (printer.IndexOfAny(InvalidChars) >= 0)
                        {
                            return Resources.NameContainsInvalidCharText;
                        }
                    }                                        
                }

                return string.Empty;
            }
        }

        public string Error { get; private set; }

        #endregion
    }
}
