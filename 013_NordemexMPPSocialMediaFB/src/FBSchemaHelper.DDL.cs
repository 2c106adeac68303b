/*
 * Implements the schema-listing and script-building members of FBSchemaHelper, a partial class
 * that implements ISchemaHelper and IDisposable, with fixed results that depend on no argument.
 * Each single-object lookup returns null, each collection query returns a newly created empty List
 * or Dictionary, each DDL or script builder returns String.Empty, and each void method leaves its
 * arguments as the caller passed them. No field or shared state is read or written anywhere in
 * these members. The methods can therefore be called in any order and any number of times with the
 * same outcome, and the quoting, owner and casing flags never change a result.
 */
using System;
using System.Collections.Generic;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using System.IO;

namespace Nordemex.MPP.SocialMedia.FB
{
    public partial class FBSchemaHelper : ISchemaHelper, IDisposable
    {
        #region Library

        /// <summary>
        /// Returns null whatever objectID, databaseID, includeBody and version hold, so a caller
        /// must test the result for null before reading any member of it.
        /// </summary>
        public LibraryInfo GetLibraryDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            return null;
        }
        #endregion

        #region UDFs
        /// <summary>
        /// The objectID argument does not narrow anything. A new, empty dictionary is built on each
        /// call, so a caller that adds entries to it changes no later result, and a foreach over it
        /// runs zero times.
        /// </summary>
        public Dictionary<long, UDFInfo> GetUDFsDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            #region sql
            return new Dictionary<long,UDFInfo>();
            #endregion
        }

        /// <summary>
        /// List counterpart of the dictionary overload above. It yields a fresh empty
        /// List&lt;UDFInfo&gt; with Count 0, so callers can iterate over it or add to it without a
        /// null test.
        /// </summary>
        public List<UDFInfo> GetUDFsDefinitions(bool includeBody, VersionInfo version)
        {
            #region sql
            return new List<UDFInfo>();;
            #endregion
        }

        /// <summary>
        /// Single-object lookup that returns null rather than throwing, even for an objectID just
        /// passed to the dictionary overload. Code that pairs the two calls sees no entry in
        /// either.
        /// </summary>
        public UDFInfo GetUDFDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            return null;
        }
        #endregion

        #region UDAs

        /// <summary>
        /// Follows the same contract as the UDF overloads: a new empty Dictionary&lt;long,
        /// AggregateInfo&gt; on each call, whatever objectID, includeBody and version hold.
        /// </summary>
        public Dictionary<long, AggregateInfo> GetAggregatesDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            #region sql
            return new Dictionary<long,AggregateInfo>();
            #endregion
        }

        /// <summary>
        /// Returns a new empty list, so a caller that merges it with results from other queries
        /// adds no aggregates.
        /// </summary>
        public List<AggregateInfo> GetAggregatesDefinitions(bool includeBody, VersionInfo version)
        {
            #region sql
            return new List<AggregateInfo>();;
            #endregion
        }

        /// <summary>
        /// Returns null for every argument combination. A caller that dereferences the result
        /// without a check gets a NullReferenceException.
        /// </summary>
        public AggregateInfo GetAggregateDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            return null;
        }
        #endregion

        #region Window Functions

        /// <summary>
        /// Window functions use UDFInfo as their element type, like the UDF queries. This overload
        /// likewise returns an empty dictionary, so a caller that combines both sets still gets no
        /// entries.
        /// </summary>
        public Dictionary<long, UDFInfo> GetWindowFunctionsDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            #region sql
            return new Dictionary<long, UDFInfo>();
            #endregion
        }

        /// <summary>
        /// A separate empty list is created per call, so two results never share an instance.
        /// </summary>
        public List<UDFInfo> GetWindowFunctionsDefinitions(bool includeBody, VersionInfo version)
        {
            #region sql
            return new List<UDFInfo>(); ;
            #endregion
        }

        /// <summary>
        /// Returns null, matching the other single-object lookups in this file.
        /// </summary>
        public UDFInfo GetWindowFunctionDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            return null;
        }
        #endregion

        #region Synonyms
        /// <summary>
        /// Synonym queries have the same shape as the routine queries above: the collection
        /// overloads return empty collections and the single lookup returns null.
        /// </summary>
        public Dictionary<long, SynonymInfo> GetSynonyms(long objectID, VersionInfo version)
        {
            return new Dictionary<long, SynonymInfo>();
        }

        /// <summary>
        /// No version check is made, so every VersionInfo, null included, gives an empty list.
        /// </summary>
        public List<SynonymInfo> GetSynonyms(VersionInfo version)
        {
            return new List<SynonymInfo>();
        }

        /// <summary>
        /// Returns null for any objectID and databaseID pair.
        /// </summary>
        public SynonymInfo GetSynonym(long objectID, long databaseID, VersionInfo version)
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Takes no arguments and returns a new empty list, so a listing built from it has no
        /// operator rows.
        /// </summary>
        public List<OperatorInfo> GetOperators()
        {
            return new List<OperatorInfo>();
        }

        #region Users and Grants

        /// <summary>
        /// Neither list nor groupID is examined. Null comes back even when list holds a group with
        /// that groupID, and a null list raises no exception because it is never dereferenced.
        /// </summary>
        public UserGroupInfo LookupUserGroup(List<UserGroupInfo> list, long groupID)
        {
           return  null;
        }
        /// <summary>
        /// C# requires the out parameter to be assigned before the method returns. Here allUsers is
        /// set to null, while the returned group list is empty but not null, so callers must
        /// null-check the out value separately from the return value.
        /// </summary>
        public List<UserGroupInfo> GetUsersAndGroups(out List<UserInfo> allUsers)
        {
            allUsers = null;
            List<UserGroupInfo> result = new List<UserGroupInfo>();
            return result;
        }
        #endregion
        #region CreateDDL

        #region Tables

        /// <summary>
        /// Every CREATE builder in this region returns String.Empty rather than null, so appending
        /// results to a StringBuilder or concatenating them adds no text and raises no exception.
        /// The column, key, index, check and trigger lists are not read, and null lists are
        /// accepted.
        /// </summary>
        public string GetTableDDL(DBObjectInfo table, List<ColumnInfo> columns, List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        /// <summary>
        /// Rename builders take the old and new owner, schema and name. The result is String.Empty
        /// even when old and new names differ, so a caller that checks string.IsNullOrEmpty can
        /// tell that no statement was produced.
        /// </summary>
        public string GetRenameTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }
