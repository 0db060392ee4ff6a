/*
 * Pairs an integer code with a display name as an observable item whose setters notify only on an
 * actual change. The constructor writes the backing fields directly, so creating an item raises no
 * notifications, and ToString returns the name so lists can show it without a template.
 */
using GalaSoft.MvvmLight;

namespace Manager.ViewModel
{
    public class FilterItem : ObservableObject
    {
        private int _filter;

        public int Filter
        {
            get { return _filter; }
            set
            {
                if (_filter != value)
                {
                    _filter = value;
                    RaisePropertyChanged("Filter");
                }
            }
        }

        private string _name = string.Empty;

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        public FilterItem(int filter, string name)
        {
            _filter = filter;
            _name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
