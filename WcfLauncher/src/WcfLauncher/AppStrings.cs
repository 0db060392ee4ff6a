
/*
 * Exposes one shared resources instance for binding, and OnLanguageChanged raises a change notice
 * so bound text is re-read after a language switch.
 */
namespace WcfLauncher
{
    public sealed class AppStrings : ObservableObject
    {
        private static readonly Properties.Resources strings = new Properties.Resources();

        public Properties.Resources Strings
        {
            get { return strings; }
        }

        internal void OnLanguageChanged()
        {
            OnPropertyChanged("Strings");
        }
    }
}
