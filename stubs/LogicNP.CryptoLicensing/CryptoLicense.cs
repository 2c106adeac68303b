// Stand-in for the commercial CryptoLicensing library (LogicNP.CryptoLicensing).
// It never validates a licence code: Status is never Valid, no key format is accepted and no key is made.
// It holds and stores the code it is given, and it never contacts a licence server.
using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace LogicNP.CryptoLicensing
{
    public enum LicenseStorageMode { None, ToRegistry }

    public enum LicenseStatus { InValid, Valid }

    public class CryptoLicense
    {
        private readonly LicenseStorageMode storageMode;
        private readonly string storageLocation;

        public CryptoLicense() { }

        public CryptoLicense(LicenseStorageMode storageMode, string location, string validationKey)
        {
            this.storageMode = storageMode;
            storageLocation = location;
            ValidationKey = validationKey;
        }

        public string LicenseServiceURL { get; set; }
        public string LicenseCode { get; set; }
        public string ValidationKey { get; set; }

        /// <summary>No code is ever validated here, so the status is never Valid.</summary>
        public LicenseStatus Status { get { return LicenseStatus.InValid; } }

        /// <summary>Reads the stored code from the registry location; true when a code was read (it stays unvalidated).</summary>
        public bool Load()
        {
            RegistryKey key = OpenStorageKey(false);
            if (key == null) return false;
            using (key)
            {
                string code = key.GetValue(string.Empty) as string;
                if (code == null) return false;
                LicenseCode = code;
                return true;
            }
        }

        /// <summary>Writes the held code to the registry location.</summary>
        public void Save()
        {
            RegistryKey key = OpenStorageKey(true);
            if (key == null) return;
            using (key) key.SetValue(string.Empty, LicenseCode ?? string.Empty, RegistryValueKind.String);
        }

        private RegistryKey OpenStorageKey(bool create)
        {
            if (storageMode != LicenseStorageMode.ToRegistry || string.IsNullOrEmpty(storageLocation)) return null;
            int slash = storageLocation.IndexOf('\\');
            string hive = slash < 0 ? storageLocation : storageLocation.Substring(0, slash);
            string path = slash < 0 ? string.Empty : storageLocation.Substring(slash + 1);
            RegistryKey root = hive.Equals("HKLM", StringComparison.OrdinalIgnoreCase) || hive.Equals("HKEY_LOCAL_MACHINE", StringComparison.OrdinalIgnoreCase)
                ? Registry.LocalMachine : Registry.CurrentUser;
            return create ? root.CreateSubKey(path) : root.OpenSubKey(path);
        }

        /// <summary>Any licence that is not Valid counts as an evaluation licence.</summary>
        public bool IsEvaluationLicense() { return Status != LicenseStatus.Valid; }

        /// <summary>The limits of an unvalidated code cannot be read, so its evaluation counts as expired.</summary>
        public bool IsEvaluationExpired() { return IsEvaluationLicense(); }

        /// <summary>No usage-day limit can be read from an unvalidated code.</summary>
        public int MaxUniqueUsageDays { get { return 0; } }

        public int CurrentUniqueUsageDays { get { return 0; } }

        /// <summary>Features are read only from a Valid licence.</summary>
        public bool HasFeatures { get { return Status == LicenseStatus.Valid; } }

        public bool IsFeaturePresentEx(int feature) { return false; }

        /// <summary>User data is read only from a Valid licence.</summary>
        public string UserData { get { return string.Empty; } }

        /// <summary>A code identifying this machine (machine name, processor count and OS), for the user to quote.</summary>
        public string MachineCodeAsString
        {
            get
            {
                string id = string.Join("|", Environment.MachineName, Environment.ProcessorCount, Environment.OSVersion.Platform);
                using (SHA1 sha = SHA1.Create())
                    return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(id)), 0, 12);
            }
        }
    }
}
