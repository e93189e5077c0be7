using System;
using System.Configuration;
using System.IO;

namespace DentalConfig
{
	/// <summary>
	/// Where the program lives and the settings of its App.config.
	/// </summary>
	public class ApplicationSettings
	{
		/// <summary>
		/// The folder that holds the program.
		/// </summary>
		public string AppDir
		{
			get { return AppDomain.CurrentDomain.BaseDirectory; }
		}

		/// <summary>
		/// The full path, under AppDir, of the language file that the setting LanguageFile names.
		/// </summary>
		public string LanguageFileFullName
		{
			get { return Path.Combine(AppDir, ConfigurationManager.AppSettings["LanguageFile"]); }
		}
	}
}
