using DorvaRia.Enums;

namespace DorvaRia
{
	/// <summary>
	/// Paramètre d'un effet ou d'un filtre : nom affiché, type, bornes, choix, défaut et valeur
	/// </summary>
	public class Parameter
	{
		public string Name { get; private set; }
		public ParameterType DataType { get; private set; }
		public int Min { get; private set; }
		public int Max { get; private set; }
		public string[] Picks { get; private set; }
		public object Default { get; private set; }
		public object Value { get; set; }

		/// <summary>
		/// Paramètre désigné par son type seul (zone, contrôle, valeur de contrôle)
		/// </summary>
		public Parameter(string name, ParameterType type)
		{
			Name = name;
			DataType = type;
			Value = Default = string.Empty;
		}

		/// <summary>
		/// Texte libre
		/// </summary>
		public Parameter(string name, string defaut)
		{
			Name = name;
			DataType = ParameterType.Text;
			Value = Default = defaut;
		}

		/// <summary>
		/// Choix dans une liste : index par défaut et index courant
		/// </summary>
		public Parameter(string name, int defaut, int value, string[] picks)
		{
			Name = name;
			DataType = ParameterType.Pick;
			Picks = picks;
			Min = 0;
			Max = picks.Length - 1;
			Default = defaut;
			Value = value;
		}

		/// <summary>
		/// Nombre borné : minimum, maximum, défaut et valeur courante
		/// </summary>
		public Parameter(string name, int min, int max, int defaut, int value)
		{
			Name = name;
			DataType = ParameterType.Number;
			Min = min;
			Max = max;
			Default = defaut;
			Value = value;
		}
	}
}
