/*
 * Collects feature-usage records into one static usage report tied to the current license, and
 * keeps them in a temp file whose path is remembered in the current user's registry. Initialize
 * must run while a license is present; until then the Record, Start and End calls do nothing.
 * Recording and saving run only while the SendUsageReportsEnabled setting is on, and their
 * exceptions are logged, not thrown. SaveUsageReport writes the whole report to the file;
 * SendUsageReport later uploads from that file on the caller's thread or a new one, and on success
 * deletes the file and clears the remembered path.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using LogicNP.CryptoLicensing;
using Microsoft.Win32;
using Nordemex.MPP.Common.Config;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Common.Licensing
{
    /// <summary>A helper class for sending usage reports.</summary>
    public class UsageReporting
    {
        /// <summary>
        /// Lock used only by Initialize.
        /// </summary>
        private static object syncObject = new Object();
        /// <summary>
        /// Stays null if no license existed when Initialize ran, and every recording method checks
        /// for that.
        /// </summary>
        private static UsageReport usageReport = null;
        /// <summary>
        /// Cached file path; empty means that the next read of UsageFileName consults the registry.
        /// </summary>
        private static string usageFileName = string.Empty;

        /// <summary>Initializes static reference to usage report.</summary>
        public static void Initialize()
        {
            // Double-checked locking: the outer test skips the lock once the report exists, and
            // the inner test keeps two racing threads from creating two reports.
            if (usageReport == null)
            {
                lock (syncObject)
                {
                    if (usageReport == null)
                    {
                        if (LicenseContainer.Instance.License != null)
                        {
                            usageReport = new UsageReport();
                            usageReport.AssociatedLicense = LicenseContainer.Instance.License;
                            // Subscribed only in the branch that creates the report, so the
                            // handler is added once.
                            LicenseContainer.Instance.LicenseChanged += LicenseChanged;
                        }
                    }
                }
            }
        }

        private static void LicenseChanged(object sender, EventArgs e)
        {
            try
            {
                if (usageReport != null)
                {
                    // If sender is not a LicenseContainer, "as" gives null and the resulting
                    // exception is logged below.
                    usageReport.AssociatedLicense = (sender as LicenseContainer).License;
                }
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }
        }

        /// <summary>Records usage of Feature.</summary>
        /// <param name="source">The source of Feature.</param>
        /// <param name="featureName">The name of Feature.</param>
        public static void RecordFeature(string source, string featureName)
        {
            RecordFeature(source, featureName, null);
        }

        /// <summary>Records usage of Feature.</summary>
        /// <param name="source">The source of Feature.</param>
        /// <param name="featureName">The name of Feature.</param>
        /// <param name="customData">Custom data.</param>
        public static void RecordFeature(string source, string featureName, Dictionary<string, string> customData)
        {
            if (BaseConfig.Cfg.SendUsageReportsEnabled && usageReport != null)
            {
                try
                {
                    // The feature key is "source|featureName"; for example, "Editor" and "Format"
                    // give "Editor|Format". The Start and End methods build the same key from the
                    // same arguments.
                    UsageReportFeature feature = usageReport.RecordFeature(string.Format("{0}|{1}", source, featureName));
                    AssignCustomData(customData, feature);
                }
                catch (Exception ex)
                {
                    Log.error(ex);
                }
            }
        }

        /// <summary>Records start of usage of Feature.</summary>
        /// <param name="source">The source of Feature.</param>
        /// <param name="featureName">The name of Feature.</param>
        public static void StartUseFeature(string source, string featureName)
        {
            StartUseFeature(source, featureName, null);
        }

        /// <summary>Records start of usage of Feature.</summary>
        /// <param name="source">The source of Feature.</param>
        /// <param name="featureName">The name of Feature.</param>
        /// <param name="customData">Custom data.</param>
        public static void StartUseFeature(string source, string featureName, Dictionary<string, string> customData)
        {
            if (BaseConfig.Cfg.SendUsageReportsEnabled && usageReport != null)
            {
                try
                {
                    UsageReportFeature feature = usageReport.RecordFeatureStart(string.Format("{0}|{1}", source, featureName));
                    AssignCustomData(customData, feature);
                }
                catch (Exception ex)
                {
                    Log.error(ex);
                }
            }
        }

        /// <summary>Records end of usage of Feature.</summary>
        /// <param name="source">The source of Feature.</param>
        /// <param name="featureName">The name of Feature.</param>
        public static void EndUseFeature(string source, string featureName)
        {
            EndUseFeature(source, featureName, null);
        }

        /// <summary>Records end of usage of Feature.</summary>
        /// <param name="source">The source of Feature.</param>
        /// <param name="featureName">The name of Feature.</param>
        /// <param name="customData">Custom data.</param>
        public static void EndUseFeature(string source, string featureName, Dictionary<string, string> customData)
        {
            if (BaseConfig.Cfg.SendUsageReportsEnabled && usageReport != null)
            {
                try
                {
                    UsageReportFeature feature = usageReport.RecordFeatureEnd(string.Format("{0}|{1}", source, featureName));
                    AssignCustomData(customData, feature);
                }
                catch (Exception ex)
                {
                    Log.error(ex);
                }
            }
        }

        /// <summary>
        /// Copies each entry into the feature's custom data, overwriting any value already stored
        /// under the same key; null adds nothing.
        /// </summary>
        private static void AssignCustomData(Dictionary<string, string> customData, UsageReportFeature feature)
        {
            if (customData != null)
            {
                foreach (string key in customData.Keys)
                {
                    feature.CustomData[key] = customData[key];
                }
            }
        }

        /// <summary>
        /// The registry path is the application root key plus the "General" subkey.
        /// </summary>
        private static string RegKeyName { get { return string.Format(@"{0}\{1}", BaseConfig.RootRegKeyName, "General"); } }
        private static string UsageFileName
        {
            get
            {
                // Lazy lookup: CreateSubKey opens the key or creates it. If the stored path is
                // empty or its file is gone, a new temp file is created, and the setter records
                // it.
                if (usageFileName.Length == 0)
                {
                    using (RegistryKey mainRegKey = Registry.CurrentUser.CreateSubKey(RegKeyName))
                    {
                        usageFileName = StringUtils.Coalesce(mainRegKey.GetValue("UsageFileName", string.Empty), string.Empty).ToString();
                        if (string.IsNullOrEmpty(usageFileName) || !FileUtils.FileExists(usageFileName))
                        {
                            UsageFileName = Path.GetTempFileName();
                        }
                    }
                }
                return usageFileName;
            }
            // Updates both the cached field and the registry, so storing an empty string makes the
            // next read create a new temp file.
            set
            {
                usageFileName = value;
                using (RegistryKey mainRegKey = Registry.CurrentUser.CreateSubKey(RegKeyName))
                {
                    mainRegKey.SetValue("UsageFileName", value, RegistryValueKind.String);
                }
            }
        }

        /// <summary>Sends the usage report saved to file.</summary>
        /// <param name="async">True, if the report should be sent 
        /// in a separate thread, false if the report should be sent 
        /// synchronously.</param>
        public static void SendUsageReport(bool async)
        {
            // Format arguments are in swapped order: {1} is async and {0} is the enabled flag.
            Log.enter("UsageReporting.SendUsageReport(async: {1}), enabled: {0}", BaseConfig.Cfg.SendUsageReportsEnabled, async);

            if (async)
            {
                // A new Thread is a foreground thread by default, so the process stays alive until
                // the send finishes.
                ThreadStart startDelegate = new ThreadStart(DoSendUsageReport);
                Thread t = new Thread(startDelegate);
                t.Start();
            }
            else
            {
                DoSendUsageReport();
            }

            Log.leave("UsageReporting.SendUsageReport()");
        }

        private static void DoSendUsageReport()
        {
            if (BaseConfig.Cfg.SendUsageReportsEnabled)
            {
                try
                {
                    // Reading UsageFileName may itself create and remember a new empty temp file
                    // when none is stored, in which case this check passes.
                    if (FileUtils.FileExists(UsageFileName))
                    {
                        bool saved = usageReport.SendToServiceFromFile(UsageFileName);
                        if (saved)
                        {
                            // After a send that returns true, the file is removed and the path
                            // cleared, so the next save starts a fresh file.
                            FileUtils.DeleteFileSilent(UsageFileName);
                            UsageFileName = string.Empty;
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    Log.error("Sending usage report aborted by the user.");
                    // ResetAbort cancels the pending abort, so the thread ends normally instead of
                    // the abort being raised again at the end of this catch.
                    Thread.ResetAbort();
                }
                catch (Exception e)
                {
                    Log.error(e);
                }
            }
        }

        /// <summary>Saves the usage report to file.</summary>
        public static void SaveUsageReport()
        {
            Log.enter("UsageReporting.SaveUsageReport(), enabled: {0}", BaseConfig.Cfg.SendUsageReportsEnabled);

            if (BaseConfig.Cfg.SendUsageReportsEnabled)
            {
                try
                {
                    // File.Create truncates any existing file, so each save replaces the earlier
                    // contents with the whole current report.
                    using (Stream stream = File.Create(UsageFileName))
                    {
                        bool saved = usageReport.Save(stream);
                        if (saved)
                        {
                            // Assigning the property to itself runs the setter, which writes the
                            // path to the registry again.
                            UsageFileName = UsageFileName;
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.error(e);
                }
            }

            Log.leave("UsageReporting.SaveUsageReport()");
        }
    }
}
