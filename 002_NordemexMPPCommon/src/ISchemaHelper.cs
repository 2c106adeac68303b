/*
 * Declares what a database-platform helper must provide for one connection: reading catalog
 * metadata, generating create, rename, drop and alter scripts, running statements, managing
 * sessions and building Windows Forms tools. Callers usually pass object or database IDs and a
 * VersionInfo into the Get* readers. The info objects those readers return are the inputs to the
 * Get*DDL, CreateDDL, WriteDDL and GetAlter*Script builders. Only ConnectionString and
 * CommandTimeout can be set through the interface; every other property is read-only. Because it
 * extends IDisposable, whoever obtains an implementation is expected to dispose it when done.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static Nordemex.MPP.Common.SchemaEntities;
using System.Data;
using System.Windows.Forms;
using Nordemex.MPP.Common.Jobs;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Declares no default bodies, so each implementation must supply every member and every
    /// overload listed here. Adding a member without a body breaks every existing implementer at
    /// compile time.
    /// </summary>
    public interface ISchemaHelper : IDisposable
    {
        /// <summary>
        /// A read-only string, so the clause wording comes from the implementation rather than from
        /// each caller.
        /// </summary>
        string DistributeOnName { get; }
        /// <summary>
        /// Read-only like DistributeOnName, with no setter through this interface.
        /// </summary>
        string OrganizeOnName { get; }
        //name of the distribution value 'Random' in DISTRIBUTE ON 'Random'
        string DistributeOnRandom { get; }
        //Distribution key word, [DISTRIBUTE, SEGMENT]
        string DistributionUnits { get; }
        //Menu Text for Groom Database
        string GroomDBMenuText { get; }
        //Template Command Name for Groom Table
        string GroomTableCommandName { get; }
        //Database name where all required system objects are stored
        string SystemDBName { get; }
        //all the properties related to the parent connection
        string ConnectionString { get; set; }
        /// <summary>
        /// Gets or sets the command timeout.
        /// </summary>
        /// <value>The command timeout.</value>
        int CommandTimeout { get; set; }
        //Concrete implementation of the ADO.NET data provider
        BaseDataProvider DataProvider { get; }
        //Server version
        VersionInfo ServerVersion { get; }
        //Features that this platform supports
        ServerFeatures Features { get; }
        //Tools which is avaialble in the current platform
        Tools SupportedTools { get; }
        //Server OS
        ServerOS ServerOS { get; }
        //Object types on which comments are supported
        CommentableObjects CommentableObjectTypes { get; }
        //Group attributes that are supported on the current platform
        UserGroupAttribute SupportedGroupAttributes { get; }
        //User attributes that are supported on the current platform
        UserGroupAttribute SupportedUserAttributes { get; }

        /// <summary>
        /// Takes sql by reference because strings are immutable: an implementation can return
        /// rewritten text only by assigning a new string to the caller's variable. Callers must
        /// therefore pass a local variable or field, not a literal or a property.
        /// </summary>
        void PreProcessSQL(ref string sql);

        /// <summary>
        /// Raised by the implementation. A handler attached here stays referenced by the helper
        /// until it is removed, so long-lived helpers keep subscribers alive.
        /// </summary>
        event EntityScriptCreatedDelegate ScriptCreated;
        event NewPasswordNeededDelegate NewPasswordNeeded;

        /// <summary>
        /// Takes no filter, unlike GetTableSpaces just below, which narrows by a long file space
        /// ID.
        /// </summary>
        List<FileSpaceInfo> GetFileSpaces();
        List<TableSpaceInfo> GetTableSpaces(long fileSpaceID);
        List<ResourceQueueInfo> GetResourceQueues();
        List<SchemaInfo> GetSchemas(long databaseID);
        /// <summary>
        /// Returns counts keyed by a long rather than as a list, so callers look entries up by key
        /// instead of scanning.
        /// </summary>
        Dictionary<long, DBEntityCounts> GetEntityCounts(long databaseID);
        /// <summary>
        /// The widest overload. dbSizes is passed by ref, so the implementation may fill the
        /// caller's dictionary or replace it with another instance. Read sizes from the variable
        /// after the call, not from a copy of the reference taken earlier.
        /// </summary>
        List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, decimal> dbSizes);
        /// <summary>
        /// The two shorter overloads drop dbSizes, and then includeEntityCounts. Each one must
        /// still be implemented separately because the interface gives them no shared body.
        /// </summary>
        List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts);
        List<DatabaseInfo> GetDatabases(string nameMask);
        /// <summary>
        /// Only this overload has getColumnCounts. The same long/short pairing repeats for the
        /// system, external, management, view, materialized view, system view and management view
        /// readers below.
        /// </summary>
        List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);
        List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, VersionInfo version);
        /// <summary>
        /// The plural form returns PartitionInfo values keyed by long. The SingleTable form returns
        /// one PartitionInfo for the same kind of ID. This dictionary-versus-single split recurs
        /// through the readers that follow.
        /// </summary>
        Dictionary<long, PartitionInfo> GetTablePartitions(long tableID, VersionInfo version);
        PartitionInfo GetTablePartitionsSingleTable(long tableID, VersionInfo version);
        List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);
        List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, VersionInfo version);
        List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);
        List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, VersionInfo version);
        /// <summary>
        /// GetExtTables returns a dictionary keyed by long and GetExtTable returns one entry. Both
        /// take objectID and databaseID together.
        /// </summary>
        Dictionary<long, ExtTableInfo> GetExtTables(long objectID, long databaseID, VersionInfo version);
        ExtTableInfo GetExtTable(long objectID, long databaseID, VersionInfo version);
        List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);
        List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, VersionInfo version);
        List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);
        List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, VersionInfo version);
        List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);
        List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, VersionInfo version);
        List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);
        List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, VersionInfo version);
        List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version);
        List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, VersionInfo version);
        /// <summary>
        /// Returns a list of columns per long key, so one call can cover several objects.
        /// </summary>
        Dictionary<long, List<ColumnInfo>> GetColumns(long objectID, VersionInfo version);
        /// <summary>
        /// objectID is passed by ref, so the implementation may overwrite the caller's value.
        /// Callers must pass a variable and read it again after the call. It is the only reader
        /// that also takes objectOwner, objectName and a NodeKind.
        /// </summary>
        List<ColumnInfo> GetColumnsSingleTable(ref long objectID, string objectOwner, string objectName, VersionInfo version, NodeKind parentObjType);
        /// <summary>
        /// Key, index, trigger and check readers all come in pairs: a dictionary of lists keyed by
        /// long, and a SingleTable list. Both members of a pair take the same IDs and version.
        /// </summary>
        Dictionary<long, List<PKColumnInfo>> GetPrimaryKeyColumns(long objectID, long databaseID, VersionInfo version);
        List<PKColumnInfo> GetPrimaryKeyColumnsSingleTable(long objectID, long databaseID, string objectName, VersionInfo version);
        Dictionary<long, List<UKColumnsInfo>> GetUniqueKeyColumns(long objectID, long databaseID, VersionInfo version);
        List<UKColumnsInfo> GetUniqueKeyColumnsSingleTable(long objectID, long databaseID, VersionInfo version);
        Dictionary<long, List<IndexInfo>> GetIndexes(long objectID, long databaseID, VersionInfo version);
        List<IndexInfo> GetIndexesSingleTable(long objectID, long databaseID, VersionInfo version);
        Dictionary<long, List<FKInfo>> GetForeignKeys(long objectID, long dbID, VersionInfo version);
        List<FKInfo> GetForeignKeysSingleTable(long objectID, long dbID, VersionInfo version);
        /// <summary>
        /// Has no dictionary or SingleTable counterpart and returns a flat list of FKInfo.
        /// </summary>
        List<FKInfo> GetReferencingForeignKeys(long objectID, long dbID, VersionInfo version);
        /// <summary>
        /// includeBody appears only on the trigger pair among the table-part readers.
        /// </summary>
        Dictionary<long, List<TriggerInfo>> GetTriggers(long objectID, long databaseID, bool includeBody, VersionInfo version);
        List<TriggerInfo> GetTriggersSingleTable(long objectID, long databaseID, bool includeBody, VersionInfo version);
        Dictionary<long, List<CheckConstraintInfo>> GetCheckConstraints(long objectID, long databaseID, VersionInfo version);
        List<CheckConstraintInfo> GetCheckConstraintsSingleTable(long objectID, long databaseID, VersionInfo version);
        List<SequenceInfo> GetSequences(long dbID, VersionInfo version);
        /// <summary>
        /// Unlike GetSequences, it returns only a bool and receives the SequenceInfo list to work
        /// on instead of building a new one.
        /// </summary>
        bool GetSequenceDetails(List<SequenceInfo> infos, VersionInfo version);
        /// <summary>
        /// The bulk form returns one dictionary and carries a second, greater64k, by ref, so the
        /// caller's dictionary variable may be replaced. The single form below reports the same
        /// split through an out bool, which the implementation must assign on every return path.
        /// </summary>
        Dictionary<long, ViewInfo> GetViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k);
        ViewInfo GetViewDefinition(long objectID, long databaseID, out bool isGreater64k);
        /// <summary>
        /// Materialized, system and management view definitions repeat exactly the pattern of
        /// GetViewDefinitions and GetViewDefinition.
        /// </summary>
        Dictionary<long, ViewInfo> GetMaterializedViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k);
        ViewInfo GetMaterializedViewDefinition(long objectID, long databaseID, out bool isGreater64k);
        Dictionary<long, ViewInfo> GetSystemViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k);
        ViewInfo GetSystemViewDefinition(long objectID, long databaseID, out bool isGreater64k);
        Dictionary<long, ViewInfo> GetManagementViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k);
        ViewInfo GetManagementViewDefinition(long objectID, long databaseID, out bool isGreater64k);
        /// <summary>
        /// The two overloads differ in return shape: with objectID they return a dictionary keyed
        /// by long, without it a List. Both carry the spsGreater64k companion by ref, of the
        /// matching collection type.
        /// </summary>
        Dictionary<long, ProcedureInfo> GetSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k);
        List<ProcedureInfo> GetSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k);
        /// <summary>
        /// Returns through both the result and the out greater64kSPInfo. Being out, any value the
        /// caller held there is discarded, and the implementation must assign it even if only to
        /// null.
        /// </summary>
        ProcedureInfo GetSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo);
        Dictionary<long, ProcedureInfo> GetSystemSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k);
        List<ProcedureInfo> GetSystemSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k);
        ProcedureInfo GetSystemSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo);
        /// <summary>
        /// Scalar, table and their system variants repeat the procedure pattern exactly: two bulk
        /// overloads with a ref greater64k companion, and a single form with an out ProcedureInfo.
        /// </summary>
        Dictionary<long, ProcedureInfo> GetScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k);
        List<ProcedureInfo> GetScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k);
        ProcedureInfo GetScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo);
        Dictionary<long, ProcedureInfo> GetSystemScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k);
        List<ProcedureInfo> GetSystemScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k);
        ProcedureInfo GetSystemScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo);
        Dictionary<long, ProcedureInfo> GetTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k);
        List<ProcedureInfo> GetTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k);
        ProcedureInfo GetTableFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo);
        Dictionary<long, ProcedureInfo> GetSystemTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k);
        List<ProcedureInfo> GetSystemTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k);
        ProcedureInfo GetSystemTableFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo);
        /// <summary>
        /// Library, UDF, aggregate and window function readers take includeBody and a VersionInfo
        /// but have no greater64k companion, unlike the procedure and function readers above.
        /// </summary>
        Dictionary<long, LibraryInfo> GetLibrariesDefinitions(long objectID, bool includeBody, VersionInfo version);
        List<LibraryInfo> GetLibrariesDefinitions(bool includeBody, VersionInfo version);
        LibraryInfo GetLibraryDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version);
        Dictionary<long, UDFInfo> GetUDFsDefinitions(long objectID, bool includeBody, VersionInfo version);
        List<UDFInfo> GetUDFsDefinitions(bool includeBody, VersionInfo version);
        UDFInfo GetUDFDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version);
        Dictionary<long, AggregateInfo> GetAggregatesDefinitions(long objectID, bool includeBody, VersionInfo version);
        List<AggregateInfo> GetAggregatesDefinitions(bool includeBody, VersionInfo version);
        AggregateInfo GetAggregateDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version);
        /// <summary>
        /// Window functions reuse UDFInfo, so they share that type with the UDF readers and DDL
        /// builders.
        /// </summary>
        Dictionary<long, UDFInfo> GetWindowFunctionsDefinitions(long objectID, bool includeBody, VersionInfo version);
        List<UDFInfo> GetWindowFunctionsDefinitions(bool includeBody, VersionInfo version);
        UDFInfo GetWindowFunctionDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version);
        /// <summary>
        /// Synonyms follow the same three shapes without an includeBody flag.
        /// </summary>
        Dictionary<long, SynonymInfo> GetSynonyms(long objectID, VersionInfo version);
        List<SynonymInfo> GetSynonyms(VersionInfo version);
        SynonymInfo GetSynonym(long objectID, long databaseID, VersionInfo version);
        /// <summary>
        /// Takes no database, ID or version argument.
        /// </summary>
        List<OperatorInfo> GetOperators();
        /// <summary>
        /// Takes the list to search as an argument, such as the one GetUsersAndGroups returns,
        /// together with the group ID to find.
        /// </summary>
        UserGroupInfo LookupUserGroup(List<UserGroupInfo> list, long groupID);
        /// <summary>
        /// Returns the groups and hands back users through the out list. The implementation must
        /// assign allUsers on every return, even when the caller only wants groups.
        /// </summary>
        List<UserGroupInfo> GetUsersAndGroups(out List<UserInfo> allUsers);
        /// <summary>
        /// Each DDL builder returns a script string built from info objects the caller has already
        /// read. scriptOwner, useQuotedIdentifiers and scriptComments shape the text, and the two
        /// trailing case flags are supplied by the caller on every call.
        /// </summary>
        string GetTableDDL(DBObjectInfo table, List<ColumnInfo> columns, List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        /// <summary>
        /// Rename builders take the old and new owner, schema and name as separate strings. The
        /// routine rename builders below add an arguments string; the table, view, sequence and
        /// synonym ones do not.
        /// </summary>
        string GetRenameTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        /// <summary>
        /// Unlike GetMaterializedViewDDL, this builder also receives the view's indexes and
        /// triggers.
        /// </summary>
        string GetViewDDL(DBObjectInfo info, ViewInfo view, List<IndexInfo> indexes, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetRenameViewDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetMaterializedViewDDL(DBObjectInfo info, ViewInfo view, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetRenameMatViewDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetSPDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetRenameSPDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        /// <summary>
        /// Drop builders take the info object plus the quoting and case flags, with no scriptOwner
        /// or scriptComments flag.
        /// </summary>
        string GetDropSPDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetScalarFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetTableFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetRenameScalarFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetRenameTableFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetDropScalarFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetDropTableFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetUDFDDL(UDFInfo udf, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetRenameUDFDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetDropUDFDDL(UDFInfo udf, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetUDADDL(AggregateInfo uda, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetRenameUDADDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetDropUDADDL(AggregateInfo uda, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetWindowFunctionDDL(UDFInfo windowFunction, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetRenameWindowFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetDropWindowFunctionDDL(UDFInfo windowFunction, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        /// <summary>
        /// External table options come in as a separate ExtTableInfo alongside the column list.
        /// </summary>
        string GetExtTableDDL(DBObjectInfo table, ExtTableInfo options, List<ColumnInfo> columns, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetRenameExtTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetSequenceDDL(SequenceInfo sequence, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetRenameSequenceDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        /// <summary>
        /// Has no scriptComments flag and no rename or drop counterpart among these members.
        /// </summary>
        string GetDictionaryScript(DictionaryInfo dictionary, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetSynonymDDL(SynonymInfo synonym, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetRenameSynonymDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        string GetDBDDL(DatabaseInfo db, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        /// <summary>
        /// Takes its own commandTimeout argument rather than using the CommandTimeout property.
        /// Results come back keyed by long, and supportsDeletedCount is an out flag the
        /// implementation must always assign.
        /// </summary>
        Dictionary<long, DataSliceCountEntity> GetTableDistribution(long tableID, string tableName, int commandTimeout, VersionInfo version, out bool supportsDeletedCount);
        /// <summary>
        /// Redistribute and repopulate take identical parameter lists. Both include an orderBy
        /// column list that the other table builders lack.
        /// </summary>
        string GetRedistributeTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer);
        string GetRepopulateTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer);
        /// <summary>
        /// Takes every object list together with per-key dictionaries of their parts and
        /// definitions. outputFileCreated is passed by ref, so the call may set the caller's flag.
        /// warnings is a caller-owned list the implementation can add to.
        /// </summary>
        void CreateDDL(string fileName, DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes, Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions, Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, ref bool outputFileCreated, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        /// <summary>
        /// Same parameters as CreateDDL, except that output goes to a caller-supplied TextWriter in
        /// place of fileName, and there is no outputFileCreated flag.
        /// </summary>
        void WriteDDL(DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes, Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions, Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, System.IO.TextWriter writer, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        /// <summary>
        /// Returns nothing; it receives the DictionaryInfo list to work on.
        /// </summary>
        void GetDictionariesData(List<DictionaryInfo> dicts, bool isLowerCaseSystem, bool isCaseSensitiveSystem, VersionInfo version);
        /// <summary>
        /// objectType uses the same CommentableObjects type as the CommentableObjectTypes property.
        /// </summary>
        void CommentOnObject(string objectName, CommentableObjects objectType, string comment);
        /// <summary>
        /// diffContainer is typed as object, so what it must contain is checked only at run time by
        /// the implementation. A wrong type cannot be caught by the compiler.
        /// </summary>
        string CreateAlterScript(object diffContainer, bool firstToSecond, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        /// <summary>
        /// The GetAlter*Script methods return void and receive a StringBuilder, so script text
        /// reaches the caller through sb. Several calls can append into one builder in sequence.
        /// </summary>
        void GetAlterTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        /// <summary>
        /// isMaterialized lets one method cover both plain and materialized views.
        /// </summary>
        void GetAlterViewScript(StringBuilder sb, DBObjectInfo srcView, ViewInfo srcDefinition, DBObjectInfo dstView, ViewInfo dstDefinition, bool isMaterialized, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        void GetAlterExtTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, ExtTableInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        void GetAlterSequenceScript(StringBuilder sb, SequenceInfo srcSequence, SequenceInfo dstSequence, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        void GetAlterSynonymScript(StringBuilder sb, SynonymInfo srcSynonym, SynonymInfo dstSynonym, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        void GetAlterSPScript(StringBuilder sb, ProcedureInfo srcProcedure, ProcedureInfo dstProcedure, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        void GetAlterDictionariesScript(StringBuilder sb, DictionaryInfo srcDictionary, DictionaryInfo dstDictionary, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        void GetAlterFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        void GetAlterAggregateScript(StringBuilder sb, AggregateInfo srcInfo, AggregateInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        void GetAlterWindowFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        void GetAlterScalarFunctionScript(StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        void GetAlterTableFunctionScript(StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem);
        /// <summary>
        /// Works against the provider argument rather than the DataProvider property. useSSH is
        /// passed by ref, so its value may change during the call. cancelError is passed in as an
        /// Exception object.
        /// </summary>
        void ExecuteImmediate(Form parent, ExecImmediatelyPromptDelegate onPrompt, BaseDataProvider provider, string definition, string commentSQL, bool warnLongSQL, Exception cancelError, ref bool useSSH);
        /// <summary>
        /// Classifies an exception as a warning or not, given only the exception itself.
        /// </summary>
        bool IsWarning(Exception e);
        /// <summary>
        /// The three select builders take the column set in different shapes: one string, a List of
        /// strings, and a dictionary keyed by long.
        /// </summary>
        string GetTopNSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, string columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool distinct);
        string GetColumnsRowCountSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, List<string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer);
        /// <summary>
        /// showWholeRecords exists only on this builder.
        /// </summary>
        string GetTopNDublicatesSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, Dictionary<long, string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool showWholeRecords);
        string GetAutoincrementSpecification(ColumnInfo column);
        /// <summary>
        /// Keyed by string, unlike the long-keyed dictionaries elsewhere in this interface.
        /// </summary>
        Dictionary<string, decimal> GetTablesRowCount();
        List<DataTypeInfo> GetDataTypes();
        /// <summary>
        /// Parameterless counterparts of the case flags that the generators take as arguments.
        /// </summary>
        bool IsLowerCaseServer();
        bool IsCaseSensitiveServer();
        /// <summary>
        /// Returns the same ServerFeatures type as the Features property, but for a named database.
        /// </summary>
        ServerFeatures GetDBSystemObjectTypes(string dbName);
        /// <summary>
        /// The form factories each take their own connectionString argument and return a Form built
        /// by the implementation, which ties implementers to Windows Forms.
        /// </summary>
        Form CreateTableSizesForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB);
        Form CreateTableStorageForm(string connectionString, long tableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB);
        Form CreateQueryHistoryForm(string connectionString, bool showAll);
        Form CreateGroomingForm(string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer);
        /// <summary>
        /// Grooming and analyze builders take the database and table info together with the case
        /// flags, and return statement text.
        /// </summary>
        string GetGroomingStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer);
        string GetAnalyzeStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer);
        /// <summary>
        /// Works from a DataSet and one DataRow passed in. isNew distinguishes creating from
        /// editing.
        /// </summary>
        Form GetSPPropertiesForm(DataSet ds, DataRow definitionRow, bool isNew);
        Form GetExplainQueryForm(string connectionString, string sql);
        Form GetShowDiskUsageForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer);
        Form GetServerExplorer(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer);
        Form GetDataImportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns);
        Form GetDataExportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns);
        /// <summary>
        /// The nullValue double is supplied with nullHandling. intervalCount and round also shape
        /// the result.
        /// </summary>
        DataSet GetFrequencyDistribution(string owner, string table, ColumnInfo column, bool round, int intervalCount, ChartNullHandling nullHandling, double nullValue);
        CodeSnippets CodeSnippets { get; }
        /// <summary>
        /// Returns a bool and three out values. As out parameters, name, sql and editForm must be
        /// assigned on every return, including when it returns false.
        /// </summary>
        bool ShowNewFunctionWizard(string connectionString, DatabaseUtils.UDXType udxType, out string name, out string sql, out Form editForm, bool isLowerCaseServer, bool isCaseSensitiveServer);
        /// <summary>
        /// columnMapping maps strings to strings, and fieldDelimiter is a single char. jobProgress
        /// defaults to null, so callers may omit it.
        /// </summary>
        void ImportStream(string streamName,
            DBObjectInfo table, bool createTable, bool dropTable, bool truncateTable,
            List<ColumnInfo> columns, Dictionary<string,string> columnMapping,
            List<PKColumnInfo> pKeys,
            List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, char fieldDelimiter, string nullValue,
            DataImportStreamRequiredDelegate onStreamRequired, string logDir, JobProgressDelegate jobProgress = null);
        /// <summary>
        /// Takes a provider argument rather than using the DataProvider property.
        /// </summary>
        long GetSessionID(BaseDataProvider provider);
        void KillSession(long sessionID, bool beNice);
        /// <summary>
        /// Besides the DataSet, it returns seven column names through out parameters. Callers can
        /// use them to find the session ID, database, user, address, status, SQL and plan ID
        /// columns in the result.
        /// </summary>
        DataSet GetSessions(string db, string user, string clientAddress, string status, out string sessionIDColumnName, out string dbColumnName, out string userColumnName, out string clientAddressColumnName, out string statusColumnName, out string sqlColumnName, out string planIDColumnName);

        /// <summary>
        /// Takes a long plan ID, the same kind of value that GetSessions exposes through
        /// planIDColumnName.
        /// </summary>
        void DownloadAndShowPlan(long planID);
    }
}
