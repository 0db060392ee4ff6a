namespace Mapper.Models.Messages
{
	/// <summary>
	/// Envoyé quand l'application devient active ou inactive.
	/// </summary>
	public class ActivationApplicationMessage
	{
		public ActivationApplicationMessage(bool isActive)
		{
			IsActive = isActive;
		}

		public bool IsActive { get; private set; }
	}
}
