/*
 * A dialog for entering a new printer name bound to a RenamePrinterViewModel; its close command
 * stays disabled until the name is acceptable, and on load the caret moves to the end of the text.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Controls;
using Manager.ViewModel;

namespace Manager
{
    /// <summary>
    /// Interaction logic for RenamePrinter.xaml
    /// </summary>
    public partial class RenamePrinter
    {
        public RenamePrinter() {
            InitializeComponent();
        }

        public RenamePrinter(RenamePrinterViewModel model) : this() {
            this.DataContext = model;
        }

        private RelayCommand _closeCommand;

        public RelayCommand CloseCommand {
            get {
                return _closeCommand ?? (_closeCommand = new RelayCommand(() => {
                    DialogResult = true;
                    Close();
                }, () => {
                    
                    var model = DataContext as RenamePrinterViewModel;
                   // Enabled only when validation passes and the trimmed name is non-empty, has no
                   // comma, differs from OldName ignoring case, and matches no printer in
                   // Owner.Printers ignoring case; e.g. with OldName "Office", " office " keeps
                   // the command disabled.
                   return this.IsValid() && model != null && !string.IsNullOrEmpty(model.Name.Trim()) &&
                           model.Name.IndexOf(',') < 0 &&
                           string.Compare(model.Name.Trim(), model.OldName, System.StringComparison.OrdinalIgnoreCase) != 0 && 
                           model.Owner.Printers.FirstOrDefault(p => string.Compare(p.Name, model.Name.Trim(), System.StringComparison.OrdinalIgnoreCase) == 0 ) == null; 
                }));
            }
        }

        private void RenamePrinter_OnLoaded(object sender, RoutedEventArgs e) {
            // Puts the caret after the existing name so typing appends rather than inserts at the
            // start.
            editBox.CaretIndex = editBox.Text.Length;
        }
    }
}
