using System;
using System.IO;
using DentalConfig.Utils;
using MessageBox = System.Windows.MessageBox;
using DentalConfig;

namespace CopyAndOpen
{
	/// <summary>
	/// Used to copy a file to some destination and then open the copy.
	/// Can be used to create a new radiograph from a template.
	/// </summary>
	class Program
	{
		/// <summary>
		/// Swallows every exception and reports failure only through the return value.
		/// </summary>
		public static bool LoadLanguageFromLanguageFile(string languageFile)
		{
			bool success = false;
			try
			{
				ConfigBase.Translation.Load(languageFile);
				success = true;
			}
			catch
			{				
			}
			return success;
		}
		
		static void Main(string[] args)
		{
			// A failed language load is ignored, so messages below rely on their built-in English
			// text.
			LoadLanguageFromLanguageFile(ConfigBase.ApplicationSettings.LanguageFileFullName);
			string message = null;

			if (args.Length != 2)
			{
				message = "Please provide input and output file names.";
				ConfigBase.Translation.TryTranslate("InvalidStartupArgs", ref message);
				MessageBox.Show(message, "", 
					System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
				return;
			}

			//output file may not exist or may be full filename or dir.

			string outputPath = MakeAbsolute(args[1]);
			
			if (outputPath == null)
				return;

			// Forward slashes are normalised so the trailing-separator check below also matches
			// paths typed with "/".
			outputPath = outputPath.Replace("/", @"\");

			string inputPath = MakeAbsolute(args[0]);

			if (inputPath == null)
				return;

			inputPath = inputPath.Replace("/", @"\");

			//cant continue if file doesn't exist
			if (!File.Exists(inputPath))
				return;

			string fileName = Path.GetFileNameWithoutExtension(inputPath);
			string inputFileExtension = Path.GetExtension(inputPath);
			string destinationFileExtension = Path.GetExtension(outputPath);
			string newPath = null;
			string outputDir = Path.GetDirectoryName(outputPath);

			//either no extension or ends with path char -> create file name "filename" + "input file ext"
			if (destinationFileExtension == "" || outputPath.EndsWith(@"\"))
			{
				// A trailing separator yields the input's name in that folder, e.g. "C:\x\out\"
				// gives "C:\x\out\tmpl.png".
				newPath = Path.Combine(outputPath, fileName + inputFileExtension);
			}
			else
			{
				//has extension -> assume user entered filename to use "destination filename" + "input file ext"
				string destinationFileName = Path.GetFileNameWithoutExtension(outputPath);
				// The destination's own extension is dropped and the input's kept, e.g. output
				// "C:\x\report.txt" with input "C:\t\tmpl.png" gives "C:\x\report-tmpl.png".
				newPath = Path.Combine(outputDir, destinationFileName + "-" + fileName + inputFileExtension);
			}

			//Prompt to overwrite
			if (File.Exists(newPath))
			{
				message = "Destination file {0} already exists.\r\nDo you want to overwrite this file?";
				ConfigBase.Translation.TryTranslate("ConfirmOverwrite", ref message);
				if (MessageBox.Show(String.Format(message, newPath), ConfigBase.Translation["Confirmation"], 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning) != System.Windows.MessageBoxResult.Yes)
				{
					return;
				}
			}

			// Overwriting is allowed here because an existing file was already confirmed by the
			// user above.
			try
			{
				// Copy the file and overwrite if it exists
				File.Copy(inputPath, newPath, true);
			}
			catch (Exception ex)
			{
				message = "Could not copy source file {0} to {1}.\r\nError:\r\n{2}";
				ConfigBase.Translation.TryTranslate("CopyFailed", ref message);
				MessageBox.Show(String.Format(message, inputPath, newPath, ex.Message), ConfigBase.Translation["Error"], 
					System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
				return;
			}

			try
			{
				ProcessFactory.Start(newPath);
			}
			catch (Exception ex)
			{
				message = "Could not open file {0}\r\nError:\r\n{1}";
				ConfigBase.Translation.TryTranslate("FileOpeningFailed", ref message);
				MessageBox.Show(String.Format(message, newPath, ex.Message), ConfigBase.Translation["Error"], 
					System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
			}
		}

		/// <summary>
		/// Relative paths resolve against the application folder; null means Main exits with no
		/// message.
		/// </summary>
		private static string MakeAbsolute(string path)
		{
			if (!Path.IsPathRooted(path))
			{
				string appPath = ConfigBase.ApplicationSettings.AppDir;
				try
				{
					path = Path.Combine(appPath, path);
				}
				catch
				{
					return null;
				}
			}
			return path;
		}
	}
}
