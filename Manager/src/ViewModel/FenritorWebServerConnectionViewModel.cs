/*
 * Wraps one web server connection settings object so WPF can edit it. Each property writes through
 * to the settings and raises change notifications, including notifications for values that depend
 * on it, such as the combined connection name. Validation runs through the IDataErrorInfo indexer.
 * It checks the address against the parent's adapter list and the port against sibling connections
 * and busy ports. File and certificate checks go to background validators, which raise
 * PropertyChanged when they finish so the binding asks the indexer again. The browse commands open
 * a local or a remote file dialog, depending on whether the service host is this machine.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Helpers;
using WcfLauncher.RemoteManager;
using Manager.Utils;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows;

namespace Manager.ViewModel
{
	public class FenritorWebServerConnectionViewModel : ViewModelBase, IDataErrorInfo
	{
		/// <summary>
		/// Lowest port the free-port search falls back to when nothing is free from the current
		/// port upward.
		/// </summary>
		private const int MinPort = 1024;
		private const int DefaultPort = 5001;
		/// <summary>
		/// Lower bound in hours for the fixed-interval validation; the upper bound of 1000 is
		/// written inline in the indexer.
		/// </summary>
		private const int DefaultClearingInterval = 1;

		private readonly FenritorWebServerConnectionSettings _model;
		private readonly RemoteFilePathValidator _apiKeyFileValidator;
		private readonly RemoteFilePathValidator _certificateFileValidator;
		private readonly CertificateValidator _x509CertificateValidator;

		/// <summary>
		/// Filled once by the static constructor and shared by every instance as the list of
		/// selectable clearing methods.
		/// </summary>
		private static readonly DatabaseClearingMethod[] _clearingMethods;



		static FenritorWebServerConnectionViewModel()
		{
			_clearingMethods = Enum.GetValues(typeof(DatabaseClearingMethod)).OfType<DatabaseClearingMethod>().ToArray();
		}

		/// <summary>
		/// Constructor for a brand-new connection. The chained constructor runs first, so the
		/// commands and validators already exist before FindFreePortCommand is executed below.
		/// </summary>
		public FenritorWebServerConnectionViewModel(FenritorWebServerRestApiPluginViewModel owner)
			: this(owner, new FenritorWebServerConnectionSettings())
		{
			Address = Parent.Adapters.FirstOrDefault()?.Address ?? string.Empty;
			ApiKeyFilePath = string.Empty;
			Port = DefaultPort;
			Model.Identifier = Guid.NewGuid();

			SelectedClearingMethod = DatabaseClearingMethod.FixedInterval;
			// Goes through the hours setter, so the stored interval becomes TimeSpan.FromHours(1).
			JobsClearingIntervalInHours = 1;

			// Moves Port off 5001 if it clashes; for example, if sibling connections use 5001 and
			// 5002, Port becomes 5003.
			FindFreePortCommand.Execute(null);
		}

		public FenritorWebServerConnectionViewModel(FenritorWebServerRestApiPluginViewModel parent, FenritorWebServerConnectionSettings settings)
		{
			// Parent must be set first, because Owner below resolves through Parent.Owner to reach
			// the client.
			Parent = parent;
			BrowseApiKeyFileCommand = new RelayCommand(BrowseApiKeyFileCommandAction, BrowseApiKeyFileCommandCanExecute);
			BrowseCertificateFileCommand = new RelayCommand(BrowseCertificateFileCommandAction, BrowseCertificateFileCommandCanExecute);
			FindFreePortCommand = new RelayCommand(FindFreePortCommandAction);

			// The callbacks raise PropertyChanged for the checked property, so the UI re-reads the
			// indexer once the asynchronous remote check has a result.
			_apiKeyFileValidator = new RemoteFilePathValidator(Owner.Client, () => RaisePropertyChanged("ApiKeyFilePath"), Owner.Client.IsValidFile, true);
			_certificateFileValidator = new RemoteFilePathValidator(Owner.Client, () => RaisePropertyChanged("HttpsCertificatePath"), Owner.Client.IsValidFile, true);

			_x509CertificateValidator = new CertificateValidator(() => RaisePropertyChanged("HttpsCertificatePath"), () => RaisePropertyChanged("HttpsCertificatePassword"));

			// The model is assigned last, and the notifications that follow refresh bindings that
			// may have read the model before it was set.
			_model = settings;
			RaisePropertyChanged("Address");
			RaisePropertyChanged("Port");
			RaisePropertyChanged("ApiKeyFilePath");
		}

		public RelayCommand BrowseApiKeyFileCommand { get; private set; }

		public RelayCommand BrowseCertificateFileCommand { get; private set; }

		public RelayCommand FindFreePortCommand { get; private set; }

		public FenritorWebServerRestApiPluginViewModel Parent { get; private set; }

		public bool IsEditAllowed
		{
			get { return !IsLocked; }
		}

		public bool IsLocked
		{
			get { return _model.IsLocked; }
		}

		public MainViewModel Owner
		{
			get { return Parent.Owner; }
		}

		/// <summary>
		/// Yields "{undefined}" when the address is blank, otherwise text such as "host:5001
		/// (https)".
		/// </summary>
		public string ConnectionName
		{
			get
			{
				if (string.IsNullOrWhiteSpace(Address))
				{
					return "{undefined}";
				}

				if (IsHttpsActivated)
				{
					return $"{Address}:{Port} (https)";
				}
				else
				{
					return $"{Address}:{Port}";
				}
			}
		}

		public string Address
		{
			get { return _model.Address; }
			set
			{
				if (_model.Address != value)
				{
					_model.Address = value;
					RaisePropertyChanged("Address");
					RaisePropertyChanged("ConnectionName");
				}
			}
		}

		public int Port
		{
			get { return _model.Port; }
			set
			{
				if (_model.Port != value)
				{
					_model.Port = value;
					RaisePropertyChanged("Port");
					RaisePropertyChanged("ConnectionName");
				}
			}
		}


		/// <summary>
		/// Turning HTTPS off clears the certificate path and password. Both notifications are
		/// raised in either direction so their error indicators are re-evaluated, and the browse
		/// command's enabled state is refreshed to follow the flag.
		/// </summary>
		public bool IsHttpsActivated
		{
			get { return _model.IsHttpsActivated; }
			set
			{
				if (_model.IsHttpsActivated != value)
				{
					_model.IsHttpsActivated = value;
					RaisePropertyChanged("IsHttpsActivated");
					RaisePropertyChanged("ConnectionName");

					if (!_model.IsHttpsActivated)
					{
						HttpsCertificatePath = null;
						HttpsCertificatePassword = null;
					}

					RaisePropertyChanged("HttpsCertificatePath");
					RaisePropertyChanged("HttpsCertificatePassword");
					BrowseCertificateFileCommand.RaiseCanExecuteChanged();
				}
			}
		}

		public string HttpsCertificatePath
		{
			get { return _model.HttpsCertificatePath; }
			set
			{
				if (_model.HttpsCertificatePath != value)
				{
					_model.HttpsCertificatePath = value;
					RaisePropertyChanged("HttpsCertificatePath");
				}
			}
		}

		public string HttpsCertificatePassword
		{
			get { return _model.HttpsCertificatePassword; }
			set
			{
				if (_model.HttpsCertificatePassword != value)
				{
					_model.HttpsCertificatePassword = value;
					RaisePropertyChanged("HttpsCertificatePassword");
				}
			}
		}

		public bool IsApiKeyAuthActivated
		{
			get { return _model.IsApiKeyAuthActivated; }
			set
			{
				if (_model.IsApiKeyAuthActivated != value)
				{
					_model.IsApiKeyAuthActivated = value;
					RaisePropertyChanged("IsApiKeyAuthActivated");

					// Disabling API key authentication clears the path; the indexer then reports
					// no error for it.
					if (!_model.IsApiKeyAuthActivated)
					{
						ApiKeyFilePath = null;
					}

					RaisePropertyChanged("ApiKeyFilePath");
					BrowseApiKeyFileCommand.RaiseCanExecuteChanged();
				}
			}
		}

		public string ApiKeyFilePath
		{
			get { return _model.ApiKeyFilePath; }
			set
			{
				// The comparison ignores case and accepts null, so changing only the letter case
				// of the path is neither stored nor notified.
				if (string.Compare(_model.ApiKeyFilePath, value, StringComparison.OrdinalIgnoreCase) != 0)
				{
					_model.ApiKeyFilePath = value;
					RaisePropertyChanged("ApiKeyFilePath");
				}
			}
		}

		public IEnumerable<DatabaseClearingMethod> ClearingMethods => _clearingMethods;

		/// <summary>
		/// Changing the method also notifies the interval properties, because the indexer validates
		/// the interval only under FixedInterval.
		/// </summary>
		public DatabaseClearingMethod SelectedClearingMethod
		{
			get { return _model.DatabaseClearingMethod; }
			set
			{
				if (_model.DatabaseClearingMethod == value)
				{
					return;
				}

				_model.DatabaseClearingMethod = value;
				RaisePropertyChanged("SelectedClearingMethod");
				RaisePropertyChanged("JobsClearingInterval");
				RaisePropertyChanged("JobsClearingIntervalInHours");
			}
		}

		public TimeSpan? JobsClearingInterval
		{
			get { return _model.JobsClearingInterval; }
			set
			{
				// Nullable equality, so assigning null when the value is already null returns
				// early.
				if (JobsClearingInterval == value)
				{
					return;
				}

				_model.JobsClearingInterval = value;
				RaisePropertyChanged("JobsClearingInterval");
				RaisePropertyChanged("JobsClearingIntervalInHours");
			}
		}

		/// <summary>
		/// The getter truncates to whole hours: 90 minutes gives TotalHours 1.5, which becomes 1.
		/// Setting 1 then compares equal and leaves the 90-minute interval unchanged.
		/// </summary>
		public int? JobsClearingIntervalInHours
		{
			get
			{
				if (_model.JobsClearingInterval.HasValue)
				{
					return (int)_model.JobsClearingInterval.Value.TotalHours;
				}
                else
                {
					return null;
				}
            }
			set
			{
				if (JobsClearingIntervalInHours == value)
				{
					return;
				}

				if (value.HasValue)
				{
					JobsClearingInterval = TimeSpan.FromHours(value.Value);
				}
				else
				{
					JobsClearingInterval = null;
				}
			}
		}


		/// <summary>
		/// Returns a localized message for the named property, or an empty string when there is no
		/// error. Properties that are not listed always return empty.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				switch (columnName)
				{
					case "Address":
						// The address must be non-blank and must match one of the parent's adapter
						// addresses, ignoring case.
						if (string.IsNullOrWhiteSpace(Address))
						{
							return Properties.Resources.WrongConnectionAddress;
						}
						else if (!Parent.Adapters.Any(item => item.Address.Equals(Address, StringComparison.OrdinalIgnoreCase)))
						{
							return Properties.Resources.NoConnectionAddressInList;
						}
						break;

					case "Port":
						// Valid ports are 1 to 65535. A port is also rejected if another
						// connection uses it; the reference check keeps this instance from
						// matching itself.
						if (Port <= 0 || Port > 0xFFFF)
						{
							return string.Format(Properties.Resources.SockPlgPortNumber, 1, (ushort) 0xFFFF);
						}

						if (Parent.Connections.Any(item => !ReferenceEquals(item, this) && item.Port == Port))
						{
							return Properties.Resources.ConnectionPortIsExisted;
						}

						if (Parent.BusyPorts.Contains(Port))
						{
							return Properties.Resources.ConnectionPortIsBusy;
						}
						break;

					// HasError returns null while a remote check is pending, which shows the
					// in-progress text. The validator's callback later triggers a re-query that
					// picks up the final result.
					case "ApiKeyFilePath":
						if (IsApiKeyAuthActivated)
						{
							if (string.IsNullOrEmpty(ApiKeyFilePath))
							{
								return Properties.Resources.InvalidApiKeyPath;
							}

							var result = _apiKeyFileValidator.HasError(ApiKeyFilePath);
							if (result == null)
							{
								return Properties.Resources.ValidationInProgressText;
							}
							else if (result.Value)
							{
								return Properties.Resources.InvalidApiKeyPath;
							}
						}
                        else 
						{
							return string.Empty;
						}
						break;

					// The certificate is checked in two stages. First the local load check runs
					// through the cached X.509 validator, then the remote file check. The X.509
					// validator reports no error for a newly changed path until its background
					// load finishes.
					case "HttpsCertificatePath":
						if (IsHttpsActivated)
						{
							if (string.IsNullOrEmpty(HttpsCertificatePath) ||
								_x509CertificateValidator.PathHasError(HttpsCertificatePath, HttpsCertificatePassword))
							{
								return Properties.Resources.InvalidCertificateKeyPath;
							}

							var result = _certificateFileValidator.HasError(HttpsCertificatePath);
							if (result == null)
							{
								return Properties.Resources.ValidationInProgressText;
							}
							else if (result.Value)
							{
								return Properties.Resources.InvalidCertificateKeyPath;
							}
						}
						else
						{
							return string.Empty;
						}
						break;

					// Blames the password only when the background load failed with the
					// password-specific HResult.
					case "HttpsCertificatePassword":
						if (IsHttpsActivated)
						{
							if (_x509CertificateValidator.PasswordHasError(HttpsCertificatePath, HttpsCertificatePassword))
							{
								return Properties.Resources.InvalidCertificatePassword;
							}
						}
						else
						{
							return string.Empty;
						}
						break;

					// Under FixedInterval, the hours must be present and between 1 and 1000. The
					// message is built from the same range resource as the port check.
					case "JobsClearingIntervalInHours":
						if (SelectedClearingMethod == DatabaseClearingMethod.FixedInterval)
						{
							if (!JobsClearingIntervalInHours.HasValue || 
								JobsClearingIntervalInHours < DefaultClearingInterval || 
								JobsClearingIntervalInHours > 1000)
							{
								return string.Format(Properties.Resources.SockPlgPortNumber, 1, 1000);
							}
						}
						else
						{
							return string.Empty;
						}
						break;
				}

				return string.Empty;
			}
		}

		public string Error { get; private set; }
		


		/// <summary>
		/// Exposes the underlying settings object to code in the same assembly.
		/// </summary>
		internal FenritorWebServerConnectionSettings Model
		{
			get { return _model; }
		}

		private bool BrowseApiKeyFileCommandCanExecute()
		{
			return IsApiKeyAuthActivated;
		}

		/// <summary>
		/// Uses the local dialog when the service host name equals this machine's name, otherwise
		/// the remote dialog. A cancelled or blank pick leaves the path unchanged. After a
		/// successful pick, the file's folder is remembered in user settings as the next starting
		/// folder.
		/// </summary>
		private void BrowseApiKeyFileCommandAction()
		{
			string filePath;
			string filter = "All files(*.*) | *.*";

			if (Owner.ServiceHostName == Environment.MachineName)
			{
				filePath = BrowseForFileOnCurrentMachine(ApiKeyFilePath, Properties.Settings.Default.LastApiKeyFilePath, filter);
			}
			else
			{
				filePath = BrowseForFileOnRemoteMachine(ApiKeyFilePath, Properties.Settings.Default.LastApiKeyFilePath, filter);
			}

			if (!string.IsNullOrWhiteSpace(filePath))
			{
				string folder = Path.GetDirectoryName(filePath);
				Properties.Settings.Default.LastApiKeyFilePath = folder;
				ApiKeyFilePath = filePath;
			}
		}

		private bool BrowseCertificateFileCommandCanExecute()
		{
			return IsHttpsActivated;
		}

		/// <summary>
		/// Same flow as the API key browse, restricted to *.pfx files and with its own remembered
		/// folder.
		/// </summary>
		private void BrowseCertificateFileCommandAction()
		{
			string filePath;
			string filter = "X.509 certificate files(*.pfx) | *.pfx";

			if (Owner.ServiceHostName == Environment.MachineName)
			{
				filePath = BrowseForFileOnCurrentMachine(HttpsCertificatePath, Properties.Settings.Default.LastCertificatePath, filter);
			}
			else
			{
				filePath = BrowseForFileOnRemoteMachine(HttpsCertificatePath, Properties.Settings.Default.LastCertificatePath, filter);
			}

			if (!string.IsNullOrWhiteSpace(filePath))
			{
				string folder = Path.GetDirectoryName(filePath);
				Properties.Settings.Default.LastCertificatePath = folder;
				HttpsCertificatePath = filePath;
			}
		}

		/// <summary>
		/// Picks the starting folder in order: the current file's folder if a path is set, then the
		/// remembered folder if it exists, then Owner.AppPath. Returns the first selected file, or
		/// null when nothing is selected.
		/// </summary>
		private string BrowseForFileOnCurrentMachine(string lastFilePath, string lastFolderPath, string filter)
		{
			var dlgInfo = new DialogInfo
			{
				CheckFileExists = true,
				Filter = filter,
				DefaultExt = string.Empty,
				Title = Properties.Resources.ApiKeyFilePathText.Trim(':'),
			};

			if (string.IsNullOrEmpty(lastFilePath))
			{
				dlgInfo.FileName = string.Empty;
				if (!string.IsNullOrWhiteSpace(lastFolderPath) && Directory.Exists(lastFolderPath))
				{
					dlgInfo.InitialDirectory = lastFolderPath;
				}
				else
				{
					dlgInfo.InitialDirectory = Owner.AppPath;
				}
			}
			else
			{
				dlgInfo.FileName = Path.GetFileName(lastFilePath);
				dlgInfo.InitialDirectory = Path.GetDirectoryName(lastFilePath);
			}

			DialogsHelper.ShowOpenFileDialog(dlgInfo, out string[] result);
			return result.FirstOrDefault();
		}

		/// <summary>
		/// Mask is the text after the last '|' of the filter. For example, "X.509 certificate
		/// files(*.pfx) | *.pfx" gives "*.pfx". Returns null when the dialog is not confirmed.
		/// </summary>
		private string BrowseForFileOnRemoteMachine(string lastFilePath, string lastFolderPath, string filter)
		{
			var dialog = new RemoteOpenFileDialog(Owner)
			{
				Owner = Application.Current.MainWindow,
				Mask = filter.Substring(filter.LastIndexOf('|') + 1).Trim(),
				Title = Properties.Resources.ApiKeyFilePathText.Trim(':'),
			};

			if (string.IsNullOrEmpty(lastFilePath))
			{
				dialog.FileName = string.Empty;
				if (!string.IsNullOrWhiteSpace(lastFolderPath) && Directory.Exists(lastFolderPath))
				{
					dialog.InitialDirectory = lastFolderPath;
				}
				else
				{
					dialog.InitialDirectory = Owner.AppPath;
				}
			}
			else
			{
				dialog.FileName = Path.GetFileName(lastFilePath);
				dialog.InitialDirectory = Path.GetDirectoryName(lastFilePath);
			}

			// For a remote pick the full path of the chosen file on the remote machine is returned.
			if (dialog.ShowDialog() == true)
			{
				// the path refers to the remote machine, where the service reads the file
				return dialog.FileName;
			}

			return null;
		}

		/// <summary>
		/// Collects the ports of the other connections plus the parent's busy ports, then searches
		/// upward from the current port. If that search finds nothing, it starts again from 1024.
		/// For example, with Port 5001 and 5001–5003 taken, the result is 5004.
		/// </summary>
		private void FindFreePortCommandAction()
		{
			HashSet<int> collection = new HashSet<int>();

			foreach (var item in Parent.Connections)
			{
				if (!ReferenceEquals(item, this))
				{
					collection.Add(item.Port);
				}
			}

			foreach (int item in Parent.BusyPorts)
			{
				collection.Add(item);
			}

			if (!FindPort(Port, collection, out int result))
			{
				FindPort(MinPort, collection, out result);
			}

			Port = result;
		}

		/// <summary>
		/// Linear scan from `from` to 65534. If every port is in `except`, result is -1 and false
		/// is returned, and the caller assigns whatever the fallback search left in result.
		/// </summary>
		private bool FindPort(int from, HashSet<int> except, out int result)
		{
			result = from;
			while (result < 65535)
			{
				if (!except.Contains(result))
				{
					return true;
				}

				result++;
			}

			result = -1;
			return false;
		}


		/// <summary>
		/// Loads the certificate on a worker task to tell a bad file from a bad password. It caches
		/// the last inputs so that repeated indexer queries do not reload the certificate.
		/// </summary>
		private class CertificateValidator
		{
			/// <summary>
			/// Compared against the exception's HResult to separate a password failure from any
			/// other load failure.
			/// </summary>
			private const int InvalidCertificatePasswordCode = -2147024810;

			private readonly Action pathCallback;
			private readonly Action passwordCallback;

			private string cachedPath;
			private string cachedPassword;

			private bool isPathInvalid;
			private bool isPasswordInvalid;


			public CertificateValidator(Action pathCallback, Action passwordCallback)
			{
				this.pathCallback = pathCallback;
				this.passwordCallback = passwordCallback;
			}


			public bool PathHasError(string path, string password)
			{
				UpdateValues(path, password);
				return isPathInvalid;
			}

			public bool PasswordHasError(string path, string password)
			{
				UpdateValues(path, password);
				return isPasswordInvalid;
			}


			/// <summary>
			/// A changed value resets its flag to false, so that field reports no error until the
			/// new background check completes. Unchanged inputs start no new check.
			/// </summary>
			private void UpdateValues(string path, string password)
			{
				bool changed = false;

				if (cachedPath != path)
				{
					cachedPath = path;
					isPathInvalid = false;
					changed = true;
				}

				if (cachedPassword != password)
				{
					cachedPassword = password;
					isPasswordInvalid = false;
					changed = true;
				}

				if (changed)
				{
					CheckAsync(cachedPath, cachedPassword);
				}
			}

			/// <summary>
			/// async void, so all failures are handled in the catch below. A blank password loads
			/// the file without one. Success clears both flags, while a failure sets exactly one
			/// flag and clears the other. Each flag change fires its callback so the bound property
			/// is re-validated.
			/// </summary>
			private async void CheckAsync(string path, string password)
			{
				try
				{
					await Task.Factory.StartNew(() =>
					{
						if (string.IsNullOrWhiteSpace(password))
						{
							var cert = new X509Certificate2(path);
						}
						else
						{
							var cert = new X509Certificate2(path, password);
						}
					});

					ClearPasswordError();
					ClearPathError();
				}
				catch (Exception ex)
				{
					if (ex.HResult == InvalidCertificatePasswordCode)
					{
						isPasswordInvalid = true;
						passwordCallback();

						ClearPathError();
					}
					else
					{
						isPathInvalid = true;
						pathCallback();

						ClearPasswordError();
					}
				}
			}

			/// <summary>
			/// The callback fires only when the flag actually flips. The resulting indexer query
			/// then passes unchanged inputs to UpdateValues and starts no further check.
			/// </summary>
			private void ClearPasswordError()
			{
				if (isPasswordInvalid)
				{
					isPasswordInvalid = false;
					passwordCallback();
				}
			}

			private void ClearPathError()
			{
				if (isPathInvalid)
				{
					isPathInvalid = false;
					pathCallback();
				}
			}
		}
	}
}
