using System.Linq;
using System.Windows;
using Mapper.ViewModel;

namespace Mapper
{
	/// <summary>
	/// La fenêtre principale : elle ouvre l'assistant, l'aperçu et le renommage d'une zone.
	/// </summary>
	public partial class MainWindow
	{
		public MainWindow()
		{
			InitializeComponent();
		}

		public MainWindow(MainViewModel model) : this()
		{
			DataContext = model;
		}

		private MainViewModel Model
		{
			get { return (MainViewModel)DataContext; }
		}

		/// <summary>
		/// Place l'assistant ouvert à droite de la fenêtre principale, dans l'écran
		/// </summary>
		public void MoveWizard()
		{
			NewFileWizard wizard = Application.Current.Windows.OfType<NewFileWizard>().FirstOrDefault();
			if (wizard == null) return;
			Rect area = SystemParameters.WorkArea;
			wizard.Left = System.Math.Max(area.Left, System.Math.Min(Left + ActualWidth, area.Right - wizard.ActualWidth));
			wizard.Top = System.Math.Max(area.Top, System.Math.Min(Top, area.Bottom - wizard.ActualHeight));
		}

		/// <summary>
		/// Assistant d'un nouvel appariement, fermé quand il l'a enregistré
		/// </summary>
		public void NewMap()
		{
			var model = new NewFileViewModel(Model);
			var wizard = new NewFileWizard(model) { Owner = this };
			model.Finished += (s, e) => wizard.Close();
			wizard.ShowDialog();
		}

		private void New_OnClick(object sender, RoutedEventArgs e)
		{
			NewMap();
		}

		private void Preview_OnClick(object sender, RoutedEventArgs e)
		{
			new Preview(new PreviewViewModel(Model)) { Owner = this }.Show();
		}

		private void Rename_OnClick(object sender, RoutedEventArgs e)
		{
			if (Model.SelectedZone == null) return;
			var model = new RenameViewModel(Model, Model.SelectedZone);
			if (new Rename(model) { Owner = this }.ShowDialog() == true) model.Apply();
		}
	}
}
