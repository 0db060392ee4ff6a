using System;
using System.IO;
using DorvaRia;
using DorvaRia.Enums;
using GalaSoft.MvvmLight.Command;
using Mapper.Properties;

namespace Mapper.ViewModel
{
	/// <summary>
	/// L'assistant d'un nouvel appariement : le fichier de données d'exemple, ses filtres, puis la
	/// structure ; à la fin l'appariement est enregistré et devient celui de la fenêtre principale.
	/// </summary>
	public class NewFileViewModel : BaseWizardViewModel
	{
		private string _dataFile;
		private string _mapFilename;
		private string _searchText = string.Empty;
		private string _replaceWithText = string.Empty;
		private bool _xsfActive;
		private bool _xsfFormLayout;

		public NewFileViewModel(MainViewModel owner)
			: base(owner, new Miner(owner, owner.Miner.Product) { CountryCode = owner.Miner.CountryCode })
		{
			_mapFilename = owner.MapFilename;
			_dataFile = owner.DataFile;
			BrowseCommand = new RelayCommand(Browse);
			CurrentPage = MapFilePage;
		}

		/// <summary>
		/// L'appariement est enregistré : l'assistant peut se fermer
		/// </summary>
		public event EventHandler Finished;

		public RelayCommand BrowseCommand { get; private set; }

		/// <summary>
		/// Le fichier de données d'exemple
		/// </summary>
		public string DataFile
		{
			get { return _dataFile; }
			set { Set(ref _dataFile, value ?? string.Empty); }
		}

		/// <summary>
		/// Le fichier d'appariement à créer
		/// </summary>
		public string MapFilename
		{
			get { return _mapFilename; }
			set { Set(ref _mapFilename, value ?? string.Empty); }
		}

		/// <summary>
		/// Remplacement d'un texte par un autre dans les données (filtre StringToString)
		/// </summary>
		public string SearchText
		{
			get { return _searchText; }
			set { Set(ref _searchText, value ?? string.Empty); }
		}

		public string ReplaceWithText
		{
			get { return _replaceWithText; }
			set { Set(ref _replaceWithText, value ?? string.Empty); }
		}

		/// <summary>
		/// Conversion des fichiers XSF en texte (si le produit la propose)
		/// </summary>
		public bool XsfActive
		{
			get { return _xsfActive; }
			set { Set(ref _xsfActive, value); }
		}

		public bool XsfFormLayout
		{
			get { return _xsfFormLayout; }
			set
			{
				if (Set(ref _xsfFormLayout, value)) RaisePropertyChanged(() => XsfAssignments);
			}
		}

		public bool XsfAssignments
		{
			get { return !XsfFormLayout; }
			set { XsfFormLayout = !value; }
		}

		protected override string NextPage(string page)
		{
			switch (page)
			{
				case MapFilePage:
					if (Miner.MainMap.Filtrations.HasKey(FiltrationIndex.XSFtoText.ToString())) return XsfToTextPage;
					return IsXml ? XmlBreakPage : TextBreakPage;
				case XsfToTextPage:
					return IsXml ? XmlBreakPage : TextBreakPage;
			}
			return base.NextPage(page);
		}

		protected override string Commit(string page)
		{
			switch (page)
			{
				case MapFilePage:
					if (!File.Exists(DataFile)) return string.Format(Resources.FileNotFoundText, DataFile);
					Miner.MapType = Path.GetExtension(DataFile).Equals(".xml", StringComparison.OrdinalIgnoreCase)
						? MapTypes.Xml : MapTypes.Flux;
					Filtration replace = Miner.MainMap.Filtrations[FiltrationIndex.StringToString.ToString()];
					replace.Active = SearchText.Length > 0;
					replace.Params[0].Value = SearchText;
					replace.Params[1].Value = ReplaceWithText;
					ResetChoices();
					return LoadSample();

				case XsfToTextPage:
					Filtration xsf = Miner.MainMap.Filtrations[FiltrationIndex.XSFtoText.ToString()];
					xsf.Active = XsfActive;
					xsf.Params[0].Value = XsfFormLayout ? 1 : 0;
					return LoadSample();
			}
			return base.Commit(page);
		}

		/// <summary>
		/// Charge les données d'exemple dans le Miner avec les filtres choisis
		/// </summary>
		private string LoadSample()
		{
			if (!Miner.SetData(DataFile)) return string.Format(Resources.DataNotReadText, DataFile);
			ListXmlPaths();
			return null;
		}

		/// <summary>
		/// Enregistre l'appariement (SaveAs du Miner) et le passe à la fenêtre principale
		/// </summary>
		public override bool Finish()
		{
			if (MapFilename.Length == 0) AskMapFilename();
			if (MapFilename.Length == 0) return false;
			if (!Miner.SaveAs(MapFilename))
			{
				Message = string.Format(Resources.MapNotSavedText, MapFilename, Miner.LastError);
				return false;
			}
			Owner.MapFilename = Miner.MapFilename;
			Owner.SetMiner(Miner);
			if (Finished != null) Finished(this, EventArgs.Empty);
			return true;
		}

		private void Browse()
		{
			var dialog = new Microsoft.Win32.OpenFileDialog { FileName = DataFile };
			if (dialog.ShowDialog() == true) DataFile = dialog.FileName;
		}

		private void AskMapFilename()
		{
			var dialog = new Microsoft.Win32.SaveFileDialog { DefaultExt = ".map", Filter = "Map (*.map)|*.map" };
			if (dialog.ShowDialog() == true) MapFilename = dialog.FileName;
		}
	}
}
