using System.Windows;
using GalaSoft.MvvmLight;
using Manager.Controls;
using WcfLauncher.RemoteManager;
using Resources = Manager.Properties.Resources;
using Manager.Utils;

namespace Manager.ViewModel
{
    /// <summary>
    /// Owns the e-mail report settings for one module and sentinel; it shows defaults until the
    /// service replies to its own request, then swaps in a new settings view model, or none when
    /// the call failed.
    /// </summary>
    public class FenritorEmailReportViewModel : ViewModelBase
    {
        private FenritorEmailReportSettingsViewModel _settings;

        private string _sentinel;
        private string _module;

        public FenritorEmailReportViewModel(string module, string sentinelName, MainViewModel owner, bool isEditAllowed)
        {
            Owner = owner;
            IsEditAllowed = isEditAllowed;

            _sentinel = sentinelName;
            _module = module;

            // Empty settings keep bindings working before the reply; they are replaced wholesale,
            // not updated in place.
            _settings = new FenritorEmailReportSettingsViewModel(this, new EmailReportSettings());

            Owner.Client.GetFenritorEmailReportSettingsCompleted += GetFenritorEmailReportSettingsCompleted;
            Owner.Client.GetFenritorEmailReportSettingsAsync(module, _sentinel, this);
        }

        public MainViewModel Owner { get; private set; }

        public bool IsEditAllowed { get; private set; }

        public FenritorEmailReportSettingsViewModel Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                if (_settings == value)
                {
                    return;
                }

                _settings = value;
                RaisePropertyChanged("Settings");
            }
        }

        internal string Sentinel => _sentinel;

        internal string Module => _module;

        private void GetFenritorEmailReportSettingsCompleted(object sender, GetFenritorEmailReportSettingsCompletedEventArgs arguments)
        {
            if (arguments.UserState != this)
            {
                return;
            }
            Owner.Client.GetFenritorEmailReportSettingsCompleted -= GetFenritorEmailReportSettingsCompleted;
            // On error no settings are shown, so OK stays disabled and the defaults can't be saved
            // over the service's settings.
            if (arguments.Error != null)
            {
                Settings = null;
                return;
            }
            Settings = new FenritorEmailReportSettingsViewModel(this, arguments.Result);
        }
    }
}
