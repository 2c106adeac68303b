/*
 * Saves connections, SSH logins and credentials through ConnectionsConfig under a throwaway
 * registry root, then reads them back with a second instance made on the same root. The checks
 * cover what is stored, and how entries are found again: by host, port and database, or by key
 * regardless of case. They also cover which roots CreateInstance refuses.
 */
using System;
using System.Text;
using Microsoft.Win32;
using Nordemex.MPP.Common;
using Xunit;

namespace Nordemex.MPP.Tests.Common
{
    [Collection("Registry")]
    public class ConnectionsConfigTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own root and starts with
        /// nothing stored.
        /// </summary>
        private readonly string root = @"Software\Nordemex\NMTests\Conns" + Guid.NewGuid().ToString("N");

        public ConnectionsConfigTests() { TestSettings.Init(); }

        [Fact]
        public void ConnectionsAreSavedWithProtectedPasswordsAndFoundAgain()
        {
            var cfg = ConnectionsConfig.CreateInstance(root);
            var pg = new ConnectionInfo(TestSettings.PgCs) { Name = "pg" };
            var my = new ConnectionInfo(TestSettings.MySqlCs) { Name = "my", SavePassword = false };
            cfg.Connections.Add(pg);
            cfg.Connections.Add(my);
            cfg.LastUsedConnection = my;
            cfg.Save();

            // Reads one stored connection entry as raw bytes and checks that the text nmtest does
            // not appear in it.
            using (var key = Registry.CurrentUser.OpenSubKey(root + @"\Connections"))
                Assert.DoesNotContain("nmtest", Encoding.UTF8.GetString((byte[])key.GetValue("1")));

            var back = ConnectionsConfig.CreateInstance(root);
            Assert.Equal(new[] { "pg", "my" }, back.Connections.ConvertAll(c => c.Name));
            Assert.Equal("nmtest", back.Connections[0].Password);
            Assert.True(string.IsNullOrEmpty(back.Connections[1].Password));
            // Assert.Same: the last-used connection is restored as the very object held in the
            // list.
            Assert.Same(back.Connections[1], back.LastUsedConnection);
            Assert.Same(back.Connections[0], back.FindByConnectionString(pg.ConnectionString));
            // not the same text, same host, port and database
            Assert.Same(back.Connections[0], back.FindByConnectionString("Server=127.0.0.1;Database=NMTEST;User Id=x"));
        }

        [Fact]
        public void SshLoginsAndCredentialsFollowTheirStoreRules()
        {
            var cfg = ConnectionsConfig.CreateInstance(root);
            // Keys are written here in one casing and looked up below in another, which the test
            // expects to succeed.
            cfg.SSHConnections["Box.Example"] = new SSHConnectionInfo("u1", "secret", false);
            cfg.Credentials["Web"] = new CredentialsInfo { UserID = "w", Password = "pw", RememberPassword = true };
            cfg.Credentials["Gone"] = new CredentialsInfo { UserID = "g" };
            cfg.Save();
            // Gone was stored by Save. After it is removed only SaveCredentials runs, and the
            // read-back expects it absent, so that call rewrites the stored set rather than only
            // adding to it.
            cfg.Credentials.Remove("Gone");
            cfg.SaveCredentials();

            var back = ConnectionsConfig.CreateInstance(root);
            var ssh = back.GetSSHConnectionInfo("BOX.example");
            Assert.Equal("u1", ssh.UserID);
            Assert.Equal("", ssh.Password); // not remembered, so not stored
            Assert.Equal("pw", back.Credentials["web"].Password);
            Assert.False(back.Credentials.ContainsKey("gone"));

            // An empty root and the application's own root in upper case are both refused, so the
            // root comparison ignores case.
            Assert.Throws<ApplicationException>(() => ConnectionsConfig.CreateInstance(""));
            Assert.Throws<ApplicationException>(() => ConnectionsConfig.CreateInstance(BaseConfig.RootRegKeyName.ToUpper()));
        }
    }
}
