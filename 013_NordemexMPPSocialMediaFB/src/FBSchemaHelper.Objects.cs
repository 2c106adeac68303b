/*
 * Presents a fixed, single-database catalog to the schema browser: one database and one schema,
 * both with id 1, holding system tables and system scalar functions. The names, columns, comments,
 * arguments and return types of those tables and functions are read from in-memory dictionaries
 * that Initialize fills. Each member that reads those dictionaries calls Initialize first, walks
 * the id-to-name map and then looks up details by name. Other object kinds, such as user tables,
 * views, procedures, keys, triggers, sequences, partitions and libraries, answer with empty
 * collections, null or false. A data provider is built lazily from ConnectionString and the
 * current CommandTimeout on first use.
 */
using System;
using System.Collections.Generic;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
namespace Nordemex.MPP.SocialMedia.FB
{
    public partial class FBSchemaHelper : ISchemaHelper, IDisposable
    {
        /// <summary>
        /// The distribution, organization and grooming names are all empty strings, the same value
        /// for each of these six properties.
        /// </summary>
        public string DistributeOnName => string.Empty;

        public string OrganizeOnName => string.Empty;

        public string DistributeOnRandom => string.Empty;

        public string DistributionUnits => string.Empty;

        public string GroomDBMenuText => string.Empty;

        public string GroomTableCommandName => string.Empty;

        /// <summary>
        /// Built once on first access and cached in provider. The timeout is copied only at that
        /// moment, so setting CommandTimeout later does not reach a provider that already exists.
        /// </summary>
        public BaseDataProvider DataProvider
        {
            get
            {
                if (provider == null)
                {
                    provider = Utilities.CreateDataProvider(ConnectionString, Utilities.Log);
                    provider.CommandTimeout = CommandTimeout;
                }
                return provider;
            }
        }

        public string SystemDBName => FBDbName;

        public int CommandTimeout
        {
            get
            {
                // commandTimeout stays null until the setter runs, so the configured QueryTimeout
                // applies by default. For example, with nothing set and QueryTimeout at 30 this
                // returns 30, and after the setter is given 60 it returns 60. The setter takes an
                // int, so it cannot put the field back to null.
                return commandTimeout == null ? BaseConfig.Cfg.QueryTimeout : (int)this.commandTimeout;
            }
            set
            {
                this.commandTimeout = value;
            }
        }

        /// <summary>
        /// Read when the data provider is first created and copied into each ServerVersion. Set it
        /// before the first DataProvider access, because changing it later does not rebuild the
        /// cached provider.
        /// </summary>
        public string ConnectionString { get; set; }
        

        /// <summary>
        /// A new VersionInfo is built on every read, with fixed version strings and the connection
        /// string current at that moment.
        /// </summary>
        public VersionInfo ServerVersion => new VersionInfo("1.0.0.0", "1.0.0.0", ConnectionString);
        
        // Its tables are system tables (GetSystemTables; GetTables is empty), which the object browser lists by this feature.
        public ServerFeatures Features => ServerFeatures.CurrentDatabaseCommand | ServerFeatures.SystemTable;
        

        /// <summary>
        /// Tools, server OS, commentable object types and group and user attributes are all
        /// reported as None.
        /// </summary>
        public Tools SupportedTools => Tools.None;
        

        public ServerOS ServerOS => ServerOS.None;
         
        public CommentableObjects CommentableObjectTypes => CommentableObjects.None;
        

        public UserGroupAttribute SupportedGroupAttributes => UserGroupAttribute.None;
        

        public UserGroupAttribute SupportedUserAttributes => UserGroupAttribute.None;

        public event EntityScriptCreatedDelegate ScriptCreated;

        /// <summary>
        /// File spaces, table spaces and resource queues are not modeled here. Each call returns a
        /// new empty list, never null.
        /// </summary>
        public List<FileSpaceInfo> GetFileSpaces()
        {
            return new List<FileSpaceInfo>();
        }

        public List<TableSpaceInfo> GetTableSpaces(long fileSpaceID)
        {
            return new List<TableSpaceInfo>();
        }

        public List<ResourceQueueInfo> GetResourceQueues()
        {
            return new List<ResourceQueueInfo>();
        }

        /// <summary>
        /// databaseID is ignored: the single schema, with id 1 and the name FBSchemaName, is
        /// returned for any database id.
        /// </summary>
        public List<SchemaInfo> GetSchemas(long databaseID)
        {
            SchemaInfo si = new SchemaInfo(1, string.Empty, FBSchemaName, string.Empty);
            return new List<SchemaInfo> { si };
        }

