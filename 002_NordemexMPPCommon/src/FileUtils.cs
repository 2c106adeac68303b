/*
 * Static file-system helpers that mostly trade exceptions for return values: most operations catch
 * errors, log them through Utilities.Log unless told not to, and report the outcome as a bool or a
 * sentinel. They also recognize the program's own file types by extension, quote command-line
 * arguments, and convert between line-ending kinds, their display labels and actual end-of-line
 * strings. Other helpers build numbered file names. One static list guarded by a lock collects
 * temporary files: AddTempFile registers names, and PurgeTempFiles removes those it can delete,
 * keeping the rest for a later call.
 */
using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Common
{
    public class FileUtils
    {
        /// <summary>
        /// Extensions include the leading dot, matching what Path.GetExtension returns; every
        /// comparison against them below ignores case.
        /// </summary>
        public const string SQLExtension = ".sql";
        public const string TXTExtension = ".txt";
        public const string UDXExtension = ".nwudx";
        public const string NHSExtension = ".nhs";
        public const string NWQSExtension = ".nwqs";
        public const string PLNExtension = ".pln";
        public const string NWSPUExtension = ".nwspu";

        /// <summary>
        /// Unknown is 0, the default value, and maps to a bare LF in LineEndingToEOL.
        /// </summary>
        public enum LineEnding
        {
            Unknown = 0,
            Unix,
            Windows,
            Mac
        }

        /// <summary>
        /// Returns true only when this call created the file; an existing file, or a failure
        /// (logged), gives false. The using block closes the new handle at once, so the file is not
        /// held open.
        /// </summary>
        public static bool CreateFileSilent(string fileName)
        {
            bool result = false;
            try
            {
                if (!System.IO.File.Exists(fileName))
                {
                    using (System.IO.File.Create(fileName))
                    {
                        result = true;
                    }
                }
            }
            catch (Exception err)
            {
                Utilities.Log.error(err);
            }
            return result;
        }

        /// <summary>
        /// Unlike CreateFileSilent, returns true also when the folder already existed; false only
        /// after a logged failure.
        /// </summary>
        public static bool CreateFolderSilent(string folderName)
        {
            bool result = false;
            try
            {
                if (!System.IO.Directory.Exists(folderName))
                {
                    System.IO.Directory.CreateDirectory(folderName);
                }
                result = true;
            }
            catch (Exception err)
            {
                Utilities.Log.error(err);
            }
            return result;
        }
        /// <summary>
        /// Any failure, such as a missing source or an existing target with overwrite false,
        /// returns false without logging.
        /// </summary>
        public static bool CopyFileSilent(string srcName, string dstName, bool overwrite)
        {
            try
            {
                System.IO.File.Copy(srcName, dstName, overwrite);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool DeleteFileSilent(string fileName)
        {
            return DeleteFileSilent(fileName, false);
        }
        /// <summary>
        /// False when the name is null or empty, the file does not exist, or deletion failed; noLog
        /// suppresses logging of that failure.
        /// </summary>
        public static bool DeleteFileSilent(string fileName, bool noLog)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(fileName) && System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                    result = true;
                }
            }
            catch (Exception err)
            {
                if (!noLog)
                {
                    Utilities.Log.error(err);
                }
            }
            return result;
        }

        /// <summary>
        /// With recursive false a non-empty folder fails to delete; that error is logged and false
        /// returned. A missing folder also gives false.
        /// </summary>
        public static bool DeleteDirectorySilent(string dirName, bool recursive)
        {
            bool result = false;
            try
            {
                if (System.IO.Directory.Exists(dirName))
                {
                    System.IO.Directory.Delete(dirName, recursive);
                    result = true;
                }
            }
            catch (Exception err)
            {
                Utilities.Log.error(err);
            }
            return result;
        }


        /// <summary>
        /// The default is used only for null input or a logged exception; a name with no extension
        /// yields the empty string from GetExtension, not the default.
        /// </summary>
        public static string SafeGetExtension(string fileName, string defaultExtension)
        {
            if (fileName != null)
            {
                try
                {
                    return System.IO.Path.GetExtension(fileName);
                }
                catch (Exception err)
                {
                    Utilities.Log.error(err);
                }
            }
            return defaultExtension;
        }
        public static string SafeGetExtension(string fileName)
        {
            return SafeGetExtension(fileName, string.Empty);
        }

        /// <summary>
        /// Removes case-insensitive duplicates in place, walking from the end so RemoveAt never
        /// shifts an unvisited index; the last occurrence of each name survives. Example: [A.sql,
        /// b.sql, a.SQL] keeps a.SQL at i 2 and b.sql at i 1, then drops A.sql at i 0, leaving
        /// [b.sql, a.SQL]. Lists of zero or one entry are left alone.
        /// </summary>
        public static void DeduplicateFileList(List<string> files)
        {
            if (files != null && files.Count > 1)
            {
                List<string> checkList = new List<string>();
                for (int i = files.Count - 1; i >= 0; i--)
                {
                    string key = files[i].ToLower();
                    if (checkList.IndexOf(key) > -1)
                    {
                        files.RemoveAt(i);
                    }
                    else
                    {
                        checkList.Add(key);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when nothing matches. Matches are collected walking
        /// backwards, so the result holds them in reverse input order. With removeFromOriginalList
        /// they are also taken out of files, and the backward walk keeps that removal index-safe.
        /// </summary>
        public static List<string> ExtractQuerySetFiles(List<string> files, bool removeFromOriginalList)
        {
            List<string> result = null;
            if (files != null)
            {
                for (int i = files.Count - 1; i >= 0; i--)
                {
                    if (IsQuerySetFile(SafeGetExtension(files[i])))
                    {
                        if (result == null)
                        {
                            result = new List<string>();
                        }
                        result.Add(files[i]);
                        if (removeFromOriginalList)
                        {
                            files.RemoveAt(i);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Same shape as ExtractQuerySetFiles, picking both .sql and .txt files.
        /// </summary>
        public static List<string> ExtractSQLFiles(List<string> files, bool removeFromOriginalList)
        {
            List<string> result = null;
            if (files != null)
            {
                for (int i = files.Count - 1; i >= 0; i--)
                {
                    string sext = SafeGetExtension(files[i]);
                    if (IsSQLFile(sext) || IsTextFile(sext))
                    {
                        if (result == null)
                        {
                            result = new List<string>();
                        }
                        result.Add(files[i]);
                        if (removeFromOriginalList)
                        {
                            files.RemoveAt(i);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Errors are logged and reported as false, which looks the same as a missing file.
        /// </summary>
        public static bool FileExists(string fileName)
        {
            bool result = false;
            try
            {
                result = System.IO.File.Exists(fileName);
            }
            catch (Exception err)
            {
                Utilities.Log.error(err);
            }
            return result;
        }

        public static bool DirectoryExists(string dirName)
        {
            return DirectoryExists(dirName, false);
        }

        /// <summary>
        /// Errors are logged and reported as false.
        /// </summary>
        public static bool DirectoryExists(string dirName, bool silent)
        {
            bool result = false;
            try
            {
                result = System.IO.Directory.Exists(dirName);
            }
            catch (Exception err)
            {
                Utilities.Log.error(err);
            }
            return result;
        }

        public static bool IsDirectoryWritable(string dirName)
        {
            return IsDirectoryWritable(dirName, false);
        }

        /// <summary>
        /// Probes by actually creating a file. GetTempFileName makes an empty file in the temp
        /// folder, which is deleted at once so that only its unique name is reused inside dirName.
        /// Returns true only if that probe file was created and then seen on disk. Deletion of the
        /// probe is attempted after success and again on failure.
        /// </summary>
        public static bool IsDirectoryWritable(string dirName, bool noLog)
        {
            bool result = false;
            string tempFilename = System.IO.Path.GetTempFileName();
            DeleteFileSilent(tempFilename, noLog);
            try
            {
                tempFilename = System.IO.Path.Combine(dirName, System.IO.Path.GetFileName(tempFilename));
                using (System.IO.File.Create(tempFilename))
                {
                }
                result = System.IO.File.Exists(tempFilename);
                DeleteFileSilent(tempFilename, noLog);
            }
            catch (Exception err)
            {
                if (!noLog)
                {
                    Utilities.Log.error(err);
                }

                DeleteFileSilent(tempFilename, noLog);
            }
            return result;
        }

        /// <summary>
        /// Relative names are resolved against the current directory. The folder must exist, and
        /// then the last segment is checked against GetInvalidFileNameChars. Example: out.sql
        /// resolves into the current directory and passes when that directory exists.
        /// </summary>
        public static bool IsValidFileName(string fileName)
        {
            bool result = !string.IsNullOrEmpty(fileName);
            if (result)
            {
                try
                {
                    string fullName = System.IO.Path.GetFullPath(fileName);
                    string path = System.IO.Path.GetDirectoryName(fullName);
                    result = DirectoryExists(path);
                    if (result)
                    {
                        string name = System.IO.Path.GetFileName(fullName);
                        result = name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
                    }
                }
                catch (Exception err)
                {
                    Utilities.Log.error(err);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns -1 on any error, including a missing file (FileInfo.Length throws then), so -1
        /// stays distinct from an empty file's 0.
        /// </summary>
        public static long GetFileSize(string fileName)
        {
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                return fi.Length;
            }
            catch (Exception err)
            {
                Utilities.Log.error(err);
            }
            return -1;
        }

        /// <summary>
        /// Returns a new list per access, so callers may change it freely; keep it in step with
        /// IsSupportedExtension, which checks the same seven constants.
        /// </summary>
        public static List<string> SupportedExtensions
        {
            get
            {
                return new List<string>(new string[] 
                    { 
                        SQLExtension, 
                        TXTExtension, 
                        UDXExtension, 
                        NHSExtension,
                        NWQSExtension,
                        PLNExtension,
                        NWSPUExtension
                    });
            }
        }

        /// <summary>
        /// Expects the dot-prefixed form from GetExtension; comparison ignores case, and null gives
        /// false.
        /// </summary>
        public static bool IsSupportedExtension(string extension)
        {
            return String.Compare(extension, FileUtils.SQLExtension, true) == 0
                || String.Compare(extension, FileUtils.TXTExtension, true) == 0
                || String.Compare(extension, FileUtils.UDXExtension, true) == 0
                || String.Compare(extension, FileUtils.NHSExtension, true) == 0
                || String.Compare(extension, FileUtils.NWQSExtension, true) == 0
                || String.Compare(extension, FileUtils.PLNExtension, true) == 0
                || String.Compare(extension, FileUtils.NWSPUExtension, true) == 0;
                
        }

        public static bool IsUDX(string extension)
        {
            return String.Compare(extension, FileUtils.UDXExtension, true) == 0;
        }

        public static bool IsSchemaFile(string extension)
        {
            return String.Compare(extension, FileUtils.NHSExtension, true) == 0;
        }

        public static bool IsQuerySetFile(string extension)
        {
            return String.Compare(extension, FileUtils.NWQSExtension, true) == 0;
        }
        public static bool IsSPUUtilizationFile(string extension)
        {
            return String.Compare(extension, FileUtils.NWSPUExtension, true) == 0;
        }
        public static bool IsQueryPlanFile(string extension)
        {
            return String.Compare(extension, FileUtils.PLNExtension, true) == 0;

        }


        public static bool IsSQLFile(string extension)
        {
            return String.Compare(extension, FileUtils.SQLExtension, true) == 0;
        }

        public static bool IsTextFile(string extension)
        {
            return String.Compare(extension, FileUtils.TXTExtension, true) == 0;
        }

        /// <summary>
        /// Wraps the argument in double quotes only when it contains a space, tab or double quote,
        /// doubling any embedded quotes; null and plain values come back unchanged. Example: say
        /// "hi" becomes "say ""hi""".
        /// </summary>
        public static string GetCommandLineArg(string arg)
        {
            bool noQuotes = arg != null && arg.IndexOfAny(" \t\"".ToCharArray()) > -1;
            if (!noQuotes)
            {
                return arg;
            }
            else
            {
                return string.Format("\"{0}\"", arg.Replace("\"", "\"\""));
            }
        }

        /// <summary>
        /// A 64-bit process, or a 32-bit one under WOW64 (PROCESSOR_ARCHITEW6432 set), reads the
        /// x86 folder. Otherwise this is 32-bit Windows, where ProgramFiles is the only folder.
        /// Where the variables are not set (Linux), the system's folder is given, empty if it has none.
        /// </summary>
        public static string ProgramFilesx86()
        {
            if ((8 == IntPtr.Size)
                || (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)") ?? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            }

            return Environment.GetEnvironmentVariable("ProgramFiles") ?? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

        }


        /// <summary>
        /// Process-wide list of temporary files awaiting deletion; all writes happen under a lock
        /// on the list itself.
        /// </summary>
        private static List<string> filesToDelete = new List<string>();

        /// <summary>
        /// The check is repeated inside the lock, so two callers adding the same name at once still
        /// store it only once.
        /// </summary>
        public static void AddTempFile(string fileName)
        {
            if (!filesToDelete.Contains(fileName))
            {
                lock (filesToDelete)
                {
                    if (!filesToDelete.Contains(fileName))
                    {
                        filesToDelete.Add(fileName);
                    }
                }
            }
        }
        /// <summary>
        /// Walks backwards so removals keep indices valid. A name stays listed whenever
        /// DeleteFileSilent returns false. That covers a failed delete, which is retried on a later
        /// purge, and also a file that no longer exists.
        /// </summary>
        public static void PurgeTempFiles()
        {
            lock (filesToDelete)
            {
                for (int i = filesToDelete.Count - 1; i >= 0; i--)
                {
                    string fileName = filesToDelete[i];
                    if (DeleteFileSilent(fileName))
                    {
                        filesToDelete.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Labels come from LineEndingToString in the order Unix, Windows, Mac, optionally led by
        /// Unknown. Each one round-trips through StringToLineEnding, with Unknown coming back
        /// through its fallback.
        /// </summary>
        public static List<string> GetLineEndingLabels(bool includeUnknown)
        {
            var result = new List<string>();
            if (includeUnknown)
            {
                result.Add(LineEndingToString(LineEnding.Unknown));
            }
            result.Add(LineEndingToString(LineEnding.Unix));
            result.Add(LineEndingToString(LineEnding.Windows));
            result.Add(LineEndingToString(LineEnding.Mac));

            return result;
        }

        public static string LineEndingToString(LineEnding value)
        {
            switch (value)
            {
                case LineEnding.Unix:
                    return @"LF ==> *nix (\n)";
                case LineEnding.Windows:
                    return @"CR+LF ==> Windows (\r\n)";
                case LineEnding.Mac:
                    return @"CR ==> Mac (\r)";
                default:
                    return "Unknown";
            }
        }
        /// <summary>
        /// Matches the labels from LineEndingToString after lower-casing the input, so differences
        /// in case are accepted; null, empty or any other text gives Unknown.
        /// </summary>
        public static LineEnding StringToLineEnding(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                switch (value.ToLower())
                {
                    case @"lf ==> *nix (\n)":
                        return LineEnding.Unix;
                    case @"cr+lf ==> windows (\r\n)":
                        return LineEnding.Windows;
                    case @"cr ==> mac (\r)":
                        return LineEnding.Mac;
                }
            }

            return LineEnding.Unknown;
        }

        /// <summary>
        /// Unix and Unknown both produce a bare LF.
        /// </summary>
        public static string LineEndingToEOL(LineEnding value)
        {
            switch (value)
            {
                case LineEnding.Windows:
                    return "\r\n";
                case LineEnding.Mac:
                    return "\r";
                default:
                    return "\n";
            }
        }

        /// <summary>
        /// Returns fullName itself when no file exists there. Otherwise it increments seed before
        /// each try and keeps the caller's counter through ref, so repeated calls continue the
        /// numbering. With mindTwoExtensions the number goes before both extensions. Example: if
        /// data.tar.gz exists and seed is 0, the result is data_1.tar.gz with the flag and
        /// data.tar_1.gz without it.
        /// </summary>
        public static string GetUniqueFileName(string fullName, ref int seed, bool mindTwoExtensions)
        {
            string dir = System.IO.Path.GetDirectoryName(fullName);
            string ext = System.IO.Path.GetExtension(fullName);
            string name = System.IO.Path.GetFileNameWithoutExtension(fullName);
            string ext1 = System.IO.Path.GetExtension(name);
            bool handleExt1 = mindTwoExtensions && !string.IsNullOrEmpty(ext1);
            if (handleExt1)
            {
                name = System.IO.Path.GetFileNameWithoutExtension(name);
            }
            string result = fullName;
            while (FileExists(result))
            {
                seed += 1;
                // update the result using the seed
                if (handleExt1 && mindTwoExtensions)
                {
                    result = System.IO.Path.Combine(dir, string.Format("{0}_{1}{2}{3}", name, seed, ext1, ext));
                }
                else
                {
                    result = System.IO.Path.Combine(dir, string.Format("{0}_{1}{2}", name, seed, ext));
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the numbered name without checking the disk. Example: C:\d\out.csv and 3 give
        /// C:\d\out_3.csv.
        /// </summary>
        public static string GenerateFileName(string fullName, int fileNo)
        {
            string dir = System.IO.Path.GetDirectoryName(fullName);
            string ext = System.IO.Path.GetExtension(fullName);
            string name = System.IO.Path.GetFileNameWithoutExtension(fullName);
            return System.IO.Path.Combine(dir, string.Format("{0}_{1}{2}", name, fileNo, ext));
        }
        /// <summary>
        /// Null is ignored, and any exception from Dispose is swallowed and logged unless logError
        /// is false.
        /// </summary>
        public static void SafeDispose(IDisposable o, bool logError = true)
        {
            if (o != null)
            {
                try
                {
                    o.Dispose();
                }
                catch (Exception err)
                {
                    if (logError)
                    {
                        Utilities.Log.error(err);
                    }
                }
            }
        }
    }
}
