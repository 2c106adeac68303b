/*
 * Reads Teradata routine metadata from the DBC dictionary tables, turns it into the shared schema
 * entity objects, and scripts view DDL. The central path is GetFunctions. It runs one query over
 * DBC.UDFInfo, DBC.TVM and DBC.DBase for a set of TableKind codes and builds a UDFInfo per row. It
 * then adds arguments from GetSPsArgs and, where needed, long source text from GetBigText. UDF,
 * aggregate and window-function lookups filter through GetFunctions, table functions go through
 * GetRoutines, and stored procedures go through another GetSPsDefinitions overload, with list and
 * single-object overloads passing -1 or an id and then flattening the dictionary or picking one
 * key. System objects, scalar functions, libraries, synonyms and operators are answered with empty
 * collections or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Teradata.Properties;
using DatabaseUtils = Nordemex.MPP.Common.DatabaseUtils;

namespace Nordemex.MPP.Teradata
{

    public partial class TeradataSchemaHelper : ISchemaHelper, IDisposable
    {
        #region Methods

        /// <summary>
        /// Passes -1 as the object id to the dictionary overload and copies its values into a new
        /// list. A null dictionary yields an empty list rather than null, and the list passed by
        /// reference is not assigned here.
        /// </summary>
        public List<ProcedureInfo> GetSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            Dictionary<long, ProcedureInfo> spsGreater64kDic = null;
            var spsDef = GetSPsDefinitions(-1, includeBody, ref spsGreater64kDic);
            var list = new List<ProcedureInfo>();
            if (spsDef != null)
            {
                foreach (var item in spsDef.Values)
                    list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// A fresh dictionary is passed by reference, and greater64kSPInfo is read from it by
        /// objectID whatever the main result holds. So it is set, possibly to null, even when the
        /// method returns null. databaseID plays no part.
        /// </summary>
        public ProcedureInfo GetSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            var spsGreater64kDic = new Dictionary<long, ProcedureInfo>();
            var proc = GetSPsDefinitions(objectID, true, ref spsGreater64kDic);
            spsGreater64kDic.TryGetValue(objectID, out greater64kSPInfo);
            if (proc == null || !proc.ContainsKey(objectID))
                return null;
            return proc[objectID];
        }
        /// <summary>
        /// System procedures have no Teradata lookup here. This overload nulls the reference
        /// argument and returns an empty dictionary, and the list and single overloads that follow
        /// do the same with an empty list and null.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetSystemSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            return new Dictionary<long, ProcedureInfo>();
        }
        public List<ProcedureInfo> GetSystemSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            return new List<ProcedureInfo>();
        }
        public ProcedureInfo GetSystemSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// Scalar functions, user and system alike, are answered the same way as system procedures:
        /// reference and out arguments become null, and the result is an empty collection or null.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            return new Dictionary<long, ProcedureInfo>();
        }
        public List<ProcedureInfo> GetScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            return new List<ProcedureInfo>();
        }
        public ProcedureInfo GetScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }
        public Dictionary<long, ProcedureInfo> GetSystemScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            return new Dictionary<long, ProcedureInfo>();
        }
        public List<ProcedureInfo> GetSystemScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            return new List<ProcedureInfo>();
        }
        public ProcedureInfo GetSystemScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// Loads the functions whose TVM TableKind is in objectTypes, keyed by FunctionId.
        /// objectTypes is a comma-separated list of quoted codes such as 'F' or 'A', 'B', 'S'.
        /// objectID is turned into SQL by GetObjectFilter, and the list overloads pass -1. The
        /// returned objects are complete only after the argument pass and, when includeBody is set,
        /// the long-body pass below.
        /// </summary>
        private Dictionary <long, UDFInfo> GetFunctions(long objectID, bool includeBody, Dictionary<long, UDFInfo> spsGreater64k, string objectTypes)
        {
            // The placeholders are filled by string.Format below. {0} and {1} pick the body
            // columns, {2} is the object filter spliced directly after the word database with no
            // separator, and {3} is the TableKind list. The trailing numbers mark the reader
            // ordinals used in the loop.
            const string queryTemplate = @"
select u.FunctionId,				-- 0
       u.FunctionName,			-- 1
       u.FunctionType,			-- 2
       u.ExternalName,			-- 3
       u.SrcFileLanguage,		-- 4
       u.ParameterStyle,		-- 5
       u.DeterministicOpt,	-- 6
       u.NullCall,					-- 7
       u.ExecProtectionMode,-- 8
       u.ExtFileReference,	-- 9
       u.CharacterType,			-- 10
       u.Platform,					-- 11
       u.RoutineKind,				-- 12
       {0} as Body,					-- 13
       {1} as BodyOverflow,	-- 14
       t.CreatorName,       -- 15
       u.DatabaseId,				-- 16
       t.CommentString      -- 17
  from DBC.UDFInfo u
  join DBC.TVM t on t.DatabaseId = u.DatabaseId and t.TVMId = u.FunctionId
  join DBC.DBase d on d.DatabaseId = t.DatabaseId
 where t.TableKind in ({3})
   and d.DatabaseName = database{2}
 order by u.FunctionName";

            Dictionary<long, UDFInfo> ret = null;
            // A caller-supplied dictionary is emptied up front, and nothing in this method adds to
            // it afterwards.
            if (spsGreater64k != null)
                spsGreater64k.Clear();
            // When includeBody is false, both body columns are selected as empty literals. This
            // keeps ordinals 13 and 14 in place, so the reader code is the same either way.
            var query = string.Format(queryTemplate,
                                includeBody ? "t.CreateText" : "''",
                                includeBody ? "t.CreateTxtOverflow" : "''",
                                GetObjectFilter(objectID, "udfinfo", "u", true),
                                objectTypes);

            // dic collects only the UDFs whose source is fetched separately through GetBigText.
            // Its entries are the same objects as in ret, so setting Body on them updates the
            // result.
            var dic = new Dictionary<long, UDFInfo>();

            // Overwritten by every row. After the loop it holds the last row's DatabaseId, or -1
            // when the query returns nothing, and that value drives the argument and body lookups.
            long databaseID = -1;
            using (var reader = DataProvider.ExecuteReader(query, CommandType.Text))
            {
                ret = new Dictionary<long, UDFInfo>();
                while (reader.Read())
                {
                    var funcID = DatabaseUtils.GetLongFromBytes(reader, 0, -1);
                    var funcName = DatabaseUtils.GetString(reader, 1, string.Empty);
                    var funcType = DatabaseUtils.GetString(reader, 2, string.Empty);
                    var externalName = DatabaseUtils.GetString(reader, 3, string.Empty);
                    var srcFileLang = DatabaseUtils.GetString(reader, 4, string.Empty);
                    var paramStyle = DatabaseUtils.GetString(reader, 5, string.Empty);
                    var det = DatabaseUtils.GetBool(reader, 6, false);
                    // NullCall defaults to true when the column is null, so noSQL comes out false
                    // in that case; otherwise noSQL is the negation of the column.
                    var noSQL = !DatabaseUtils.GetBool(reader, 7, true);
                    var extProtMode = DatabaseUtils.GetString(reader, 8, string.Empty);
                    var subFile = DatabaseUtils.GetString(reader, 9, string.Empty);
                    var kind = DatabaseUtils.GetString(reader, 12, string.Empty);
                    var body = DatabaseUtils.GetString(reader, 13, string.Empty);
                    var bodyOver = DatabaseUtils.GetString(reader, 14, string.Empty);
                    var owner = DatabaseUtils.GetString(reader, 15, string.Empty);
                    databaseID = DatabaseUtils.GetLongFromBytes(reader, 16, -1);
                    var description = DatabaseUtils.GetString(reader, 17, string.Empty);

                    // NumArgs starts at 0, and Result, Arguments and Signature are left empty
                    // here; the argument pass below fills them for functions that have argument
                    // rows. owner is passed for both of the first two name slots.
                    var udf = new UDFInfo(funcID, owner, owner, funcName, description, string.Empty, 0/*numArgs*/, string.Empty, string.Empty
                        , noSQL, det, false, externalName, string.Empty);
                    udf.HasName = true;
                    // Indexer assignment, so a repeated FunctionId keeps the last row instead of
                    // throwing.
                    ret[funcID] = udf; 
                    // Queuing happens only when bodies were requested. A row is queued when
                    // CreateText is empty, or when the overflow column reads C in any letter case;
                    // for example, 'c' becomes 'C' after ToUpper.
                    if (includeBody)
                    {
                        // DBC/TVM returns LanguageC for UDFs for Teradata 12 and under, so we can't 
                        // reliably test based upon the language of the udf.
                        if (string.IsNullOrEmpty(body) || bodyOver.ToUpper() == "C")
                            dic[funcID] = udf;
                    }
                }
            }
            // Arguments are fetched once for the whole result, not per function, by passing
            // databaseID, objectID and objectTypes to GetSPsArgs.
            if ((ret != null) && ret.Count > 0)
            {
                // Get the arguments
                var argsLookUp = GetSPsArgs(databaseID, objectID, objectTypes);
                // The long-body merge further down is nested inside this check, so a null argument
                // lookup also means no long bodies are filled.
                if (argsLookUp != null)
                {
                    foreach (var udfId in ret.Keys)
                    {
                        List<ProcedureArgInfo> args = null;
                        // A function with no entry in the lookup keeps NumArgs 0 and empty
                        // Arguments and Signature.
                        argsLookUp.TryGetValue(udfId, out args);
                        if (args != null)
                        {
                            var udf = ret[udfId];
                            // NumArgs counts every argument row, including the return, output and
                            // table-output rows that never appear in Arguments.
                            udf.NumArgs = args.Count;
                            
                            List<string> argsDef = new List<string>();

                            foreach (var argItem in args)
                            {
                                // Builds the text for one argument: its Definition, then its kind
                                // in upper case unless the kind is Local, then trimmed. For
                                // Definition 'qty INTEGER' with Kind Input this gives 'qty INTEGER
                                // INPUT'; with Kind Local it gives 'qty INTEGER'.
                                var def = string.Format("{0} {1}", argItem.Definition
                                                        , argItem.Kind != SPArgumentKind.Local
                                                            ? argItem.Kind.ToString().ToUpper()
                                                            : string.Empty).Trim();
                                switch (argItem.Kind)
                                {
                                    case SPArgumentKind.Local:
                                    case SPArgumentKind.Input:
                                        argsDef.Add(def);
                                        break;
                                    // A return row named exactly RETURN0, compared
                                    // case-sensitively, becomes the function's Result type. Any
                                    // other return row is listed as an argument with a RETURN
                                    // suffix.
                                    case SPArgumentKind.Return:
                                        // remove the RETURN0 from the fields list
                                        if (string.Compare(argItem.Name, "RETURN0") == 0)
                                        {
                                            udf.Result = argItem.DataType;
                                        }
                                        else
                                        {
                                            argsDef.Add(def);
                                        }
                                        break;
                                    // Output rows also set Result and are not listed. If both an
                                    // output row and RETURN0 appear, the later one wins.
                                    case SPArgumentKind.Output:
                                        udf.Result = argItem.DataType;
                                        break;
                                    // Table-output rows fill ReturnTableSchema, which is created
                                    // on first use, in the order they arrive. They are not listed
                                    // in Arguments.
                                    case SPArgumentKind.TableOutput:
                                        if (udf.ReturnTableSchema == null)
                                            udf.ReturnTableSchema = new List<ProcedureArgInfo>();
                                        udf.ReturnTableSchema.Add(argItem);
                                        break;
                                }
                                // Rebuilt after every argument row, so the final values reflect
                                // all of them. For a function named calc with input 'qty INTEGER'
                                // and a RETURN0 row, Arguments ends as '(qty INTEGER INPUT)' and
                                // Signature as 'calc (qty INTEGER INPUT)'.
                                udf.Arguments = "(" + string.Join(", ", argsDef.ToArray()) + ")";
                                udf.Signature = string.Format("{0} {1}", udf.Name, udf.Arguments);
                            }
                        }
                    }

                    // Finally we've got to collect the source for all C UDFs as they are REALLY long textd (up to 64KB)
                    if (dic.Count > 0)
                    {
                        // One call returns the long-text entries for every matching function,
                        // keyed by id. Only ids already queued in dic get a body; other keys are
                        // ignored.
                        var bodyDic = GetBigText(databaseID, objectID, objectTypes);
                        if (bodyDic != null)
                        {
                            foreach (var udfId in bodyDic.Keys)
                            {
                                UDFInfo lib = null;
                                if (dic.TryGetValue(udfId, out lib))
                                {
                                    var list = bodyDic[udfId];
                                    if (list.Count > 0)
                                    {
                                        // When a function has several text entries, the one with
                                        // the lowest TextType is used.
                                        var item = (from t in list
                                                    orderby t.TextType
                                                    select t).FirstOrDefault();
                                        if (item != null)
                                            lib.Body = item.Text.ToString();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Table functions go through GetRoutines with TableKind code 'R' instead of GetFunctions.
        /// The reference dictionary is passed on by value, so this call never reassigns the
        /// caller's variable.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            // R is the code used by Teradata to refer to TFs
            return GetRoutines(objectID, includeBody, spsGreater64k, "'R'", true);
        }

        /// <summary>
        /// Same flattening as the procedure list overload: -1 for all objects, values copied into a
        /// new list, and an empty list when the dictionary is null. The reference list is not
        /// assigned.
        /// </summary>
        public List<ProcedureInfo> GetTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            Dictionary<long, ProcedureInfo> spsGreater64kDic = null;
            var spsDef = GetTableFunctions(-1, includeBody, ref spsGreater64kDic);
            var list = new List<ProcedureInfo>();
            if (spsDef != null)
            {
                foreach (var item in spsDef.Values)
                    list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// greater64kSPInfo is always null here and databaseID is not used. The result is the entry
        /// for objectID, or null when it is absent.
        /// </summary>
        public ProcedureInfo GetTableFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            Dictionary<long, ProcedureInfo> spsGreater64kDic = null;
            var proc = GetTableFunctions(objectID, true, ref spsGreater64kDic);
            if(proc == null || !proc.ContainsKey(objectID))
                return null;
            return proc[objectID];
        }
        /// <summary>
        /// System table functions get empty results, with the reference and out arguments set to
        /// null.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetSystemTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            return new Dictionary<long, ProcedureInfo>();
        }
        public List<ProcedureInfo> GetSystemTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            spsGreater64k = null;
            return new List<ProcedureInfo>();
        }
        public ProcedureInfo GetSystemTableFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// Libraries come back as an empty dictionary, an empty list, or null for the single
        /// lookup, whatever the arguments.
        /// </summary>
        public Dictionary<long, LibraryInfo> GetLibrariesDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            var ret = new Dictionary<long, LibraryInfo>();
            return ret;
        }
        public List<LibraryInfo> GetLibrariesDefinitions(bool includeBody, VersionInfo version)
        {
            var ret = new List<LibraryInfo>();
            return ret;
        }
        public LibraryInfo GetLibraryDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            return null;
        }
        /// <summary>
        /// Plain UDFs are TableKind 'F'. No caller dictionary is passed on, and version is not
        /// used.
        /// </summary>
        public Dictionary<long, UDFInfo> GetUDFsDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            return GetFunctions(objectID, includeBody, null, "'F'");
        }
        /// <summary>
        /// Passes -1 for all UDFs and copies the values into a new list, which is empty when the
        /// dictionary is null.
        /// </summary>
        public List<UDFInfo> GetUDFsDefinitions(bool includeBody, VersionInfo version)
        {
            var defs = GetUDFsDefinitions(-1, includeBody, version);
            var list = new List<UDFInfo>();
            if (defs != null)
            {
                foreach (var item in defs.Values)
                    list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// Runs the query filtered by objectID and returns that entry, or null when it is absent.
        /// databaseID does not narrow the query.
        /// </summary>
        public UDFInfo GetUDFDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            var def = GetUDFsDefinitions(objectID, includeBody, version);
            if(def == null || !def.ContainsKey(objectID))
                return null;
            return def[objectID];
        }
        /// <summary>
        /// Aggregates cover TableKind codes 'A', 'B' and 'S', so a function of kind 'S' is returned
        /// both here and by the window-function lookup. Each UDFInfo maps to a new AggregateInfo
        /// under the same id.
        /// </summary>
        public Dictionary<long, AggregateInfo> GetAggregatesDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            var ret = new Dictionary<long, AggregateInfo>();
            var funcs = GetFunctions(objectID, includeBody, null, "'A', 'B', 'S'");
            if (funcs != null && funcs.Count > 0)
            {
                foreach (var func in funcs.Values)
                {
                    // Only the shared UDF fields and Body are carried over. Fields such as
                    // NumArgs and ReturnTableSchema are not copied into AggregateInfo.
                    ret[func.ID] = new AggregateInfo(func.ID, func.Owner, func.Schema, func.Name
                        , func.Description
                        , func.Result
                        , func.Arguments
                        , func.Signature, func.VarArgs, func.ExternalName, string.Empty, string.Empty, string.Empty, string.Empty
                        , string.Empty, string.Empty, string.Empty) { HasName = func.HasName, Body = func.Body };
                }

            }
            return ret;
        }

        /// <summary>
        /// Passes -1 for all aggregates and copies the values into a new list, which is empty when
        /// the dictionary is null.
        /// </summary>
        public List<AggregateInfo> GetAggregatesDefinitions(bool includeBody, VersionInfo version)
        {
            var defs = GetAggregatesDefinitions(-1, includeBody, version);
            var list = new List<AggregateInfo>();
            if (defs != null)
            {
                foreach (var item in defs.Values)
                    list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// Returns the aggregate stored under objectID, or null when it is absent. databaseID is
        /// not used.
        /// </summary>
        public AggregateInfo GetAggregateDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            var def = GetAggregatesDefinitions(objectID, includeBody, version);
            if (def == null || !def.ContainsKey(objectID))
                return null;
            return def[objectID];
        }

        /// <summary>
        /// Window functions are TableKind 'S' only.
        /// </summary>
        public Dictionary<long, UDFInfo> GetWindowFunctionsDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            return GetFunctions(objectID, includeBody, null, "'S'");
        }
        public List<UDFInfo> GetWindowFunctionsDefinitions(bool includeBody, VersionInfo version)
        {
            var defs = GetWindowFunctionsDefinitions(-1, includeBody, version);
            var list = new List<UDFInfo>();
            if (defs != null)
            {
                foreach (var item in defs.Values)
                    list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// Returns the window function stored under objectID, or null when it is absent. databaseID
        /// is not used.
        /// </summary>
        public UDFInfo GetWindowFunctionDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            var def = GetWindowFunctionsDefinitions(objectID, includeBody, version);
            if (def == null || !def.ContainsKey(objectID))
                return null;
            return def[objectID];
        }

        /// <summary>
        /// Synonyms are always empty, and the single lookup below always returns null.
        /// </summary>
        public Dictionary<long, SynonymInfo> GetSynonyms(long objectID, VersionInfo version)
        {
            var ret = new Dictionary<long, SynonymInfo>();
            return ret;
        }
        public List<SynonymInfo> GetSynonyms(VersionInfo version)
        {
            var ret = new List<SynonymInfo>();
            return ret;
        }
        public SynonymInfo GetSynonym(long objectID, long databaseID, VersionInfo version)
        {
            return null;
        }

        /// <summary>
        /// Operators come back as a new empty list on each call.
        /// </summary>
        public List<OperatorInfo> GetOperators()
        {
            var list = new List<OperatorInfo>();
            return list;
        }

        /// <summary>
        /// Builds the CREATE VIEW script for one view. OnScriptCreated handlers see the same
        /// StringBuilder before any text is written and again after the view and comment
        /// statements. indexes, triggers and scriptOwner take no part.
        /// </summary>
        public string GetViewDDL(DBObjectInfo info, ViewInfo view, List<IndexInfo> indexes, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            var sb = new StringBuilder();
            OnScriptCreated(NodeKind.View, view.ID, ScriptGenerationStage.BeforeScriptGeneration, sb);
            // A stored definition that is already a CREATE VIEW statement is emitted as is.
            // Otherwise it is treated as bare query text and wrapped with the formatted view name,
            // with CR LF between AS and the query. Neither branch adds a terminating semicolon.
            if (SqlUtils.IsCreateViewStatement(view.Definition, false))
            {
                sb.AppendFormat("{0}", view.Definition).AppendLine();
            }
            else
            {
                // view.Definition is just the query text
                sb.AppendFormat("CREATE VIEW {0} AS \r\n{1}", view.FormatName(false, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), view.Definition).AppendLine();
            }
            // The COMMENT ON VIEW statement is written only when there is a description and
            // scriptComments is set. The description goes through SqlUtils.DoubleStringQuotes
            // before being placed inside single quotes, and the name comes from info rather than
            // view.
            if (!string.IsNullOrEmpty(info.Description))
            {
                if (scriptComments)
                {
                    sb.AppendFormat("COMMENT ON VIEW {0} IS '{1}';", info.FormatName(false, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)
                                    , SqlUtils.DoubleStringQuotes(info.Description)).AppendLine();

                }
            }

            OnScriptCreated(NodeKind.View, view.ID, ScriptGenerationStage.RightAfterScriptGeneration, sb);
            // The final AppendLine adds a blank line after the RightAfterScriptGeneration handlers
            // have run, so anything they append sits before that blank line.
            return sb.AppendLine().ToString();
        }

        #endregion Methods 

    }

}
