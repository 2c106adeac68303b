using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using System.Text;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Netezza
{
    public partial class NetezzaSchemaHelper : ISchemaHelper, IDisposable
    {
        #region Constants

        public const string ExecuteImmediatelySP = "SP_ANWB_EXEC_IMMEDIATELY";

        /// <summary>
        /// Id of special database called CURRENT_DB
        /// </summary>
        public const long CurrentDB = (long)-777;

        /// <summary>
        /// System catalog label identifiers
        /// </summary>
        public const string DBTable = "TABLE";
        public const string DBSystemTable = "SYSTEM TABLE";
        public const string DBExternalTable = "EXTERNAL TABLE";
        public const string DBManagementTable = "MANAGEMENT TABLE";
        public const string DBView = "VIEW";
        public const string DBMaterializedView = "MATERIALIZED VIEW";
        public const string DBSystemView = "SYSTEM VIEW";
        public const string DBManagementView = "MANAGEMENT VIEW";
        public const string DBLibrary = "LIBRARY";
        public const string DBUDF = "FUNCTION";
        public const string DBUDA = "AGGREGATE";
        public const string DBSequence = "SEQUENCE";
        public const string DBSP = "PROCEDURE";
        public const string DBSynonym = "SYNONYM";
        public const string DBSecureTable = "SECURE TABLE";
        #endregion // Constants

        protected BaseDataProvider provider = null;
        protected VersionInfo version = null;

        public event EntityScriptCreatedDelegate ScriptCreated;

        /// <summary>
        /// Event to tell User Interface when unencrypted possibly new password created
        /// due to encryption issues
        /// </summary>
        public event NewPasswordNeededDelegate NewPasswordNeeded;

        public NetezzaSchemaHelper()
        {
            EventDispatcher.PasswordChanged += new EventDispatcher.PasswordChangedDelegate(EventDispatcher_PasswordChanged);
        }

        void EventDispatcher_PasswordChanged(object sender, EventDispatcher.PasswordChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(ConnectionString))
            {
                string currentServer = ObjectCacheManager.GetServerName(ConnectionString);
                string currentUserId = DatabaseUtils.GetConnectionStringUserID(ConnectionString);
                string eventServer = ObjectCacheManager.GetServerName(e.ConnectionString);
                // Only a change for the same server and the same user id applies here; the user
                // name is compared without regard to case, the server names exactly as returned.
                if (eventServer == currentServer
                    && string.Compare(currentUserId, e.UserName, true) == 0)
                {
                    ConnectionString = DatabaseUtils.ReplaceConnectionStringPassword(ConnectionString, e.NewPassword);
                    if (provider != null)
                    {
                        Utilities.SafeDispose(provider);
                        provider = null;
                        // Reading the property rebuilds the provider at once, so it opens with the
                        // replaced password and reattaches the PasswordExpired handler and the
                        // command timeout.
                        BaseDataProvider np = DataProvider; // force new provider to be created to catch up with password changes elsewhere
                    }
                }
            }
        }

        private int? schemaSupportLevel = null;
        private bool? rowSecurityEnabled = null;
        private int? commandTimeout = null;

        public int SchemaSupportLevel
        {
            get
            {
                if (!schemaSupportLevel.HasValue
                    && !string.IsNullOrEmpty(ConnectionString))
                {
                    ObjectCache objectCache = ObjectCacheManager.GetObjectCache(ConnectionString);
                    try
                    {
                        // An empty cached value means the property was never stored; any stored
                        // text is parsed with 0 as the fallback.
                        string cachedValue = objectCache.GetProperty("supports_schema", string.Empty).ToString();
                        if (string.IsNullOrEmpty(cachedValue))
                        {
                            // From major version 7 the setting is reported through an info message
                            // or a warning exception, not as a result set, so both paths read the
                            // value from the message text. Below 7 the level is taken as 0 with no
                            // query.
                            if (ServerVersion.Major >= 7) // beginning with v.7 provider returns data for SHOW ENABLE_SCHEMA_DBO_CHECK as warning
                            {

                                // The handler writes straight into the cached field, so whichever
                                // of the info message and the warning exception arrives last sets
                                // the value.
                                BaseDataProvider.DbInfoMessageDelegate warningCatchSchema = new BaseDataProvider.DbInfoMessageDelegate(
                                    delegate (object sender, BaseDataProvider.DbInfoMessageEventArgs e)
                                    {
                                        schemaSupportLevel = (int)NetezzaSchemaHelper.ExtractWarningInt(e.Message, 0);
                                    }
                                    );

                                DataProvider.DbInfoMessage += warningCatchSchema;
                                try
                                {
                                    DataProvider.ExecuteNonQuery("SHOW ENABLE_SCHEMA_DBO_CHECK", CommandType.Text);
                                }
                                catch (Exception xcpt)
                                {
                                    if (IsWarning(xcpt))
                                        schemaSupportLevel = (int)NetezzaSchemaHelper.ExtractWarningInt(xcpt.Message, 0);
                                    else
                                        throw;

                                }
                                // If the catch rethrows, this line is skipped and the handler
                                // stays attached to the provider.
                                DataProvider.DbInfoMessage -= warningCatchSchema;
                            }
                            else
                                schemaSupportLevel = 0;
                            // Storing the level in the per-connection object cache lets later
                            // helpers on the same connection string skip the SHOW query. If no
                            // message arrives, the level is taken as 0.
                            if (!schemaSupportLevel.HasValue)
                                schemaSupportLevel = 0;
                            objectCache.SetProperty("supports_schema", schemaSupportLevel.Value);
                        }
                        else
                            schemaSupportLevel = StringUtils.StrToInt(cachedValue, 0);
                    }
                    finally
                    {
                        // The cache obtained from GetObjectCache is released on every path,
                        // including a rethrown query error.
                        objectCache.Release();
                    }
                }
                // Without a connection string, or before the value is known, the level is reported
                // as 0, so SupportsSchema is false.
                return schemaSupportLevel.HasValue ? schemaSupportLevel.Value : 0;
            }
        }

        public bool SupportsSchema
        {
            get { return SchemaSupportLevel > 0; }
        }

        public bool SupportsRowSecurity
        {
            get
            {
                if (!rowSecurityEnabled.HasValue
                    && !string.IsNullOrEmpty(ConnectionString))
                {
                    ObjectCache objectCache = ObjectCacheManager.GetObjectCache(ConnectionString);
                    try
                    {
                        string cachedValue = objectCache.GetProperty("supports_row_security", string.Empty).ToString();
                        if (string.IsNullOrEmpty(cachedValue))
                        {
                            // ENABLE_ROW_SECURITY is a setting from major version 7 on; below 7 row security
                            // is taken as off with no query, as for the schema support level.
                            if (ServerVersion.Major >= 7)
                            {
                                // As for schema support, the setting arrives as a message whose last
                                // word is read as on/off.
                                BaseDataProvider.DbInfoMessageDelegate warningCatch = new BaseDataProvider.DbInfoMessageDelegate(
                                    delegate (object sender, BaseDataProvider.DbInfoMessageEventArgs e)
                                    {
                                        rowSecurityEnabled = NetezzaSchemaHelper.ExtractWarningBool(e.Message, false);
                                    }
                                    );

                                DataProvider.DbInfoMessage += warningCatch;
                                try
                                {
                                    DataProvider.ExecuteNonQuery("SHOW ENABLE_ROW_SECURITY", CommandType.Text);
                                }
                                catch (Exception xcpt)
                                {
                                    if (IsWarning(xcpt))
                                        rowSecurityEnabled = NetezzaSchemaHelper.ExtractWarningBool(xcpt.Message, false);
                                    else
                                        throw;
                                }
                                DataProvider.DbInfoMessage -= warningCatch;
                            }
                            else
                                rowSecurityEnabled = false;
                            // If no message arrived, rowSecurityEnabled is still null here and is
                            // taken as false.
                            if (!rowSecurityEnabled.HasValue)
                                rowSecurityEnabled = false;
                            objectCache.SetProperty("supports_row_security", rowSecurityEnabled.Value);
                        }
                        else
                            rowSecurityEnabled = StringUtils.StrToBool(cachedValue, false);
                    }
                    finally
                    {
                        objectCache.Release();
                    }

                }
                // An unknown state is reported as false, so ObjectSecurity is not offered in
                // SupportedUserAttributes.
                return rowSecurityEnabled.HasValue ? rowSecurityEnabled.Value : false;
            }
        }

        /// <summary>
        /// Takes the last space-separated word of the message as a number. Example:
        /// "ENABLE_SCHEMA_DBO_CHECK is 2" gives 2; an empty message or a non-numeric last word
        /// gives defValue.
        /// </summary>
        public static long ExtractWarningInt(string message, long defValue)
        {
            string m = message == null ? string.Empty : message.TrimEnd();
            if (!string.IsNullOrEmpty(m))
            {
                int index = m.LastIndexOf(' ');
                // Index 0 means a leading space only; after TrimEnd such a message, or one with no
                // space, is parsed whole.
                if (index > 0)
                {
                    string val = m.Substring(index).Trim();
                    return StringUtils.StrToLong(val, defValue);
                }
                else
                    return StringUtils.StrToLong(m, defValue);
            }

            return defValue;
        }

        /// <summary>
        /// Only "on", "true" or "yes" as the last word give true, ignoring case; any other last
        /// word gives false, not defValue. defValue is returned only for a null or blank message.
        /// </summary>
        public static bool ExtractWarningBool(string message, bool defValue)
        {
            string m = message == null ? string.Empty : message.TrimEnd();
            if (!string.IsNullOrEmpty(m))
            {
                int index = m.LastIndexOf(' ');
                if (index > 0)
                {
                    string val = m.Substring(index).Trim();
                    return string.Compare(val, "on", true) == 0
                        || string.Compare(val, "true", true) == 0
                        || string.Compare(val, "yes", true) == 0;
                }
                else
                    return m.EndsWith(" on", StringComparison.InvariantCultureIgnoreCase)
                        || m.EndsWith(" true", StringComparison.InvariantCultureIgnoreCase)
                        || m.EndsWith(" yes", StringComparison.InvariantCultureIgnoreCase);
            }

            return defValue;
        }

        /// <summary>
        /// Result type depends on the text: a trailing digit gives a long (Int64.MinValue if it
        /// does not parse), an on/off style word gives a bool, otherwise the last word as a string,
        /// or null when there is no inner space.
        /// </summary>
        public static object ExtractWarningValue(string message)
        {
            string m = message == null ? string.Empty : message;
            if (!string.IsNullOrEmpty(m))
            {
                // The message is not trimmed here, so trailing whitespace skips the numeric and
                // boolean checks and falls through to the string case.
                if (char.IsDigit(m[m.Length - 1]))
                    return ExtractWarningInt(m, Int64.MinValue);

                if (m.EndsWith(" on", StringComparison.InvariantCultureIgnoreCase)
                    || m.EndsWith(" true", StringComparison.InvariantCultureIgnoreCase)
                    || m.EndsWith(" yes", StringComparison.InvariantCultureIgnoreCase)
                    )
                    return (bool)true;

                if (m.EndsWith(" off", StringComparison.InvariantCultureIgnoreCase)
                    || m.EndsWith(" false", StringComparison.InvariantCultureIgnoreCase)
                    || m.EndsWith(" no", StringComparison.InvariantCultureIgnoreCase)
                    )
                    return (bool)false;

                int index = m.LastIndexOf(' ');
                if (index > 0)
                    return m.Substring(index).Trim();
            }

            return null;
        }

        public Dictionary<string, object> GetConfigVariables()
        {
            Dictionary<string, object> retValues = new Dictionary<string, object>();

            // Variables are queried in upper-case name order; the order only affects the sequence
            // of SHOW commands, not the dictionary.
            var sortedNames = configVariableNames.OrderBy(s => s.ToUpper());
            string currentName = string.Empty;

            // The info-message handler has no name of its own, so it reads currentName, which must
            // be set before each query runs.
            BaseDataProvider.DbInfoMessageDelegate warningCatch = new BaseDataProvider.DbInfoMessageDelegate(
                delegate (object sender, BaseDataProvider.DbInfoMessageEventArgs e)
                {
                    object val = NetezzaSchemaHelper.ExtractWarningValue(e.Message);
                    if (val != null)
                        retValues[currentName] = val;
                }
                );
            DataProvider.DbInfoMessage += warningCatch;

            foreach (string varName in sortedNames)
            {
                currentName = varName;  // save for use in warningCatch
                string query = string.Format("SHOW {0}", varName);
                try
                {
                    DataProvider.ExecuteNonQuery(query, CommandType.Text);
                }
                catch (Exception xcpt)
                {
                    // Errors that are not warnings are swallowed, so a variable the server rejects
                    // is simply absent from the result.
                    if (IsWarning(xcpt))
                    {
                        object val = NetezzaSchemaHelper.ExtractWarningValue(xcpt.Message);
                        if (val != null)
                            retValues[currentName] = val;
                    }
                }
            }
            // Detaching the handler keeps later commands on the shared provider from writing into
            // this dictionary.
            DataProvider.DbInfoMessage -= warningCatch;
            return retValues;
        }


        #region Static members

        /// <summary>
        /// Relies on AllDBEntityTypes and AllDBEntityNodeKinds being parallel arrays of equal
        /// length; names match without regard to case.
        /// </summary>
        protected static NodeKind GetNodeKindForDBEntity(string dbEntityName)
        {
            for (int i = 0; i < AllDBEntityTypes.Length; i++)
                if (string.Compare(dbEntityName, AllDBEntityTypes[i], true) == 0)
                    return AllDBEntityNodeKinds[i];

            return NodeKind.None;
        }

        protected static string GetDBEntityForNodeKind(NodeKind kind)
        {
            for (int i = 0; i < AllDBEntityNodeKinds.Length; i++)
                if (kind == AllDBEntityNodeKinds[i])
                    return kind == NodeKind.Table ? "TABLE', 'SECURE TABLE" : AllDBEntityTypes[i];
            return string.Empty;
        }

        #endregion


        public virtual ServerFeatures Features
        {
            get
            {
                ServerFeatures retVal
                    = ServerFeatures.UseCommand
                    | ServerFeatures.AddCommand
                    | ServerFeatures.RestrictCommand
                    | ServerFeatures.SystemEntities
                    | ServerFeatures.SystemLabels
                    | ServerFeatures.DbRestrictions
                    | ServerFeatures.SchemaEntities
                    | ServerFeatures.SchemasClarification
                    // the server node: system information, SPA units and the system monitor (nzstats)
                    | ServerFeatures.ServerInfo;

                // Group privileges are offered only when the server reports schema support, which
                // may run a query on first use.
                if (SupportsSchema)
                    retVal |= ServerFeatures.ControlledGroupPrivileges;

                return retVal;
            }
        }

        public virtual Tools SupportedTools
        {
            get
            {
                return Tools.Netezza
                    | Tools.Lister
                    | Tools.Plan
                    | Tools.Statistics;
            }
        }

        public virtual ServerOS ServerOS
        {
            get { return ServerOS.Linux; }
        }

        public virtual CommentableObjects CommentableObjectTypes
        {
            get
            {
                return CommentableObjects.CommentableDatabase
                    | CommentableObjects.CommentableTable
                    | CommentableObjects.CommentableView
                    | CommentableObjects.CommentableSequence
                    | CommentableObjects.CommentableSynonym;
            }
        }

        public virtual UserGroupAttribute SupportedGroupAttributes
        {
            get
            {
                return UserGroupAttribute.Login
                    | UserGroupAttribute.CreateGroup
                    | UserGroupAttribute.AccountExpires;
            }
        }

        public virtual UserGroupAttribute SupportedUserAttributes
        {
            get
            {
                UserGroupAttribute retVal
                    = UserGroupAttribute.Login
                    | UserGroupAttribute.CreateDatabase
                    | UserGroupAttribute.CreateGroup
                    | UserGroupAttribute.CreateExternalTable
                    | UserGroupAttribute.GRoom
                    | UserGroupAttribute.LoadFrom
                    | UserGroupAttribute.UnloadExternalTable
                    | UserGroupAttribute.AccountExpires;

                // Reading SupportsRowSecurity may run a SHOW query on first use.
                if (SupportsRowSecurity)
                    retVal |= UserGroupAttribute.ObjectSecurity;

                return retVal;
            }
        }

        public virtual ServerFeatures GetDBSystemObjectTypes(string dbName)
        {
            ServerFeatures retVal = ServerFeatures.None;
            if (DatabaseUtils.IsSystemDB(dbName, this))
                retVal = ServerFeatures.MasterEntity
                    | ServerFeatures.DefinitionSchema;
            return retVal;
        }

        public string DistributeOnName
        {
            get { return "Distributed On"; }
        }

        public string OrganizeOnName
        {
            get { return "Organized On"; }
        }

        public string DistributeOnRandom
        {
            get { return "RANDOM"; }
        }

        public string DistributionUnits
        {
            get { return "SPUs"; }
        }

        public virtual string SystemDBName
        {
            get { return "SYSTEM"; }
        }

        public string GroomDBMenuText
        {
            get { return "Groom Database..."; }
        }

        public string GroomTableCommandName
        {
            get { return "Groom"; }
        }

        public string ConnectionString { get; set; }

        /// <summary>
        /// Command timeout in seconds
        /// </summary>
        public int CommandTimeout
        {
            // Until a value is set, the global query timeout applies; a value set after the
            // provider exists does not reach it.
            get { return commandTimeout.HasValue ? commandTimeout.Value : BaseConfig.Cfg.QueryTimeout; }
            set { commandTimeout = value; }
        }

        public BaseDataProvider DataProvider
        {
            get
            {
                // The provider is created once per helper and reused; it is rebuilt only after a
                // matching password change.
                if (provider == null)
                {
                    provider = Utilities.CreateDataProvider(ConnectionString, Utilities.Log);
                    provider.CommandTimeout = CommandTimeout;
                    provider.PasswordExpired += new BaseDataProvider.PasswordExpiredDelegate(provider_PasswordExpired);
                }
                return provider;
            }
        }

        public virtual VersionInfo ServerVersion
        {
            get
            {
                if (version == null)
                {
                    using (IDataReader reader = DataProvider.ExecuteReader("select SYSTEM_SOFTWARE_VERSION, SYSTEM_VERSION_FULL from _V_SYSTEM_INFO", CommandType.Text, null))
                    {
                        if (reader.Read())
                        {
                            // Both columns are read with GetString, so a NULL in either column
                            // throws here.
                            version = new VersionInfo(reader.GetString(0), reader.GetString(1), ConnectionString);
                        }
                    }
                    // If the system info view gives no row, an empty version is used, so its major
                    // number decides schema support from then on.
                    if (version == null) // some users don't have privilege on the system view info
                        version = new VersionInfo(string.Empty, string.Empty, string.Empty);
                }
                return version;
            }
        }

        public List<FileSpaceInfo> GetFileSpaces()
        {
            List<FileSpaceInfo> result = new List<FileSpaceInfo>();
            return result;
        }

        public List<TableSpaceInfo> GetTableSpaces(long fileSpaceID)
        {
            List<TableSpaceInfo> result = new List<TableSpaceInfo>();
            return result;
        }

        public List<ResourceQueueInfo> GetResourceQueues() 
        {
            return new List<ResourceQueueInfo>();
        }

        public virtual List<SchemaInfo> GetSchemas(long databaseID)
        {
            List<SchemaInfo> retval = null;
            // With schemas, rows come from _V_SCHEMA. Without them, object owners stand in for
            // schemas: known users, plus any owner id found in object data even if it is not a
            // listed user.
            string query = string.Format(
SupportsSchema
?@"
SELECT v.SCHEMAID as UserID,
       v.SCHEMA as UserName,
       v.OWNER as UserOwner
  FROM _V_SCHEMA v
 WHERE v.DATABASEID = {0}"
:@"
select u.USESYSID as UserID,
       u.USERNAME as UserName,
       u.OWNER as UserOwner
  from _v_user u
  join (select distinct OBJOWNER from _v_object_data where OBJDB = {0}) o on o.OBJOWNER = u.USESYSID
 union
select distinct objowner as UserID, 
       owner as UserName,
       '' as UserOwner
  from _v_object_data where OBJDB = {0}
 order by UserName, UserOwner desc", // SCHEMA BEFORE 7.0: users or groups who own objects
 databaseID == 0 /*current_db*/? "current_db" : databaseID.ToString());

            using (IDataReader reader = DataProvider.ExecuteReader(query, CommandType.Text))
            {
                retval = new List<SchemaInfo>();
                while (reader.Read())
                {
                    long schemaId = DatabaseUtils.GetInt(reader, 0);
                    string schemaName = DatabaseUtils.GetString(reader, 1);
                    string schemaOwner = DatabaseUtils.GetString(reader, 2);
                    string description = string.Empty;

                    // Names are deduplicated without regard to case, keeping the first row; the
                    // owner-based union can yield the same owner twice.
                    SchemaInfo info = retval.FirstOrDefault(s => string.Compare(s.Name, schemaName, true) == 0);
                    if (info == null)
                    {
                        info = new SchemaInfo(schemaId, schemaOwner, schemaName, description);
                        retval.Add(info);
                    }
                }

                query =
SupportsSchema ?
 @"
select DISTINCT SCHEMAID, SCHEMA
  from _v_object_data
 where OBJDB = current_db 
   and upper(SCHEMA) = 'ADMIN'
 UNION
select DISTINCT SCHEMAID, SCHEMA
  from _v_object_data
 where upper(SCHEMA) IN ('DEFINITION_SCHEMA', 'INFORMATION_SCHEMA')"
: "select objowner, owner from _v_object_data where OBJDB = current_db and upper(owner) = 'ADMIN' limit 1";
                // SCHEMA BEFORE 7.0: users or groups who own objects

                SchemaInfo adminSchema = retval.FirstOrDefault(s => string.Compare(s.Name, "admin", true) == 0);
                // The ADMIN lookup and system schemas are added only when ADMIN is not already
                // listed; any failure is logged and the list from the first query is returned.
                if (adminSchema == null) // should go there if user is not a gadmin to recognize ADMIN as a system schema
                    try
                    {
                        using (IDataReader adminReader = DataProvider.ExecuteReader(query, CommandType.Text))
                        {
                            if (SupportsSchema)
                            while (adminReader.Read())
                            {
                                long adminID = DatabaseUtils.GetLong(adminReader, 0, -1);
                                // A missing id reads as -1, and such rows are skipped.
                                if (adminID > -1)
                                {
                                    string schemaName = DatabaseUtils.GetString(adminReader, 1);
                                    retval.Add(new SchemaInfo(adminID, string.Empty, schemaName, string.Empty));
                                 }
                            }
                        else
                                if (adminReader.Read())
                            {
                                    long adminID = DatabaseUtils.GetLong(adminReader, 0, -1);
                                    if (adminID > -1)
                                    {
                                        string schemaName = DatabaseUtils.GetString(adminReader, 1);
                                        retval.Add(new SchemaInfo(adminID, string.Empty, schemaName, string.Empty));
                                    }
                                }
                        }
                    }
                    catch (Exception xcpt)
                    {
                        Utilities.Log.error(xcpt);
                    }
            }
          
            return retval;
        }

        public virtual List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, decimal> dbSizes)
        {
            List<DatabaseInfo> retval = null;
            // The name mask is matched with LIKE without regard to case; its quotes are doubled
            // before it is embedded in the SQL text.
            string query = string.Format(
SupportsSchema ?
@"
select DISTINCT o.OBJNAME, o.OBJID, o.DESCRIPTION, o.OWNER, d.DB_COLLATION, d.DB_CHARSET, o.SCHEMA
  from _v_object_data o
  join _v_database d on d.objid = o.objid
 where UPPER(OBJTYPE) = 'DATABASE' {0}
 order by o.SCHEMA, o.OBJNAME"
: @"
select DISTINCT o.OBJNAME, o.OBJID, o.DESCRIPTION, o.OWNER, d.DB_COLLATION, d.DB_CHARSET, NULL as SCHEMA
  from _v_object_data o
  join _v_database d on d.objid = o.objid
 where UPPER(OBJTYPE) = 'DATABASE' {0}
 order by OWNER, OBJNAME",
 string.IsNullOrEmpty(nameMask) ? string.Empty : string.Format("AND UPPER(OBJNAME) like UPPER('{0}') ", SqlUtils.DoubleStringQuotes(nameMask)));
 long masterDbId = -1;

            if (query.Length > 0)
            {
                using (IDataReader reader = DataProvider.ExecuteReader(query, CommandType.Text, null))
                {
                    retval = new List<DatabaseInfo>();
                    while (reader.Read())
                    {
                        string name = DatabaseUtils.GetString(reader, 0);
                        string owner = DatabaseUtils.GetString(reader, 3);
                        long id = DatabaseUtils.GetLong(reader, 1);
                        string description = DatabaseUtils.GetString(reader, 2);
                        // Missing collation and charset fall back to BINARY and LATIN9; a missing
                        // schema falls back to the owner, which is what the pre-schema query
                        // relies on.
                        string collation = DatabaseUtils.GetString(reader, 4, "BINARY");
                        string charset = DatabaseUtils.GetString(reader, 5, "LATIN9");
                        string schemaName = DatabaseUtils.GetString(reader, 6, owner);

                        if (string.Compare(name, "MASTER_DB", true) == 0)
                            masterDbId = id;

                        retval.Add(new DatabaseInfo(id, owner, schemaName, name, description, collation, charset));
                    }
                }

                if (includeEntityCounts && retval != null && retval.Count > 0)
                {
                    try
                    {
                        // Counts for all databases come from one call with id 0; a database
                        // missing from the result keeps its existing counts.
                        Dictionary<long, DBEntityCounts> dbCounts = GetEntityCounts(0);
                        if (dbCounts != null)
                        {
                            DBEntityCounts masterDbCnts = null;
                            // The master database counts are looked up only when its id is above
                            // 1, and the value is not used further here.
                            if (masterDbId > 1) dbCounts.TryGetValue(masterDbId, out masterDbCnts);
                            foreach (DatabaseInfo dbInfo in retval)
                            {
                                DBEntityCounts counts = null;
                                if (dbCounts.TryGetValue(dbInfo.ID, out counts))
                                    dbInfo.EntityCounts = counts;
                            }
                        }
                    }
                    catch (Exception xcpt)
                    {
                        Utilities.Log.error(xcpt);
                    }
                }

                if (dbSizes != null)
                {
                    // The caller's dictionary is filled in place; on failure the reference becomes
                    // null, so callers must check it again after the call.
                    dbSizes.Clear();
                    try
                    {
                        Dictionary<Int64, decimal> dics = GetDbSizes(DataProvider);
                        if (dics != null)
                            foreach (var kv in dics)
                                dbSizes[kv.Key] = kv.Value;
                    }
                    catch (Exception xcpt)
                    {
                        dbSizes = null;
                        Utilities.Log.error(xcpt);
                    }
                }
            }
            return retval;
        }

        public List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts)
        {
            Dictionary<long, decimal> dbSizes = null;
            return GetDatabases(nameMask, includeEntityCounts, ref dbSizes);
        }

        public List<DatabaseInfo> GetDatabases(string nameMask)
        {
            return GetDatabases(nameMask, false);
        }

        /// <summary>
        /// Sums allocated bytes over data slices per database id. Databases with no rows in the
        /// slice view are absent rather than 0.
        /// </summary>
        public static Dictionary<Int64, decimal /*size*/ > GetDbSizes(BaseDataProvider provider)
        {
            Dictionary<Int64, decimal> retval = new Dictionary<long, decimal>();

            string query = @"
SELECT o.OBJDB, sum(z.ALLOCATED_BYTES) as ALLOCATED_BYTES
	FROM _V_SYS_OBJECT_DSLICE_INFO z
	JOIN _v_object_data o on o.objid = z.tblid
 GROUP BY o.OBJDB;";
            using (IDataReader reader = provider.ExecuteReader(query, CommandType.Text, null))
                while (reader.Read())
                {
                    // The id is read as a 32-bit value and widened to the long key.
                    Int32 id = reader.GetInt32(0);
                    Decimal size = reader.GetDecimal(1);
                    retval[id] = size;
                }
            return retval;
        }
    }
}
