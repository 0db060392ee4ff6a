namespace Mapper.Models.Messages
{
	/// <summary>
	/// Envoyé quand la langue de l'interface change (numéro de langue des locutions DorvaRia).
	/// </summary>
	public class LanguageMessage
	{
		public LanguageMessage(int language)
		{
			Language = language;
		}

		public int Language { get; private set; }
	}
}
