using System;
using System.IO;
using System.Diagnostics;

namespace Nordemex.MPP.Common
{
    public class AcrobatUtils
    {
        public const string PdfExtension = ".pdf";

        /// <summary>
        /// Gets an acrobat reader installation folder
        /// </summary>
        private static string InstallLocation
        {
            get
            {
                // Reads the default value of the registry key; a missing key or value yields an
                // empty string instead of null.
                string result = StringUtils.Coalesce(Microsoft.Win32.Registry.GetValue(
                    @"HKEY_CLASSES_ROOT\Software\Adobe\Acrobat\Exe", string.Empty, string.Empty), String.Empty)
                    .ToString();

                if (!String.IsNullOrEmpty(result) && result.Length > 1)
                {
                    // The registry value may be quoted; quotes are removed so the file check gets
                    // a plain path.
                    if (result.StartsWith("\"") && result.EndsWith("\""))
                        result = result.Substring(1, result.Length - 2);

                    // A path pointing to a file that does not exist is treated as not installed.
                    if (result.Length > 0 && !FileUtils.FileExists(result)) result = String.Empty;
                }

                return result;
            }
        }

        /// <summary>
        /// Checks if the Acrobat Reader is installed
        /// </summary>
        public static bool IsReaderInstalled
        {
            get
            {
                try
                {
                    // Registry access can throw, for example on denied access; any failure is
                    // reported as not installed.
                    return !String.IsNullOrEmpty(InstallLocation);
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Checks the file can be displayed in a reade
        /// </summary>
        /// <param name="fileName">Path to the file</param>
        /// <returns>true if a file can be shown in a reader</returns>
        public static bool IsReaderFile(string fileName)
        {
            // The extension comparison is case-sensitive, so ".PDF" is not recognised.
            return !String.IsNullOrEmpty(fileName) && System.IO.Path.GetExtension(fileName) == PdfExtension;
        }

        /// <summary>
        /// Opens a file for viewing
        /// </summary>
        /// <param name="fileName">The file to open</param>
        /// <returns>Returns Reader process instance</returns>
        public static Process OpenFile(String fileName)
        {
            // Does not check IsReaderInstalled; with no reader found the path is empty and
            // Process.Start fails.
            ProcessStartInfo startInfo = new ProcessStartInfo(InstallLocation);
            startInfo.Arguments = FileUtils.GetCommandLineArg(fileName);
            return Process.Start(startInfo);
        }

        /// <summary>
        /// Opens a file for viewing
        /// </summary>
        /// <param name="fileName">The file to open</param>
        /// <param name="additionalParams">Parameters for acrobat</param>
        /// <returns>Returns Reader process instance</returns>
        public static Process OpenFile(String fileName, string additionalParams)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(InstallLocation);
            // The /A switch passes the parameters in quotes before the file argument.
            startInfo.Arguments = string.Format(@"/A ""{0}"" {1}", additionalParams, FileUtils.GetCommandLineArg(fileName));
            return Process.Start(startInfo);
        }

        /// <summary>
        /// Opens a file for viewing
        /// </summary>
        /// <param name="fileName">The file to open</param>
        /// <param name="searchString">Search string to </param>
        /// <returns>Returns Reader process instance</returns>
        public static Process OpenFileAndSearch(String fileName, string searchString)
        {
            // Quotes inside searchString are not escaped and would end the quoted parameter early.
            string sParams = String.Format(@"search=""{0}""", searchString);
            return OpenFile(fileName, sParams);
        }
    }
}
