using System.Collections.Generic;
using System.Xml.Linq;

namespace DentalConfig
{
	/// <summary>
	/// Texts shown to the user, read from a language file of the form
	/// &lt;Language&gt;&lt;Text Key="..."&gt;text&lt;/Text&gt;&lt;/Language&gt;.
	/// </summary>
	public class Translation
	{
		private Dictionary<string, string> texts = new Dictionary<string, string>();

		/// <summary>
		/// Reads the texts of the language file by key; throws when the file is missing or can't
		/// be read, and the texts loaded before stay.
		/// </summary>
		public void Load(string languageFile)
		{
			Dictionary<string, string> loaded = new Dictionary<string, string>();
			foreach (XElement text in XDocument.Load(languageFile).Root.Elements("Text"))
			{
				loaded[(string)text.Attribute("Key")] = text.Value;
			}
			texts = loaded;
		}

		/// <summary>
		/// Sets text to the loaded text of key and returns true; where the key was not loaded,
		/// leaves text as it is and returns false.
		/// </summary>
		public bool TryTranslate(string key, ref string text)
		{
			string translated;
			if (!texts.TryGetValue(key, out translated))
				return false;
			text = translated;
			return true;
		}

		/// <summary>
		/// The loaded text of key, or the key itself where none was loaded.
		/// </summary>
		public string this[string key]
		{
			get
			{
				string text = key;
				TryTranslate(key, ref text);
				return text;
			}
		}
	}
}
