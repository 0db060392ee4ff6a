namespace PluginInterface
{
	/// <summary>
	/// A variable handed to the process plug-ins. Treshold is 1 for a variable neither found nor
	/// new, plus one when found and one when new (see Sentinel.OnDataReady); Level is the miner's
	/// nesting level.
	/// </summary>
	public class VarItem
	{
		public string Name { get; set; }
		public string Value { get; set; }
		public int Treshold { get; set; }
		public int Level { get; set; }

		public VarItem(string value, int treshold, int level)
			: this(value, string.Empty, treshold, level)
		{
		}

		public VarItem(string value, string name, int treshold, int level)
		{
			Value = value;
			Name = name;
			Treshold = treshold;
			Level = level;
		}

		public override string ToString()
		{
			return Value;
		}
	}
}
