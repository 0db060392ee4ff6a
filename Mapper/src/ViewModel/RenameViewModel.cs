using System.ComponentModel;
using DorvaRia;
using GalaSoft.MvvmLight;
using Mapper.Properties;

namespace Mapper.ViewModel
{
	/// <summary>
	/// Renommer une zone de la structure principale. Le nom est validé par la page (erreur de
	/// liaison tant qu'il est vide, mal formé ou déjà pris).
	/// </summary>
	public class RenameViewModel : ViewModelBase, IDataErrorInfo
	{
		private string _name;

		public RenameViewModel(MainViewModel owner, string zoneName)
		{
			Owner = owner;
			OldName = zoneName;
			_name = zoneName;
		}

		public MainViewModel Owner { get; private set; }

		public string OldName { get; private set; }

		public string Name
		{
			get { return _name; }
			set { Set(ref _name, value ?? string.Empty); }
		}

		private Block Block
		{
			get { return Owner.Miner.MainDoc.AnyBlock; }
		}

		public string Error
		{
			get { return this["Name"]; }
		}

		public string this[string columnName]
		{
			get
			{
				if (columnName != "Name") return null;
				if (Name.Length == 0) return Resources.NameMissingText;
				if (Block.ValidateName(Name) != Name) return Resources.NameInvalidText;
				if (Block.Zones.HasKey(Name) && !Name.Equals(OldName, System.StringComparison.OrdinalIgnoreCase))
					return string.Format(Resources.NameUsedText, Name);
				return null;
			}
		}

		/// <summary>
		/// Renomme la zone si le nom est valable
		/// </summary>
		public bool Apply()
		{
			if (Error != null) return false;
			Zone zone = Block.Zones[OldName];
			Block.Zones.ChangeKey(OldName, Name);
			zone.Name = Name;
			Owner.Refresh();
			return true;
		}
	}
}