        /// <summary>
        /// databaseID is ignored, and the result holds one entry under key 1, the id GetDatabases
        /// gives its only database. Counts come from the lengths of AllTables and AllFunctions, not
        /// from the dictionaries Initialize fills, so they match GetSystemTables and
        /// GetSystemScalarFunctions only while both sources list the same objects.
        /// </summary>
        public Dictionary<long, DBEntityCounts> GetEntityCounts(long databaseID)
        {

            Dictionary <long, DBEntityCounts> dbEntityCounts = new Dictionary<long, DBEntityCounts>();

            DBEntityCounts dbCounts = new DBEntityCounts
            {
                { NodeKind.Table, 1, AllTables.Length },
                { NodeKind.Function, 1, AllFunctions.Length }
            };
            dbEntityCounts[1] = dbCounts;

            return dbEntityCounts;
        }

        /// <summary>
        /// nameMask and includeEntityCounts neither filter nor change the result, and dbSizes is
        /// left as the caller passed it. One DatabaseInfo with id 1 and the name SystemDBName is
        /// returned every time.
        /// </summary>
        public List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, decimal> dbSizes)
        {
            DatabaseInfo dbInfo = new DatabaseInfo(1, string.Empty, string.Empty, SystemDBName, string.Empty, string.Empty, string.Empty);
            return new List<DatabaseInfo> { dbInfo };
        }

        /// <summary>
        /// The shorter overloads chain down to the three-argument form, passing false for entity
        /// counts and a throwaway null size map.
        /// </summary>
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
        /// objectID and version are ignored, so every table's columns come back, keyed by table id.
        /// The lists are the cached instances from allTableColumns, not copies, so a caller that
        /// edits one changes what later calls return. A table name in tables with no entry in
        /// allTableColumns makes the indexer throw KeyNotFoundException.
        /// </summary>
        public Dictionary<long, List<ColumnInfo>> GetColumns(long objectID, VersionInfo version)
        {
            Dictionary<long, List<ColumnInfo>> columns = new Dictionary<long, List<ColumnInfo>>();
            Initialize();
            foreach (long tableOID in tables.Keys)
            {
                string tableName = tables[tableOID];
                columns[tableOID] = allTableColumns[tableName];
            }
            return columns;
        }

        /// <summary>
        /// Builds the full column map and then picks one table from it, so it costs as much as
        /// GetColumns. Returns null when objectID is not a known table id. objectID is passed by
        /// ref but never changed, and the owner, name and parent kind are not used.
        /// </summary>
        public List<ColumnInfo> GetColumnsSingleTable(ref long objectID, string objectOwner, string objectName, VersionInfo version, NodeKind parentObjType)
        {
            List<ColumnInfo> cols = null;
            Dictionary<long, List<ColumnInfo>> colsDict = GetColumns(objectID, version);
            colsDict.TryGetValue(objectID, out cols);
            return cols;
        }

        /// <summary>
        /// Neither the masks nor databaseID filter anything: every table in tables is listed, with
        /// FBSchemaName as both owner and schema. Each table name must be a key in tableComments,
        /// and also in allTableColumns when counts are requested, or the lookup throws.
        /// </summary>
        public List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            List<DBObjectInfo> objects = new List<DBObjectInfo>();
            Initialize();

