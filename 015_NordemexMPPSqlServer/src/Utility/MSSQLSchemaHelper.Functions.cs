/*
 * Reads SQL Server catalog metadata for scalar and table-valued functions and for synonyms, and
 * writes CREATE TABLE scripts with primary keys and extended-property comments. Libraries, UDF
 * definitions, aggregates, window functions, operators, external tables and users come back as
 * empty collections or null. Every function getter goes through GetFunctions, which formats one
 * catalog query, matches its rows with argument lists from GetFunctionArgs and joins multi-row
 * bodies back together. The list and single-object overloads call the dictionary overload and then
 * flatten it or index into it. Table DDL is built in one StringBuilder that GetTableDDL passes to
 * helper methods in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.SqlServer.Utility
{
    public partial class MSSQLSchemaHelper : ISchemaHelper, IDisposable
    {
        #region scalar functions
        /// <summary>
        /// Gets the functions by the specified criteria
        /// </summary>
        /// <param name="objectID"></param>
        /// <param name="includeBody"></param>
        /// <param name="spsGreater64k"></param>
        /// <param name="getSystem">Indicates whether system or user defined objects should be returned</param>
        /// <param name="objectTypes">List of function types to return</param>
        /// <param name="isTableValued">Indicates whether dealing with scalar or table functions</param>
        /// <returns></returns>
        private Dictionary<long, ProcedureInfo> GetFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k, bool getSystem, string objectTypes, bool isTableValued)
        {
            // The query's rows are grouped by object id, and one ProcedureInfo is made per id.
            // When bodies are requested, the consecutive text chunks of that id are appended to
            // its Body.
            Dictionary<long, ProcedureInfo> retVal = null;
            string whereClause = string.Empty;
            // An objectID of -1 selects every matching function; any other value adds a filter on
            // that single id.
            if (objectID != -1)
            {
                whereClause = string.Format("and o.id = {0}", objectID);
            }
            // Without a body, the query still returns placeholder values at ordinals 4 and 5 (an
            // empty string and colid 0), so the reader indexes used below stay valid in both
            // modes.
            string parts = !includeBody ? "'', 0 as colid, -- 4 and 5" : "sc.text,			-- 4\r\n       sc.colid,			-- 5";
            // This is an inner join, so when bodies are requested an object that has no
            // sys.syscomments row is left out of the result.
            string spjoin = !includeBody ? string.Empty : "join sys.syscomments sc on sc.id = o.id";

            // We cannot query sys.objects as sys.sql_modules doesn't include objects with text more than 4000 characters long
            // Need to fall back on deprecated types
            // For system objects we need to apply a filter on uid in (3,4) as in previous versions of SQL Server. There are no records in these views that are aren't required.
            string query =
@"
select o.id as [ID],						-- 0
       o.name as [Name],				-- 1
       s.name as [Schema],				-- 2
       e.value as [Description],-- 3
       {0}
       isnull(u.name, s.name) as [Owner] -- 6
  from sys.sysobjects o
  left outer join sys.schemas s on s.schema_id = o.uid
  left outer join sys.sysusers u on u.uid = o.uid
  left outer join sys.extended_properties e on o.id = e.major_id and 0 = e.minor_id and e.name = N'MS_Description'
  {1}
 where o.type in ({4})
   {2}
   and o.id {3} in (select object_id from sys.system_objects where type in ({4}) and is_ms_shipped = 1)
 order by o.id, colid";

            // The placeholders are filled as follows: {0} the body columns, {1} the comments join,
            // {2} the id filter, {3} either empty or "not", and {4} the quoted type codes such as
            // 'IF','TF'. With getSystem false the clause reads "not in" the shipped system
            // objects, so only user objects remain; with true, only shipped objects remain.
            query = string.Format(query, parts, spjoin, whereClause, getSystem ? string.Empty : "not", objectTypes);

            // Argument lists are loaded by a separate call before the reader opens and are looked
            // up per row by object id. The lists found there are modified below and handed to the
            // ProcedureInfo objects.
            Dictionary<long, List<ProcedureArgInfo>> argInfo = GetFunctionArgs(objectID, getSystem, objectTypes);

            // The reader is disposed when the loop ends, and the dictionary is created only once
            // the query has run, so a query with no rows yields an empty dictionary.
            using (IDataReader reader = DataProvider.ExecuteReader(query, CommandType.Text, null))
            {
                retVal = new Dictionary<long, ProcedureInfo>();
                ProcedureInfo info = null;
                // These hold the previous row's object id and chunk number, so that a following
                // row of the same object can be recognised as a continuation of its body.
                long lastSpID = -1;
                long lastColID = -1;
                while (reader.Read())
                {
                    // Object ids are read as int and widened to the long dictionary key.
                    long spID = reader.GetInt32(0);
                    string spName = DatabaseUtils.GetString(reader, 1, string.Empty);
                    string schema = DatabaseUtils.GetString(reader, 2, string.Empty);
                    string owner = DatabaseUtils.GetString(reader, 6, string.Empty);
                    string desc = DatabaseUtils.GetValueFromReader(reader, 3, string.Empty).ToString();
                    int numArgs = 0;
                    string params_string = string.Empty;
                    string globberedName = string.Empty;


                    // In SQL 2005 information_schema.columns for TEXT types reports a value of null and the Body was null instead of ''
                    // This caused the DatabaseUtil.Copy function to throw exception when trying to reference the non-existent field
                    string body = includeBody ? DatabaseUtils.GetValueFromReader(reader, 4, string.Empty).ToString() : string.Empty;
                    // A null colid reads as 0, the same value the query returns when bodies are
                    // off.
                    long colID = DatabaseUtils.GetInt(reader, 5, 0);

                    // This is the fallback return type, used when the argument list holds no
                    // return-value entry: "table" for table-valued functions and "int" for scalar
                    // ones.
                    string returnType = isTableValued ? "table" : "int";

                    List<ProcedureArgInfo> args = null;
                    argInfo.TryGetValue(spID, out args);
                    if (args != null)
                    {
                        // The return value travels in the argument list as an entry whose
                        // Definition starts with ReturnValuePlaceholder; the rest of that
                        // Definition is the return type. For example, a Definition made of the
                        // placeholder followed by "nvarchar(50)" yields the returnType
                        // "nvarchar(50)".
                        ProcedureArgInfo returnValue = args.FirstOrDefault(s => s.Definition.StartsWith(ReturnValuePlaceholder));
                        if (returnValue != null)
                        {
                            // Removing the entry from the shared list means numArgs and the
                            // parameter string count only real parameters. A later row for the
                            // same object no longer finds it, but that row only appends body text.
                            args.Remove(returnValue);
                            returnType = returnValue.Definition.Remove(0, ReturnValuePlaceholder.Length);
                        }
                        numArgs = args.Count;

                        // parse back to a string
                        List<string> argDef=new List<string>();
                        foreach (ProcedureArgInfo arg in args)
                        {
                            argDef.Add(arg.Definition);
                        }
                        params_string = string.Join(", ", argDef.ToArray());
                        // For arguments "@a int" and "@b int" on a function named f, this gives
                        // params_string "@a int, @b int" and globberedName "f (@a int, @b int)".
                        // An object with no argument entries keeps both as empty strings and
                        // numArgs 0.
                        globberedName = string.Format("{0} ({1})", spName, params_string);
                    }

                    // A row continues the current object only when bodies are on, the id matches
                    // the previous row, the chunk number has changed and an object is already
                    // open. The query's ORDER BY o.id, colid keeps an object's chunks adjacent and
                    // in sequence. Without bodies, every row takes the else branch.
                    if (includeBody && lastSpID == spID && lastColID != colID && info != null)
                    {
                        // In this case we know we have the same SP id as before
                        // but we're at a different point in its creation statement.
                        info.Body += body;
                    }
                    else
                    {
                        // System objects are encrypted, and thus also greater than 64k as the entire stored procedure body is returned as one block of text from the text column
                        info = new ProcedureInfo(spID, owner, schema, spName, desc, returnType, numArgs, params_string, globberedName, body, false, true);
                        // The indexer overwrites an existing key instead of throwing, so a
                        // repeated id replaces the earlier entry in the result.
                        retVal[spID] = info;

                        // Assign the real args and check for != null instead of including an argInfo.ContainsKey(spID) in the if statement
                        if (args != null)
                            info.ArgInfos = args;
                    }
                    // This is updated on every row, including continuation rows, so the comparison
                    // always looks at the row just read.
                    lastSpID = spID;
                    lastColID = colID;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns user-defined scalar functions: type code 'FN', with shipped system objects
        /// excluded.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return GetFunctions(objectID, includeBody, ref spsGreater64k, false, "'FN'", false);
        }

        /// <summary>
        /// Calls the dictionary overload for all ids and copies its values into a list in the
        /// dictionary's enumeration order. The caller's spsGreater64k list is left as it was
        /// passed, and the inner call gets its own null dictionary.
        /// </summary>
        public List<ProcedureInfo> GetScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            Dictionary<long, ProcedureInfo> spsGreater64kDictionary = null;
            Dictionary<long, ProcedureInfo> procsD = GetScalarFunctions(-1, includeBody, ref spsGreater64kDictionary);
            List<ProcedureInfo> retVals = new List<ProcedureInfo>();
            if (procsD != null)
            {
                foreach (ProcedureInfo info in procsD.Values)
                {
                    retVals.Add(info);
                }
            }
            return retVals;
        }

        /// <summary>
        /// Loads one function with its body and returns it, or returns null when no user scalar
        /// function has that id. The out value is always set to null.
        /// </summary>
        public ProcedureInfo GetScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            Dictionary<long, ProcedureInfo> spsGreater64kDictionary = null;
            Dictionary<long, ProcedureInfo> procsD = GetScalarFunctions(objectID, true, ref spsGreater64kDictionary);
            if (procsD == null || !procsD.ContainsKey(objectID))
            {
                return null;
            }
            return procsD[objectID];
        }

        /// <summary>
        /// Same as the user version, except that the filter is inverted so only shipped system
        /// scalar functions are returned.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetSystemScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return GetFunctions(objectID, includeBody, ref spsGreater64k, true, "'FN'", false);
        }

        /// <summary>
        /// Returns the list form of all system scalar functions, built the same way as the user
        /// list overload.
        /// </summary>
        public List<ProcedureInfo> GetSystemScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            Dictionary<long, ProcedureInfo> spsGreater64kDictionary = null;
            Dictionary<long, ProcedureInfo> procsD = GetSystemScalarFunctions(-1, includeBody, ref spsGreater64kDictionary);
            List<ProcedureInfo> retVals = new List<ProcedureInfo>();
            if (procsD != null)
            {
                foreach (ProcedureInfo info in procsD.Values)
                {
                    retVals.Add(info);
                }
            }
            return retVals;
        }

        /// <summary>
        /// Returns one system scalar function with its body, or null when the id is not among them.
        /// </summary>
        public ProcedureInfo GetSystemScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            Dictionary<long, ProcedureInfo> spsGreater64kDictionary = null;
            Dictionary<long, ProcedureInfo> procsD = GetSystemScalarFunctions(objectID, true, ref spsGreater64kDictionary);
            if (procsD == null || !procsD.ContainsKey(objectID))
            {
                return null;
            }
            return procsD[objectID];
        }
        #endregion

        #region table functions
        /// <summary>
        /// 'IF' and 'TF' are SQL Server's type codes for inline and multi-statement table-valued
        /// functions. The last argument makes "table" the fallback return type.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return GetFunctions(objectID, includeBody, ref spsGreater64k, false, "'IF','TF'", true);
        }

        /// <summary>
        /// Copies all user table-valued functions into a list in dictionary order.
        /// </summary>
        public List<ProcedureInfo> GetTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            Dictionary<long, ProcedureInfo> spsGreater64kDictionary = null;
            Dictionary<long, ProcedureInfo> procsD = GetTableFunctions(-1, includeBody, ref spsGreater64kDictionary);
            List<ProcedureInfo> retVals = new List<ProcedureInfo>();
            if (procsD != null)
            {
                foreach (ProcedureInfo info in procsD.Values)
                {
                    retVals.Add(info);
                }
            }
            return retVals;
        }

        /// <summary>
        /// Returns one user table-valued function with its body, or null when it is not found; the
        /// out value is always null.
        /// </summary>
        public ProcedureInfo GetTableFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            Dictionary<long, ProcedureInfo> spsGreater64kDictionary = null;
            Dictionary<long, ProcedureInfo> procsD = GetTableFunctions(objectID, true, ref spsGreater64kDictionary);
            if (procsD == null || !procsD.ContainsKey(objectID))
            {
                return null;
            }
            return procsD[objectID];
        }

        /// <summary>
        /// Returns only shipped system table-valued functions, because the getSystem flag is true.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetSystemTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return GetFunctions(objectID, includeBody, ref spsGreater64k, true, "'IF','TF'", true);
        }

        public List<ProcedureInfo> GetSystemTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            Dictionary<long, ProcedureInfo> spsGreater64kDictionary = null;
            Dictionary<long, ProcedureInfo> procsD = GetSystemTableFunctions(-1, includeBody, ref spsGreater64kDictionary);
            List<ProcedureInfo> retVals = new List<ProcedureInfo>();
            if (procsD != null)
            {
                foreach (ProcedureInfo info in procsD.Values)
                {
                    retVals.Add(info);
                }
            }
            return retVals;
        }

        /// <summary>
        /// Returns one system table-valued function with its body, or null when it is not found.
        /// </summary>
        public ProcedureInfo GetSystemTableFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            Dictionary<long, ProcedureInfo> spsGreater64kDictionary = null;
            Dictionary<long, ProcedureInfo> procsD = GetSystemTableFunctions(objectID, true, ref spsGreater64kDictionary);
            if (procsD == null || !procsD.ContainsKey(objectID))
            {
                return null;
            }
            return procsD[objectID];
        }
        #endregion

        #region Unsupported informations
        /// <summary>
        /// These object kinds are reported as absent. Collection getters return new empty
        /// collections rather than null, and single-object getters return null, so callers can
        /// enumerate the results without null checks.
        /// </summary>
        public Dictionary<long, LibraryInfo> GetLibrariesDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            return new Dictionary<long, LibraryInfo>();
        }

        public List<LibraryInfo> GetLibrariesDefinitions(bool includeBody, VersionInfo version)
        {
            return new List<LibraryInfo>();
        }

        public LibraryInfo GetLibraryDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            return null;
        }

        public Dictionary<long, UDFInfo> GetUDFsDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            return new Dictionary<long, UDFInfo>();
        }

        public List<UDFInfo> GetUDFsDefinitions(bool includeBody, VersionInfo version)
        {
            return new List<UDFInfo>();
        }

        public UDFInfo GetUDFDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            return null;
        }

        public Dictionary<long, AggregateInfo> GetAggregatesDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            return new Dictionary<long, AggregateInfo>();
        }

        public List<AggregateInfo> GetAggregatesDefinitions(bool includeBody, VersionInfo version)
        {
            return new List<AggregateInfo>();
        }

        public AggregateInfo GetAggregateDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            return null;
        }

        public Dictionary<long, UDFInfo> GetWindowFunctionsDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            return new Dictionary<long, UDFInfo>();
        }

        public List<UDFInfo> GetWindowFunctionsDefinitions(bool includeBody, VersionInfo version)
        {
            return new List<UDFInfo>();
        }

        public UDFInfo GetWindowFunctionDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            return null;
        }
        #endregion

        #region synonyms
        /// <summary>
        /// Reads synonyms from sys.synonyms, using the same -1 convention as the function getters.
        /// Each synonym's base_object_name is split into database, owner and object parts that
        /// SynonymInfo stores as the reference target.
        /// </summary>
        public Dictionary<long, SynonymInfo> GetSynonyms(long objectID, VersionInfo version)
        {
            Dictionary<long, SynonymInfo> retVals = null;
            string whereClause = string.Empty;
            
            // no revert to object_id since for synonyms this is the same accross databases
            if (objectID != -1)
            {
                whereClause = string.Format("and o.object_id = {0}", objectID);
            }

            string query = string.Format(
@"
select o.object_id,               -- 0
       o.name as [Name],          -- 1
       s.name as [Schema],        -- 2
       e.value as [Description],  -- 3
       o.base_object_name,        -- 4
       isnull(u.name, s.name) as [Owner] -- 5
  from sys.synonyms o 
  join sys.schemas s on s.schema_id = o.schema_id
  left outer join sys.sysusers u on u.uid = o.principal_id
  left outer join sys.extended_properties e on o.object_id = e.major_id and e.minor_id = 0 and e.name = N'MS_Description'
 where o.type in ('SN')
   {0}", whereClause);
            // The dictionary is created once the reader is open, so a query with no rows returns
            // an empty dictionary rather than null.
            using (IDataReader reader = DataProvider.ExecuteReader(query, CommandType.Text))
            {
                retVals = new Dictionary<long, SynonymInfo>();
                while (reader.Read())
                {
                    long index = reader.GetInt32(0);
                    string objectName = DatabaseUtils.GetString(reader, 1, string.Empty);
                    string schema = DatabaseUtils.GetString(reader, 2, string.Empty);
                    string owner = DatabaseUtils.GetString(reader, 5, string.Empty);
                    string desc = DatabaseUtils.GetValueFromReader(reader, 3, string.Empty).ToString();
                    string refName = DatabaseUtils.GetValueFromReader(reader, 4, string.Empty).ToString();

                    // Rows whose base_object_name is null or empty are skipped and do not appear
                    // in the result.
                    if (!string.IsNullOrEmpty(refName))
                    {
                        string refdb = string.Empty;
                        string refowner = string.Empty;
                        string reftable = string.Empty;
                        // SplitIdentifier yields the database, owner and object parts of the base
                        // name; for example, db.dbo.t gives three parts.
                        SqlUtils.SplitIdentifier(refName, out refdb, out refowner, out reftable);

                        SynonymInfo info = new SynonymInfo(index, owner, schema, objectName, desc, refdb, refowner, reftable);
                        // The indexer replaces any earlier entry with the same object id.
                        retVals[index] = info;
                    }
                }
            }

            return retVals;
        }

        public List<SynonymInfo> GetSynonyms(VersionInfo version)
        {
            // No null check is needed here, because the dictionary overload returns a dictionary
            // whenever the query runs.
            Dictionary<long, SynonymInfo> synsD = GetSynonyms(-1, version);
            List<SynonymInfo> synsL = new List<SynonymInfo>();
            foreach (SynonymInfo info in synsD.Values)
            {
                synsL.Add(info);
            }
            return synsL;
        }

        public SynonymInfo GetSynonym(long objectID, long databaseID, VersionInfo version)
        {
            // Filters the query to the one id and returns that synonym, or null when it is missing
            // or its base name was empty.
            Dictionary<long, SynonymInfo> synsD = GetSynonyms(objectID, version);
            if (synsD == null || !synsD.ContainsKey(objectID))
            {
                return null;
            }
            return synsD[objectID];
        }
        #endregion

        /// <summary>
        /// Operators and external tables are not read for this server: the result is an empty list
        /// or dictionary, or null for a single table.
        /// </summary>
        public List<OperatorInfo> GetOperators()
        {
           return new List<OperatorInfo>();
        }

        public Dictionary<long, ExtTableInfo> GetExtTables(long objectID, long databaseID, VersionInfo version)
        {
            return new Dictionary<long, ExtTableInfo>();
        }

        public ExtTableInfo GetExtTable(long objectID, long databaseID, VersionInfo version)
        {
            return null;
        }

        #region User, group, roles
        /// <summary>
        /// Looks up the desired user/group/role. Not supported for this server; always returns null.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="groupID">The group ID.</param>
        /// <returns></returns>
        public UserGroupInfo LookupUserGroup(List<UserGroupInfo> list, long groupID)
        {
            return null;
        }

        /// <summary>
        /// Gets both users and groups for the database.
        /// </summary>
        /// <param name="allUsers">All users.</param>
        /// <returns>All groups</returns>
        public List<UserGroupInfo> GetUsersAndGroups(out List<UserInfo> allUsers)
        {
            // Both the out list and the returned list are new and empty, never null.
            allUsers = new List<UserInfo>();
            return new List<UserGroupInfo>();
        }
        #endregion

        #region DDL
        /// <summary>
        /// The DDL includes the create table statement as well as keys, indexes, checks, triggers and comments DDL.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="columns"></param>
        /// <param name="pKeys"></param>
        /// <param name="fKeys"></param>
        /// <param name="uKeys"></param>
        /// <param name="indexes"></param>
        /// <param name="checks"></param>
        /// <param name="triggers"></param>
        /// <param name="scriptOwner"></param>
        /// <param name="useQuotedIdentifiers"></param>
        /// <param name="scriptComments"></param>
        /// <param name="isLowerCaseSystem"></param>
        /// <param name="isCaseSensitiveSystem"></param>
        /// <returns></returns>
        public string GetTableDDL(DBObjectInfo table, List<ColumnInfo> columns, List<PKColumnInfo> pKeys, 
            List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, 
            List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, 
            bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // The script is assembled in one builder: first the CREATE TABLE with its column list,
            // then the key, index, check and trigger helpers in that order, and last the
            // extended-property comments, only when scriptComments is set.
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("CREATE TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
            sb.AppendLine("(");
            for (int i = 0; i < columns.Count; i++)
            {
                ColumnInfo column = columns[i];
                string autoSpecs = GetAutoincrementSpecification(column);
                // Each column line is a tab-indented name, type, optional NOT NULL, identity
                // clause and DEFAULT, with the default value inserted as is. A non-null int
                // identity column Id with seed 1, step 1 and default 0 becomes "Id int NOT NULL
                // IDENTITY DEFAULT 0", with the name quoted or not according to
                // GetQuotedIdentifier.
                sb.AppendFormat("\t{0} {1}{2}{3}{4}",
                    SqlUtils.GetQuotedIdentifier(column.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                    column.Type,
                    column.IsNotNull ? " NOT NULL" : string.Empty,
                    autoSpecs,
                    string.IsNullOrEmpty(column.DefaultValue) ? string.Empty : " DEFAULT " + column.DefaultValue);
                // Commas separate the columns, so only the last column line has none. An empty
                // column list produces "(" immediately followed by ");".
                sb.AppendLine(i < columns.Count - 1 ? "," : string.Empty);
            }
            sb.AppendLine(");").AppendLine();

            GetPrimaryKeyDDL(sb, table, pKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
            GetForeignKeysDDL(sb, table, fKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
            GetUniqueKeysDDL(sb, table, uKeys, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
            GetIndexesDDL(sb, table, indexes, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem, false);
            GetCheckConstraintsDDL(sb, table, checks, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
            GetTriggersDDL(sb, table, triggers, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem, false);
            if (scriptComments)
            {
                sb.AppendLine();
                GetTableCommentsDDL(sb, table, columns, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                
            }
            // One extra line break ends the script, after any comment statements.
            return sb.AppendLine().ToString();
        }

        /// <summary>
        /// Gets the autoincrement specification.
        /// </summary>
        /// <param name="column">Column instance.</param>
        /// <returns></returns>
        public string GetAutoincrementSpecification(ColumnInfo column)
        {
            // Returns an empty string for a column that is not an identity. The text starts with a
            // space so the caller can append it directly after the type or NOT NULL.
            string retVal = string.Empty;
            if (column.IsAutoIncrement)
            {
                // Seed 1 and step 1 are SQL Server's defaults, so a bare IDENTITY is written for
                // them; seed 100 and step 5 give " IDENTITY(100, 5)".
                if (column.AutoIncrementSeed == 1 && column.AutoIncrementStep == 1)
                {
                    retVal = " IDENTITY";
                }
                else
                {
                    retVal = string.Format(" IDENTITY({0}, {1})", column.AutoIncrementSeed, column.AutoIncrementStep);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets the table comments DDL statements.
        /// </summary>
        /// <param name="sb">Builder.</param>
        /// <param name="table">Tableinfo instance.</param>
        /// <param name="columns">Columns.</param>
        /// <param name="scriptOwner">Determines whether owner should be generated in ddl.</param>
        /// <param name="useQuotedIdentifiers">The use quoted identifiers.</param>
        /// <param name="isLowerCaseSystem">if set to <c>true</c> [is lower case system].</param>
        /// <param name="isCaseSensitiveSystem">if set to <c>true</c> [is case sensitive system].</param>
        private void GetTableCommentsDDL(StringBuilder sb, 
            DBObjectInfo table, 
            List<ColumnInfo> columns,
            bool scriptOwner,
            bool useQuotedIdentifiers,
            bool isLowerCaseSystem,
            bool isCaseSensitiveSystem)
        {
            // Table names used as comment targets are always formatted with the owner included and
            // quoting off, using IsLowerCaseServer and IsCaseSensitiveServer, whatever scriptOwner
            // and useQuotedIdentifiers were passed. A table with no description gets no statement.
            if (!string.IsNullOrEmpty(table.Description))
            {
                GetCommentsDDL(sb, table.Description, CommentableObjects.Tables, table.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer()));
            }

            if (columns != null)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    ColumnInfo column = columns[i];
                    if (!string.IsNullOrEmpty(column.Description))
                    {
                        // Column targets take the form table.column, with the column name unquoted
                        // but cased according to the passed isLowerCaseSystem and
                        // isCaseSensitiveSystem flags. Columns without a description are skipped,
                        // and a null column list is tolerated.
                        GetCommentsDDL(sb, column.Description, CommentableObjects.Columns, string.Format("{0}.{1}", 
                            table.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer()), 
                            SqlUtils.GetQuotedIdentifier(column.name, false, isLowerCaseSystem, isCaseSensitiveSystem)));
                    }
                }
            }

        }

        /// <summary>
        /// Gets the comments DDL.
        /// </summary>
        /// <param name="sb">Sb.</param>
        /// <param name="comment">The comment.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="objectName">Name of the object.</param>
        private void GetCommentsDDL(StringBuilder sb,
           string comment,
           CommentableObjects objectType,
            string objectName)
        {
            // Nothing is written for a null or empty comment, so callers may pass descriptions
            // without checking them.
            if (!string.IsNullOrEmpty(comment))
            {
                // GetCommentOnObjectParams supplies pairs of parameter name and value for
                // sp_addextendedproperty. Each value goes through DoubleStringQuotes before being
                // wrapped in an N'' literal, and the pairs are written in the dictionary's
                // enumeration order.
                Dictionary<string, string> commentParams = GetCommentOnObjectParams(objectName, objectType, comment);
                List<string> commentStrings = new List<string>();
                foreach (string key in commentParams.Keys)
                {
                    string value = SqlUtils.DoubleStringQuotes(commentParams[key]);
                    commentStrings.Add(string.Format("{0}=N'{1}'", key, value));
                }
                // Writes one statement: EXEC sys.sp_addextendedproperty, then each pair on its own
                // tab-indented line as key=N'value', separated by commas and ending with a
                // semicolon.
                sb.AppendFormat("EXEC sys.sp_addextendedproperty\r\n\t{0};", 
                    string.Join(",\r\n\t", commentStrings.ToArray())).AppendLine();
            }
        }

        /// <summary>
        /// Gets the primary key ddl.
        /// </summary>
        /// <param name="sb">Builder.</param>
        /// <param name="table">Table instance.</param>
        /// <param name="pKeys">Primary keys.</param>
        /// <param name="scriptOwner">Determines whether owner should be generated in ddl.</param>
        /// <param name="useQuotedIdentifiers">The use quoted identifiers.</param>
        /// <param name="scriptComments">The script comments.</param>
        /// <param name="isLowerCaseSystem">if set to <c>true</c> [is lower case system].</param>
        /// <param name="isCaseSensitiveSystem">if set to <c>true</c> [is case sensitive system].</param>
        private void GetPrimaryKeyDDL(StringBuilder sb, 
            DBObjectInfo table, 
            List<PKColumnInfo> pKeys,
            bool scriptOwner,
            bool useQuotedIdentifiers,
            bool scriptComments,
            bool isLowerCaseSystem,
            bool isCaseSensitiveSystem)
        {
            // Every entry in pKeys is treated as a column of the same constraint, and the
            // constraint name and description are taken from the first entry. A null or empty list
            // writes nothing at all.
            bool hasPrimaryKey = pKeys != null && pKeys.Count > 0;

            if (hasPrimaryKey)
            {
                sb.AppendLine();
                sb.AppendFormat("ALTER TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
                sb.AppendFormat("ADD CONSTRAINT {0}", SqlUtils.GetQuotedIdentifier(pKeys[0].PkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
                sb.Append("PRIMARY KEY (");
                // Columns are written in list order, separated by commas. For columns a and b in
                // constraint PK_t on table t, the output is ALTER TABLE t, then ADD CONSTRAINT
                // PK_t, then PRIMARY KEY (a, b); on three lines.
                for (int i = 0; i < pKeys.Count; i++)
                {
                    PKColumnInfo pkey = pKeys[i];
                    sb.Append(SqlUtils.GetQuotedIdentifier(pkey.ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                    if (i < pKeys.Count - 1)
                    {
                        sb.Append(", ");
                    }
                }
                sb.Append(")");
                sb.AppendLine(";").AppendLine();
                if (scriptComments && !string.IsNullOrEmpty(pKeys[0].Description))
                {
                    // The comment target is table.constraint, with the table owner-qualified and
                    // unquoted, and the constraint name written as stored rather than passed
                    // through GetQuotedIdentifier.
                    string objectName = string.Format("{0}.{1}", table.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem), pKeys[0].PkName);
                    GetCommentsDDL(sb, pKeys[0].Description, CommentableObjects.Contraints, objectName);
                }
            }
        }
        #endregion

    }
}
