/*
 * Exposes one shared resource-string instance for binding; OnCultureChanged raises a change on
 * Strings so bound text is read again.
 */
using Manager.Properties;
using GalaSoft.MvvmLight;

namespace Manager.ViewModel {
    public sealed class AppStrings : ObservableObject {
        private static readonly Resources _appStrings = new Resources();
        public Resources Strings => _appStrings;

        internal void OnCultureChanged() {
            RaisePropertyChanged(nameof(Strings));
        }
    }
}
