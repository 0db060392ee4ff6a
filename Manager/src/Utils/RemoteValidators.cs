using System;
using System.Threading.Tasks;
using Manager.ViewModel;
using WcfLauncher.RemoteManager;

namespace Manager.Utils
{
    /// <summary>
    /// Checks a value against the service in the background, for IDataErrorInfo indexers.
    /// HasError answers null while the check runs; when it ends, the callback raises the property
    /// again and the indexer then gets the stored answer (true: the value has an error). A check
    /// runs again only when the value (or the settings it depends on) change.
    /// </summary>
    public abstract class RemoteValidatorBase
    {
        private readonly object _lock = new object();
        private readonly Action _callback;
        private string _key;
        private bool? _result;

        protected RemoteValidatorBase(RemoteManagerClient client, Action callback)
        {
            Client = client;
            _callback = callback;
        }

        protected RemoteManagerClient Client { get; private set; }

        public bool? HasError(string value)
        {
            string key = MakeKey(value);
            lock (_lock)
            {
                if (_key == key)
                    return _result;
                _key = key;
                _result = null;
            }
            OnCheckStarted();
            Task.Factory.StartNew(() =>
            {
                bool hasError;
                try
                {
                    hasError = !IsValid(value);
                }
                catch (Exception)
                {
                    // No answer from the service counts as an invalid value.
                    hasError = true;
                }
                lock (_lock)
                {
                    // A newer value was asked for meanwhile: this answer is stale.
                    if (_key != key)
                        return;
                    _result = hasError;
                }
                OnCheckEnded(hasError);
                _callback?.Invoke();
            });
            return null;
        }

        /// <summary>
        /// Forgets the last answer, so the next HasError asks the service again.
        /// </summary>
        public void ClearCache()
        {
            lock (_lock)
            {
                _key = null;
                _result = null;
            }
        }

        protected virtual string MakeKey(string value)
        {
            return value ?? string.Empty;
        }

        protected virtual void OnCheckStarted()
        {
        }

        protected virtual void OnCheckEnded(bool hasError)
        {
        }

        protected abstract bool IsValid(string value);
    }

    /// <summary>
    /// A folder path on the service's machine (IsFolderValid).
    /// </summary>
    public class RemoteFolderPathValidator : RemoteValidatorBase
    {
        public RemoteFolderPathValidator(RemoteManagerClient client, Action callback) : base(client, callback)
        {
        }

        protected override bool IsValid(string value)
        {
            return Client.IsFolderValid(value);
        }
    }

    /// <summary>
    /// A file path on the service's machine, checked by the service call given (IsValidFile,
    /// IsValidMapFile); with convertToUncPath the path is first made a UNC path.
    /// </summary>
    public class RemoteFilePathValidator : RemoteValidatorBase
    {
        private readonly Func<string, bool> _check;
        private readonly bool _convertToUncPath;

        public RemoteFilePathValidator(RemoteManagerClient client, Action callback, Func<string, bool> check, bool convertToUncPath)
            : base(client, callback)
        {
            _check = check;
            _convertToUncPath = convertToUncPath;
        }

        protected override bool IsValid(string value)
        {
            return _check(_convertToUncPath ? Pathing.GetUncPath(value) : value);
        }
    }

    /// <summary>
    /// Base of the SFTP checks: they read the server, port and login of the SFTP settings given
    /// by SetValidationParams, and a change in any of them makes the check run again.
    /// </summary>
    public abstract class RemoteSftpValidator : RemoteValidatorBase
    {
        protected RemoteSftpValidator(RemoteManagerClient client, Action callback) : base(client, callback)
        {
        }

        protected FenritorSFTPViewModel Settings { get; private set; }

        public void SetValidationParams(FenritorSFTPViewModel settings)
        {
            Settings = settings;
        }

        protected override string MakeKey(string value)
        {
            if (Settings == null)
                return base.MakeKey(value);
            return string.Join("\n", Settings.ServerName?.Trim(), Settings.ServerPort, Settings.UsePrivateKeyAuth, Settings.UserName?.Trim(),
                Settings.UserPassword, Settings.PrivateKeyPath?.Trim(), Settings.PrivateKeyPassphrase?.Trim(), value);
        }
    }

    /// <summary>
    /// The SFTP server answers at its name and port (IsServerResponding).
    /// </summary>
    public class RemoteServerAddressValidator : RemoteSftpValidator
    {
        public RemoteServerAddressValidator(RemoteManagerClient client, Action callback) : base(client, callback)
        {
        }

        protected override string MakeKey(string value)
        {
            return Settings == null ? value : Settings.ServerName?.Trim() + "\n" + Settings.ServerPort;
        }

        protected override void OnCheckStarted()
        {
            if (Settings != null)
                Settings.IsServerValidating = true;
        }

        protected override void OnCheckEnded(bool hasError)
        {
            Settings.IsServerValidating = false;
            Settings.IsServerValidated = !hasError;
        }

        protected override bool IsValid(string value)
        {
            return Client.IsServerResponding(Settings.ServerName.Trim(), Settings.ServerPort);
        }
    }

    /// <summary>
    /// The SFTP login (user with password, or with key file and passphrase) is accepted
    /// (IsUserValid).
    /// </summary>
    public class RemoteServerUserValidator : RemoteSftpValidator
    {
        public RemoteServerUserValidator(RemoteManagerClient client, Action callback) : base(client, callback)
        {
        }

        protected override string MakeKey(string value)
        {
            // Whichever field asked (user, password, passphrase), the login is the same check.
            return base.MakeKey(string.Empty);
        }

        protected override void OnCheckStarted()
        {
            if (Settings != null)
                Settings.IsUserValidating = true;
        }

        protected override void OnCheckEnded(bool hasError)
        {
            Settings.IsUserValidating = false;
            Settings.IsUserValidated = !hasError;
        }

        protected override bool IsValid(string value)
        {
            return Client.IsUserValid(Settings.ServerName.Trim(), Settings.ServerPort, Settings.UsePrivateKeyAuth, Settings.UserName.Trim(),
                Settings.UserPassword, Settings.PrivateKeyPath?.Trim(), Settings.PrivateKeyPassphrase?.Trim());
        }
    }

    /// <summary>
    /// The folder exists on the SFTP server (IsFolderPresent).
    /// </summary>
    public class RemoteFolderPresenceValidator : RemoteSftpValidator
    {
        public RemoteFolderPresenceValidator(RemoteManagerClient client, Action callback) : base(client, callback)
        {
        }

        protected override void OnCheckStarted()
        {
            if (Settings != null)
                Settings.IsFolderPathValidating = true;
        }

        protected override void OnCheckEnded(bool hasError)
        {
            Settings.IsFolderPathValidating = false;
            Settings.IsFolderPathValidated = !hasError;
        }

        protected override bool IsValid(string value)
        {
            return Client.IsFolderPresent(Settings.ServerName.Trim(), Settings.ServerPort, Settings.UsePrivateKeyAuth, Settings.UserName.Trim(),
                Settings.UserPassword, Settings.PrivateKeyPath?.Trim(), Settings.PrivateKeyPassphrase?.Trim(), value);
        }
    }
}
