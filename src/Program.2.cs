using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using DentalConfig;

namespace CopyAndOpen
{
    class Program
    {
        /// <summary>
        /// Returns false instead of throwing when the language file cannot be loaded, so the
        /// untranslated English texts below are shown.
        /// </summary>
        public static bool LoadLanguageFromLanguageFile(string languageFile)
        {
            bool result = false;
            try
            {
                ConfigBase.Translation.Load(languageFile);
                result = true;
            }
            catch {/* ignored */}
            return result;
        }

        private static void Main(string[] args)
        {
            LoadLanguageFromLanguageFile
                (ConfigBase.ApplicationSettings.LanguageFileFullName); // load translation texts

            string msg = null;

            if (args.Length != 2)
            {
                msg = "Please provide input and output file names.";
                ConfigBase.Translation.TryTranslate("InvalidStartupArgs", ref msg);
                MessageBox.Show(msg, "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            var outFile = MakeAbsolute(args[1]);

            if (outFile == null)
            {
                return;
            }

            // replace slashes by backslashes
            outFile = outFile.Replace("/", @"\");
            
            var serFile = MakeAbsolute(args[0]);

            if (serFile == null)
            {
                return;
            }

            // replace slashes by backslashes
            serFile = serFile.Replace("/", @"\");

            // A missing source file ends the program without any message.
            if (!File.Exists(serFile))
                return;

            string serFileName = Path.GetFileNameWithoutExtension(serFile);
            string serFileExt = Path.GetExtension(serFile);
            string outFileExt = Path.GetExtension(outFile);
            string copyFile = null;
            string outDir = Path.GetDirectoryName(outFile);

            // An outFile with no extension, or ending in a backslash (after slash replacement),
            // counts as a directory; Path.GetDirectoryName keeps the full path only when it ends
            // in a separator, so "C:\out" without one resolves to "C:\".
            if (outFileExt == "" || outFile.EndsWith(@"\"))
            {   // out path consists of directory only
                copyFile = Path.Combine(outDir, serFileName + serFileExt);
            }
            else
            {   // out path is full file name
                string outFileName = Path.GetFileNameWithoutExtension(outFile); 
                // Example: outFile "C:\x\Smith.pdf" and serFile "a\scan.dcm" give
                // "C:\x\Smith-scan.dcm"; the target's own extension is dropped and the source
                // extension kept.
                copyFile = Path.Combine(outDir, outFileName + "-" + 
                    serFileName + serFileExt);
            }

            // Asking here lets the copy below pass overwrite=true, which is only reached after the
            // user confirms with Yes.
            if (File.Exists(copyFile))
            {
                msg = "Destination file {0} already exists.\r\nDo you want to overwrite this file?";
                ConfigBase.Translation.TryTranslate("ConfirmOverwrite", ref msg);
                var result = MessageBox.Show(string.Format(msg, copyFile), 
                    ConfigBase.Translation["Confirmation"], MessageBoxButton.YesNo,
                    MessageBoxImage.Exclamation);
                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            try
            {
                File.Copy(serFile, copyFile, true);
            }
            catch (Exception ex)
            {
                msg = "Could not copy source file {0} to {1}.\r\nError:\r\n{2}";
                ConfigBase.Translation.TryTranslate("CopyFailed", ref msg);
                MessageBox.Show(string.Format(msg, serFile, copyFile, ex.Message), 
                    ConfigBase.Translation["Error"], MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;
            }


            try
            {
                // Opening by file name starts the default application registered for the copy's
                // extension.
                ProcessStartInfo startInfo = new ProcessStartInfo(copyFile);
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                msg = "Could not open file {0}\r\nError:\r\n{1}";
                ConfigBase.Translation.TryTranslate("FileOpeningFailed", ref msg);
                MessageBox.Show(string.Format(msg, copyFile, ex.Message),
                     ConfigBase.Translation["Error"], MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Relative paths are resolved against the application directory, not the current working
        /// directory; null means Path.Combine threw, which stops Main without a message.
        /// </summary>
        private static string MakeAbsolute(string path)
        {
            if (!Path.IsPathRooted(path))
            {
                string appDir = ConfigBase.ApplicationSettings.AppDir;
                try
                {
                    path = Path.Combine(appDir, path);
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
