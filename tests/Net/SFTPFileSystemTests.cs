/*
 * Runs a folder through its whole life on the SFTP server that SshServer describes. It connects,
 * creates a uniquely named folder with a subfolder in one call, and lists both levels. It then
 * renames the folder, removes it, and checks after each step that the old path is gone. The
 * finally block disconnects and disposes even when an assertion fails, but a failed run can leave
 * the folder on the server.
 */
using System;
using System.Linq;
using Nordemex.MPP.Net.Remote;
using Xunit;

namespace Nordemex.MPP.Tests.Net
{
    public class SFTPFileSystemTests
    {
        [Fact]
        public void FolderIsMadeListedRenamedAndRemoved()
        {
            var fs = new SFTPFileSystem(SshServer.Host, SshServer.Port, SshServer.User, SshServer.Password);
            try
            {
                fs.Connect();
                // The GUID without dashes makes each run's folder name unique, so folders left
                // over from earlier runs cannot collide with this one.
                var name = "nmtest-" + Guid.NewGuid().ToString("N");
                // The assertions expect the entry for the top level of the nested path, not for
                // sub.
                var made = fs.CreateDirectory(fs.HomeFolder, name + "/sub");
                Assert.Equal(name, made.Name);
                Assert.True(made.IsDirectory);

                bool recursed;
                var home = fs.GetEntries(fs.HomeFolder, false, out recursed);
                Assert.Contains(home, e => e.Name == name && e.Type == FSEntry.FSItemType.Directory);
                var sub = fs.GetEntries(fs.CombinePath(fs.HomeFolder, name), false, out recursed).Single();
                Assert.Equal("sub", sub.Name);
                // Only the owner's three permission characters are checked, so group and other
                // bits may differ.
                Assert.Equal("rwx", sub.AttributesString.Substring(0, 3));

                var renamed = fs.RenameDirectory(fs.CombinePath(fs.HomeFolder, name), fs.CombinePath(fs.HomeFolder, name + "-b"));
                Assert.Equal(name + "-b", renamed.Name);
                Assert.False(fs.DirectoryExists(fs.CombinePath(fs.HomeFolder, name)));

                fs.RemoveDirectory(fs.CombinePath(fs.HomeFolder, name + "-b"));
                Assert.False(fs.DirectoryExists(fs.CombinePath(fs.HomeFolder, name + "-b")));
            }
            finally
            {
                fs.Disconnect();
                fs.Dispose();
            }
        }
    }
}
