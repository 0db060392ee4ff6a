/*
 * Edits one printer's trays and checks their aliases against other printers' trays, all printer
 * aliases and each other. The constructor works on Clone results of the item's trays and
 * subscribes to PrinterTrayAliasesValidationMessage, so each such message reruns ValidateAlias.
 * Results are reported through each tray's ColorEdit, which HasAliasError reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;

namespace Manager.ViewModel
{
    public class PrinterTrayViewModel : ViewModelBase
    {
        private List<PrinterTrayItem> _trays;
        private double _aliasColumnWidth = Properties.Settings.Default.TrayAliasColumn;

        private readonly List<PrinterTrayItem> _allTrays;
        private readonly ObservableCollection<PrinterItem> _printers;

        private string _name = string.Empty;

        public double AliasColumnWidth
        {
            get { return _aliasColumnWidth; }
            set
            {
                // The 0.001 tolerance skips re-measuring every tray when a resize reports an
                // effectively unchanged width.
                if(Math.Abs(_aliasColumnWidth - value) > 0.001)
                {
                    _aliasColumnWidth = value;
                    RaisePropertyChanged(nameof(AliasColumnWidth));
                    foreach(var tray in this.Trays)
                        tray.SetAliasTooltipVisibility(this.AliasColumnWidth);
                }
            }
        }

        public List<PrinterTrayItem> Trays {
            get { return _trays; }
            set { _trays = value; RaisePropertyChanged(nameof(Trays)); }
        }


        public PrinterTrayViewModel(SyvaTorViewModel owner, PrinterItem item, List<PrinterTrayItem> traysList, ObservableCollection<PrinterItem> printers )
        {
            Owner = owner.Owner;
            this._name = item.Name;
            this.Trays = item.Trays.Select(tr => (PrinterTrayItem)tr.Clone()).ToList();
            this._allTrays = traysList;
            this._printers = printers;
            Messenger.Default.Register<PrinterTrayAliasesValidationMessage>(this, (message) =>
            {
                ValidateAlias();
            });
        }

        public MainViewModel Owner { get; private set; }

        internal bool HasAliasError()
        {
            // Only trays holding exactly the EditColors[1] instance count as errors.
            return Trays.Any(p => ReferenceEquals(p.ColorEdit, PrinterTrayItem.EditColors[1]));
        }

        private void ValidateAlias()
        {
            for(var i = 0; i < Trays.Count; i++)
            {
                // An alias of only spaces and semicolons counts as empty and is always shown as
                // valid.
                if(string.IsNullOrEmpty(Trays[i].Alias.Trim().Trim(';')))
                {
                    Trays[i].ColorEdit = PrinterTrayItem.EditColors[0];
                    continue;
                }

                // Clashes count with trays of other printers (printer name compared ignoring
                // case), any printer alias, and other trays of this printer (tray name compared
                // ignoring case).
                var existsInTrays = this._allTrays.Any(p => string.Compare(p.PrinterName, Trays[i].PrinterName, StringComparison.OrdinalIgnoreCase) != 0 && CompareAlias(p.Alias, Trays[i].Alias));
                var existsInPrinters = this._printers.Any(p => CompareAlias(p.Alias, Trays[i].Alias));
                var existsInSelfTrays = Trays.Any(t => string.Compare(t.TrayName, Trays[i].TrayName, StringComparison.OrdinalIgnoreCase) != 0 && CompareAlias(t.Alias, Trays[i].Alias));
                Trays[i].ColorEdit = PrinterTrayItem.EditColors[existsInTrays || existsInPrinters || existsInSelfTrays ? 1 : 0];
                // Runs after the color assignment, so the duplicate check and tooltip sizing see
                // the color just chosen.
                Trays[i].CheckInternalDuplicates();
                Trays[i].SetAliasTooltipVisibility(this.AliasColumnWidth);
            }
        }

        private bool CompareAlias(string alias1, string alias2)
        {
            // Empty sides never match; otherwise every piece pair is compared trimmed and ignoring
            // case, so "a; B" against "b;c" is true because "B" equals "b".
            var alias1Trim = alias1.Trim().Trim(';');
            var alias2Trim = alias2.Trim().Trim(';');

            if(alias1Trim.Length == 0 || alias2Trim.Length == 0)
                return false;

            return alias1Trim.Split(';')
                .SelectMany(a1 => alias2Trim.Split(';'), (a1, a2) => new {a1, a2})
                .Where(a => string.Compare(a.a1.Trim(), a.a2.Trim(), StringComparison.InvariantCultureIgnoreCase) == 0)
                .Select(a => a.a1).Any();
        }
    }
}
