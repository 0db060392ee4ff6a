/*
 * Wraps a PluginInfo for list display, adding an observable selection flag plus an Index fixed at
 * construction and a settable Rank for ordering.
 */
using GalaSoft.MvvmLight;
using WcfLauncher.RemoteManager;

namespace Manager.ViewModel
{
    public class SelectablePlugin : ObservableObject
    {
        private PluginInfo _item;
        private bool _isSelected;

        internal SelectablePlugin(PluginInfo item, int index)
        {
            _item = item;
            Index = index;
            // Rank starts at int.MaxValue, the largest possible int, until a caller assigns a
            // smaller value.
            Rank = int.MaxValue;
        }

        internal int Index { get; private set; }

        internal int Rank { get; set; }

        public PluginInfo Item
        {
            get { return _item; }
            set
            {
                // Uses reference equality, so assigning a distinct but equal PluginInfo still
                // replaces the item and raises a notification.
                if (object.ReferenceEquals(this._item, value) == false)
                {
                    this._item = value;
                    this.RaisePropertyChanged("Item");
                }
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged("IsSelected");
                }
            }
        }
    }
}
