using GalaSoft.MvvmLight;

namespace Manager.ViewModel
{
    /// <summary>
    /// One named on/off option in the file log list; IsAvaliable controls whether the user may
    /// toggle it, and by default they can.
    /// </summary>
    public class FenritorFileLogProprty : ObservableObject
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

        public bool IsAvaliable { get; set; }

        public FenritorFileLogProprty(string name, bool isSelected, bool isAvaliable = true)
        {
            Name = name;
            IsSelected = isSelected;
            IsAvaliable = isAvaliable;
        }
    }
}
