/*
 * Creates, lists and extracts ZIP, GZip and BZip2 archives using SharpZipLib. Static helpers map
 * between ArchiveType values, type names and file extensions, open entries as readable streams,
 * and wrap output streams in a compressor. The only instance method, CreateZIP, builds a ZIP file
 * from a list of files with optional entry names. The stream-returning helpers give their streams
 * to the caller, who must close them. ZipExceptions caused by a bad password can be turned into
 * InvalidPasswordException.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.BZip2;

namespace Nordemex.MPP.Common
{
  /// <summary>
  /// Summary description for FileArchiver.
  /// </summary>
  public class FileArchiver
  {
    /// <summary>
    /// The upper-case members are aliases with the same values as Gzip and Bzip2, so either
    /// spelling behaves identically in every method here.
    /// </summary>
    public enum ArchiveType
    {
      None,
      Zip,
      Gzip,
      Bzip2,
      // Names the query analyzer uses
      GZIP = Gzip,
      BZIP2 = Bzip2
    }

    /// <summary>
    /// Thrown by the Stream overload of GetZIPFileStream when SharpZipLib reports a missing or
    /// wrong password. Its constructor is internal, so only this assembly can create it.
    /// </summary>
    public class InvalidPasswordException : ApplicationException
    {
      internal InvalidPasswordException(string message) : base(message) { }
    }

    /// <summary>
    /// Returns "ZIP", "GZIP" or "BZIP2". None, or any other value, gives an empty string, which
    /// AddExtension treats as meaning no extension.
    /// </summary>
    public static string GetArchiveTypeName(ArchiveType type)
    {
      switch (type)
      {
        case ArchiveType.Zip:
          return "ZIP";
        case ArchiveType.Gzip:
          return "GZIP";
        case ArchiveType.Bzip2:
          return "BZIP2";
      }
      return string.Empty;
    }

    /// <summary>
    /// Case-insensitive inverse of GetArchiveTypeName, so "gzip" becomes Gzip. Null, empty or
    /// unknown text gives None.
    /// </summary>
    public static ArchiveType GetArchiveType(string type)
    {
      if (!string.IsNullOrEmpty(type))
      {
        switch (type.ToUpper())
        {
          case "ZIP":
            return ArchiveType.Zip;
          case "GZIP":
            return ArchiveType.Gzip;
          case "BZIP2":
            return ArchiveType.Bzip2;
        }
      }
      return ArchiveType.None;
    }

    /// <summary>
    /// Checks only the last extension, so "data.tar.gz" counts as an archive because of ".gz". The
    /// recognised extensions are .zip, .gzip, .gz, .bzip2 and .bz2.
    /// </summary>
    public static bool IsArchive(string fileName)
    {
      if (!string.IsNullOrEmpty(fileName))
      {
        string ext = Path.GetExtension(fileName).ToLower();
        return string.Compare(ext, ".zip", true) == 0 ||
          string.Compare(ext, ".gzip", true) == 0 ||
          string.Compare(ext, ".gz", true) == 0 ||
          string.Compare(ext, ".bzip2", true) == 0 ||
          string.Compare(ext, ".bz2", true) == 0;
      }
      return false;
    }

    /// <summary>
    /// Writes a ZIP at maximum compression with one entry per existing file. fileAliases is matched
    /// to files by position, and a missing, null or empty alias keeps the file's own name. For
    /// example, files a\x.txt and b\y.txt with aliases "" and "dir\z.txt" give the entries "x.txt"
    /// and "z.txt".
    /// </summary>
    public void CreateZIP(string zipFileName, List<string> files, List<string> fileAliases, bool skipNonExistent)
    {
      using (ZipOutputStream s = new ZipOutputStream(File.Create(zipFileName)))
      {
        s.SetLevel(9);	// 0 - store only to 9 - means best compression

        byte[] buffer = new byte[4096];
        int fileNum = 0;
        foreach (string file in files)
        {
          bool exists = File.Exists(file);
          if (exists)
          {
            string fileName = Path.GetFileName(file);
            if (fileAliases != null && fileNum < fileAliases.Count)
            {
              string fileAlias = fileAliases[fileNum];
              if (!string.IsNullOrEmpty(fileAlias))
              {
                // Path.GetFileName drops any folder part of the alias, so every entry sits at the
                // archive root.
                fileName = Path.GetFileName(fileAlias);
              }
            }
            ZipEntry entry = new ZipEntry(fileName);

            entry.DateTime = System.DateTime.Now;
            s.PutNextEntry(entry);

            using (FileStream fs = File.OpenRead(file))
            {
              int sourceBytes = 0;
              do
              {
                sourceBytes = fs.Read(buffer, 0, buffer.Length);
                s.Write(buffer, 0, sourceBytes);
              } while (sourceBytes > 0);
            }
          }
          else
          {
            // With skipNonExistent false, the first missing file stops the run with
            // FileNotFoundException. With it true, the file is skipped silently.
            if(!skipNonExistent)
            {
              throw new FileNotFoundException(string.Format("File `{0}` does not exist.", file), file);
            }
          }
          // Increments for skipped files too, so aliases stay aligned with their files by index.
          fileNum++;
        }

        // Finish writes the ZIP central directory. Without it the archive could not be read.
        s.Finish();
        s.Close();
      }
    }

    /// <summary>
    /// Returns the names of file entries as stored in the ZIP, including any folder path, and
    /// leaves out directory entries.
    /// </summary>
    public static List<string> GetArchiveListing(string fileName)
    {
      List<string> fileNames = new List<string>();
      using (ZipFile zf = new ZipFile(fileName))
      {
        foreach (ZipEntry entry in zf)
        {
          if (!entry.IsDirectory)
          {
            fileNames.Add(entry.Name);
          }
        }
      }           
      return fileNames;
    }

    public static List<string> GetGZipFileList(string fileName)
    {
      List<string> fileNames = new List<string>();
      using (Stream zis = File.OpenRead(fileName))
      {
        using (GZipInputStream zipStream = new GZipInputStream(zis))
        {
          // The name comes from the archive file name, not from the GZip data.
          // Path.ChangeExtension with "" turns "report.csv.gz" into "report.csv." and TrimEnd
          // removes the dot, giving "report.csv". Opening the GZipInputStream only checks that the
          // file can be opened as GZip.
          string nextFile = Path.ChangeExtension(fileName, string.Empty).TrimEnd(new char[] { '.' });
          fileNames.Add(nextFile);
        }
      }
      return fileNames;
    }

    public static List<string> GetBZipFileList(string fileName)
    {
      List<string> fileNames = new List<string>();
      using (Stream zis = File.OpenRead(fileName))
      {
        using (BZip2InputStream zipStream = new BZip2InputStream(zis))
        {
          // Same derivation as in GetGZipFileList: the last extension is removed from the archive
          // path.
          string nextFile = Path.ChangeExtension(fileName, string.Empty).TrimEnd(new char[] { '.' });
          fileNames.Add(nextFile);
        }
      }
      return fileNames;
    }

    /// <summary>
    /// Extracts a single ZIP entry to targetName, overwriting it if it exists. A non-null progress
    /// handler gets updates at most every 100 ms, with the entry stream as sender and targetName as
    /// the name.
    /// </summary>
    public static void ExtractZIPFile(string zipName, string fileName, string targetName, ProgressHandler progress)
    {
      using (ZipFile zf = new ZipFile(zipName))
      {
        // The false argument makes the name match case-sensitive, so "Data.txt" does not find
        // "data.txt".
        int entryIdx = zf.FindEntry(fileName, false);
        if (entryIdx < 0)
        {
          throw new ApplicationException(
            string.Format("Unable to find file `{0}` in archive `{1}`", fileName, zipName));
        }
        else
        {
          ZipEntry entry = zf[entryIdx];
          using (Stream source = zf.GetInputStream(entry))
          {
            byte[] buffer = new byte[4096];
            using (FileStream output = File.Create(targetName))
            {
              if (progress == null)
              {
                StreamUtils.Copy(source, output, buffer);
              }
              else
              {
                StreamUtils.Copy(source, output, buffer, progress, TimeSpan.FromMilliseconds(100), source, targetName);
              }
            }
          }
        }
      }
    }

    public static void GetZIPFileStream(string zipName, string fileName, out Stream stream, out long streamSize)
    {
      GetZIPFileStream(zipName, fileName, string.Empty, out stream, out streamSize);
    }

    /// <summary>
    /// Recognises a password failure only by these two ZipException messages, compared
    /// case-insensitively.
    /// </summary>
    private static bool IsInvalidPasswordException(Exception ex)
    {
      return ex != null && ex is ZipException && 
        (string.Compare(ex.Message, "No password available for encrypted stream", true) == 0 ||
        string.Compare(ex.Message, "Invalid password", true) == 0);
    }

    /// <summary>
    /// Returns an open stream over one entry. The ZipFile is not disposed here because the returned
    /// stream reads through it. streamSize is the entry's compressed size, not its unpacked length.
    /// </summary>
    public static void GetZIPFileStream(string zipName, string fileName, string password, out Stream stream, out long streamSize)
    {
      streamSize = -1;
      ZipFile zf = new ZipFile(zipName);
      if (!string.IsNullOrEmpty(password))
      {
        zf.Password = password;
      }

      int entryIdx = zf.FindEntry(fileName, false);
      if (entryIdx < 0)
      {
        zf = null;
        throw new ApplicationException(
          string.Format("Unable to find file `{0}` in archive `{1}`", fileName, zipName));
      }
      else
      {
        // use an external stream
        ZipEntry entry = zf[entryIdx];
        stream = zf.GetInputStream(entry);
        streamSize = entry.CompressedSize;
      }
      
    }

    /// <summary>
    /// Like the file-name overload, but reads the archive from a stream. Password errors raised
    /// while finding or opening the entry become InvalidPasswordException, and other exceptions are
    /// rethrown unchanged.
    /// </summary>
    public static Stream GetZIPFileStream(Stream zipStream, string fileName, string password)
    {
      ZipFile zf = new ZipFile(zipStream);
      if (!string.IsNullOrEmpty(password))
      {
        zf.Password = password;
      }

      try
      {
        int entryIdx = zf.FindEntry(fileName, false);
        if (entryIdx < 0)
        {
          zf = null;
          throw new ApplicationException(
            string.Format("Unable to find file `{0}` in the archive", fileName));
        }
        else
        {
          // use an external stream
          ZipEntry entry = zf[entryIdx];
          return zf.GetInputStream(entry);
        }
      }
      catch (Exception ex)
      {
        if (IsInvalidPasswordException(ex))
        {
          throw new InvalidPasswordException("Invalid archive password");
        }
        // A bare throw keeps the original stack trace for exceptions that are not about passwords.
        throw;
      }
      
    }

    public static Stream CreateZipStream(Stream baseStream, bool ownsStream)
    {
      return CreateZipStream(baseStream, ownsStream, string.Empty);
    }

    /// <summary>
    /// Returns a ZipOutputStream at level 9. With ownsStream true, closing it also closes
    /// baseStream. Nothing can be written until AddZipEntry has started an entry.
    /// </summary>
    public static Stream CreateZipStream(Stream baseStream, bool ownsStream, string password)
    {
      ZipOutputStream zipStream = new ZipOutputStream(baseStream);
      zipStream.SetLevel(9);	// 0 - store only to 9 - means best compression
      // close the base stream 
      zipStream.IsStreamOwner = ownsStream;
      if (!string.IsNullOrEmpty(password))
      {
        zipStream.Password = password;
      }

      return zipStream;
    }

    /// <summary>
    /// Starts a new entry named after the last part of fileName, stamped with the current time.
    /// zipStream must be a ZipOutputStream, such as one from CreateZipStream; otherwise the `as`
    /// cast gives null and the call throws.
    /// </summary>
    public static void AddZipEntry(string fileName, Stream zipStream)
    {
      ZipEntry entry = new ZipEntry(Path.GetFileName(fileName));
      entry.DateTime = System.DateTime.Now;
      (zipStream as ZipOutputStream).PutNextEntry(entry);
    }

    /// <summary>
    /// Unpacks a whole GZip file to targetName, overwriting it if it exists, with the same optional
    /// 100 ms progress reporting as ExtractZIPFile.
    /// </summary>
    public static void ExtractGZIPFile(string archiveName, string targetName, ProgressHandler progress)
    {
      using (Stream inStream = File.OpenRead(archiveName))
      {
        using (Stream inStream1 = new GZipInputStream(inStream))
        {
          byte[] inBuffer = new byte[4096];
          using (FileStream outStream = File.Create(targetName))
          {
            if (progress == null)
            {
              StreamUtils.Copy(inStream1, outStream, inBuffer);
            }
            else
            {
              StreamUtils.Copy(inStream1, outStream, inBuffer, progress, TimeSpan.FromMilliseconds(100), inStream1, targetName);
            }
          }
        }
      }
    }

    /// <summary>
    /// streamSize is the size of the compressed archive file, not of the data after decompression.
    /// Both streams are returned open, so the caller must close them.
    /// </summary>
    public static void GetGZIPFileStream(string archiveName, out Stream fileStream, out Stream stream, out long streamSize)
    {
      streamSize = FileUtils.GetFileSize(archiveName);
      fileStream = File.OpenRead(archiveName);
      stream = new GZipInputStream(fileStream);
    }

    /// <summary>
    /// With ownsStream true, closing the returned compressor also closes baseStream.
    /// </summary>
    public static Stream CreateGZIPStream(Stream baseStream, bool ownsStream)
    {
      GZipOutputStream stream = new GZipOutputStream(baseStream);
      stream.IsStreamOwner = ownsStream;
      return stream;
    }

    /// <summary>
    /// BZip2 counterpart of ExtractGZIPFile, with the same overwrite and progress behaviour.
    /// </summary>
    public static void ExtractBZIPFile(string archiveName, string targetName, ProgressHandler progress)
    {
      using (Stream inStream = File.OpenRead(archiveName))
      {
        using (Stream inStream1 = new BZip2InputStream(inStream))
        {
          byte[] inBuffer = new byte[4096];
          using (FileStream outStream = File.Create(targetName))
          {
            if (progress == null)
            {
              StreamUtils.Copy(inStream1, outStream, inBuffer);
            }
            else
            {
              StreamUtils.Copy(inStream1, outStream, inBuffer, progress, TimeSpan.FromMilliseconds(100), inStream1, targetName);
            }
          }
        }
      }
    }

    /// <summary>
    /// As in GetGZIPFileStream, streamSize is the archive file's size, and the caller must close
    /// both returned streams.
    /// </summary>
    public static void GetBZIPFileStream(string archiveName, out Stream fileStream, out Stream stream, out long streamSize)
    {
      streamSize = FileUtils.GetFileSize(archiveName);
      fileStream = File.OpenRead(archiveName);
      stream = new BZip2InputStream(fileStream);
    }

    public static Stream CreateBZIPStream(Stream baseStream, bool ownsStream)
    {
      return new BZip2OutputStream(baseStream) { IsStreamOwner = ownsStream };
    }

    /// <summary>
    /// Appends the lower-case type name, so Gzip gives "name.gzip" and Bzip2 "name.bzip2".
    /// IsArchive recognises both of these. None leaves the name unchanged.
    /// </summary>
    public static string AddExtension(string fileName, ArchiveType type)
    {
      string extension = GetArchiveTypeName(type);
      if (!string.IsNullOrEmpty(extension))
      {
        return fileName + "." + extension.ToLower();
      }
      return fileName;
    }
  }
}
