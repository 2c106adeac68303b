/*
 * Serves as the abstract base for per-server schema helpers. Nearly every schema query, DDL
 * generator, alter-script builder and form factory is declared abstract here. The class implements
 * only convenience overloads on top of them: most single-object getters call the matching batch
 * method with one object ID, then return the entry under that key, or null when the dictionary is
 * null or lacks it. Connection state is shared through three fields. Setting ConnectionString
 * disposes the lazily built provider and swaps the per-connection object cache, and DataProvider
 * rebuilds the provider on next use. Object IDs pack a database ID, a NodeKind and a sequence into
 * one long; helper methods decode them and look up names in the object cache to build WHERE/AND
 * fragments. Event subscriptions are updated with compare-and-swap loops rather than locks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Data
{
    using DatabaseUtils = Nordemex.MPP.Common.DatabaseUtils;

    public abstract class IDlessSchemaHelper : ISchemaHelper, IDisposable
    {
        #region Members

        /// <summary>
        /// Per-connection cache taken from ObjectCacheManager in the ConnectionString setter and
        /// handed back in ReleaseCache. LookupDB and the object-ID helpers dereference it without a
        /// null check, so a connection string must be assigned before any of them runs.
        /// </summary>
        protected ObjectCache objectCache;
        protected VersionInfo version;
        /// <summary>
        /// Created on first read of DataProvider and cleared by DisposeOfProvider. A null value
        /// means the next DataProvider read builds a fresh one from the current ConnectionString.
        /// </summary>
        protected BaseDataProvider provider;

        #region ISchemaHelper Members

        public abstract string DistributeOnName { get; }

        public abstract string OrganizeOnName { get; }

        public abstract string DistributeOnRandom { get; }

        public abstract string DistributionUnits { get; }

        public abstract string GroomDBMenuText { get; }

        public abstract string GroomTableCommandName { get; }

        public abstract string SystemDBName { get; }

        public abstract VersionInfo ServerVersion { get; }

        public abstract ServerFeatures Features { get; }

        public abstract Tools SupportedTools { get; }

        public abstract CommentableObjects CommentableObjectTypes { get; }

        public abstract UserGroupAttribute SupportedGroupAttributes { get; }

        public abstract UserGroupAttribute SupportedUserAttributes { get; }

        public abstract List<FileSpaceInfo> GetFileSpaces();

        public abstract List<TableSpaceInfo> GetTableSpaces(long fileSpaceID);

        public abstract List<ResourceQueueInfo> GetResourceQueues();

        public abstract List<SchemaInfo> GetSchemas(long databaseID);

        public abstract Dictionary<long, DBEntityCounts> GetEntityCounts(long databaseID);

        /// <summary>
        /// The two GetDatabases overloads below funnel into this method, so an implementation only
        /// has to handle this signature.
        /// </summary>
        public abstract List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, decimal> dbSizes);

        /// <summary>
        /// Passes a local null dictionary by ref, so any sizes the implementation puts there are
        /// dropped and the caller gets only the list.
        /// </summary>
        public virtual List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts) {
            Dictionary<long, decimal> sizes = null;
            return GetDatabases(nameMask, includeEntityCounts, ref sizes);
        }

        /// <summary>
        /// Same as the two-argument overload with entity counts turned off.
        /// </summary>
        public virtual List<DatabaseInfo> GetDatabases(string nameMask) {
            return GetDatabases(nameMask, false);
        }

        public abstract List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);

        /// <summary>
        /// Delegates with getColumnCounts set to false; the same pattern is used for GetViews and
        /// GetSystemViews below.
        /// </summary>
        public virtual List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, VersionInfo version) {
            return GetTables(databaseID, ownerMask, nameMask, false, version);
        }

        public abstract Dictionary<long, PartitionInfo> GetTablePartitions(long tableID, VersionInfo version);

        public abstract PartitionInfo GetTablePartitionsSingleTable(long tableID, VersionInfo version);

        public abstract List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);

        public abstract List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, VersionInfo version);

        public abstract List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);

        public abstract List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, VersionInfo version);

        public abstract Dictionary<long, ExtTableInfo> GetExtTables(long objectID, long databaseID, VersionInfo version);

        public abstract ExtTableInfo GetExtTable(long objectID, long databaseID, VersionInfo version);

        public abstract List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);

        public abstract List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, VersionInfo version);

        public abstract List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);

        public virtual List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, VersionInfo version) {
            return GetViews(databaseID, ownerMask, nameMask, false, version);
        }

        public abstract List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);

        public abstract List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, VersionInfo version);

        public abstract List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);

        public virtual List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, VersionInfo version) {
            return GetSystemViews(databaseID, ownerMask, nameMask, false, version);
        }

        public abstract List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);

        public abstract List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, VersionInfo version);

        /// <summary>
        /// Returns columns keyed by object ID; GetColumnsSingleTable reads one key out of this
        /// result.
        /// </summary>
        public abstract Dictionary<long, List<ColumnInfo>> GetColumns(long objectID, VersionInfo version);

        /// <summary>
        /// Calls GetColumns for the given ID and uses TryGetValue, so the result is null both when
        /// the batch call returns null and when the ID is absent. The ref parameter lets an
        /// override replace the ID; this default passes it through unchanged.
        /// </summary>
        public virtual List<ColumnInfo> GetColumnsSingleTable(ref long objectID, string objectOwner, string objectName, VersionInfo version, NodeKind parentObjType) {
            List<ColumnInfo> result = null;
            Dictionary<long, List<ColumnInfo>> cols = GetColumns(objectID, version);
            if (cols != null)
            {
                cols.TryGetValue(objectID, out result);
            }
            return result;
        }

        public abstract Dictionary<long, List<PKColumnInfo>> GetPrimaryKeyColumns(long objectID, long databaseID, VersionInfo version);

        /// <summary>
        /// Runs the batch primary-key query for one object and picks that object's list. It checks
        /// ContainsKey before indexing, so a missing key yields null instead of a
        /// KeyNotFoundException.
        /// </summary>
        public virtual List<PKColumnInfo> GetPrimaryKeyColumnsSingleTable(long objectID, long databaseID, string objectName, VersionInfo version) {
            Dictionary<long, List<PKColumnInfo>> pks = GetPrimaryKeyColumns(objectID, databaseID, version);
            return (pks == null || !pks.ContainsKey(objectID)) ? null : pks[objectID];
        }

        public abstract Dictionary<long, List<UKColumnsInfo>> GetUniqueKeyColumns(long objectID, long databaseID, VersionInfo version);

        public abstract List<UKColumnsInfo> GetUniqueKeyColumnsSingleTable(long objectID, long databaseID, VersionInfo version);

        public abstract Dictionary<long, List<IndexInfo>> GetIndexes(long objectID, long databaseID, VersionInfo version);

        /// <summary>
        /// Same one-key extraction as the primary-key version, applied to GetIndexes.
        /// </summary>
        public virtual List<IndexInfo> GetIndexesSingleTable(long objectID, long databaseID, VersionInfo version) {
            Dictionary<long, List<IndexInfo>> indexes = GetIndexes(objectID, databaseID, version);
            return (indexes == null || !indexes.ContainsKey(objectID)) ? null : indexes[objectID];
        }

        public abstract Dictionary<long, List<FKInfo>> GetForeignKeys(long objectID, long dbID, VersionInfo version);

        /// <summary>
        /// Same one-key extraction, applied to GetForeignKeys.
        /// </summary>
        public virtual List<FKInfo> GetForeignKeysSingleTable(long objectID, long dbID, VersionInfo version) {
            Dictionary<long, List<FKInfo>> fks = GetForeignKeys(objectID, dbID, version);
            return (fks == null || !fks.ContainsKey(objectID)) ? null : fks[objectID];
        }

        public abstract List<FKInfo> GetReferencingForeignKeys(long objectID, long dbID, VersionInfo version);

        public abstract Dictionary<long, List<TriggerInfo>> GetTriggers(long objectID, long databaseID, bool includeBody, VersionInfo version);

        /// <summary>
        /// Same one-key extraction, applied to GetTriggers; includeBody is forwarded unchanged.
        /// </summary>
        public virtual List<TriggerInfo> GetTriggersSingleTable(long objectID, long databaseID, bool includeBody, VersionInfo version) {
            Dictionary<long, List<TriggerInfo>> triggers = GetTriggers(objectID, databaseID, includeBody, version);
            return (triggers == null || !triggers.ContainsKey(objectID)) ? null : triggers[objectID];
        }

        public abstract Dictionary<long, List<CheckConstraintInfo>> GetCheckConstraints(long objectID, long databaseID, VersionInfo version);

        public abstract List<CheckConstraintInfo> GetCheckConstraintsSingleTable(long objectID, long databaseID, VersionInfo version);

        public abstract List<SequenceInfo> GetSequences(long dbID, VersionInfo version);

        public abstract bool GetSequenceDetails(List<SequenceInfo> infos, VersionInfo version);

        /// <summary>
        /// The ref greater64k dictionary is a second output keyed by object ID that implementations
        /// may fill alongside the main result. The single-view wrappers below differ in whether
        /// they pass a dictionary or null.
        /// </summary>
        public abstract Dictionary<long, ViewInfo> GetViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k);

        public abstract Dictionary<long, ViewInfo> GetMaterializedViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k);

        public abstract ViewInfo GetMaterializedViewDefinition(long objectID, long databaseID, out bool isGreater64k);

        public abstract Dictionary<long, ViewInfo> GetSystemViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k);

        public abstract Dictionary<long, ViewInfo> GetManagementViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k);

        public abstract Dictionary<long, ProcedureInfo> GetSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k);

        /// <summary>
        /// Passes -1 as the object ID and a null greater64k dictionary, then copies the values of
        /// the returned dictionary into a new list. The list order follows the dictionary's
        /// enumeration. The caller's spsGreater64k is never assigned here. A null dictionary gives
        /// an empty list, so callers never receive null.
        /// </summary>
        public virtual List<ProcedureInfo> GetSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k) {
            Dictionary<long, ProcedureInfo> greater64k = null;
            Dictionary<long, ProcedureInfo> dic = GetSPsDefinitions(-1, includeBody, ref greater64k);

            List<ProcedureInfo> list = new List<ProcedureInfo>();
            if (dic != null) {
                foreach (ProcedureInfo pi in dic.Values) {
                    list.Add(pi);
                }
            }
            return list;
        }

        /// <summary>
        /// Unlike the list overload, this one allocates a real greater64k dictionary so the
        /// implementation can add to it. It always requests bodies.
        /// </summary>
        public virtual ProcedureInfo GetSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo) {
            Dictionary<long, ProcedureInfo> greater64k = new Dictionary<long, ProcedureInfo>();
            Dictionary<long, ProcedureInfo> dic = GetSPsDefinitions(objectID, true, ref greater64k);

            // TryGetValue sets the out parameter to the entry for this ID, or to null when there
            // is none, so the out value is defined on every path.
            greater64k.TryGetValue(objectID, out greater64kSPInfo);

            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        public abstract Dictionary<long, ProcedureInfo> GetSystemSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k);

        public abstract List<ProcedureInfo> GetSystemSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k);

        public abstract ProcedureInfo GetSystemSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo);

        public abstract Dictionary<long, ProcedureInfo> GetScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k);

        /// <summary>
        /// Same shape as the stored-procedure list overload: object ID -1, null side dictionary,
        /// copy values into a list, and an empty list when nothing comes back. It is not virtual,
        /// so subclasses cannot replace it.
        /// </summary>
        public List<ProcedureInfo> GetScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k) {
            Dictionary<long, ProcedureInfo> greater64k = null;
            Dictionary<long, ProcedureInfo> dic = GetScalarFunctions(-1, includeBody, ref greater64k);

            List<ProcedureInfo> list = new List<ProcedureInfo>();
            if (dic != null) {
                foreach (ProcedureInfo pi in dic.Values) {
                    list.Add(pi);
                }
            }
            return list;
        }

        /// <summary>
        /// The out parameter is always null here, and the side dictionary passed down is null. Only
        /// the main dictionary's entry for objectID is returned, with bodies requested.
        /// </summary>
        public ProcedureInfo GetScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo) {
            greater64kSPInfo = null;
            Dictionary<long, ProcedureInfo> greater64k = null;
            Dictionary<long, ProcedureInfo> dic = GetScalarFunctions(objectID, true, ref greater64k);

            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        public abstract Dictionary<long, ProcedureInfo> GetSystemScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k);

        public abstract List<ProcedureInfo> GetSystemScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k);

        public abstract Dictionary<long, ProcedureInfo> GetTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k);

        public abstract List<ProcedureInfo> GetTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k);

        public abstract Dictionary<long, ProcedureInfo> GetSystemTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k);

        public abstract List<ProcedureInfo> GetSystemTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k);

        public abstract Dictionary<long, LibraryInfo> GetLibrariesDefinitions(long objectID, bool includeBody, VersionInfo version);

        public abstract List<LibraryInfo> GetLibrariesDefinitions(bool includeBody, VersionInfo version);

        public abstract Dictionary<long, UDFInfo> GetUDFsDefinitions(long objectID, bool includeBody, VersionInfo version);

        public abstract List<UDFInfo> GetUDFsDefinitions(bool includeBody, VersionInfo version);

        public abstract Dictionary<long, AggregateInfo> GetAggregatesDefinitions(long objectID, bool includeBody, VersionInfo version);

        public abstract List<AggregateInfo> GetAggregatesDefinitions(bool includeBody, VersionInfo version);

        public abstract Dictionary<long, UDFInfo> GetWindowFunctionsDefinitions(long objectID, bool includeBody, VersionInfo version);

        public abstract List<UDFInfo> GetWindowFunctionsDefinitions(bool includeBody, VersionInfo version);

        public abstract Dictionary<long, SynonymInfo> GetSynonyms(long objectID, VersionInfo version);

        public abstract List<SynonymInfo> GetSynonyms(VersionInfo version);

        public abstract List<OperatorInfo> GetOperators();
        #endregion

        /// <summary>
        /// Reports isGreater64k as false in every case and passes a null side dictionary. The
        /// result is only the main dictionary's entry for this ID.
        /// </summary>
        public virtual ViewInfo GetViewDefinition(long objectID, long databaseID, out bool isGreater64k) {
            isGreater64k = false;
            Dictionary<long, ViewInfo> greater64k = null;
            Dictionary<long, ViewInfo> dic = GetViewDefinitions(objectID, databaseID, ref greater64k);
            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        public virtual ViewInfo GetSystemViewDefinition(long objectID, long databaseID, out bool isGreater64k) {
            isGreater64k = false;
            Dictionary<long, ViewInfo> greater64k = null;
            Dictionary<long, ViewInfo> dic = GetSystemViewDefinitions(objectID, databaseID, ref greater64k);
            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        /// <summary>
        /// Unlike the other single-view wrappers, this one passes a real side dictionary and
        /// inspects it afterwards.
        /// </summary>
        public virtual ViewInfo GetManagementViewDefinition(long objectID, long databaseID, out bool isGreater64k) {
            isGreater64k = false;
            Dictionary<long, ViewInfo> greater64k = new Dictionary<long, ViewInfo>();
            Dictionary<long, ViewInfo> dic = GetManagementViewDefinitions(objectID, databaseID, ref greater64k);
            ViewInfo value = null;
            // isGreater64k becomes true exactly when the implementation put this ID into the side
            // dictionary. value then holds that entry.
            isGreater64k = greater64k.TryGetValue(objectID, out value);
            // The side dictionary's entry overwrites the main one. Example: if both dictionaries
            // hold key 42, the call returns the side entry and isGreater64k is true. If only the
            // main dictionary has 42, it returns the main entry and the flag is false.
            if (isGreater64k) {
                dic[objectID] = value;
            }

            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        /// <summary>
        /// Same wrapper pattern as GetScalarFunction, applied to system scalar functions: out value
        /// null, null side dictionary, bodies requested.
        /// </summary>
        public virtual ProcedureInfo GetSystemScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo) {
            greater64kSPInfo = null;
            Dictionary<long, ProcedureInfo> greater64k = null;
            Dictionary<long, ProcedureInfo> dic = GetSystemScalarFunctions(objectID, true, ref greater64k);

            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        /// <summary>
        /// Same wrapper pattern, applied to table functions.
        /// </summary>
        public virtual ProcedureInfo GetTableFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo) {
            greater64kSPInfo = null;
            Dictionary<long, ProcedureInfo> greater64k = null;
            Dictionary<long, ProcedureInfo> dic = GetTableFunctions(objectID, true, ref greater64k);

            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        /// <summary>
        /// Same wrapper pattern, applied to system table functions.
        /// </summary>
        public virtual ProcedureInfo GetSystemTableFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo) {
            greater64kSPInfo = null;
            Dictionary<long, ProcedureInfo> greater64k = null;
            Dictionary<long, ProcedureInfo> dic = GetSystemTableFunctions(objectID, true, ref greater64k);

            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        /// <summary>
        /// Fetches library definitions for the one ID and returns that entry, or null when the
        /// dictionary is null or lacks the key. includeBody and version are forwarded as given.
        /// </summary>
        public virtual LibraryInfo GetLibraryDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version) {
            Dictionary<long, LibraryInfo> dic = GetLibrariesDefinitions(objectID, includeBody, version);

            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        /// <summary>
        /// Same one-key extraction over GetUDFsDefinitions.
        /// </summary>
        public virtual UDFInfo GetUDFDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version) {
            Dictionary<long, UDFInfo> dic = GetUDFsDefinitions(objectID, includeBody, version);

            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        /// <summary>
        /// Same one-key extraction over GetAggregatesDefinitions.
        /// </summary>
        public virtual AggregateInfo GetAggregateDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version) {
            Dictionary<long, AggregateInfo> dic = GetAggregatesDefinitions(objectID, includeBody, version);

            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        /// <summary>
        /// Same one-key extraction over GetWindowFunctionsDefinitions.
        /// </summary>
        public virtual UDFInfo GetWindowFunctionDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version) {
            Dictionary<long, UDFInfo> dic = GetWindowFunctionsDefinitions(objectID, includeBody, version);

            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        /// <summary>
        /// Same one-key extraction over GetSynonyms(objectID, version).
        /// </summary>
        public virtual SynonymInfo GetSynonym(long objectID, long databaseID, VersionInfo version) {
            Dictionary<long, SynonymInfo> dic = GetSynonyms(objectID, version);

            return (dic == null || !dic.ContainsKey(objectID)) ? null : dic[objectID];
        }

        public abstract UserGroupInfo LookupUserGroup(List<UserGroupInfo> list, long groupID);

        public abstract List<UserGroupInfo> GetUsersAndGroups(out List<UserInfo> allUsers);

        public abstract string GetTableDDL(DBObjectInfo table, List<ColumnInfo> columns, List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetRenameTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetViewDDL(DBObjectInfo info, ViewInfo view, List<IndexInfo> indexes, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetRenameViewDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetMaterializedViewDDL(DBObjectInfo info, ViewInfo view, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetRenameMatViewDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetSPDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetRenameSPDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetDropSPDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetScalarFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetTableFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetRenameScalarFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetRenameTableFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetDropScalarFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetDropTableFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetUDFDDL(UDFInfo udf, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetRenameUDFDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetDropUDFDDL(UDFInfo udf, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetUDADDL(AggregateInfo uda, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetRenameUDADDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetDropUDADDL(AggregateInfo uda, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetWindowFunctionDDL(UDFInfo windowFunction, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetRenameWindowFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetDropWindowFunctionDDL(UDFInfo windowFunction, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetExtTableDDL(DBObjectInfo table, ExtTableInfo options, List<ColumnInfo> columns, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetRenameExtTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetSequenceDDL(SequenceInfo sequence, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetRenameSequenceDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetDictionaryScript(DictionaryInfo dictionary, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetSynonymDDL(SynonymInfo synonym, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetRenameSynonymDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract string GetDBDDL(DatabaseInfo db, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract Dictionary<long, DataSliceCountEntity> GetTableDistribution(long tableID, string tableName, int commandTimeout, VersionInfo version, out bool supportsDeletedCount);

        public abstract string GetRedistributeTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer);

        public abstract string GetRepopulateTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer);

        /// <summary>
        /// Takes a file name and reports through the ref flag whether an output file was produced.
        /// WriteDDL below takes the same object lists and definition dictionaries but writes to a
        /// supplied TextWriter instead.
        /// </summary>
        public abstract void CreateDDL(string fileName, DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes, Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions, Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, ref bool outputFileCreated, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void WriteDDL(DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes, Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions, Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, TextWriter writer, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetDictionariesData(List<DictionaryInfo> dicts, bool isLowerCaseSystem, bool isCaseSensitiveSystem, VersionInfo version);

        public abstract void CommentOnObject(string objectName, CommentableObjects objectType, string comment);

        public abstract string CreateAlterScript(object diffContainer, bool firstToSecond, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetAlterTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetAlterViewScript(StringBuilder sb, DBObjectInfo srcView, ViewInfo srcDefinition, DBObjectInfo dstView, ViewInfo dstDefinition, bool isMaterialized, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetAlterExtTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, ExtTableInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetAlterSequenceScript(StringBuilder sb, SequenceInfo srcSequence, SequenceInfo dstSequence, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetAlterSynonymScript(StringBuilder sb, SynonymInfo srcSynonym, SynonymInfo dstSynonym, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetAlterSPScript(StringBuilder sb, ProcedureInfo srcProcedure, ProcedureInfo dstProcedure, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetAlterDictionariesScript(StringBuilder sb, DictionaryInfo srcDictionary, DictionaryInfo dstDictionary, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetAlterFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetAlterAggregateScript(StringBuilder sb, AggregateInfo srcInfo, AggregateInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetAlterWindowFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetAlterScalarFunctionScript(StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        public abstract void GetAlterTableFunctionScript(StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);

        /// <summary>
        /// Receives the provider to run on as an argument rather than using the DataProvider
        /// property. useSSH is passed by ref, so the implementation can change it for the caller.
        /// </summary>
        public abstract void ExecuteImmediate(Form parent, ExecImmediatelyPromptDelegate onPrompt, BaseDataProvider provider, string definition, string commentSQL, bool warnLongSQL, Exception cancelError, ref bool useSSH);

        public abstract bool IsWarning(Exception e);

        public abstract string GetTopNSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, string columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool distinct);

        public abstract string GetColumnsRowCountSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, List<string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer);

        public abstract string GetTopNDublicatesSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, Dictionary<long, string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool showWholeRecords);

        public abstract string GetAutoincrementSpecification(ColumnInfo column);

        public abstract Dictionary<string, decimal> GetTablesRowCount();

        public abstract List<DataTypeInfo> GetDataTypes();

        public abstract bool IsLowerCaseServer();

        public abstract bool IsCaseSensitiveServer();

        public abstract ServerFeatures GetDBSystemObjectTypes(string dbName);

        public abstract Form CreateTableSizesForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB);

        public abstract Form CreateTableStorageForm(string connectionString, long tableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB);

        public abstract Form CreateQueryHistoryForm(string connectionString, bool showAll);

        public abstract Form CreateGroomingForm(string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer);

        public abstract string GetGroomingStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer);

        public abstract string GetAnalyzeStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer);

        public abstract Form GetSPPropertiesForm(DataSet ds, DataRow definitionRow, bool isNew);

        public abstract Form GetExplainQueryForm(string connectionString, string sql);

        public abstract Form GetShowDiskUsageForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer);

        public abstract Form GetServerExplorer(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer);

        public abstract Form GetDataImportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns);

        public abstract Form GetDataExportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns);

        public abstract DataSet GetFrequencyDistribution(string owner, string table, ColumnInfo column, bool round, int intervalCount, ChartNullHandling nullHandling, double nullValue);

        public abstract CodeSnippets CodeSnippets { get; }

        public abstract bool ShowNewFunctionWizard(string connectionString, DatabaseUtils.UDXType udxType, out string name, out string sql, out Form editForm, bool isLowerCaseServer, bool isCaseSensitiveServer);

        public abstract long GetSessionID(BaseDataProvider provider);

        public abstract void KillSession(long sessionID, bool beNice);

        public abstract DataSet GetSessions(string db, string user, string clientAddress, string status, out string sessionIDColumnName,
            out string dbColumnName, out string userColumnName, out string clientAddressColumnName,
            out string statusColumnName, out string sqlColumnName, out string planIDColumnName);

        public abstract void DownloadAndShowPlan(long planID);

        public abstract void ImportStream(string streamName, DBObjectInfo table, bool createTable, bool dropTable, bool truncateTable,
            List<ColumnInfo> columns, Dictionary<string, string> columnMapping, List<PKColumnInfo> pKeys, List<FKInfo> fKeys,
            List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers,
            char fieldDelimiter, string nullValue, DataImportStreamRequiredDelegate onStreamRequired, string logDir,
            Nordemex.MPP.Common.Jobs.JobProgressDelegate jobProgress);
        #endregion

        #region Protected
        /// <summary>
        /// Protected, so instances exist only through concrete subclasses. All fields start from
        /// the initializers below.
        /// </summary>
        protected IDlessSchemaHelper() { }

        /// <summary>
        /// Starts empty. ReleaseCache skips releasing while it is empty, and the setter compares
        /// new values against it.
        /// </summary>
        protected string connectionString = String.Empty;
        /// <summary>
        /// Null means "use the configured default"; see the CommandTimeout getter.
        /// </summary>
        protected int? commandTimeout = null;
        /// <summary>
        /// Defaults to Linux and is exposed read-only through the ServerOS property. No code shown
        /// here assigns it afterwards.
        /// </summary>
        protected ServerOS os = ServerOS.Linux;
        /// <summary>
        /// Backing delegate for ScriptCreated. The accessors below replace it atomically, and
        /// OnScriptCreated invokes it.
        /// </summary>
        private EntityScriptCreatedDelegate _ScriptCreated;
        /// <summary>
        /// Backing delegate for NewPasswordNeeded, maintained by the same compare-and-swap
        /// accessors as ScriptCreated.
        /// </summary>
        private NewPasswordNeededDelegate _NewPasswordNeeded;
        protected abstract bool IsSystemDB(string db);
        /// <summary>
        /// Routine lookup for implementations, parameterized by object-type filter text and a
        /// NodeKind. The greater64k dictionary is passed by value here, so it is filled in place
        /// rather than replaced.
        /// </summary>
        protected abstract Dictionary<long, Nordemex.MPP.Common.SchemaEntities.ProcedureInfo> GetRoutines(long objectID, bool includeBody, Dictionary<long, ProcedureInfo> spsGreater64k, string objectTypes, NodeKind objectType);
        protected abstract Dictionary<long, List<FKInfo>> DoGetForeignKeys(long objectID, long parentObjectID);
        #endregion

        #region events

        /// <summary>
        /// Custom accessors give a lock-free subscription for concurrent callers.
        /// </summary>
        public event EntityScriptCreatedDelegate ScriptCreated
        {
            add
            {
                EntityScriptCreatedDelegate head;
                EntityScriptCreatedDelegate tmp;
                do
                {
                    // Snapshot the current delegate chain; the swap below succeeds only if the
                    // field still equals this snapshot.
                    head = _ScriptCreated;
                    EntityScriptCreatedDelegate compared = (EntityScriptCreatedDelegate)Delegate.Combine(head, value);
                    // CompareExchange returns the value the field held before the call. If another
                    // thread changed the field after the snapshot, tmp differs from head, nothing
                    // is written, and the loop retries with a fresh snapshot, so no concurrent
                    // subscription is lost.
                    tmp = (EntityScriptCreatedDelegate)System.Threading.Interlocked.CompareExchange<EntityScriptCreatedDelegate>(ref _ScriptCreated, compared, head);
                } while (tmp != head);
            }
            // Delegate.Remove yields null once the last handler is gone, which returns the field
            // to null. OnScriptCreated then skips building event args.
            remove
            {
                EntityScriptCreatedDelegate head;
                EntityScriptCreatedDelegate tmp;
                do
                {
                    head = _ScriptCreated;
                    EntityScriptCreatedDelegate compared = (EntityScriptCreatedDelegate)Delegate.Remove(head, value);
                    tmp = (EntityScriptCreatedDelegate)System.Threading.Interlocked.CompareExchange<EntityScriptCreatedDelegate>(ref _ScriptCreated, compared, head);
                } while (tmp != head);
            }
        }

        /// <summary>
        /// Same compare-and-swap add/remove scheme as ScriptCreated, applied to the password
        /// event's backing field.
        /// </summary>
        public event NewPasswordNeededDelegate NewPasswordNeeded
        {
            add
            {
                NewPasswordNeededDelegate head;
                NewPasswordNeededDelegate tmp;
                do
                {
                    head = _NewPasswordNeeded;
                    var compared = (NewPasswordNeededDelegate)Delegate.Combine(head, value);
                    tmp = (NewPasswordNeededDelegate)System.Threading.Interlocked.CompareExchange(ref _NewPasswordNeeded, compared, head);
                } while (tmp != head);
            }
            remove
            {
                NewPasswordNeededDelegate head;
                NewPasswordNeededDelegate tmp;
                do
                {
                    head = _NewPasswordNeeded;
                    var compared = (NewPasswordNeededDelegate)Delegate.Remove(head, value);
                    tmp = (NewPasswordNeededDelegate)System.Threading.Interlocked.CompareExchange(ref _NewPasswordNeeded, compared, head);
                } while (tmp != head);
            }
        }

        /// <summary>
        /// Default does nothing; the ref parameter lets an override rewrite the SQL text in place
        /// before use.
        /// </summary>
        public virtual void PreProcessSQL(ref string sql) {
        }
        #endregion

        #region properties

        /// <summary>
        /// The getter resolves the effective timeout. The setter takes a plain int, so once
        /// assigned the value stays fixed; this property cannot switch back to the configured
        /// default.
        /// </summary>
        public virtual int CommandTimeout {
            get 
            {
                // Example: with nothing assigned and BaseConfig.Cfg.QueryTimeout at 30, this
                // returns 30. After CommandTimeout = 120, it returns 120 no matter what the config
                // says.
                return commandTimeout.HasValue ? commandTimeout.Value : BaseConfig.Cfg.QueryTimeout;
            }
            set { commandTimeout = value; }
        }

        public virtual string ConnectionString {
            get {
                return connectionString;
            }
            set {
                // The comparison ignores case, so a value differing only in letter case keeps the
                // existing provider and cache. Assigning the same string again is a no-op.
                if (String.Compare(connectionString, value, true) != 0) {
                    // The provider and cache are released while connectionString still holds the
                    // old value. ReleaseCache identifies the cache by ConnectionString, so
                    // assigning first would release the new connection's cache instead.
                    DisposeOfProvider();
                    ReleaseCache();
                    connectionString = value;
                    // Fetches the cache for the new string. The provider stays null until
                    // DataProvider is next read, which then connects with this string.
                    objectCache = ObjectCacheManager.GetObjectCache(connectionString);
                }
            }
        }
        #endregion

        #region OnScriptCreated

        /// <summary>
        /// Builds event args only when at least one handler is attached. The handler receives the
        /// same StringBuilder the caller passed in, along with the object kind, ID and stage.
        /// </summary>
        protected virtual void OnScriptCreated(NodeKind objectKind, long objectID, ScriptGenerationStage stage, StringBuilder sb) {
            if (_ScriptCreated != null) {
                var e = new EntityScriptCreatedEventArgs(objectKind, objectID, stage, sb);
                _ScriptCreated(this,e);
            }
        }
        #endregion

        #region Server OS
        public virtual ServerOS ServerOS {
            get {
                return os;
            }
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Disposes of the object
        /// </summary>
        public virtual void Dispose() {
            // Same teardown order as a connection-string change: provider first, then the cache
            // for the current string. connectionString itself is kept.
            DisposeOfProvider();
            ReleaseCache();
        }
        #endregion

        #region DB Objects

        #region ReleaseCache

        /// <summary>
        /// Releases only when a cache was obtained and the connection string is non-empty. That
        /// covers a helper that never had a connection assigned.
        /// </summary>
        protected virtual void ReleaseCache() {
            if (objectCache != null && !String.IsNullOrEmpty(ConnectionString)) {
                ObjectCacheManager.ReleaseObjectCache(ConnectionString);
            }
        }
        #endregion

        #region DisposeOfProvider

        /// <summary>
        /// Does nothing when no provider exists, so calling it repeatedly is harmless.
        /// </summary>
        protected virtual void DisposeOfProvider() {
            if(provider != null)
            {
                IDisposable disp = provider;
                // The field is cleared before Dispose runs, so a DataProvider read during or after
                // disposal builds a new provider rather than returning the disposed one.
                provider = null;
                disp.Dispose();
            }
        }
        #endregion

        #region DataProvider
        /// <summary>
        /// Creates the provider on first access from the current ConnectionString and the shared
        /// log, then reuses it until DisposeOfProvider clears it.
        /// </summary>
        public virtual BaseDataProvider DataProvider {
            get {
                if (provider == null) {
                    provider = Utilities.CreateDataProvider(ConnectionString,Utilities.Log);
                    // The timeout is copied only when the provider is created. Later changes to
                    // CommandTimeout reach the provider only after it is disposed and rebuilt, for
                    // example via a connection-string change.
                    provider.CommandTimeout = CommandTimeout;       // Ensures Query Timeout is Respected
                }
                return provider;
            }
        }
        #endregion

        #region LookupDB, GetDBName, GetDBNameFromObjectID
        /// <summary>
        /// Looks up a database in the per-connection cache by ID; objectCache must already be set.
        /// </summary>
        protected DatabaseInfo LookupDB(long databaseID) {
            return objectCache.GetDatabase(databaseID);
        }

        /// <summary>
        /// Name-based lookup in the same cache, passing false as the second argument to
        /// GetDatabase.
        /// </summary>
        protected DatabaseInfo LookupDB(string databaseName) {
            return objectCache.GetDatabase(databaseName, false);
        }

        /// <summary>
        /// Resolves the ID through LookupDB and returns String.Empty when the cache has no such
        /// database, so callers never get null.
        /// </summary>
        protected string GetDBName(long databaseID) {
            OwnedNamedObject dbInfo = LookupDB(databaseID);
            if (dbInfo != null) {
                return dbInfo.Name;
            }
            return String.Empty;
        }
        #endregion

        #region GetDbFilter, GetDbFilterFromObjectID, GetObjectFilter, GetObjectFilterFromObjectID

        /// <summary>
        /// Returns a SQL fragment that starts on a new line: WHERE when addAnd is false, AND when
        /// it is true. The fragment compares alias.colName with the quoted database name.
        /// </summary>
        protected string GetDbFilter(long databaseID, string colName, string alias, bool addAnd) {
            string result = String.Empty;

            // A databaseID of zero or less produces an empty string, so no database filter is
            // applied. An ID above zero with no cached database still produces a filter, comparing
            // the column against ''.
            if (databaseID > 0) {
                string s = GetDBName(databaseID);
                // Example: alias "t", colName "dbname", addAnd true gives a line reading "  AND
                // t.dbname = '<name>'". The name first goes through SqlUtils.DoubleStringQuotes
                // before being placed between the single quotes.
                result = String.Format(@"
 {2} {0}.{3} = '{1}'", alias, SqlUtils.DoubleStringQuotes(s), addAnd ? "  AND" : "WHERE", colName);
            }

            return result;
        }

        /// <summary>
        /// Packs three fields into one long: databaseID in bits 32 and up, the NodeKind value in
        /// bits 24–31, and sequence in bits 0–23. Example: databaseID 3, kind value 5, sequence 7
        /// gives 12884901888 + 83886080 + 7 = 12968787975. The inputs are not masked, so a sequence
        /// of 2^24 or more, or a kind above 255, overlaps the neighbouring field, and
        /// DecodeObjectID will not return the original values.
        /// </summary>
        protected long CalculateObjectID(long databaseID, NodeKind objectType, long sequence) {
            long vt = (int)objectType;
            return databaseID << 32 | vt << 24 | sequence;
        }

        /// <summary>
        /// Reverses CalculateObjectID. The 32-bit shift gives the database ID, the 8 bits above the
        /// low 24 give the kind, and the low 24 bits give the sequence. Example: 12968787975
        /// decodes to database 3, kind 5, sequence 7.
        /// </summary>
        protected void DecodeObjectID(long objectID, out long databaseID, out NodeKind objectType, out long sequence) {
            databaseID = objectID >> 32;
            long t = (objectID >> 24) & 0xff;
            objectType = (NodeKind)t;
            sequence = objectID & 0xffffff;
        }

        /// <summary>
        /// Decodes the ID and fetches only the database part from the cache. The kind and sequence
        /// are computed but not needed for this lookup.
        /// </summary>
        protected DatabaseInfo GetDBFromObjectID(long objectID) {
            long databaseID = -1;
            NodeKind objectType = 0;
            long sequence = -1;
            DecodeObjectID(objectID, out databaseID, out objectType, out sequence);
            return objectCache.GetDatabase(databaseID);
        }

        /// <summary>
        /// Decodes the ID and asks the cache for the object by database, kind and the full packed
        /// ID. The caller gets null or an object according to what FindDBObject returns.
        /// </summary>
        protected DBObjectInfo GetObjectFromObjectID(long objectID) {
            long databaseID = -1;
            NodeKind objectType = 0;
            long sequence = -1;
            DecodeObjectID(objectID, out databaseID, out objectType, out sequence);
            return objectCache.FindDBObject(databaseID, objectType, objectID);
        }

        /// <summary>
        /// Database name for a packed object ID, or String.Empty when the cache has no matching
        /// database.
        /// </summary>
        protected string GetDBNameFromObjectID(long objectID) {
            DatabaseInfo info = GetDBFromObjectID(objectID);
            if (info != null) {
                return info.Name;
            }
            return String.Empty;
        }

        /// <summary>
        /// Object name for a packed object ID, or String.Empty when the cache has no matching
        /// object.
        /// </summary>
        protected string GetObjectNameFromObjectID(long objectID) {
            DBObjectInfo info = GetObjectFromObjectID(objectID);
            if (info != null) {
                return info.Name;
            }
            return String.Empty;
        }

        /// <summary>
        /// Unlike GetDbFilter, an unknown database here yields an empty string rather than a filter
        /// against ''. For a found database, the name is looked up again by ID inside GetDbFilter
        /// before the fragment is built.
        /// </summary>
        protected string GetDbFilterFromObjectID(long objectID, string colName, string alias, bool addAnd) {
            DatabaseInfo info = GetDBFromObjectID(objectID);
            if (info != null) {
                return GetDbFilter(info.ID, colName, alias, addAnd);
            }
            return String.Empty;
        }

        /// <summary>
        /// Builds the same WHERE/AND fragment shape as GetDbFilter, but matches the object's own
        /// name. The name is resolved by decoding the packed ID and looking it up in the cache.
        /// </summary>
        protected string GetObjectFilter(long objectID, string colName, string alias, bool addAnd) {
            string result = String.Empty;

            // Only positive IDs produce a filter; zero or negative IDs give an empty string. A
            // positive ID with no cached object compares the column against ''.
            if (objectID > 0) {
                string s = GetObjectNameFromObjectID(objectID);
                result = String.Format(@"
 {2} {0}.{3} = '{1}'", alias, SqlUtils.DoubleStringQuotes(s), addAnd ? "  AND" : "WHERE", colName);
            }

            return result;
        }
        #endregion

        #endregion
    }
}
