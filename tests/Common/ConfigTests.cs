/*
 * Checks that settings written through the config class reach the registry and come back in a
 * fresh TestConfig, and that bad stored values are corrected on load. Each TestConfig reads the
 * stored settings when it is created, so a second instance proves what was really persisted. The
 * Registry collection makes xUnit run this class one after another with the other registry-using
 * classes, not in parallel.
 */
using System;
using Microsoft.Win32;
using Nordemex.MPP.Common;
using Xunit;

namespace Nordemex.MPP.Tests.Common
{
    [Collection("Registry")]
    public class ConfigTests
    {
        public ConfigTests() { TestSettings.Init(); }

        [Fact]
        public void SettingsSavedAreReadBackByTheNextConfig()
        {
            var cfg = new TestConfig();
            cfg.TabSize = 6;
            cfg.QueryTimeout = 77;
            // Values are toggled or made unique with a new GUID rather than fixed, so data left by
            // an earlier run cannot make the read-back asserts pass by itself.
            cfg.QAShowLineNumbers = !cfg.QAShowLineNumbers;
            cfg.QAByteArrayAsHexString = !cfg.QAByteArrayAsHexString;
            cfg.FileDiffExe = "diff-" + Guid.NewGuid().ToString("N");
            cfg.Save();
            var file = "/tmp/q" + Guid.NewGuid().ToString("N") + ".sql";
            cfg.QAMRUList.Add(file); // MRU lists save themselves on change

            // No Save follows the MRU add, so the assert on index 0 holds only if adding to the
            // list stored it. The test expects the file just added to be at the front.
            var again = new TestConfig();
            Assert.Equal(6, again.TabSize);
            Assert.Equal(77, again.QueryTimeout);
            Assert.Equal(cfg.QAShowLineNumbers, again.QAShowLineNumbers);
            Assert.Equal(cfg.QAByteArrayAsHexString, again.QAByteArrayAsHexString);
            Assert.Equal(cfg.FileDiffExe, again.FileDiffExe);
            Assert.Equal(cfg.InstanceID, again.InstanceID);
            Assert.Equal(file, again.QAMRUList[0]);
        }

        [Fact]
        public void MailServerSettingsSavedAreReadBackByTheNextConfig()
        {
            var cfg = new TestConfig();
            cfg.SMTPConfig.Add(new MailServerConfig { Server = "smtp.example.org", Port = 587, MailUser = "ann", MailPassword = "secret", RequiresSSL = true });

            // No Save is called after Add, so reading the entry from a new instance shows that
            // adding a mail server stores it at once.
            MailServerConfig back = new TestConfig().SMTPConfig.GetConfig(0);
            Assert.NotNull(back);
            Assert.Equal("smtp.example.org", back.Server);
            Assert.Equal(587, back.Port);
            Assert.Equal("ann", back.MailUser);
            Assert.Equal("secret", back.MailPassword);
            Assert.True(back.RequiresSSL);
        }

        [Fact]
        public void OutOfRangeStoredValuesAreClampedAndBadInstanceIdReplaced()
        {
            // Writes raw values straight into the general settings key, bypassing the config
            // class, to hand it stored data it would not write itself.
            using (var key = Registry.CurrentUser.CreateSubKey(BaseConfig.RootRegKeyName + @"\" + BaseConfig.GeneralSubKeyName))
            {
                key.SetValue("TabSize", 12, RegistryValueKind.DWord);
                key.SetValue("QueryTimeout", -5, RegistryValueKind.DWord);
                key.SetValue("MRUCapacity", 99, RegistryValueKind.DWord);
                key.SetValue("InstanceID", "not-a-guid", RegistryValueKind.String);
            }
            var cfg = new TestConfig();
            // Per these asserts, TabSize 12 loads as 8, QueryTimeout -5 loads as 3600 and
            // MRUCapacity 99 loads as 50.
            Assert.Equal(8, cfg.TabSize);
            Assert.Equal(3600, cfg.QueryTimeout);
            Assert.Equal(50, cfg.MRUCapacity);
            // The Guid constructor throws FormatException on text that is not a GUID, so this line
            // fails unless the stored not-a-guid was replaced.
            Guid id = new Guid(cfg.InstanceID);
            Assert.Equal(cfg.InstanceID, new TestConfig().InstanceID); // written back at once
        }
    }
}
