/*
 * Keeps the application's licence as a CryptoLicense stored in the registry and exposes its
 * evaluation state, feature numbers, edition name and registration fields. Instance builds one
 * shared container from the static Default fields, loading the stored code and falling back to the
 * evaluation licence when no valid code is stored. The public constructor does the same for a
 * registry location the caller supplies. ApplyLicense checks a new code on a throwaway
 * CryptoLicense before storing it, then clears the lazily built UserData, Features and AllFeatures
 * caches and raises LicenseChanged. IsValidLicense and GetLicenseFeatures inspect a code without
 * changing the stored licence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using LogicNP.CryptoLicensing;

namespace Nordemex.MPP.Common
{
    public class LicenseContainer
    {
        /// <summary>
        /// Only the private constructor behind Instance reads these defaults; the public
        /// constructor takes its own values.
        /// </summary>
        public static string DefaultValidationKey = string.Empty;
        public static string DefaultEvaluationLicense = string.Empty;
        public static string DefaultServiceName = string.Empty;
        /// <summary>The licence service's address; {0} is DefaultServiceName.</summary>
        public static string DefaultServiceURL = "http://www.licensing.example/WorkbenchLicenseService/{0}.asmx";

        /// <summary>
        /// Registry subkey under BaseConfig.RootRegKeyName where the Instance licence code is
        /// stored.
        /// </summary>
        private const string LicenseKeyName     = "License" ;

        /// <summary>
        /// Lock used only by Instance so that at most one shared container is created.
        /// </summary>
        private static object syncObject = new object();

        /// <summary>
        /// Each value is also the feature number passed to IsFeaturePresentEx when Features is
        /// built.
        /// </summary>
        public enum AppFeatures
        {            
             CommunityEdition = 1         
            ,Professional     = 2
            ,SQLDeveloper     = 3
            ,DBA              = 4
            ,DataAnalysys     = 5
            ,DataQuality      = 6
            ,Enterprise       = 7
        }

        private static LicenseContainer instance = null;
        /// <summary>
        /// userData, features and allFeatures are caches built on first read and set back to null
        /// by ApplyLicense so they are rebuilt from the new code.
        /// </summary>
        private CryptoLicense license;
        private Dictionary<string, string> userData;
        private List<AppFeatures> features;
        private List<int> allFeatures;

        /// <summary>
        /// Raised only by ApplyLicense, on the caller's thread, after a new code is saved and
        /// reports Valid.
        /// </summary>
        public event EventHandler LicenseChanged;

        private LicenseContainer()
        {
            // DefaultValidationKey, DefaultEvaluationLicense, DefaultServiceName and DefaultServiceURL must be
            // assigned before the first Instance access; the constructor reads them once and later
            // changes are ignored.
            license = new CryptoLicense(
                LicenseStorageMode.ToRegistry
                , string.Format("HKCU\\{0}\\{1}", BaseConfig.RootRegKeyName, LicenseKeyName)
                , DefaultValidationKey);

            license.LicenseServiceURL = string.Format(DefaultServiceURL, DefaultServiceName);

            // Registry.GetValue returns null when the key is missing, so Load is skipped on a
            // first run. If the key exists but the stored code fails to load or is not Valid, the
            // evaluation licence is used instead.
            if ( Registry.GetValue(string.Format("HKEY_CURRENT_USER\\{0}\\{1}", BaseConfig.RootRegKeyName, LicenseKeyName), string.Empty, null) == null
                ||
                !license.Load() || license.Status != LicenseStatus.Valid )                
            {
                license.LicenseCode = DefaultEvaluationLicense;
            }
        }

        public LicenseContainer (string registryLocation, string validationKey, string serviceURL, string evaluationLicense)
        {
            // CryptoLicense receives the abbreviated hive form (HKCU or HKLM), the same form the
            // private constructor builds. Registry.GetValue below gets the original text, because
            // that API needs a full hive name.
            string regLocation = System.Text.RegularExpressions.Regex.Replace(registryLocation, "HKEY_CURRENT_USER", "HKCU", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            regLocation = System.Text.RegularExpressions.Regex.Replace(regLocation, "HKEY_LOCAL_MACHINE", "HKLM", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            license = new CryptoLicense(LicenseStorageMode.ToRegistry, regLocation, validationKey);

            license.LicenseServiceURL = serviceURL;

            if (Registry.GetValue(registryLocation, string.Empty, null) == null
                ||
                !license.Load() || license.Status != LicenseStatus.Valid)
            {
                license.LicenseCode = evaluationLicense;
            }
        }
        
        /// <summary>
        /// Double-checked lock: the outer null test avoids taking the lock once the container
        /// exists, and the inner test stops a second thread from building another one.
        /// </summary>
        public static LicenseContainer Instance
        {
            get
            {                
                if (LicenseContainer.instance == null)
                {
                    lock (syncObject)
                    {                        
                        if (LicenseContainer.instance == null)
                        {
                            LicenseContainer.instance = new LicenseContainer();
                        }                        
                    }
                }

                return LicenseContainer.instance;
            }
        }

        /// <summary>
        /// Exposes the same CryptoLicense object. Changes made through it neither clear the cached
        /// user data or feature lists nor raise LicenseChanged.
        /// </summary>
        internal CryptoLicense License
        {
            get { return license; }
        }

        public string ServiceURL
        {
            get { return license.LicenseServiceURL; }
        }

        public bool IsEvaluation
        {
            get
            {                
                return license.IsEvaluationLicense();
            }
        }

        public bool IsEvaluationExpired
        {
            get
            {
                return license.IsEvaluationExpired(); 
            }
        }

        /// <summary>
        /// Evaluation day limit, as opposed to EvaluationUsedDays, which counts the distinct days
        /// already used.
        /// </summary>
        public int EvaluationUsageDays
        {
            get
            {
                return license.MaxUniqueUsageDays;
            }
        }

        public int EvaluationUsedDays
        {
            get
            {
                return license.CurrentUniqueUsageDays;
            }
        }

        public bool ApplyLicense(string code)
        {
            Utilities.Log.enter("ApplyLicense()");
            bool result = false;
            try 
            {                
                // The code is first checked on a separate CryptoLicense, so a rejected code never
                // overwrites or saves over the current licence.
                if (IsValidLicense(code))
                {
                    license.LicenseCode = code;
                    license.Save();
                    
                    Utilities.Log.trace("License status: {0}", license.Status);

                    if (license.Status == LicenseStatus.Valid)
                    {
                        result = true;
                        
                        //Reset all flags                        
                        userData = null;
                        // Clearing the caches makes UserData, Features, AllFeatures and Edition
                        // reflect the new code on their next read.
                        features = null;
                        allFeatures = null;

                        if (LicenseChanged != null) LicenseChanged(this, EventArgs.Empty);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and shown to the user, and the method returns false.
                Utilities.Log.error(e);
                Utilities.ShowErrorDefault(e.Message);
            }
            finally
            {
                Utilities.Log.leave("ApplyLicense()");
            }

            return result;
        }

        public Dictionary<string, string> UserData
        {
            get
            {
                if (userData == null && license != null) 
                {
                    // The licence's user data is split into items, and each item is then split at
                    // '=' into a key and a value. Items with an empty key are skipped, and a
                    // repeated key keeps its last value.
                    string[] items = DatabaseUtils.SplitConnectionString(license.UserData);

                    if (items != null) 
                    {
                        userData = new Dictionary<string, string>();
                        
                        string key = string.Empty;
                        string value = string.Empty;
                        foreach (var item in items) 
                        {      
                            key = string.Empty;
                            value = string.Empty;
                            if (StringUtils.SplitKeyValuePair(item, '=', out key, out value))                            
                                if (!string.IsNullOrEmpty(key))
                                    userData[key] = value;
                        }
                    }
                }

                // If there is no licence or the split yields null, an empty dictionary is cached,
                // so callers never receive null.
                if (userData == null) userData = new Dictionary<string, string>();

                return userData;
            }
        }

        private string GetUserDataValue(string name)
        {
            string result = string.Empty;

            // The dictionary's keys are case-sensitive, so the keys are scanned with a
            // case-insensitive compare and the first match is used. With no match, the result is
            // string.Empty.
            string key = UserData.Keys.ToList().FirstOrDefault(k => string.Compare(k, name, true) == 0);
            if (!string.IsNullOrEmpty(key)) UserData.TryGetValue(key, out result);

            return result;
        }

        public List<int> AllFeatures
        {
            get
            {
                if (allFeatures == null)
                {
                    allFeatures = new List<int>();

                    if (license != null && license.HasFeatures)
                    {
                        // Checks every feature number from 1 to 2047 in ascending order, so the
                        // list is sorted. It is empty when the licence has no features.
                        for (int i = 1; i < 2048; i++)
                        {
                            if (license.IsFeaturePresentEx(i))
                            {
                                if (!allFeatures.Contains(i)) allFeatures.Add(i);
                            }
                        }
                    }
                }

                return allFeatures;
            }
        }

        public List<AppFeatures> Features
        {
            get
            {
                if (features == null)
                {
                    features = new List<AppFeatures>();

                    if (license != null && license.HasFeatures)
                    {
                        // Only the numbers defined in AppFeatures are checked, in ascending value
                        // order, so unlisted feature numbers never appear here.
                        foreach (int v in Enum.GetValues(typeof(AppFeatures)))
                        {
                            if (license.IsFeaturePresentEx(v))
                            {
                                if (!features.Contains((AppFeatures)v)) features.Add((AppFeatures)v);
                            }
                        }
                    }
                }

                return features;
            }
        }

        public string Edition
        {
            get
            {
                // An evaluation licence is reported as Evaluation whatever its features are.
                if (IsEvaluation) return "Evaluation";

                List<AppFeatures> features = Features;

                // The highest matching tier wins. For example, features {Professional, DBA} skip
                // the Enterprise, DataQuality and DataAnalysys checks and return "DBA Edition".
                // With none of the seven features present, the result is "Unknown".
                if (features.Contains(AppFeatures.Enterprise)) return "Enterprise Edition";
                if (features.Contains(AppFeatures.DataQuality)) return "Data Quality Edition";                            
                if (features.Contains(AppFeatures.DataAnalysys)) return "Data Analysys Edition";
                if (features.Contains(AppFeatures.DBA)) return "DBA Edition";
                if (features.Contains(AppFeatures.SQLDeveloper)) return "SQL Developer Edition";
                if (features.Contains(AppFeatures.Professional)) return "Professional Edition";
                if (features.Contains(AppFeatures.CommunityEdition)) return "Community Edition";
             
                return "Unknown";
            }
        }

        public string Salutation
        {
            get
            {
                return GetUserDataValue("Salutation");
            }
        }

        public string FirstName
        {
            get
            {
                return GetUserDataValue("First Name");
            }
        }

        public string LastName
        {
            get
            {
                return GetUserDataValue("Last Name");
            }
        }

        public string Country
        {
            get
            {
                return GetUserDataValue("Country");
            }
        }

        public string Email
        {
            get
            {
                return GetUserDataValue("Email");
            }
        }

        public string Organization
        {
            get
            {
                return GetUserDataValue("Organization");
            }
        }

        public List<int> GetLicenseFeatures(string code)
        {
            List<int> result = new List<int>();

            try
            {
                // Uses the current licence's validation key on a fresh CryptoLicense, so the
                // stored code and the caches are left unchanged.
                CryptoLicense lic = new CryptoLicense();
                lic.ValidationKey = license.ValidationKey;
                lic.LicenseCode = code;

                if (lic.Status == LicenseStatus.Valid && lic.HasFeatures)
                {
                    for (int i = 1; i < 2048; i++)
                    {
                        if (lic.IsFeaturePresentEx(i))
                        {
                            result.Add(i);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and the list is returned as built so far, which is empty
                // if the failure came before the scan.
                Utilities.Log.error(e);    
            }

            return result;
        }

        public bool IsValidLicense(string code)
        {
            Utilities.Log.enter("IsValidLicense()");
            // The status starts as InValid, so an exception while reading the code makes the
            // method return false.
            LicenseStatus status = LicenseStatus.InValid;          

            try 
            {                 
                CryptoLicense lic = new CryptoLicense();
                lic.ValidationKey = license.ValidationKey;
                lic.LicenseCode = code;

                status = lic.Status;                
            }            
            catch (Exception e) 
            {
                Utilities.Log.error(e);                
            }
            finally
            {
                Utilities.Log.leave("IsValidLicense() = {0}", status);
            }            

            return (status == LicenseStatus.Valid);
        }

        public static string MachineCode
        {
            get
            {
                try
                {
                    // A fresh CryptoLicense is used because this property is static and needs no
                    // stored code. If reading the machine code fails, an empty string is returned.
                    CryptoLicense license = new CryptoLicense();
                    return license.MachineCodeAsString;
                }
                catch (Exception e)
                {
                    Utilities.Log.error(e);
                    return string.Empty;
                }
            }
        }
    }
}
