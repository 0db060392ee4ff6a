using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DorvaRia;
using DorvaRia.Interfaces;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Mapper.Models.Messages;
using Mapper.Properties;

namespace Mapper.ViewModel
{
	/// <summary>
	/// La fenêtre principale : l'appariement ouvert (le Miner qui le tient), son résumé et ses
	/// zones. Le Miner rappelle ici chaque bloc de données prêt (DataReady, pour l'aperçu).
	/// </summary>
	public class MainViewModel : ViewModelBase, IMinerCallback
	{
		// Numéros de langue des locutions DorvaRia (Core.Localize) et cultures des ressources
		private static readonly int[] CountryCodes = { 0, 1, 4 };
		private static readonly string[] Cultures = { "en", "fr", "es" };

		private Miner _miner;
		private string _mapFilename = string.Empty;
		private string _message = string.Empty;
		private string _selectedZone;
		private int _language;

		public MainViewModel()
		{
			_miner = new Miner(this);
			Languages = new[] { "English", "Français", "Español" };
			OpenCommand = new RelayCommand(Open);
			SaveCommand = new RelayCommand(Save);
		}

		/// <summary>
		/// Un bloc de données a été lu par le Miner
		/// </summary>
		public event EventHandler DataReady;

		public Miner Miner
		{
			get { return _miner; }
		}

		/// <summary>
		/// Le fichier d'appariement (celui donné sur la ligne de commande, ou le dernier enregistré)
		/// </summary>
		public string MapFilename
		{
			get { return _mapFilename; }
			set
			{
				if (Set(ref _mapFilename, value ?? string.Empty)) RaisePropertyChanged(() => Title);
			}
		}

		/// <summary>
		/// Le fichier de données d'exemple de l'appariement
		/// </summary>
		public string DataFile
		{
			get { return Miner.MainMap.WorkFile; }
		}

		public string Title
		{
			get { return "Mapper - " + Path.GetFileName(MapFilename); }
		}

		public string Summary
		{
			get { return Miner.Summary(); }
		}

		public List<string> Zones
		{
			get { return Miner.MainDoc.AnyBlock.Zones.Keys.ToList(); }
		}

		public string SelectedZone
		{
			get { return _selectedZone; }
			set { Set(ref _selectedZone, value); }
		}

		public string Message
		{
			get { return _message; }
			set { Set(ref _message, value ?? string.Empty); }
		}

		public string[] Languages { get; private set; }

		public int Language
		{
			get { return _language; }
			set
			{
				if (!Set(ref _language, value) || value < 0) return;
				Resources.Culture = CultureInfo.GetCultureInfo(Cultures[value]);
				Miner.CountryCode = CountryCodes[value];
				Messenger.Default.Send(new LanguageMessage(CountryCodes[value]));
				Refresh();
			}
		}

		public RelayCommand OpenCommand { get; private set; }
		public RelayCommand SaveCommand { get; private set; }

		/// <summary>
		/// Ouvre un appariement (SetMap du Miner). Faux s'il n'a pu être lu : le nom est gardé pour
		/// en créer un nouveau.
		/// </summary>
		public bool OpenMap(string name)
		{
			MapFilename = name;
			var miner = new Miner(this, Miner.Product) { CountryCode = Miner.CountryCode };
			miner.SetMap(name);
			int error = miner.LastError;
			// Une erreur négative signale des fonctions non accordées : l'appariement est chargé
			if (error > 0)
			{
				Message = string.Format(Resources.MapNotReadText, name, error);
				return false;
			}
			Message = string.Empty;
			SetMiner(miner);
			return true;
		}

		public void SetMiner(Miner miner)
		{
			_miner = miner;
			Refresh();
		}

		public void Refresh()
		{
			RaisePropertyChanged(() => Summary);
			RaisePropertyChanged(() => Zones);
			RaisePropertyChanged(() => DataFile);
			RaisePropertyChanged(() => Title);
		}

		public void OnDataReady(ref bool cancel)
		{
			if (DataReady != null) DataReady(this, EventArgs.Empty);
		}

		private void Open()
		{
			var dialog = new Microsoft.Win32.OpenFileDialog { FileName = MapFilename, Filter = "Map (*.map)|*.map" };
			if (dialog.ShowDialog() == true) OpenMap(dialog.FileName);
		}

		private void Save()
		{
			if (MapFilename.Length == 0) return;
			Message = Miner.SaveAs(MapFilename) ? string.Empty : string.Format(Resources.MapNotSavedText, MapFilename, Miner.LastError);
		}
	}
}