            foreach (long tableOID in tables.Keys)
            {
                string tableName = tables[tableOID];
                DBObjectInfo objInfo = new DBObjectInfo(tableOID, FBSchemaName, FBSchemaName, tableName, tableComments[tableName]);
                // When counts are not requested, ColumnCount keeps whatever default DBObjectInfo
                // gives it.
                if (getColumnCounts)
                    objInfo.ColumnCount = allTableColumns[tableName].Count;
                objects.Add(objInfo);
            }
            return objects;
        }

        public List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            // This overload always asks for column counts.
            return GetSystemTables(databaseID, ownerMask, nameMask, true, version);
        }

        /// <summary>
        /// objectID and includeBody are ignored, so every function is returned, and the 64k output
        /// is always set to null. Each function name must be a key in functionArgs,
        /// functionComments and functionReturns, or the indexer throws.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetSystemScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            var dict = new Dictionary<long, ProcedureInfo>();
            Initialize();
            foreach (long funcOID in functions.Keys)
            {
                var functionName = functions[funcOID];
                // The parameter count comes from splitting the function's argument text.
                var list = SqlUtils.SplitSPArguments(functionArgs[functionName]);
                // The signature is the name with the argument text appended directly; for example,
                // name F with argument text (A, B) becomes F(A, B).
                var info = new ProcedureInfo(funcOID, FBSchemaName, FBSchemaName, functionName, functionComments[functionName],
                    functionReturns[functionName], list.Count, functionArgs[functionName], $"{functionName}{functionArgs[functionName]}", string.Empty, true, true);
                dict[funcOID] = info;
            }
            return dict;
        }

        /// <summary>
        /// Flattens the keyed result into a list in dictionary enumeration order. The -1 passed as
        /// objectID has no effect, because the keyed overload ignores it. spsGreater64k is not
        /// assigned here, so the caller's list comes back unchanged.
        /// </summary>
        public List<ProcedureInfo> GetSystemScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            Dictionary<long, ProcedureInfo> dict64k = null;
            Dictionary<long, ProcedureInfo> dict = GetSystemScalarFunctions(-1, includeBody, ref dict64k);
            List<ProcedureInfo> list = new List<ProcedureInfo>();
            if (dict != null)
            {
                foreach (ProcedureInfo i in dict.Values)
                {
                    list.Add(i);
                }
            }
            return list;
        }

        /// <summary>
        /// Fetches every function and then looks up objectID, returning null when it is not a
        /// function id. databaseID is not used, and greater64kSPInfo is always null.
        /// </summary>
        public ProcedureInfo GetSystemScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            Dictionary<long, ProcedureInfo> dict64k = null;
            Dictionary<long, ProcedureInfo> dict = GetSystemScalarFunctions(objectID, true, ref dict64k);
            if (dict == null || !(dict.ContainsKey(objectID)))
            {
                return null;
            }
            return dict[objectID];
        }

        /// <summary>
        /// Both overloads return a new empty list whatever the arguments.
        /// </summary>
        public List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        public List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        public Dictionary<long, PartitionInfo> GetTablePartitions(long tableID, VersionInfo version)
        {
            var list = new Dictionary<long, PartitionInfo>();
            return list;
        }

        /// <summary>
        /// Returns null rather than an empty object, while the keyed GetTablePartitions gives an
        /// empty map, so callers need to handle both shapes.
        /// </summary>
        public PartitionInfo GetTablePartitionsSingleTable(long tableID, VersionInfo version)
        {
            PartitionInfo partInfo = null;
            return partInfo;
        }

        /// <summary>
        /// External tables are never listed; both overloads give a new empty list.
        /// </summary>
        public List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        public List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        public Dictionary<long, ExtTableInfo> GetExtTables(long objectID, long databaseID, VersionInfo version)
        {
            var list = new Dictionary<long, ExtTableInfo>();
            return list;
        }

        /// <summary>
        /// Returns null for any id, while the keyed GetExtTables returns an empty map.
        /// </summary>
        public ExtTableInfo GetExtTable(long objectID, long databaseID, VersionInfo version)
        {
            ExtTableInfo extInfo = null;
            return extInfo;
        }

        /// <summary>
        /// Management tables are never listed; both overloads give a new empty list.
        /// </summary>
        public List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        public List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        /// <summary>
        /// All view kinds (plain, materialized, system and management) report none: each listing
        /// overload here and below returns a new empty list, whatever the masks and flags.
        /// </summary>
        public List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        public List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        public List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        public List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        public List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        public List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        public List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        public List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            var list = new List<DBObjectInfo>();
            return list;
        }

        /// <summary>
        /// Keys, triggers and check constraints are never reported. The keyed forms give an empty
        /// map and the single-table forms an empty list, never null.
        /// </summary>
        public Dictionary<long, List<PKColumnInfo>> GetPrimaryKeyColumns(long objectID, long databaseID, VersionInfo version)
        {
            var list = new Dictionary<long, List<PKColumnInfo>>();
            return list;
        }

        public List<PKColumnInfo> GetPrimaryKeyColumnsSingleTable(long objectID, long databaseID, string objectName, VersionInfo version)
        {
            var list = new List<PKColumnInfo>();
            return list;
        }

        public Dictionary<long, List<UKColumnsInfo>> GetUniqueKeyColumns(long objectID, long databaseID, VersionInfo version)
        {
            var list = new Dictionary<long, List<UKColumnsInfo>>();
            return list;
        }

        public List<UKColumnsInfo> GetUniqueKeyColumnsSingleTable(long objectID, long databaseID, VersionInfo version)
        {
            var list = new List<UKColumnsInfo>();
            return list;
        }

        public Dictionary<long, List<TriggerInfo>> GetTriggers(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            var list = new Dictionary<long, List<TriggerInfo>>();
            return list;
        }

        public List<TriggerInfo> GetTriggersSingleTable(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            var list = new List<TriggerInfo>();
            return list;
        }

        public Dictionary<long, List<CheckConstraintInfo>> GetCheckConstraints(long objectID, long databaseID, VersionInfo version)
        {
            var list = new Dictionary<long, List<CheckConstraintInfo>>();
            return list;
        }

        public List<CheckConstraintInfo> GetCheckConstraintsSingleTable(long objectID, long databaseID, VersionInfo version)
        {
            var list = new List<CheckConstraintInfo>();
            return list;
        }

        /// <summary>
        /// No sequences are listed.
        /// </summary>
        public List<SequenceInfo> GetSequences(long dbID, VersionInfo version)
        {
            var list = new List<SequenceInfo>();
            return list;
        }

        /// <summary>
        /// Returns false and leaves the entries in infos untouched.
        /// </summary>
        public bool GetSequenceDetails(List<SequenceInfo> infos, VersionInfo version)
        {
            return false;
        }

        /// <summary>
        /// greater64k is left as the caller passed it, here and in the materialized variant, while
        /// the system and management variants set it to null. The single-definition lookups all
        /// return null with isGreater64k set to false.
        /// </summary>
        public Dictionary<long, ViewInfo> GetViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            var dict = new Dictionary<long, ViewInfo>();
            return dict;
        }

        public ViewInfo GetViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            ViewInfo info = null;
            return info;
        }

        public Dictionary<long, ViewInfo> GetMaterializedViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            var dict = new Dictionary<long, ViewInfo>();
            return dict;
        }

        public ViewInfo GetMaterializedViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            ViewInfo info = null;
            return info;
        }

        public Dictionary<long, ViewInfo> GetSystemViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            greater64k = null;
            var dict = new Dictionary<long, ViewInfo>();
            return dict;
        }

        public ViewInfo GetSystemViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            ViewInfo info = null;
            return info;
        }

        /// <summary>
        /// Unlike the other view-definition maps, this one returns null instead of an empty
        /// dictionary.
        /// </summary>
        public Dictionary<long, ViewInfo> GetManagementViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            greater64k = null;
            return null;
        }

        public ViewInfo GetManagementViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            return null;
        }

        /// <summary>
        /// For stored procedures, the keyed and list forms return empty collections and set the 64k
        /// output to null. The single lookup returns null.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            Dictionary<long, ProcedureInfo> dict = new Dictionary<long, ProcedureInfo>();
            return dict;
        }

        public List<ProcedureInfo> GetSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            List<ProcedureInfo> list = new List<ProcedureInfo>();
            return list;
        }

        public ProcedureInfo GetSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// The keyed system-procedure form returns null, not an empty map, while its list form
        /// returns an empty list.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetSystemSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            Dictionary<long, ProcedureInfo> dict = null;
            return dict;
        }

        public List<ProcedureInfo> GetSystemSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            List<ProcedureInfo> list = new List<ProcedureInfo>();
            return list;
        }

        public ProcedureInfo GetSystemSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// User scalar functions are always empty. The functions that do exist are served only
        /// through GetSystemScalarFunctions.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            Dictionary<long, ProcedureInfo> dict = new Dictionary<long, ProcedureInfo>();
            return dict;
        }

        public List<ProcedureInfo> GetScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            List<ProcedureInfo> list = new List<ProcedureInfo>();
            return list;
        }

        public ProcedureInfo GetScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// The keyed table-function form returns null, while GetSystemTableFunctions returns an
        /// empty map, so callers iterating the result must check for null.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            Dictionary<long, ProcedureInfo> dict = null;
            return dict;
        }

        public List<ProcedureInfo> GetTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            List<ProcedureInfo> list = new List<ProcedureInfo>();
            return list;
        }

        public ProcedureInfo GetTableFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// System table functions report none; the keyed and list forms give empty collections, and
        /// the single lookup gives null.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetSystemTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            Dictionary<long, ProcedureInfo> dict = new Dictionary<long, ProcedureInfo>();
            return dict;
        }

        public List<ProcedureInfo> GetSystemTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            List<ProcedureInfo> list = new List<ProcedureInfo>();
            return list;
        }

        public ProcedureInfo GetSystemTableFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// Libraries are never listed; both forms return new empty collections whatever includeBody
        /// and version are.
        /// </summary>
        public Dictionary<long, LibraryInfo> GetLibrariesDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            Dictionary<long, LibraryInfo> libs = new Dictionary<long, LibraryInfo>();
            return libs;
        }

        public List<LibraryInfo> GetLibrariesDefinitions(bool includeBody, VersionInfo version)
        {
            List<LibraryInfo> libs = new List<LibraryInfo>();
            return libs;
        }
    }
}
