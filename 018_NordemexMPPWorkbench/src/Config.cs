using System;
using System.Collections.Generic;
using System.Reflection;
using System.Deployment.Application;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using Microsoft.Win32;

using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Config;
using static Nordemex.MPP.Common.Utilities;

using Nordemex.MPP.Data;
using Nordemex.MPP.Net;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench.Monitoring;
using Nordemex.MPP.Workbench.QryHistory;


namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Workbench configuration singleton; the instance lives in the base class field and is created
    /// on first access of Cfg.
    /// </summary>
    public class Config : BaseConfig
    {
        protected QryHistoryDataSet qryHistory;
        protected IHistoryProvider qryHistoryProvider = new SqliteHistoryProvider();

        protected static readonly Dictionary<string, FileWatcher> queriesModificationWatchers = new Dictionary<string, FileWatcher>();
        protected static readonly Dictionary<string, FileWatcher> querySetModificationWatchers = new Dictionary<string, FileWatcher>();

        /// <summary> Singleton constructor </summary>
        protected Config() : base()
        {
            // Runs on every construction, so file types not yet claimed by anything are registered
            // for the current user when configuration is first created.
            FileAssociations.AssignUnassignedAssociations();
        }

        protected override void Read()
        {
            Log.enter("Reading configuration...");
            base.Read();
#pragma warning disable 612, 618
            try
            {
                using (RegistryKey pk = Registry.CurrentUser.CreateSubKey(RootRegKeyName))
                {
                    using (RegistryKey gk = pk.CreateSubKey("General"))
                    {

                        // News service defaults to disabled for local installs and enabled
                        // otherwise when the registry value is absent.
                        int defaultValue = IsLocalInstall ? 1 : 0;
                        DisableNewsService = (int)SafeGetRegistryValue(gk, "DisableNewsService", defaultValue) == 1;
                    }
                }
            }
            catch (Exception e)
            {
                Log.error(e);
            }
#pragma warning restore 612, 618
            Log.leave("Reading configuration...");
        }

        public override void Save()
        {
            base.Save();
        }

        #region Properties

        public static Config Cfg
        {
            get
            {
                // Double-checked locking: the outer test avoids the lock after creation, the inner
                // one stops two threads both creating an instance.
                if (BaseConfig.cfg == null)
                {
                    lock (syncObject)
                    {
                        if (BaseConfig.cfg == null)
                        {
                            Log.trace("Creating configuration module...");
                            BaseConfig.cfg = new Config();
                        }
                    }
                }
                return (Config)BaseConfig.cfg;
            }
        }

        /// <summary> Gets/sets the collection of recent query entries. </summary>
        public QryHistoryDataSet QueryHistory
        {
            get
            {
                // Loaded lazily from the provider; an empty data set stands in when the provider
                // returns nothing.
                if (qryHistory == null)
                {
                    qryHistory = qryHistoryProvider.History;
                    if (qryHistory == null)
                        qryHistory = new QryHistoryDataSet();
                }

                return qryHistory;
            }

        }

        /// <summary> Adds a recent query entry to the collection </summary>
        public void AddQueryHistoryEntry(string host, string database, string user, DateTime runOn, TimeSpan duration, long rowsAffected, string statement)
        {
            try
            {
                QryHistoryDataSet qh = this.QueryHistory;
                if (qh != null)
                {
                    // Servers, databases and users are looked up first and only added when
                    // missing, so each name is stored once in upper case.
                    QryHistoryDataSet.ServersRow serverRow = qh.Servers.GetByName(host);
                    if (serverRow == null)
                        serverRow = qh.Servers.AddServersRow(host.ToUpper());
                    QryHistoryDataSet.DatabasesRow databasesRow = qh.Databases.GetByName(database);
                    if (databasesRow == null)
                        databasesRow = qh.Databases.AddDatabasesRow(database.ToUpper());
                    QryHistoryDataSet.UsersRow userRow = qh.Users.GetByName(user);
                    if (userRow == null)
                        userRow = qh.Users.AddUsersRow(user.ToUpper());

                    // Duration is stored in whole milliseconds; Convert.ToInt32 throws past about
                    // 24.8 days, which the catch below logs.
                    qh.Queries.AddQueriesRow(serverRow, databasesRow, runOn, Convert.ToInt32(duration.TotalMilliseconds), rowsAffected, statement, userRow);
                    // making sure that we do not have too many entries. deleting extra rows.
                    for (int i = 0; i < qh.Queries.Count - base.QAHistorySize; i++)
                        qh.Queries.Rows[i].Delete();

                    // Without a provider, changes are only accepted in memory and nothing is
                    // persisted.
                    if(qryHistoryProvider != null) qryHistoryProvider.SaveChanges();
                    else qh.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                Log.error(e);
            }

        }

        /// <summary> Closes the underlying history session </summary>
        public void CloseHistory()
        {
            if (qryHistoryProvider != null)
            {
                try { qryHistoryProvider.Dispose(); }
                catch (Exception e) { Log.error(e); }
            }
        }

        public static Dictionary<string, FileWatcher> QueriesModificationWatchers
        {
            get { return queriesModificationWatchers; }
        }

        public static Dictionary<string, FileWatcher> QuerySetModificationWatchers
        {
            get { return querySetModificationWatchers; }
        }

        /// <summary> Gets Update URL </summary>
        public static string UpdateURL
        {
            get
            {
                string retVal = string.Empty;

                // Only non-ClickOnce copies read the URL from the entry assembly attribute;
                // ClickOnce copies always get an empty string.
                if (!IsClickOnceInstall)
                {
                    // if ClickOnce didn't supply the URL, use the appropriate attribute in the assembly:
                    object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(DeploymentAttribute), false);
                    if (attributes.Length == 1)
                        retVal = ((DeploymentAttribute)attributes[0]).UpdateURL;
                }

                return retVal;
            }
        }

        public static string InstallProductCode
        {
            get
            {
                string retVal = string.Empty;

                if (!IsClickOnceInstall)
                {
                    // if ClickOnce didn't supply the URL, use the appropriate attribute in the assembly:
                    object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(DeploymentAttribute), false);
                    if (attributes.Length == 1)
                        retVal = ((DeploymentAttribute)attributes[0]).ProductCode;
                }

                return retVal;
            }
        }

        /// <summary> Gets/sets Workbench update path </summary>
        /// <remarks>
        /// This is meant for the beta and prod users to specify the path that
        /// the auto-update will search for new versions.
        /// </remarks>
        public static string UpdatePath
        {
            get
            {
                string path = string.Empty;
#pragma warning disable 612, 618
                try
                {
                    using (RegistryKey pk = Registry.CurrentUser.CreateSubKey(RootRegKeyName))
                    {
                        using (RegistryKey uk = pk.CreateSubKey("Updates"))
                        {
                            // The registry value name follows the stage: "beta", "stage", or the
                            // key's default value for production.
                            path = (string)SafeGetRegistryValue(uk, IsBeta ? "beta" : (IsStage ? "stage" : string.Empty), string.Empty);
                        }
                    }
                }
                catch (Exception ex) { Log.error(ex); }
#pragma warning restore 612, 618
                return path;
            }
            set
            {
#pragma warning disable 612, 618
                try
                {
                    using (RegistryKey pk = Registry.CurrentUser.CreateSubKey(RootRegKeyName))
                    {
                        using (RegistryKey uk = pk.CreateSubKey("Updates"))
                        {
                            // set the update path based on the aplpication stage:
                            uk.SetValue(IsBeta ? "beta" : (IsStage ? "stage" : string.Empty), value, RegistryValueKind.String);
                        }
                    }
                }
                catch (Exception ex) { Log.error(ex); }
#pragma warning restore 612, 618
            }
        }


        /// <summary> Checks whether this copy of the Workbench is distributed via ClickOnce and deployment manifest at the location indicates the beta </summary>
        public static bool IsBeta
        {
            get
            {
                if (IsClickOnceInstall)
                {
                    return ClickOnceUpdateLocationIn("beta");
                }
                else
                { // This is a "local install" (non-ClickOnce) copy. Get the stage from the compiled setting:
                    object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(DeploymentAttribute), false);
                    if (attributes.Length == 1)
                    {
                        string appUpdaterVersion = ((DeploymentAttribute)attributes[0]).AppStage;
                        if (!string.IsNullOrEmpty(appUpdaterVersion))
                            return string.Compare(appUpdaterVersion, "beta", true) == 0;
                    }
                }
                return false;
            }
        }

        /// <summary>Whether a ClickOnce copy's update location lies in the folder named (no location: no).
        /// A method of its own: a runtime without ClickOnce (Mono's System.Deployment) cannot compile a
        /// method that names ApplicationDeployment, so only a ClickOnce copy calls it.</summary>
        static bool ClickOnceUpdateLocationIn(string folder)
        {
            ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
            // A ClickOnce copy with no update location counts as not beta.
            if (ad.UpdateLocation != null)
            {
                string param = ad.UpdateLocation.AbsoluteUri.ToLower();
                return param.Contains("/" + folder + "/");
            }
            return false;
        }

        /// <summary> Checks whether this copy of the Workbench is distributed via ClickOnce and deployment manifest at the location indicates the stage </summary>
        public static bool IsStage
        {
            get
            {
                if (IsClickOnceInstall)
                {
                    return ClickOnceUpdateLocationIn("stage");
                }
                else
                { // This is a "local install" (non-ClickOnce) copy. Get the stage extension from the compiled setting:
                    object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(DeploymentAttribute), false);
                    if (attributes.Length == 1)
                    {
                        string appStage = ((DeploymentAttribute)attributes[0]).AppStage;
                        if (!string.IsNullOrEmpty(appStage))
                            return string.Compare(appStage, "stage", true) == 0;
                    }
                }
                return false;
            }
        }

        public static bool IsClickOnceInstall
        {
            get
            {
                // Mono's System.Deployment holds no ClickOnce types (TypeLoadException): there no copy
                // is ClickOnce-deployed.
                try { return IsNetworkDeployed(); }
                catch (TypeLoadException) { return false; }
                bool IsNetworkDeployed() { return ApplicationDeployment.IsNetworkDeployed; }
            }
        }

        public static bool IsLocalInstall
        {
            get
            {
                if (IsClickOnceInstall) // if deployed via ClickOnce, it has to be "network install"
                    return false;

                // all other copies not deployed via ClickOnce need to be checked for appStage compiled setting
                Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
                object[] attributes = entryAssembly.GetCustomAttributes(typeof(DeploymentAttribute), false);
                if (attributes.Length == 1)
                {
                    string appUpdaterVersion = ((DeploymentAttribute)attributes[0]).AppStage;
                    // A compiled stage of any value, even one other than beta or stage, makes the
                    // copy non-local.
                    return string.IsNullOrEmpty(appUpdaterVersion); // local install only if no stage is set
                }

                return true; // no deployment setting at all: local install
            }
        }

        public bool EnableTetrisDiscovery
        {
            get
            {
                // Stage always does discovery:
                return IsStage;
            }
        }

        #endregion
    }
}
