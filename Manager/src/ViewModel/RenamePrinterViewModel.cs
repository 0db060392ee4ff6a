/*
 * Holds the editable name for renaming one printer, keeping the item's name at construction in
 * OldName for comparison.
 */
using GalaSoft.MvvmLight;
using System;

namespace Manager.ViewModel
{
    public class RenamePrinterViewModel : ViewModelBase
    {
        string _name = string.Empty;

        public RenamePrinterViewModel(SyvaTorViewModel owner, PrinterItem item)
        {
            Owner = owner;
            OldName = item.Name;
            this._name = item.Name;
        }

        public SyvaTorViewModel Owner { get; private set; }
        public string OldName { get; private set; }
        public string Name
        {
            get { return this._name; }
            set
            {
                // The comparison ignores case, so changing only letter case, for example "hp" to
                // "HP", neither stores the new value nor raises a notification.
                if (string.Compare(this._name, value, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    this._name = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
    }
}
