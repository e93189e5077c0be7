/*
 * Tests load a language file through Program.LoadLanguageFromLanguageFile and read its texts from
 * the shared static ConfigBase.Translation.
 */
using System.IO;
using CopyAndOpen;
using DentalConfig;
using Xunit;

namespace CopyAndOpen.Tests
{
	/// <summary>
	/// Loading the language file as Main does, and taking its texts as Main shows them.
	/// </summary>
	public class LanguageFileTests
	{
		[Fact]
		public void LoadedFileTranslatesItsKeysAndLeavesOthers()
		{
			string file = Path.GetTempFileName();
			// The XML character references &#13;&#10; become a CR LF pair when parsed, which the
			// equality check below expects.
			File.WriteAllText(file, "<Language><Text Key=\"ConfirmOverwrite\">Datei {0} ersetzen?&#13;&#10;Ja?</Text></Language>");
			try
			{
				Assert.True(Program.LoadLanguageFromLanguageFile(file));
			}
			finally
			{
				File.Delete(file);
			}

			// A loaded key replaces the built-in text, while an unloaded key leaves it unchanged.
			string message = "built in";
			Assert.True(ConfigBase.Translation.TryTranslate("ConfirmOverwrite", ref message));
			Assert.Equal("Datei {0} ersetzen?\r\nJa?", message);

			message = "built in";
			Assert.False(ConfigBase.Translation.TryTranslate("CopyFailed", ref message));
			Assert.Equal("built in", message);
			Assert.Equal("Error", ConfigBase.Translation["Error"]);
		}

		[Fact]
		public void MissingFileGivesFalse()
		{
			// A missing file is expected to give false rather than throw.
			Assert.False(Program.LoadLanguageFromLanguageFile(Path.Combine(Path.GetTempPath(), "no such language file.xml")));
		}

		[Fact]
		public void LanguageFileOfAppConfigLoads()
		{
			Assert.True(Program.LoadLanguageFromLanguageFile(ConfigBase.ApplicationSettings.LanguageFileFullName));
		}
	}
}