#endregion

        #region Views

        /// <summary>
        /// The view definition, indexes and triggers do not affect the result, and scriptComments
        /// adds no comment text.
        /// </summary>
        public string GetViewDDL(DBObjectInfo info, ViewInfo view, List<IndexInfo> indexes, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns String.Empty for any pair of old and new view names.
        /// </summary>
        public string GetRenameViewDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }
        #endregion

        #region Materialized Views
        /// <summary>
        /// Materialized views take no index or trigger lists, unlike ordinary views, and the result
        /// is String.Empty either way.
        /// </summary>
        public string GetMaterializedViewDDL(DBObjectInfo info, ViewInfo view, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns String.Empty, matching the plain view rename.
        /// </summary>
        public string GetRenameMatViewDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }
        #endregion

        #region Stored Procedures
        /// <summary>
        /// The create, rename and drop builders for stored procedures each return String.Empty. The
        /// ProcedureInfo argument is never dereferenced, so a null sp does not throw.
        /// </summary>
        public string GetSPDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        /// <summary>
        /// Rename builders for callable objects also take an arguments string, presumably to tell
        /// overloads apart. It does not affect the empty result.
        /// </summary>
        public string GetRenameSPDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }
        /// <summary>
        /// The drop builder has no scriptOwner or scriptComments flag, and it returns String.Empty
        /// like its create counterpart.
        /// </summary>
        public string GetDropSPDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }
        #endregion

        #region Scalar UDFs

        /// <summary>
        /// Scalar and table functions are both described by ProcedureInfo rather than UDFInfo.
        /// Their builders return String.Empty.
        /// </summary>
        public string GetScalarFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }
        /// <summary>
        /// Takes the same parameter list as the scalar builder and returns the same empty string.
        /// </summary>
        public string GetTableFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }
        /// <summary>
        /// The arguments string and the old and new names do not affect the result.
        /// </summary>
        public string GetRenameScalarFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns String.Empty for table function renames.
        /// </summary>
        public string GetRenameTableFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }


        /// <summary>
        /// Returns String.Empty, so running the result as a command does nothing.
        /// </summary>
        public string GetDropScalarFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }
        /// <summary>
        /// Matches the scalar drop builder: String.Empty for any sp.
        /// </summary>
        public string GetDropTableFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }
        #endregion

        #region UDFs

        /// <summary>
        /// The UDF builders take UDFInfo, the same type returned by the UDF queries above, and each
        /// returns String.Empty.
        /// </summary>
        public string GetUDFDDL(UDFInfo udf, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns String.Empty whatever old and new names and arguments are passed.
        /// </summary>
        public string GetRenameUDFDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns String.Empty for any udf, including null.
        /// </summary>
        public string GetDropUDFDDL(UDFInfo udf, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        #endregion

        #region UDAs

        /// <summary>
        /// Aggregate builders take AggregateInfo and return String.Empty.
        /// </summary>
        public string GetUDADDL(AggregateInfo uda, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns String.Empty for aggregate renames.
        /// </summary>
        public string GetRenameUDADDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns String.Empty for any uda.
        /// </summary>
        public string GetDropUDADDL(AggregateInfo uda, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        #endregion

        #region Window Functions

        /// <summary>
        /// Window function builders take UDFInfo, like the UDF builders, and return String.Empty.
        /// </summary>
        public string GetWindowFunctionDDL(UDFInfo windowFunction, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns String.Empty for window function renames.
        /// </summary>
        public string GetRenameWindowFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns String.Empty for any windowFunction.
        /// </summary>
        public string GetDropWindowFunctionDDL(UDFInfo windowFunction, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }
        #endregion

        #region External Tables
        /// <summary>
        /// The options object and columns list for the external table are not read, and the result
        /// is String.Empty.
        /// </summary>
        public string GetExtTableDDL(DBObjectInfo table, ExtTableInfo options, List<ColumnInfo> columns, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns String.Empty for external table renames.
        /// </summary>
        public string GetRenameExtTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }
        #endregion

        #region CommentGeneric
        /// <summary>
        /// Sequence, dictionary, synonym and database scripts are grouped in this region, and each
        /// returns String.Empty.
        /// </summary>
        public string GetSequenceDDL(SequenceInfo sequence, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns String.Empty for sequence renames.
        /// </summary>
        public string GetRenameSequenceDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        /// <summary>
        /// Unlike the other builders it takes no scriptComments flag, but the result is likewise
        /// String.Empty.
        /// </summary>
        public string GetDictionaryScript(DictionaryInfo dictionary, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns String.Empty for any synonym, matching GetSynonym returning null for every
        /// lookup.
        /// </summary>
        public string GetSynonymDDL(SynonymInfo synonym, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns String.Empty for synonym renames.
        /// </summary>
        public string GetRenameSynonymDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns String.Empty, so prepending the database script to other DDL adds no text.
        /// </summary>
        public string GetDBDDL(DatabaseInfo db, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }
        #endregion
        #endregion

        #region Redistribution
        /// <summary>
        /// The out flag is assigned false before the empty dictionary is returned, as C# requires
        /// for out parameters. tableID, tableName and commandTimeout are not used, so no command
        /// runs and the timeout never applies. A caller that sums counts over the values gets zero
        /// slices.
        /// </summary>
        public Dictionary<long, DataSliceCountEntity> GetTableDistribution(long tableID, string tableName, int commandTimeout, VersionInfo version, out bool supportsDeletedCount)
        {
            supportsDeletedCount = false;
            return new Dictionary<long, DataSliceCountEntity>();
        }
        /// <summary>
        /// Parameter names here are PascalCase (ShowSchema, UseQuotedIdentifiers,
        /// IsLowerCaseServer), and C# named arguments must match them exactly. The result is
        /// String.Empty whatever orderBy holds.
        /// </summary>
        public string GetRedistributeTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer)
        {
            return String.Empty;
        }

        /// <summary>
        /// Takes the same parameters as the redistribute builder and returns String.Empty.
        /// </summary>
        public string GetRepopulateTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer)
        {
            return String.Empty;
        }

        #endregion

        #region Output
        /// <summary>
        /// The body is empty. No file is opened or created at fileName, nothing is added to
        /// warnings, and outputFileCreated keeps the value the caller passed by ref, so a caller
        /// that reads the flag should set it to false before the call.
        /// </summary>
        public void CreateDDL(string fileName, DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes, Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions, Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, ref bool outputFileCreated, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {

        }

        /// <summary>
        /// Writes nothing to writer and neither flushes nor closes it. The writer stays owned by
        /// the caller, which remains responsible for disposing it, and warnings gains no entries.
        /// </summary>
        public void WriteDDL(DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes, Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions, Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, TextWriter writer, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {

        }
        #endregion

        #region Dictionaries

        /// <summary>
        /// Has no return value or out parameter: dicts keeps its entries exactly as passed, with
        /// nothing added or modified.
        /// </summary>
        public void GetDictionariesData(List<DictionaryInfo> dicts, bool isLowerCaseSystem, bool isCaseSensitiveSystem, VersionInfo version)
        {
            
        }
        #endregion

        #region Comments

        /// <summary>
        /// Does nothing for any objectType. The comment text is not stored, so no later query
        /// returns it.
        /// </summary>
        public void CommentOnObject(string objectName, CommentableObjects objectType, string comment)
        {
            
        }

        #endregion

        #region Create Alt..Ddl scripts

        /// <summary>
        /// diffContainer is typed object and is never cast or inspected, so any value, null
        /// included, yields String.Empty. firstToSecond and ignoreData have no effect on the
        /// result.
        /// </summary>
        public string CreateAlterScript(object diffContainer, bool firstToSecond, bool showSchema,
            bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return String.Empty;
        }

        /// <summary>
        /// The GetAlter*Script methods write into a StringBuilder supplied by the caller instead of
        /// returning a string. None of them appends anything, so sb.Length after each call equals
        /// its length before, even across a chain of calls.
        /// </summary>
        public void GetAlterTableScript(System.Text.StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns,
                                               DBObjectInfo dstTable, List<ColumnInfo> dstColumns, bool showSchema,
                                               bool useQuotedIdentifiers, bool ignoreData,
                                               bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        /// <summary>
        /// The isMaterialized flag selects no different output, and sb is left untouched for both
        /// kinds of view.
        /// </summary>
        public void GetAlterViewScript(System.Text.StringBuilder sb, DBObjectInfo srcView, ViewInfo srcDefinition,
                                              DBObjectInfo dstView, ViewInfo dstDefinition, bool isMaterialized,
                                              bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        /// <summary>
        /// Both ExtTableInfo arguments go unread, and sb receives no text.
        /// </summary>
        public void GetAlterExtTableScript(System.Text.StringBuilder sb,
                                                  DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo,
                                                     DBObjectInfo dstTable, List<ColumnInfo> dstColumns,
                                                  ExtTableInfo dstInfo,
                                                  bool showSchema,
            bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        /// <summary>
        /// sb is unchanged even when the source and destination sequences differ.
        /// </summary>
        public void GetAlterSequenceScript(System.Text.StringBuilder sb, SequenceInfo srcSequence,
            SequenceInfo dstSequence, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        /// <summary>
        /// sb is unchanged for any pair of synonyms, including null ones.
        /// </summary>
        public void GetAlterSynonymScript(System.Text.StringBuilder sb, SynonymInfo srcSynonym,
            SynonymInfo dstSynonym, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        /// <summary>
        /// Neither ProcedureInfo is dereferenced, so null arguments do not throw.
        /// </summary>
        public void GetAlterSPScript(System.Text.StringBuilder sb,
                    ProcedureInfo srcProcedure,
                    ProcedureInfo dstProcedure,
                    bool showSchema, bool useQuotedIdentifiers,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        /// <summary>
        /// Appends nothing to sb for any pair of dictionaries.
        /// </summary>
        public void GetAlterDictionariesScript(System.Text.StringBuilder sb, DictionaryInfo srcDictionary, DictionaryInfo dstDictionary, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        /// <summary>
        /// UDF alter scripts leave sb as passed.
        /// </summary>
        public void GetAlterFunctionScript(System.Text.StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema,
            bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }
        /// <summary>
        /// Aggregate alter scripts leave sb as passed.
        /// </summary>
        public void GetAlterAggregateScript(System.Text.StringBuilder sb, AggregateInfo srcInfo, AggregateInfo dstInfo, bool showSchema,
            bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }
        /// <summary>
        /// Window function alter scripts leave sb as passed.
        /// </summary>
        public void GetAlterWindowFunctionScript(System.Text.StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema,
           bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        /// <summary>
        /// Scalar function alter scripts take ProcedureInfo, as the scalar create builder does, and
        /// append nothing.
        /// </summary>
        public void GetAlterScalarFunctionScript(System.Text.StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema,
           bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }

        /// <summary>
        /// Table function alter scripts append nothing, matching the scalar variant above.
        /// </summary>
        public void GetAlterTableFunctionScript(System.Text.StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema,
           bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
        }
        #endregion
    }
}
