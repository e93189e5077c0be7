using System.Diagnostics;

namespace DentalConfig.Utils
{
	/// <summary>
	/// Starts the processes of the suite.
	/// </summary>
	public static class ProcessFactory
	{
		/// <summary>
		/// Opens the file with the application that the system has for its type.
		/// </summary>
		public static void Start(string fileName)
		{
			// Opening by file name starts the default application registered for the file's
			// extension.
			ProcessStartInfo startInfo = new ProcessStartInfo(fileName);
			Process.Start(startInfo);
		}
	}
}
