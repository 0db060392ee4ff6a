using WcfLauncher.Annotations;
using WcfLauncher.Properties;

namespace WcfLauncher
{
    /// <summary>
    /// Raising a change for Strings makes bindings reread every localized text.
    /// </summary>
    public sealed class AppStrings : ObservableObject
    {
        private static readonly Resources strings = new Resources();

        public Resources Strings
        {
            get { return strings; }
        }

        internal void OnLanguageChanged()
        {
            OnPropertyChanged("Strings");
        }
    }
}
