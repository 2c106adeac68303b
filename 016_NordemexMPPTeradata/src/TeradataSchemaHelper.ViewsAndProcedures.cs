/*
 * Reads trigger, check-constraint, view and procedure definitions from the Teradata DBC dictionary
 * tables and turns each result row into the shared schema info types. Each reader builds one SQL
 * string from the requested columns plus the database and object filter fragments, then walks the
 * rows in order, grouping them by table or object id. Objects whose create text comes back empty,
 * or whose overflow flag is "C", are collected in a side map. After the main reader is closed, a
 * single GetBigText call fetches their full text, and the record with the lowest TextType replaces
 * the short text. Sequences and the non-base view kinds return fixed empty results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Teradata
{
    public partial class TeradataSchemaHelper : ISchemaHelper, IDisposable
    {
        #region Get Triggers

        /// <summary>
        /// True only when the trimmed, lower-cased ActionTime is "b". Any other value, including an
        /// empty string, makes GetTriggers label the trigger AFTER.
        /// </summary>
        private bool IsBeforeTrigger(string s)
        {
            return s.Trim().ToLower() == "b";
        }

        /// <summary>
        /// True only for a Kind of "r", compared after trimming and lower-casing. Every other Kind
        /// value, including empty, yields false.
        /// </summary>
        private bool IsRowTrigger(string s)
        {
            return s.Trim().ToLower()=="r";
        }

        /// <summary>
        /// Returns a map from TableId to that table's triggers, in the order set by the SQL sort:
        /// ActionTime, then TriggerOrder, then TriggerName. Grouping relies on the rows arriving
        /// sorted by TableId, because a new list starts only when the id differs from the previous
        /// row's id.
        /// </summary>
        public Dictionary<long, List<TriggerInfo>> GetTriggers(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            Dictionary<long, List<TriggerInfo>> results = null;

            // When the body is not wanted, empty literals are selected instead of the text
            // columns, so columns 9 and 10 keep their positions and the reader indexes below stay
            // valid.
            string cBody = (!includeBody) ? "''" : "t.CreateText";
            string cOverflw = (!includeBody) ? "''" : "t.CreateTxtOverflow";

            // Holds the triggers whose text is incomplete, keyed by trigger id, so the big-text
            // pass can find them again.
            Dictionary<long, TriggerInfo> greater64k = new Dictionary<long, TriggerInfo>();
            // {0} and {3} are the body and overflow columns chosen above, and {1}{2} are the
            // database and object filter fragments. Changing the ORDER BY would break the
            // consecutive-row grouping in the loop.
            string cmd = string.Format(@"
select t.TableId,					-- 0
       t.TriggerId,				-- 1
       t.TriggerName,			-- 2
       t.TriggerEnabled,	-- 3
       t.ActionTime,			-- 4
       t.TriggerEvent,		-- 5
       t.Kind,					-- 6
       t.CommentString,		-- 7
       t.TriggerOrder,		-- 8
       {0} as Body,				-- 9
       {3} as BodyOverflw -- 10
  from DBC.TriggersTbl t
 {1}{2}
 order by t.TableId, t.ActionTime, t.TriggerOrder, t.TriggerName", cBody, GetDbFilter(databaseID, "t", false), GetObjectFilter(objectID, "tableid", "t", databaseID > 0), cOverflw);
            try
            {
                using (System.Data.IDataReader reader = DataProvider.ExecuteReader(cmd))
                {
                    // The result map is created only after the reader opens, so an exception from
                    // ExecuteReader reaches the caller and nothing is returned.
                    results = new Dictionary<long, List<TriggerInfo>>();
                    TriggerInfo info = null;
                    List<TriggerInfo> list = null;
                    // Starting both trackers at -1 makes the first row begin a new table group and
                    // a new trigger.
                    long lastTableID = -1;
                    long lastTriggerID = -1;
                    while (reader.Read())
                    {
                        long tableID = DatabaseUtils.GetLongFromBytes(reader, 0, -1);
                        long triggerID = DatabaseUtils.GetLongFromBytes(reader, 1, -1);
                        string triggerName = DatabaseUtils.GetString(reader, 2, string.Empty);
                        bool enabled = DatabaseUtils.GetBool(reader, 3, true);
                        string actionTime = DatabaseUtils.GetString(reader, 4, string.Empty);
                        string actionEvent = DatabaseUtils.GetString(reader, 5, string.Empty);
                        string kind = DatabaseUtils.GetString(reader, 6, string.Empty);
                        string comment = DatabaseUtils.GetString(reader, 7, string.Empty);
                        // A missing TriggerOrder becomes short.MaxValue (32767). This only affects
                        // info.Order, because the row order was already fixed by the server.
                        int triggerOrder = DatabaseUtils.GetInt(reader, 8, short.MaxValue);
                        string body = DatabaseUtils.GetString(reader, 9, string.Empty);
                        string overflw = DatabaseUtils.GetString(reader, 10, string.Empty);

                        // a new table...
                        if (tableID != lastTableID)
                        {
                            list = new List<TriggerInfo>();
                            results[tableID] = list;
                            lastTableID = tableID;
                            // Resetting the trigger tracker when the table changes ensures the
                            // first trigger of each table always creates a new entry.
                            lastTriggerID = -1;
                        }

                        // Several consecutive rows can share one trigger id. Only the first
                        // creates the TriggerInfo, and the later rows add their text to its body.
                        // For example, two rows for trigger 7 with bodies "AB" and "CD" give the
                        // Body "ABCD".
                        if (triggerID != lastTriggerID)
                        {
                            List<string> actions = new List<string>();
                            // The actions list always holds exactly one entry, derived from
                            // TriggerEvent by GetTriggerActions.
                            actions.Add(GetTriggerActions(actionEvent));
                            info = new TriggerInfo(triggerID, string.Empty, string.Empty, triggerName, comment, IsBeforeTrigger(actionTime) ? "BEFORE" : "AFTER", false, body, actions, IsRowTrigger(kind), enabled, string.Empty);
                            info.Order = triggerOrder;
                            list.Add(info);
                            lastTriggerID = triggerID;
                            // A trigger is queued for big text only when bodies were requested and
                            // its text is empty or its overflow flag is "C", compared
                            // case-insensitively.
                            if (includeBody && (string.IsNullOrEmpty(body) || overflw.ToUpper() == "C"))
                            {
                                greater64k[triggerID] = info;
                            }
                        }
                        else
                        {
                            // info still points at the trigger created for this id in an earlier
                            // row, so the text is appended to that same object.
                            info.Body += body;
                        }
                    }
                }
            }
            finally
            {
            }

            // This step runs only when at least one trigger was queued. The kind is passed as the
            // quoted literal "'T'".
            if (results != null && greater64k.Count > 0)
            {
                // retrieve the REALLY BIG TEXT and assemble it for those objects that have a create text >64k
                Dictionary<long, List<ObjectTextRecord>> list = GetBigText(databaseID, objectID, "'T'");
                if (list != null)
                {
                    foreach (long assocID in list.Keys)
                    {
                        TriggerInfo info = null;
                        if (greater64k.TryGetValue(assocID, out info))
                        {
                            List<ObjectTextRecord> recs = list[assocID];
                            if (recs.Count > 0)
                            {
                                // Only the record with the smallest TextType is used. Its text
                                // replaces the whole body, including any text appended from extra
                                // rows.
                                TeradataSchemaHelper.ObjectTextRecord first = recs.OrderBy(t => t.TextType).FirstOrDefault();
                                if (first != null)
                                {
                                    info.Body = first.Text.ToString();
                                }
                            }
                        }
                    }
                }
            }

            return (results);
        }

        /// <summary>
        /// Runs the full trigger query with the object filter and returns only the list stored
        /// under objectID. It returns null when that table has no triggers.
        /// </summary>
        public List<TriggerInfo> GetTriggersSingleTable(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            var result = GetTriggers(objectID, databaseID, includeBody, version);
            if (result == null || !result.ContainsKey(objectID))
            {
                return null;
            }
            
            return result[objectID];
        }

        #endregion

        #region Check Constraints

        /// <summary>
        /// Works in two passes that share one result map. Pass 0 reads named table-level CHECK
        /// constraints, leaving out temporary tables. Pass 1 reads column-level checks from
        /// DBC.TVFields. Both kinds end up in the same per-table list, with the table constraints
        /// first.
        /// </summary>
        public Dictionary<long, List<CheckConstraintInfo>> GetCheckConstraints(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, List<CheckConstraintInfo>> results = null;
            // The id counter starts at 1 and runs across both passes. Two table constraints
            // followed by one column check get ids 1, 2 and 3, so ids are unique only within one
            // call.
            long lastID = 1;
            for (int pass=0; pass <= 1; pass++)
            {
                string cmd = pass==0 ? string.Format(@"
SELECT c.TVMId as TableId,
       c.Name as ConstraintName,
       '' as FieldName,
       c.TableCheck as CheckValue
  FROM DBC.TableConstraints c 
  JOIN DBC.TVM t on t.DatabaseId = c.DBaseId and t.TVMId = c.TVMId
 {0}{1}
   AND coalesce(t.TempFlag, '') <> 'Y'
   AND c.ConstraintType = 'C'", GetDbFilter(databaseID, "dbaseid", "c", false), GetObjectFilter(objectID, "tvmid", "c", true)) : 
string.Format(@"
SELECT f.TableId,
       '' as ConstraintName,
       f.FieldName,
       f.ColumnCheck as CheckValue
  FROM DBC.TVFields f
 {0}{1}
   AND f.ColumnCheck is not null", GetDbFilter(databaseID, "f", false), GetObjectFilter(objectID, "tableid", "f", true));

                using (System.Data.IDataReader reader = DataProvider.ExecuteReader(cmd))
                {
                    // The map is created on the first pass only, so column checks from pass 1 are
                    // added to the same table lists.
                    if (results == null)
                    {
                        results = new Dictionary<long, List<CheckConstraintInfo>>();
                    }

                    while (reader.Read())
                    {
                        long tableID = DatabaseUtils.GetLongFromBytes(reader, 0, -1);
                        string constraintName = DatabaseUtils.GetString(reader, 1, string.Empty);
                        string fieldName = DatabaseUtils.GetString(reader, 2, string.Empty);
                        string checkValue = DatabaseUtils.GetString(reader, 3, string.Empty);
                        // This is the prefix the stored check text is expected to start with:
                        // "CHECK " for column checks, or "CONSTRAINT <quoted name> CHECK " for
                        // table constraints. When the prefix matches, it is cut off, so "CHECK (x
                        // > 0)" becomes "(x > 0)". Text that does not start with exactly this
                        // prefix is kept whole.
                        string alt = (pass==1) ? "CHECK " : string.Format("CONSTRAINT {0} CHECK ", SqlUtils.GetQuotedIdentifier(constraintName, false, true, false));
                        CheckConstraintInfo info = new CheckConstraintInfo(lastID++, constraintName, string.Empty, fieldName, checkValue.StartsWith(alt) ? checkValue.Substring(alt.Length) : checkValue);

                        // A table's list is created the first time that table id appears in either
                        // pass.
                        List<CheckConstraintInfo> list = results.ContainsKey(tableID) ? results[tableID] : null;
                        if (list == null)
                        {
                            list = new List<CheckConstraintInfo>();
                            results[tableID] = list;
                        }

                        list.Add(info);
                    }
                }
            }

            return (results);
        }

        /// <summary>
        /// Calls GetCheckConstraints with the object filter and returns only the list for objectID,
        /// or null when that table has no checks.
        /// </summary>
        public List<CheckConstraintInfo> GetCheckConstraintsSingleTable(long objectID, long databaseID, VersionInfo version)
        {
            var result = GetCheckConstraints(objectID, databaseID, version);
            if (result == null || !result.ContainsKey(objectID))
            {
                return null;
            }

            return result[objectID];
        }

        #endregion

        #region Sequences

        /// <summary>
        /// Always returns an empty list, and the dbID and version arguments are not read.
        /// </summary>
        public List<SequenceInfo> GetSequences(long dbID, VersionInfo version)
        {
            return new List<SequenceInfo>();
        }

        /// <summary>
        /// Always returns false and leaves the list it is given untouched.
        /// </summary>
        public bool GetSequenceDetails(List<SequenceInfo> infos, VersionInfo version)
        {
            return false;
        }

        #endregion

        #region Views : common for base and system/management views

        /// <summary>
        /// Returns a map from TVMId to ViewInfo for views (TableKind 'V'). The caller's greater64k
        /// map is cleared when one is given, while views that need big text are gathered in the
        /// local map big.
        /// </summary>
        public Dictionary<long, ViewInfo> GetViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            Dictionary<long, ViewInfo> results = null;
            if (greater64k != null)
            {
                greater64k.Clear();
            }

            Dictionary<long, ViewInfo> big = new Dictionary<long, ViewInfo>();
            string cmd = string.Format(@"
select t.TVMId,         -- 0
       t.CreatorName,		-- 1
       t.TVMName,				-- 2
       t.CreateText,    -- 3
       t.CreateTxtOverflow -- 4
  from DBC.TVM t
 where t.TableKind = 'V'{0}{1}", GetDbFilter(databaseID, "t", true), GetObjectFilter(objectID, "tvmid", "t", true));
            try
            {
                // This overload receives the command type and a null third argument, unlike the
                // one-argument call used for triggers.
                using (System.Data.IDataReader reader = DataProvider.ExecuteReader(cmd, System.Data.CommandType.Text, null))
                {
                    results = new Dictionary<long, ViewInfo>();
                    while (reader.Read())
                    {
                        long viewID = DatabaseUtils.GetLongFromBytes(reader, 0, -1);
                        string viewSchema = DatabaseUtils.GetString(reader, 1, string.Empty);
                        string viewName = DatabaseUtils.GetString(reader, 2, string.Empty);
                        string viewDef = DatabaseUtils.GetString(reader, 3, string.Empty);
                        string overflowDef = DatabaseUtils.GetString(reader, 4, string.Empty);

                        ViewInfo view = new ViewInfo(viewID, viewSchema, string.Empty, viewName, viewDef);
                        results[viewID] = view;
                        // The same completeness rule as for triggers applies: empty CreateText, or
                        // an overflow flag of "C" in any case, marks the view for big-text
                        // retrieval.
                        if (string.IsNullOrEmpty(viewDef) || overflowDef.ToUpper() == "C")
                        {
                            big[viewID] = view;
                        }
                    }
                }
            }
            finally
            {
            }

            // The big-text fetch is requested with the object kind "'V'" and the same database and
            // object filters as the main query.
            if (results != null && big.Count > 0)
            {
                // retrieve the REALLY BIG TEXT and assemble it for those objects that have a create text >64k
                Dictionary<long, List<ObjectTextRecord>> list = GetBigText(databaseID, objectID, "'V'");
                if (list != null)
                {
                    foreach (long assocID in list.Keys)
                    {
                        ViewInfo info = null;
                        if (big.TryGetValue(assocID, out info))
                        {
                            List<ObjectTextRecord> recs = list[assocID];
                            if (recs.Count > 0)
                            {
                                TeradataSchemaHelper.ObjectTextRecord first = recs.OrderBy(t => t.TextType).FirstOrDefault();
                                if (first != null)
                                {
                                    // The lowest-TextType record replaces the whole Definition,
                                    // which was first set from CreateText.
                                    info.Definition = first.Text.ToString();
                                }
                            }
                        }
                    }
                }
            }

            return (results);
        }

        /// <summary>
        /// Always sets isGreater64k to false. It fetches the views through GetViewDefinitions with
        /// a new local map and returns the entry for objectID, or null when it is not found.
        /// </summary>
        public ViewInfo GetViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;

            Dictionary<long, ViewInfo> bigView = new Dictionary<long, ViewInfo>();
            var result = GetViewDefinitions(objectID, databaseID, ref bigView);
            if (result == null || !result.ContainsKey(objectID))
            {
                return null;
            }

            return result[objectID];
        }
        #endregion

        #region TD has no associated objects for views

        public Dictionary<long, ViewInfo> GetMaterializedViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            // no materialized views in teradata
            return new Dictionary<long, ViewInfo>();
        }

        /// <summary>
        /// Always returns null and sets isGreater64k to false.
        /// </summary>
        public ViewInfo GetMaterializedViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            return null;
        }

        public Dictionary<long, ViewInfo> GetSystemViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            // no system views in teradata
            return new Dictionary<long, ViewInfo>();
        }

        /// <summary>
        /// Always returns null and sets isGreater64k to false, whatever ids are passed.
        /// </summary>
        public ViewInfo GetSystemViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            return null;
        }

        public Dictionary<long, ViewInfo> GetManagementViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            // no management views in teradata
            return new Dictionary<long, ViewInfo>();
        }

        /// <summary>
        /// Always returns null and sets isGreater64k to false, whatever ids are passed.
        /// </summary>
        public ViewInfo GetManagementViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            return null;
        }
        #endregion

        #region Procedures

        private SPArgumentKind GetArgumentKind(string s)
        {
            switch (s.Trim().ToUpper())
            {
                case "I":
                    return SPArgumentKind.Parameter;
                case "O":
                    return SPArgumentKind.Return;
                case "B":
                    return SPArgumentKind.ParameterInputOutput;
                case "E":
                    return SPArgumentKind.RETURNS;
                case "C":
                    return SPArgumentKind.ReturnTable;
                case "S":
                    return SPArgumentKind.TableReturn;
                default:
                    break;
            }
            return SPArgumentKind.Parameter;
        }

        /// <summary>
        /// Returns the parameters of every routine matched by the filters, keyed by procedure id.
        /// Each list keeps FieldId order because the query sorts by TVMId and then FieldId.
        /// objectKind is inserted as-is into the IN list, so it must already be a quoted literal
        /// list such as "'E', 'P'".
        /// </summary>
        private Dictionary<long, List<ProcedureArgInfo>> GetSPsArgs(long databaseID, long objectID, string objectKind)
        {
            var results = new Dictionary<long, List<ProcedureArgInfo>>();
            string cmd = string.Format(@"
select t.TVMId as ProcedureId,			-- 0
       f.FieldId as ParamID,				-- 1
       f.FieldName as ParamName,		-- 2
       f.FieldType as ParamDataType,		-- 3
       f.MaxLength as ParamLength,			-- 4
       f.TotalDigits as ParamPrecision,	-- 5
       f.ImpliedPoint as ParamScale,		-- 6
       f.CollationFlag as ParamCollation,	-- 7
       f.UpperCaseFlag as ParamUppercase,	-- 8
       f.SPParameterType as ParamType,	-- 9
       f.CharType as ParamCharType,			-- 10
       f.UDTName as ParamUDTName,				-- 11
       f.CommentString as ParamComment	-- 12
  from DBC.TVM t
  join DBC.TVFields f on f.TableId = t.TVMId
 where t.TableKind in ({2}){0}{1}
 order by t.TVMId, f.FieldId", GetDbFilter(databaseID, "t", true), GetObjectFilter(objectID, "tvmid", "t", true), objectKind);
            using (System.Data.IDataReader reader = DataProvider.ExecuteReader(cmd, System.Data.CommandType.Text, null))
            {
                while (reader.Read())
                {
                    long spID = DatabaseUtils.GetLongFromBytes(reader, 0, -1);
                    string paramName = DatabaseUtils.GetString(reader, 2, string.Empty);
                    string paramDataType = DatabaseUtils.GetString(reader, 3, string.Empty);
                    int paramLength = DatabaseUtils.GetInt(reader, 4, -1);
                    short paramPrecision = DatabaseUtils.GetShort(reader, 5, -1);
                    short paramScale = DatabaseUtils.GetShort(reader, 6, -1);
                    string paramType = DatabaseUtils.GetString(reader, 9, string.Empty);
                    // A missing CharType defaults to 1. Precision and scale default to -1 when
                    // they are null.
                    short paramCharType = DatabaseUtils.GetShort(reader, 10, 1);
                    string comment = DatabaseUtils.GetString(reader, 12, string.Empty);

                    // GetDataType turns the type code into a type string and receives paramLength
                    // by ref, so the length may be adjusted during the conversion.
                    paramDataType = GetDataType(paramDataType, paramCharType, ref paramLength, paramPrecision, paramScale);
                    if (!string.IsNullOrEmpty(paramDataType) && Common.TypesConversion.TDDataTypes.IsUserDefinedType(paramDataType))
                    {
                        // For user-defined types, the UDTName column replaces the computed type
                        // string. If that column is null, the computed string is kept.
                        paramDataType = DatabaseUtils.GetString(reader, 11, paramDataType);
                    }
                    
                    List<ProcedureArgInfo> args = null;
                    if (!results.TryGetValue(spID, out args))
                    {
                        args = new List<ProcedureArgInfo>();
                        results[spID] = args;
                    }

                    var kind = GetArgumentKind(paramType);
                    // The definition is the parameter name, quoted according to this server's
                    // lower-case and case-sensitivity settings, followed by one space and the type
                    // string.
                    string definition = string.Format("{0} {1}", SqlUtils.GetQuotedIdentifier(paramName, false, this.IsLowerCaseServer(), IsCaseSensitiveServer()), paramDataType);
                    // ID holds the owning procedure's id rather than a per-parameter id.
                    args.Add(new ProcedureArgInfo() { ID = spID, Name = paramName, DataType = paramDataType, Definition = definition, Description = comment, Kind = kind });
                }
            }

            return (results);
        }

        /// <summary>
        /// Reads routines of the kinds given in objectTypes from the session's current database,
        /// which the query matches by comparing DatabaseName with DATABASE. It then attaches
        /// arguments and, when needed, big text. isTableValued only controls whether "table" is
        /// passed to each ProcedureInfo.
        /// </summary>
        private Dictionary<long, ProcedureInfo> GetRoutines(long objectID, bool includeBody, Dictionary<long, ProcedureInfo> spsGreater64k, string objectTypes, bool isTableValued)
        {
            Dictionary<long, ProcedureInfo> results = null;
            if (spsGreater64k != null)
            {
                spsGreater64k.Clear();
            }

            string cmd = string.Format(@"
select t.TVMId as ProcedureId,			-- 0
       t.CreatorName,								-- 1
       t.TVMName as Name,						-- 2
       t.TableKind as Kind,					-- 3
       {0} as Body,									-- 4
       {1} as BodyOverflow,					-- 5
       t.XSPExternalName,						-- 6
       t.XSPExtFileReference,				-- 7
       t.XSPOptions,								-- 8
       t.ExecProtectionMode,				-- 9
       t.CommentString as SPComment,	-- 10
       t.DatabaseId										-- 11
  from DBC.TVM t
  join DBC.DBase d on d.DatabaseId = t.DatabaseId
 where t.TableKind in ({3})
   and d.DatabaseName = database{2}
 order by t.TVMId", includeBody ? "t.CreateText" : "''", includeBody ? "t.CreateTxtOverflow" : "''", GetObjectFilter(objectID, "tvmid", "t", true), objectTypes);
            Dictionary<long, ProcedureInfo> big = new Dictionary<long, ProcedureInfo>();
            // databaseID is taken from the rows themselves, and the value from the last row read
            // is the one used for the argument and big-text lookups. If no rows come back it stays
            // -1, but then both lookups are skipped.
            long databaseID = -1;
            try
            {
                using (System.Data.IDataReader reader = DataProvider.ExecuteReader(cmd, System.Data.CommandType.Text, null))
                {
                    results = new Dictionary<long, ProcedureInfo>();
                    while (reader.Read())
                    {
                        long spID = DatabaseUtils.GetLongFromBytes(reader, 0, -1);
                        string spSchema = DatabaseUtils.GetString(reader, 1, string.Empty);
                        string spName = DatabaseUtils.GetString(reader, 2, string.Empty);
                        string spKind = DatabaseUtils.GetString(reader, 3, string.Empty);
                        string spText = DatabaseUtils.GetString(reader, 4, string.Empty);
                        string spTextOverflow = DatabaseUtils.GetString(reader, 5, string.Empty);
                        string spExtName = DatabaseUtils.GetString(reader, 6, string.Empty);
                        string spExtFileName = DatabaseUtils.GetString(reader, 7, string.Empty);
                        string spOptions = DatabaseUtils.GetString(reader, 8, string.Empty);
                        string spExecMode = DatabaseUtils.GetString(reader, 9, string.Empty);
                        string spComment = DatabaseUtils.GetString(reader, 10, string.Empty);
                        databaseID = DatabaseUtils.GetLongFromBytes(reader, 11, -1);

                        var spInfo = new ProcedureInfo(spID, spSchema, spSchema, spName, spComment, isTableValued ? "table" : string.Empty, 0, string.Empty, string.Empty, spText, false, true);
                        // The routine is marked external when its TableKind, trimmed and
                        // lower-cased, is "e".
                        spInfo.IsExternal = spKind.Trim().ToLower()=="e";
                        results[spID] = spInfo;

                        // Routines are queued for big text only when bodies were requested, using
                        // the same empty-text or overflow "C" rule as the other readers.
                        if (includeBody)
                        {
                            if (string.IsNullOrEmpty(spText) || spTextOverflow.ToUpper() == "C")
                            {
                                big[spID] = spInfo;
                            }
                        }
                    }
                }
            }
            finally
            {
            }

            if (results != null && results.Count > 0)
            {
                // add the argument information to each procedure
                var args = GetSPsArgs(databaseID, objectID, objectTypes);
                if (args != null)
                {
                    foreach (long spID in results.Keys)
                    {
                        List<ProcedureArgInfo> argsForSP = null;
                        args.TryGetValue(spID, out argsForSP);
                        if (argsForSP != null)
                        {
                            var spInfo = results[spID];
                            // NumArgs counts every parameter row, including return values and
                            // return-table columns, not only the ones shown in the signature.
                            spInfo.NumArgs = argsForSP.Count;
                            List<string> argsVals = new List<string>();

                            foreach (var argInfo in argsForSP)
                            {
                                // Each argument's text is its definition followed by its
                                // upper-cased kind name, except that plain parameters get no
                                // suffix. For example, an in/out argument ends with
                                // "PARAMETERINPUTOUTPUT".
                                string def = string.Format("{0} {1}", argInfo.Definition, argInfo.Kind == SPArgumentKind.Parameter ? string.Empty : argInfo.Kind.ToString().ToUpper()).Trim();

                                // Parameters and in/out parameters go into ArgInfos and the
                                // signature. An output named RETURN0 sets Result, and other
                                // outputs are listed in the signature. RETURNS sets Result,
                                // ReturnTable columns build ReturnTableSchema, and TableReturn is
                                // counted only in NumArgs.
                                switch (argInfo.Kind)
                                {
                                    case SPArgumentKind.Parameter:
                                    case SPArgumentKind.ParameterInputOutput:
                                        {
                                            if (spInfo.ArgInfos == null)
                                            {
                                                spInfo.ArgInfos = new List<ProcedureArgInfo>();
                                            }

                                            spInfo.ArgInfos.Add(argInfo);
                                            argsVals.Add(def);
                                        }
                                        break;
                                    case SPArgumentKind.Return:
                                        {
                                            // The name comparison is exact and case-sensitive, so
                                            // a name such as "return0" is treated as an ordinary
                                            // output and listed in the signature.
                                            if (string.Compare(argInfo.Name, "RETURN0") == 0)
                                            {
                                                spInfo.Result = argInfo.DataType;
                                            }
                                            else
                                            {
                                                argsVals.Add(def);
                                            }
                                        }
                                        break;
                                    case SPArgumentKind.RETURNS:
                                        {
                                            spInfo.Result = argInfo.DataType;
                                        }
                                        break;
                                    case SPArgumentKind.ReturnTable:
                                        {
                                            if (spInfo.ReturnTableSchema == null)
                                            {
                                                spInfo.ReturnTableSchema = new List<ProcedureArgInfo>();
                                            }
                                            spInfo.ReturnTableSchema.Add(argInfo);
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                // Arguments and Signature are rebuilt on every pass of the
                                // argument loop, so only their final values matter. With inputs a
                                // and b they become "(a …, b …)" and "Name (a …, b …)". Routines
                                // without any argument rows never have these two fields set here.
                                spInfo.Arguments = "(" + string.Join(", ", argsVals.ToArray()) + ")";
                                spInfo.Signature = string.Format("{0} {1}", spInfo.Name, spInfo.Arguments);
                            }
                        }
                    }
                }

                // retrieve the REALLY BIG TEXT and assemble it for those objects that have a create text >64k
                if (big.Count > 0)
                {
                    // Big text for the routine kinds asked for is requested in one call and
                    // matched back by object id.
                    Dictionary<long, List<ObjectTextRecord>> list = GetBigText(databaseID, objectID, objectTypes);
                    if (list != null)
                    {
                        foreach (long assocID in list.Keys)
                        {
                            ProcedureInfo info = null;
                            if (big.TryGetValue(assocID, out info))
                            {
                                List<ObjectTextRecord> recs = list[assocID];
                                if (recs.Count > 0)
                                {
                                    TeradataSchemaHelper.ObjectTextRecord first = recs.OrderBy(t => t.TextType).FirstOrDefault();
                                    if (first != null)
                                    {
                                        // As with views and triggers, the record with the smallest
                                        // TextType replaces the whole body.
                                        info.Body = first.Text.ToString();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return (results);
        }

        /// <summary>
        /// Reads the routine kinds 'E' and 'P' as non-table-valued routines. The spsGreater64k map
        /// is only passed on to GetRoutines, which clears it, so the ref does not swap in a
        /// different map.
        /// </summary>
        public virtual Dictionary<long, ProcedureInfo> GetSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return GetRoutines(objectID, includeBody, spsGreater64k, "'E', 'P'", false);
        }

        #endregion
    }
}
