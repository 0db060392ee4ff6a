/*
 * Base class for bindable objects: subclasses call OnPropertyChanged with a property name to
 * notify listeners through PropertyChanged.
 */
using System.ComponentModel;

namespace WcfLauncher
{
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
