namespace DorvaRia
{
	/// <summary>
	/// Objet nommé : le nom sert de clé dans un Amas (Amas.Add(T))
	/// </summary>
	public abstract class NamedObject
	{
		public string Name { get; set; }

		protected NamedObject(string name)
		{
			Name = name ?? string.Empty;
		}
	}
}
