using System;
using System.Collections.ObjectModel;
using DorvaRia;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Mapper.Properties;

namespace Mapper.ViewModel
{
	/// <summary>
	/// L'aperçu : passe l'appariement ouvert sur les données d'exemple et montre les variables
	/// trouvées à chaque bloc.
	/// </summary>
	public class PreviewViewModel : ViewModelBase
	{
		private string _message = string.Empty;
		private int _block;

		public PreviewViewModel(MainViewModel owner)
		{
			Owner = owner;
			Variables = new ObservableCollection<PreviewVariable>();
			RunCommand = new RelayCommand(() => Run());
			Owner.DataReady += OnDataReady;
		}

		public MainViewModel Owner { get; private set; }

		public ObservableCollection<PreviewVariable> Variables { get; private set; }

		public string Message
		{
			get { return _message; }
			set { Set(ref _message, value ?? string.Empty); }
		}

		public RelayCommand RunCommand { get; private set; }

		/// <summary>
		/// Lance le Miner sur les données d'exemple ; renvoie son code d'erreur
		/// </summary>
		public int Run()
		{
			Variables.Clear();
			_block = 0;
			Miner miner = Owner.Miner;
			if (!miner.SetData(Owner.DataFile))
			{
				Message = string.Format(Resources.DataNotReadText, Owner.DataFile);
				return miner.LastError;
			}
			int error = miner.Start(null);
			Message = error == Miner.NoError
				? string.Format(Resources.PreviewDoneText, _block)
				: string.Format(Resources.MinerErrorText, error);
			return error;
		}

		/// <summary>
		/// L'aperçu est fermé : il ne suit plus le Miner
		/// </summary>
		public void Exit()
		{
			Owner.DataReady -= OnDataReady;
		}

		private void OnDataReady(object sender, EventArgs e)
		{
			++_block;
			foreach (Variable v in Owner.Miner.Variables.Objects)
				Variables.Add(new PreviewVariable(_block, v.Name, v.Value));
		}
	}
}
