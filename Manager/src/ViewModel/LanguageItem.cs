using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight;

namespace Manager.ViewModel
{
    /// <summary>
    /// A language of the Manager's menu: its key in MainViewModel's language table, its name and
    /// flag. The name follows the menu's language.
    /// </summary>
    public class LanguageItem : ObservableObject
    {
        public LanguageItem(int id, string name, BitmapImage icon)
        {
            Id = id;
            _name = name;
            Icon = icon;
        }

        public int Id { get; private set; }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { Set(ref _name, value); }
        }

        public BitmapImage Icon { get; private set; }
    }
}
