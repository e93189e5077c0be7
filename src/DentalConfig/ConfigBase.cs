namespace DentalConfig
{
	/// <summary>
	/// The suite's configuration: the texts of the loaded language file and the application
	/// settings, one of each for the whole program.
	/// </summary>
	public static class ConfigBase
	{
		/// <summary>
		/// The texts of the language file, by key.
		/// </summary>
		public static readonly Translation Translation = new Translation();

		/// <summary>
		/// The program's folder and the settings of its App.config.
		/// </summary>
		public static readonly ApplicationSettings ApplicationSettings = new ApplicationSettings();
	}
}
