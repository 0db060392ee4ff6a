/*
 * Edits one report event's settings on EmailEventSettings: whether it is enabled, its recipient
 * addresses and its message format. Setters write through to the model and notify the parent so
 * parent-level state refreshes. The indexer validates Email, which may hold several addresses. The
 * format is edited in a modal dialog bound to this view model, and a snapshot taken before the
 * dialog restores the values when it is not confirmed.
 */
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using Manager.Properties;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using WcfLauncher.RemoteManager;
using System.Windows;
using System;

namespace Manager.ViewModel
{
	public class FenritorEmailReportEventViewModel
		: ViewModelBase, IDataErrorInfo
	{
		/// <summary>
		/// Template restored by RestoreCommand; the parenthesized tokens are kept exactly as
		/// written.
		/// </summary>
		const string Defaultformat =
				"Time stamp : (date) (time)(crlf)" +
				"Event code : (num)(crlf)" +
				"Event description : (event)(crlf)" +
				"Plug-in : (plug)(crlf)(crlf)" +
				"(info)";
		static readonly char[] Delimiters = new char[] { ';', ' ', };
		const string EmailValidationPattern =
			@"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";

		public FenritorEmailReportEventViewModel(
			FenritorEmailReportSettingsViewModel parent,
			EmailEventSettings model,
			string name)
		{
			Parent = parent;
			_model = model;
			_name = name;
			RestoreCommand = new RelayCommand(
				RestoreCommandAction,
				RestoreCommandCanExecute);
			ModifyCommand = new RelayCommand(
				ModifyCommandAction,
				ModifyCommandCanExecute);
		}


		public MainViewModel Owner => Parent.Owner;
		public FenritorEmailReportSettingsViewModel Parent { get; private set; }
		public bool IsEditAllowed => Parent.IsEditAllowed;
		public RelayCommand RestoreCommand { get; private set; }
		public RelayCommand ModifyCommand { get; private set; }


		public bool IsEnabled
		{
			get => _model.IsEnabled;
			set {
				if (_model.IsEnabled == value)
					return;
				_model.IsEnabled = value;
				RaisePropertyChanged(nameof(IsEnabled));
				// Email validation returns nothing when disabled, so toggling must refresh Email
				// and Format too.
				RaisePropertyChanged(nameof(Email));
				RaisePropertyChanged(nameof(Format));
				Parent.RaiseProperties();
			}
		}

		public string Email
		{
			get => _model.Email;
			set {
				if (_model.Email == value)
					return;
				_model.Email = value;
				RaisePropertyChanged(nameof(Email));
				Parent.RaiseProperties();
			}
		}

		public string Format
		{
			get => _model.Format;
			set {
				if (_model.Format == value)
					return;
				_model.Format = value;
				RaisePropertyChanged(nameof(Format));
			}
		}

		public string Error { get; private set; }
		public string this[string columnName] {
			get {
				if (columnName == nameof(Email))
				{
					if (!IsEnabled)
						return string.Empty;
					var value = Email?.Trim();
					if (!string.IsNullOrEmpty(value))
					{
						foreach(var item in value.Split(Delimiters, StringSplitOptions.RemoveEmptyEntries))
						{
							if (!Regex.IsMatch(item, EmailValidationPattern))
								return Resources.EmailFormatIncrorrect;
						}
					}
					else
					{
						return string.Format(Resources.FieldIsEmpty, _name);
					}
				}
				return string.Empty;
			}
		}


		readonly EmailEventSettings _model;
		readonly string _name;


		internal void TrimValues()
		{
			Email = Email?.Trim();
			Format = Format?.Trim();
		}


		private bool RestoreCommandCanExecute()
			=> IsEnabled && IsEditAllowed;
		private void RestoreCommandAction()
		{
			Format = Defaultformat;
		}

		private bool ModifyCommandCanExecute()
			=> IsEnabled && IsEditAllowed;
		/// <summary>
		/// The dialog binds to this view model, so edits apply live. The values copied beforehand
		/// are written back through the setters when the dialog is not confirmed.
		/// </summary>
		private void ModifyCommandAction()
		{
			var data = new EmailEventSettings {
				Email = _model.Email,
				Format = _model.Format,
			};
			if (!OpenEditFormatWindow())
			{
				Email = data.Email;
				Format = data.Format;
			}
		}
		private bool OpenEditFormatWindow()
		{
			var owner = GetOwnerWindow();
			var window = new FenritorEmailReportFormat() {
				DataContext = this,
				Owner = owner,
			};
			// ShowDialog returns a nullable bool; false and null both count as cancelled.
			return window.ShowDialog() == true;
		}
		/// <summary>
		/// Same owner choice as elsewhere: the last application window whose type name does not
		/// contain "adorner".
		/// </summary>
		Window GetOwnerWindow()
		{
			var windows = Application.Current.Windows
				.OfType<Window>()
				.Where(item => !item.GetType().Name.ToLower().Contains("adorner"))
				.ToArray();

			return windows[windows.Length - 1];
		}
	}
}
