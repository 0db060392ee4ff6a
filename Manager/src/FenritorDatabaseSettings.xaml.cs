/*
 * Dialog for editing a FenritorDatabaseViewModel. The model is the DataContext, ValidationMessage
 * results from the default Messenger show as WPF validation errors on the tasks path box, and
 * closing tells the model to exit.
 */
namespace Manager
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;

	using GalaSoft.MvvmLight.CommandWpf;
	using GalaSoft.MvvmLight.Messaging;

	using Manager.Controls;
	using Manager.ViewModel;

	using Properties;

	public partial class FenritorDatabaseSettings
	{
		private RelayCommand _closeCommand;

		public FenritorDatabaseSettings()
		{
			this.InitializeComponent();
		}

		public FenritorDatabaseSettings(FenritorDatabaseViewModel model)
		:this()
		{
			this.DataContext = model;
			// Unregisters first so no validation message reaches the window after it closes, then
			// lets the model run its exit step.
			this.Closing                += (s, e) => 
					{
						Messenger.Default.Unregister<ValidationMessage>(this);
						var vm = this.DataContext as FenritorDatabaseViewModel;
						if (vm != null)
							vm.Exit();
					};
			Messenger.Default.Register<ValidationMessage>(this, obj =>
						  {
							  BindingExpression bindingTextExpression = this._tasksPathBox.GetBindingExpression(TextBox.TextProperty);
							  if (bindingTextExpression != null)
							  {
								  if (!obj.IsValid)
								  {
									  // MarkInvalid needs a ValidationError, and that needs a rule
									  // object; the message text becomes the error content shown
									  // on the box.
									  var ve = new ValidationError(new DummyValidationRule(), bindingTextExpression) { ErrorContent = obj.Message };
									  System.Windows.Controls.Validation.MarkInvalid(bindingTextExpression, ve);
								  }
								  else
								  {
									  System.Windows.Controls.Validation.ClearInvalid(bindingTextExpression);
								  }
							  }
						  });
		}

		public RelayCommand CloseCommand
		{
			get
			{
				return this._closeCommand ?? (this._closeCommand =
						new RelayCommand(() =>
									{
										this.DialogResult = true;
										this.Close();
									}, () =>
									{
										var vm = this.DataContext as FenritorDatabaseViewModel;
										// OK is enabled only while the window passes IsValid, the
										// model allows edits and the task name is non-empty.
										return this.IsValid() && vm != null && vm.AllowEdit && !string.IsNullOrEmpty( vm.TaskName );
									}));
			}
		}
	}
}
