namespace Mapper.Properties
{
	/// <summary>
	/// Réglages utilisateur du Mapper.
	/// </summary>
	internal sealed class Settings : System.Configuration.ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the single shared instance so reads and writes from several threads
		/// are serialized.
		/// </summary>
		private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		[System.Configuration.UserScopedSetting]
		[System.Configuration.DefaultSettingValue("")]
		public string PreviewWindowPlacement
		{
			get { return (string)this["PreviewWindowPlacement"]; }
			set { this["PreviewWindowPlacement"] = value; }
		}
	}
}
