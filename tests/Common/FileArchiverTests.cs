/*
 * Exercises FileArchiver's zip, gzip and bzip2 helpers on files in a temporary folder made for
 * each test. Archives are written through CreateZIP from a file list, or by writing to the streams
 * the Create...Stream methods return, then listed and extracted again. The second test adds a
 * password-protected zip and the errors for a wrong password, a missing entry and a missing source
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Nordemex.MPP.Common;
using Xunit;

namespace Nordemex.MPP.Tests.Common
{
    /// <summary>
    /// xUnit creates an instance per test and calls Dispose after it, so each test gets a fresh
    /// folder, removed with everything in it.
    /// </summary>
    public class FileArchiverTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "nmarc" + Guid.NewGuid().ToString("N"));

        public FileArchiverTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        private string F(string name) { return Path.Combine(dir, name); }

        [Fact]
        public void FilesAreZippedGzippedBzippedListedAndExtracted()
        {
            File.WriteAllText(F("a.txt"), "alpha");
            File.WriteAllText(F("b.txt"), "beta");
            // none.txt does not exist, and with the last argument true it is left out, so only two
            // entries are listed. An empty name keeps the file's own name, while renamed.txt
            // stores b.txt under that name.
            new FileArchiver().CreateZIP(F("x.zip"), new List<string> { F("a.txt"), F("none.txt"), F("b.txt") },
                new List<string> { "", "", "renamed.txt" }, true);
            Assert.True(FileArchiver.IsArchive(F("x.zip")));
            Assert.Equal(new[] { "a.txt", "renamed.txt" }, FileArchiver.GetArchiveListing(F("x.zip")));
            FileArchiver.ExtractZIPFile(F("x.zip"), "renamed.txt", F("out.txt"), null);
            Assert.Equal("beta", File.ReadAllText(F("out.txt")));

            // AddExtension appends the gzip type's extension to data.csv. The listing below gives
            // back the path without it.
            var gz = FileArchiver.AddExtension(F("data.csv"), FileArchiver.GetArchiveType("gzip"));
            using (var s = FileArchiver.CreateGZIPStream(File.Create(gz), true))
                s.Write(Encoding.UTF8.GetBytes("gz text"), 0, 7);
            Assert.Equal(new[] { F("data.csv") }, FileArchiver.GetGZipFileList(gz));
            FileArchiver.ExtractGZIPFile(gz, F("gz.out"), null);
            Assert.Equal("gz text", File.ReadAllText(F("gz.out")));

            using (var s = FileArchiver.CreateBZIPStream(File.Create(F("d.bz2")), true))
                s.Write(Encoding.UTF8.GetBytes("bz text"), 0, 7);
            long done = 0;
            // The progress callback's Processed ends at 7, the byte count of bz text.
            FileArchiver.ExtractBZIPFile(F("d.bz2"), F("bz.out"), (o, e) => done = e.Processed);
            Assert.Equal("bz text", File.ReadAllText(F("bz.out")));
            Assert.Equal(7, done);
        }

        [Fact]
        public void PasswordZipStreamRefusesWrongPassword()
        {
            using (var zip = FileArchiver.CreateZipStream(File.Create(F("p.zip")), true, "s3cret"))
            {
                // The entry is opened before its bytes are written, so the data lands in in.txt.
                FileArchiver.AddZipEntry("in.txt", zip);
                zip.Write(Encoding.UTF8.GetBytes("hidden"), 0, 6);
            }
            using (var s = FileArchiver.GetZIPFileStream(File.OpenRead(F("p.zip")), "in.txt", "s3cret"))
                Assert.Equal("hidden", new StreamReader(s).ReadToEnd());
            // With a wrong password the error surfaces while reading, inside ReadToEnd. With null
            // it surfaces when the stream is opened.
            Assert.Throws<FileArchiver.InvalidPasswordException>(() =>
                new StreamReader(FileArchiver.GetZIPFileStream(File.OpenRead(F("p.zip")), "in.txt", "wrong")).ReadToEnd());
            Assert.Throws<FileArchiver.InvalidPasswordException>(() =>
                FileArchiver.GetZIPFileStream(File.OpenRead(F("p.zip")), "in.txt", null));
            // An entry name not in the archive gives ApplicationException. A missing source file
            // with the last CreateZIP argument false gives FileNotFoundException.
            Assert.Throws<ApplicationException>(() => FileArchiver.GetZIPFileStream(File.OpenRead(F("p.zip")), "nope.txt", "s3cret"));
            Assert.Throws<FileNotFoundException>(() =>
                new FileArchiver().CreateZIP(F("y.zip"), new List<string> { F("none.txt") }, null, false));
        }
    }
}
