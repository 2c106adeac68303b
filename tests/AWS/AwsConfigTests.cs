using System;
using Nordemex.MPP.AWS.Config;
using Nordemex.MPP.Common;
using Xunit;

namespace Nordemex.MPP.Tests.AWS
{
    public class AwsConfigTests
    {
        // The application builds its BaseConfig first; the stored-key decoding (ConnectionsConfig) needs it.
        private class TestConfig : BaseConfig { }

        // Config is a singleton with a private constructor that reads the store; a fresh instance reads back what Save wrote.
        private static Config ReadAgain() { return (Config)Activator.CreateInstance(typeof(Config), true); }

        [Fact]
        public void CredentialsSavedAndReadBack()
        {
            if (BaseConfig.Cfg == null)
                new TestConfig();
            Config.Cfg.Credentials = new AWSCredentialsInfo { AccessKey = "AKIATEST", PrivateKey = "s3cr3t/key", RememberPassword = true };
            Config.Cfg.Save();
            AWSCredentialsInfo read = ReadAgain().Credentials;
            Assert.Equal("AKIATEST", read.AccessKey);
            Assert.Equal("s3cr3t/key", read.PrivateKey);
            Assert.True(read.RememberPassword);

            // A key not remembered is not stored.
            Config.Cfg.Credentials.RememberPassword = false;
            Config.Cfg.Save();
            read = ReadAgain().Credentials;
            Assert.Equal("AKIATEST", read.AccessKey);
            Assert.Equal("", read.PrivateKey);
            Assert.False(read.RememberPassword);
        }
    }
}
