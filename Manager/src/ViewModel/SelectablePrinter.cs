/*
 * Observable printer entry: a name and a flag marking whether it is the current printer.
 */
using GalaSoft.MvvmLight;

namespace Manager.ViewModel
{
    public class SelectablePrinter : ObservableObject
    {
        private string _name = string.Empty;
        private bool _isCurrent;

        public SelectablePrinter(string name)
        {
            this._name = name;
        }

        public string Name
        {

            get { return _name; }
            set
            {
                // The string != comparison is ordinal and case-sensitive, so unlike
                // RenamePrinterViewModel a change from "hp" to "HP" is stored and notified.
                if (this._name != value)
                {
                    this._name = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        public bool IsCurrent
        {
            get { return _isCurrent; }
            set
            {
                if (_isCurrent != value)
                {
                    _isCurrent = value;
                    this.RaisePropertyChanged("IsCurrent");
                }
            }
        }
    }
}
