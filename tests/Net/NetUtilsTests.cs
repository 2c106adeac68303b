/*
 * Runs NetUtils' SSH helpers against the test server named in SshServer. One test reads a remote
 * command's output, error text and exit status, both directly and through a CmdBase subclass.
 * Another checks that a wrong password gives no connection, and a third sends a random file up and
 * back over SFTP with progress reports. The command test opens one connection and closes it in
 * finally; the transfer calls take the server and credentials themselves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Nordemex.MPP.Net;
using Nordemex.MPP.Net.Monitoring;
using Xunit;

namespace Nordemex.MPP.Tests.Net
{
    public class NetUtilsTests
    {
        private class CmdFails : CmdBase
        {
            /// <summary>
            /// The command writes one line to each stream and exits with a nonzero status, so
            /// RefreshData's result and LastError can be told apart.
            /// </summary>
            public CmdFails() { shellCmd = "echo partial; echo broken >&2; exit 4"; }
        }

        [Fact]
        public void RemoteCommandReturnsOutputAndExitStatus()
        {
            var ssh = NetUtils.OpenSshConnection(SshServer.Server, SshServer.User, SshServer.Password, false);
            try
            {
                string stdOut, stdErr = null;
                long rc = NetUtils.ExecuteRemoteCommand(ssh, "echo hello; echo oops >&2; exit 3", out stdOut, ref stdErr);
                Assert.Equal(3, rc);
                // Output comes back as the shell wrote it, trailing newline included.
                Assert.Equal("hello\n", stdOut);
                Assert.Equal("oops\n", stdErr);

                var cmd = new CmdFails();
                // RefreshData returns only standard output even though the command failed; the
                // error text goes to LastError.
                Assert.Equal("partial\n", cmd.RefreshData(ssh));
                Assert.Equal("broken\n", cmd.LastError);
                Assert.Equal(SshServer.User, cmd.GetEnvironmentVariables(ssh)["USER"]);
            }
            finally
            {
                NetUtils.CloseSshConnection(ssh);
            }
        }

        [Fact]
        public void WrongPasswordGivesNoConnection()
        {
            // A refused login comes back as null rather than as an exception.
            Assert.Null(NetUtils.OpenSshConnection(SshServer.Server, SshServer.User, "wrong-password"));
        }

        [Fact]
        public void FileGoesUpAndComesBackOverSftp()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var data = new byte[100000];
                // The fixed seed gives the same 100000 bytes on every run.
                new Random(7).NextBytes(data);
                File.WriteAllBytes(Path.Combine(dir, "up.bin"), data);
                var remote = "nmtest-" + Guid.NewGuid().ToString("N") + ".bin";
                var percents = new List<int>();
                Assert.True(NetUtils.UploadFile(SshServer.Server, SshServer.User, SshServer.Password,
                    Path.Combine(dir, "up.bin"), remote, (done, total, pc) => percents.Add(pc)));
                // The last progress report must be 100 percent.
                Assert.Equal(100, percents[percents.Count - 1]);
                // down.bin already exists with other content, so the download must replace it
                // completely for the bytes to match.
                File.WriteAllText(Path.Combine(dir, "down.bin"), "old content");
                Assert.True(NetUtils.DownloadFile(SshServer.Server, SshServer.User, SshServer.Password,
                    remote, Path.Combine(dir, "down.bin"), null));
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "down.bin")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
