namespace PluginInterface
{
	/// <summary>
	/// An account of the kernel's user store (usersettings.xml).
	/// </summary>
	public class User
	{
		public string Name { get; set; }
		public string Password { get; set; }
		public int Level { get; set; }
	}
}
