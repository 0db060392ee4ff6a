using GalaSoft.MvvmLight;

namespace Manager.ViewModel
{
    /// <summary>
    /// One named on/off option in the file log list; IsAvailable controls whether the user may
    /// toggle it, and by default they can.
    /// </summary>
    public class FenritorFileLogProperty : ObservableObject
    {
        private bool _isSelected;
        public string Name { get; set; }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged("IsSelected");
                }
            }
        }

        public bool IsAvailable { get; set; }

        public FenritorFileLogProperty(string name, bool isSelected, bool isAvailable = true)
        {
            Name = name;
            IsSelected = isSelected;
            IsAvailable = isAvailable;
        }
    }
}
