namespace DorvaRia
{
	/// <summary>
	/// Variable du Miner : nom, valeur, niveau d'imbrication et indicateurs trouvée / nouvelle
	/// </summary>
	public class Variable : NamedObject
	{
		public string Value { get; set; }
		public int Level { get; set; }
		public bool New { get; set; }		// pas encore envoyée au lanceur
		public bool Found { get; set; }		// une valeur a été trouvée

		/// <summary>
		/// Variable sans valeur (rechargée depuis les champs du document)
		/// </summary>
		public Variable(string name, int level)
			: base(name)
		{
			Value = string.Empty;
			Level = level;
		}

		/// <summary>
		/// Variable avec sa valeur : trouvée et nouvelle
		/// </summary>
		public Variable(string name, string value, int level = 0)
			: base(name)
		{
			Value = value ?? string.Empty;
			Level = level;
			New = true;
			Found = true;
		}

		//Copy
		public Variable(Variable that)
			: base(that.Name)
		{
			Value = that.Value;
			Level = that.Level;
			New = that.New;
			Found = that.Found;
		}

		public override string ToString()
		{
			return Value;
		}
	}
}
