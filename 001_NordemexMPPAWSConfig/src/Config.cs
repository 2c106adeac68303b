/*
 * Keeps the current user's AWS credentials in the registry, under the AWS subkey of the base root
 * key, behind a lazily created singleton. Creating the instance reads any stored credentials, and
 * Save writes them back. Both use one binary default value in a Credentials subkey, holding the
 * access key and private key joined by a newline. Save protects the UTF-8 bytes with ProtectedData
 * for the current user, and Read passes the stored bytes to ConnectionsConfig.Unprotect.
 */
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;
using Microsoft.Win32;
using System.Security.Cryptography;
using System;
using System.Text;

namespace Nordemex.MPP.AWS.Config
{
    /// <summary>
    /// Configuration class for AWS settings
    /// </summary>
    public class Config
    {
        #region Singleton pattern

        /// <summary>
        /// Global object sync
        /// </summary>
        private static object syncRoot = new object();
        /// <summary>
        /// Created on the first get of Cfg and shared by every later caller.
        /// </summary>
        private static Config cfg = null;

        public const string AmazonS3Host = "Amazon S3";

        public AWSCredentialsInfo Credentials { get; set; }

        /// <summary>
        /// Singleton pattern protection
        /// </summary>
        private Config()
        {
            // Set before Read so Credentials is non-null even when nothing is stored or reading
            // fails.
            Credentials = new AWSCredentialsInfo();
            Read();
        }

        public static Config Cfg
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once created, and the
                // inner check stops two threads that both saw null from each constructing an
                // instance.
                if (cfg == null)
                {
                    lock (syncRoot)
                    {
                        if (cfg == null)
                            cfg = new Config();
                    }
                }
                return cfg;
            }
        }
        #endregion
        private string RootKeyName
        {
            get
            {
                return string.Format("{0}\\AWS", BaseConfig.RootRegKeyName);
            }
        }

        #region Read/Save functions

        protected virtual void Read()
        {
            Log.enter("aws config read");
            try
            {
                // CreateSubKey opens or creates the key, so even a read leaves the key path in
                // place.
                using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(RootKeyName))
                {
                    using (RegistryKey sshKey = regKey.CreateSubKey("Credentials"))
                    {
                        object val = sshKey.GetValue(string.Empty);
                        if (val != null && val is Array)
                        {
                            string credentials =
                                ConnectionsConfig.Unprotect((byte[])val, string.Empty);
                            // Text "abc\n" splits into ["abc", ""], which gives RememberPassword
                            // false.
                            string[] parts = credentials.Split("\n".ToCharArray());
                            // With fewer than two parts, Credentials stays the empty instance from
                            // the constructor.
                            if (parts != null && parts.Length > 1)
                            {
                                string key = parts[0];
                                string privateKey = parts[1];
                                Credentials = new AWSCredentialsInfo
                                    {
                                        AccessKey = key,
                                        PrivateKey = privateKey,
                                        RememberPassword = !string.IsNullOrEmpty(privateKey)
                                    };
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so construction still completes.
                Log.error(ex);
            }
            Log.leave("aws config read");
        }

        public virtual void Save()
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(RootKeyName))
            {
                using (RegistryKey sshKey = regKey.CreateSubKey("Credentials"))
                {
                    // When RememberPassword is false, only the key and newline are stored, so the
                    // next Read sees an empty private key.
                    string newPass = string.Format("{0}\n{1}", Credentials.UserID
                                                   , Credentials.RememberPassword ? Credentials.Password : string.Empty);
                    byte[] v = Encoding.UTF8.GetBytes(newPass);
                    v = ProtectedData.Protect(v, null, DataProtectionScope.CurrentUser);
                    sshKey.SetValue(string.Empty, v, RegistryValueKind.Binary);
                }
            }
        }
        #endregion
    }
}
