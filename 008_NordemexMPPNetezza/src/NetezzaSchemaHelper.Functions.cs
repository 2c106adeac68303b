/*
 * Reads catalog definitions of shared libraries, user-defined functions, aggregates, synonyms,
 * operators and external tables from the connected database's system views, and turns each result
 * row into an info object. Libraries, functions, aggregates and synonyms share one pattern: a
 * keyed method builds a SQL string, runs it through DataProvider and fills a dictionary keyed by
 * object ID; a list overload calls it with -1 to fetch everything and copies the values; a
 * single-object overload calls it with the wanted ID and picks that entry. External tables have
 * only the keyed and single forms, operators come back as a list with generated IDs, and window
 * functions return empty results without querying. Feature checks on the VersionInfo and on the
 * helper decide whether a query runs; when it does not, the keyed method returns null, which the
 * list overloads turn into an empty list.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Netezza
{
    public partial class NetezzaSchemaHelper : ISchemaHelper, IDisposable
    {
        /// <summary>
        /// Returns null without querying when the version lacks shared-library support or
        /// SupportsUDF is false, so null means "not supported" while an empty dictionary means
        /// "none found". The query joins the library view to object data and keeps only rows of the
        /// current database. When SupportsSchema is true, f.SCHEMA is added as a seventh column
        /// after DEPENDENCIES, so column indexes 0 to 5 do not move either way.
        /// </summary>
        public Dictionary<long, LibraryInfo> GetLibrariesDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            Dictionary<long, LibraryInfo> dictLibrary = null;

            if (version.SupportsSharedLibraries)
            {
                StringBuilder libraryCommand = new StringBuilder();                
                libraryCommand.AppendFormat(@"
select f.OBJID, f.LIBRARY, f.OWNER, f.DESCRIPTION, 
       case istrue(f.AUTOMATICLOAD) when true then 1 else 0 end, 
       DEPENDENCIES{0}
  from _V_LIBRARY f
  join _v_object_data o on o.OBJID = f.OBJID
 where (o.OBJDB = current_db/*
    or UPPER(o.DBNAME) = 'MASTER_DB'*/)",
(SupportsSchema ? ", f.SCHEMA" : string.Empty)
);

                // Any objectID of -1 or below fetches every library; otherwise a filter is added,
                // e.g. 42 appends " AND f.OBJID = 42". It must come before the ORDER BY appended
                // next, or the SQL would be out of order.
                if (objectID > -1)
                {
                    libraryCommand.AppendFormat(" AND f.OBJID = {0}", objectID);
                }

                libraryCommand.Append(@" order by f.LIBRARY");

                string libraryCmd = libraryCommand.ToString();

                // Even with shared-library support, the reader runs only when SupportsUDF accepts
                // the version; otherwise dictLibrary stays null.
                if (libraryCmd.Length > 0 && SupportsUDF(version))
                {
                    using (IDataReader reader = DataProvider.ExecuteReader(libraryCmd, CommandType.Text, null))
                    {
                        // The dictionary is created only once the query has executed, so a query
                        // with no matching rows yields an empty dictionary rather than null.
                        dictLibrary = new Dictionary<long, LibraryInfo>();
                        while (reader.Read())
                        {
                            long LibId = DatabaseUtils.GetLong(reader, 0, -1);
                            string LibraryName = DatabaseUtils.GetString(reader, 1, string.Empty);
                            /** Needed for using 2 part name **/
                            string LibraryOwner = DatabaseUtils.GetString(reader, 2, string.Empty);
                            string LibraryComment = DatabaseUtils.GetString(reader, 3, string.Empty);
                            // The query's CASE expression turns the AUTOMATICLOAD flag into 1 or
                            // 0, so an integer read and a comparison with 1 give the bool.
                            bool AutoLoad = (DatabaseUtils.GetInt(reader, 4, 0) == 1);
                            string dependencies = DatabaseUtils.GetString(reader, 5, string.Empty);
                            // Column 6 exists only when SupportsSchema added f.SCHEMA; the owner
                            // read just above is passed as the fallback value for the schema.
                            string LibrarySchema = DatabaseUtils.GetString(reader, 6, LibraryOwner);
                            LibraryInfo li = new LibraryInfo(LibId, LibraryOwner, LibrarySchema, LibraryName, LibraryComment, AutoLoad, dependencies);
                            // Indexer assignment rather than Add: if two rows share an OBJID, the
                            // later row replaces the earlier one instead of throwing.
                            dictLibrary[LibId] = li;
                        }
                    }
                }
            }
            return dictLibrary;
        }

        /// <summary>
        /// Passes -1 so the keyed overload fetches every library, then copies the dictionary's
        /// values into a new list.
        /// </summary>
        public List<LibraryInfo> GetLibrariesDefinitions(bool includeBody, VersionInfo version)
        {
            Dictionary<long, LibraryInfo> dictLibrary = GetLibrariesDefinitions(-1, includeBody, version);

            List<LibraryInfo> lstLibrary = new List<LibraryInfo>();

            // The keyed overload returns null when the feature is unsupported; this check makes
            // the result an empty list in that case, so callers always receive a list.
            if (dictLibrary != null)
            {
                foreach (LibraryInfo li in dictLibrary.Values)
                {
                    lstLibrary.Add(li);
                }
            }
            return lstLibrary;
        }

        /// <summary>
        /// Runs the filtered query for this one ID and returns its entry, or null when the feature
        /// is unsupported or no row has that OBJID.
        /// </summary>
        public LibraryInfo GetLibraryDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            Dictionary<long, LibraryInfo> dictLibrary = GetLibrariesDefinitions(objectID, includeBody, version);

            if (dictLibrary != null && dictLibrary.ContainsKey(objectID)) return dictLibrary[objectID];

            return null;
        }

        /// <summary>
        /// The format slots fill three parts of the query: {0} selects DEPENDENCIES when shared
        /// libraries are supported, otherwise the literal '', so column 12 is present either way;
        /// {1} adds f.SCHEMA as column 13 when SupportsSchema is true; {2} widens the database
        /// condition inside the parentheses with "or o.OBJDB = 0" on a system-database connection.
        /// Rows whose RESULT is '-' or whose ARGUMENTS are empty are excluded, and only rows with
        /// DISPLAY true are kept.
        /// </summary>
        public Dictionary<long, UDFInfo> GetUDFsDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            Dictionary<long, UDFInfo> dictUDF = null;

            StringBuilder udfCommand = new StringBuilder();
            udfCommand.AppendFormat(
@"
select f.OBJID, f.FUNCTION, f.OWNER, f.DESCRIPTION, f.RESULT, f.NUMARGS, f.ARGUMENTS, f.FUNCTIONSIGNATURE, 
       case istrue(f.RETURNSNULLONNULLINPUT) when true then 1 else 0 end, 
       case istrue(f.DETERMINISTIC) when true then 1 else 0 end, 
       case istrue(f.VARARGS) when true then 1 else 0 end, 
       f.EXTERNALNAME, {0} as DEPENDENCIES{1}
  from _V_FUNCTION f
  join _v_object_data o on o.OBJID = f.OBJID
 where (o.OBJDB = current_db{2})
   and f.RESULT <> '-' 
   and f.ARGUMENTS <> ''
   and f.DISPLAY = true",
    (version.SupportsSharedLibraries ? "DEPENDENCIES" : "''"),
    (SupportsSchema ? ", f.SCHEMA" : string.Empty),
    (DatabaseUtils.IsSystemDBConnection(ConnectionString) ? " or o.OBJDB = 0" : string.Empty)
    );
            // On an ordinary connection only rows whose BUILTIN flag is 'F' or 'f' are kept; a
            // system-database connection skips this filter and keeps built-in functions as well.
            // Because the OBJDB test is parenthesised, this AND applies to both database
            // alternatives.
            if (!DatabaseUtils.IsSystemDBConnection(this.ConnectionString)) { udfCommand.Append(" and (f.BUILTIN = 'F' OR f.BUILTIN = 'f')"); }
            if (objectID > -1)
            {
                udfCommand.AppendFormat(" AND f.OBJID = {0}", objectID);
            }
            // Sorting by name, then argument list, then result type puts overloads of one function
            // next to each other in the order the rows are read.
            udfCommand.Append(" order by f.FUNCTION, f.ARGUMENTS, f.RESULT");

            string udftext = udfCommand.ToString();

            // The SQL is built every time, but it only runs when SupportsUDF accepts the version;
            // otherwise dictUDF stays null.
            if (udftext.Length > 0 && SupportsUDF(version))
            {
                using (IDataReader reader = DataProvider.ExecuteReader(udftext, CommandType.Text, null))
                {
                    dictUDF = new Dictionary<long, UDFInfo>();
                    while (reader.Read())
                    {
                        long UDFId = DatabaseUtils.GetLong(reader, 0, -1);
                        string UDFName = DatabaseUtils.GetString(reader, 1, string.Empty);
                        /** Needed for using 2 part name **/
                        string UDFOwner = DatabaseUtils.GetString(reader, 2, string.Empty);
                        string UDFComment = DatabaseUtils.GetString(reader, 3, string.Empty);
                        /** Result can be dash (-) in the system schema, ignore these in DbTicket 6.7 and above. **/
                        string UDFResult = DatabaseUtils.GetString(reader, 4, string.Empty);
                        int UDFNumargs = DatabaseUtils.GetInt(reader, 5, 0);
                        string UDFArguments = DatabaseUtils.GetString(reader, 6, string.Empty);
                        string UDFSignature = DatabaseUtils.GetString(reader, 7, string.Empty);
                        // Columns 8 to 10 come from CASE expressions that map each boolean flag to
                        // 1 or 0, so each is read as an integer and compared with 1.
                        bool UDFNullEmitting = (DatabaseUtils.GetInt(reader, 8, 0) == 1);
                        bool UDFDeterministic = (DatabaseUtils.GetInt(reader, 9, 0) == 1);
                        bool UDFVarargs = (DatabaseUtils.GetInt(reader, 10, 0) == 1);
                        string UDFExternalName = DatabaseUtils.GetString(reader, 11, string.Empty);
                        string dependencies = DatabaseUtils.GetString(reader, 12, string.Empty);
                        // Column 13 exists only when SupportsSchema added f.SCHEMA; the owner is
                        // passed as the fallback value for the schema.
                        string udfSchema = DatabaseUtils.GetString(reader, 13, UDFOwner);
                        UDFInfo ui = new UDFInfo(UDFId, UDFOwner, udfSchema, UDFName, UDFComment,
                                                UDFResult, UDFNumargs, UDFArguments, UDFSignature, UDFNullEmitting,
                                                UDFDeterministic, UDFVarargs, UDFExternalName, dependencies);
                        // A repeated OBJID overwrites the earlier entry, so the dictionary holds
                        // one function per ID.
                        dictUDF[UDFId] = ui;
                    }
                }
            }
            return dictUDF;
        }

        /// <summary>
        /// Fetches every function by passing -1 and copies the values into a list; a null
        /// dictionary becomes an empty list.
        /// </summary>
        public List<UDFInfo> GetUDFsDefinitions(bool includeBody, VersionInfo version)
        {
            Dictionary<long, UDFInfo> dictUDF = GetUDFsDefinitions(-1, includeBody, version);

            List<UDFInfo> lstUDF = new List<UDFInfo>();
            if (dictUDF != null)
            {
                foreach (UDFInfo ui in dictUDF.Values)
                {
                    lstUDF.Add(ui);
                }
            }
            return lstUDF;
        }

        /// <summary>
        /// Returns the function with this OBJID, or null when SupportsUDF rejects the version or no
        /// row matches.
        /// </summary>
        public UDFInfo GetUDFDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            Dictionary<long, UDFInfo> dictUDF = GetUDFsDefinitions(objectID, includeBody, version);

            if (dictUDF != null && dictUDF.ContainsKey(objectID)) return dictUDF[objectID];

            return null;
        }

        /// <summary>
        /// Built like the function query: {0} gives DEPENDENCIES or '' as column 15, {1} adds
        /// a.SCHEMA as column 16 when SupportsSchema is true, and {2} adds "or o.OBJDB = 0" on a
        /// system-database connection. SELECT DISTINCT drops fully identical rows. Only VARARGS is
        /// turned into 1 or 0 in SQL; every other column is read as a string.
        /// </summary>
        public Dictionary<long, AggregateInfo> GetAggregatesDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            Dictionary<long, AggregateInfo> dictUDA = null;

            StringBuilder udaCommand = new StringBuilder();

            udaCommand.AppendFormat(@"
select distinct a.OBJID, a.AGGREGATE, a.OWNER, a.DESCRIPTION, a.RETURNS, a.ARGUMENTS, a.AGGREGATESIGNATURE, 
       case istrue(a.VARARGS) when true then 1 else 0 end, a.EXTERNALNAME, a.BASETYPE, a.AGGRFUNC, a.TRANS, a.TSTATE,
       a.AGGTYPE, a.RETURN_TYPE, {0} as DEPENDENCIES{1}
  from _V_AGGREGATE a
  join _v_object_data o on o.OBJID = a.OBJID
 where (o.OBJDB = current_db{2})",
    (version.SupportsSharedLibraries ? "DEPENDENCIES" : "''"),
    (SupportsSchema ? ", a.SCHEMA" : string.Empty),
    (DatabaseUtils.IsSystemDBConnection(ConnectionString) ? " or o.OBJDB = 0" : string.Empty)
    );
            // Outside a system-database connection, built-in aggregates are excluded by keeping
            // only BUILTIN values 'F' or 'f'.
            if (!DatabaseUtils.IsSystemDBConnection(ConnectionString)) { udaCommand.Append(" and (a.BUILTIN = 'F' OR a.BUILTIN = 'f')"); }
            if (objectID > -1)
            {                
                udaCommand.AppendFormat(" AND a.OBJID = {0}", objectID);
            }
           udaCommand.Append(" order by a.AGGREGATE, a.ARGUMENTS, a.RETURNS");

            string udacmd = udaCommand.ToString();

            // Aggregates are gated by SupportsUDA rather than SupportsUDF; when it rejects the
            // version, no query runs and null is returned.
            if (udacmd.Length > 0 && SupportsUDA(version))
            {
                using (IDataReader reader = DataProvider.ExecuteReader(udacmd, CommandType.Text, null))
                {
                    dictUDA = new Dictionary<long, AggregateInfo>();
                    while (reader.Read())
                    {
                        long UDAId = DatabaseUtils.GetLong(reader, 0, -1);
                        string UDAName = DatabaseUtils.GetString(reader, 1, string.Empty);
                        /** Needed for using 2 part name **/
                        string UDAOwner = DatabaseUtils.GetString(reader, 2, string.Empty);
                        string UDAComment = DatabaseUtils.GetString(reader, 3, string.Empty);
                        string UDAResult = DatabaseUtils.GetString(reader, 4, string.Empty);
                        string UDAArguments = DatabaseUtils.GetString(reader, 5, string.Empty);
                        string UDASignature = DatabaseUtils.GetString(reader, 6, string.Empty);
                        bool UDAVarargs = (DatabaseUtils.GetInt(reader, 7, 0) == 1);
                        string UDAExternalName = DatabaseUtils.GetString(reader, 8, string.Empty);

                        string BaseType = DatabaseUtils.GetString(reader, 9, string.Empty);
                        string AggregateFunction = DatabaseUtils.GetString(reader, 10, string.Empty);
                        string Transition = DatabaseUtils.GetString(reader, 11, string.Empty);
                        string TransitionState = DatabaseUtils.GetString(reader, 12, string.Empty);
                        string AggregateType = DatabaseUtils.GetString(reader, 13, string.Empty);
                        string ReturnType = DatabaseUtils.GetString(reader, 14, string.Empty);
                        string dependencies = DatabaseUtils.GetString(reader, 15, string.Empty);
                        // The schema column exists only when SupportsSchema is true; the owner is
                        // passed as the fallback value.
                        string udaSchema = DatabaseUtils.GetString(reader, 16, UDAOwner);

                        AggregateInfo ai = new AggregateInfo(UDAId, UDAOwner, udaSchema, UDAName, UDAComment,
                                                                UDAResult, UDAArguments, UDASignature, UDAVarargs,
                                                                UDAExternalName, BaseType, AggregateFunction,
                                                                Transition, TransitionState, AggregateType,
                                                                ReturnType, dependencies);

                        // Rows that survive DISTINCT but repeat an OBJID overwrite each other,
                        // leaving the last one read.
                        dictUDA[UDAId] = ai;
                    }
                }
            }
            return dictUDA;
        }

        /// <summary>
        /// Passes -1 to fetch every aggregate and turns a null result into an empty list.
        /// </summary>
        public List<AggregateInfo> GetAggregatesDefinitions(bool includeBody, VersionInfo version)
        {
            Dictionary<long, AggregateInfo> dictUDA = GetAggregatesDefinitions(-1, includeBody, version);

            List<AggregateInfo> lstUDA = new List<AggregateInfo>();

            if (dictUDA != null)
            {
                foreach (AggregateInfo ai in dictUDA.Values)
                {
                    lstUDA.Add(ai);
                }
            }
            return lstUDA;
        }

        /// <summary>
        /// Returns the aggregate with this OBJID, or null when SupportsUDA rejects the version or
        /// no row matches.
        /// </summary>
        public AggregateInfo GetAggregateDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            Dictionary<long, AggregateInfo> dictUDA = GetAggregatesDefinitions(objectID, includeBody, version);

            if (dictUDA != null && dictUDA.ContainsKey(objectID)) return dictUDA[objectID];

            return null;
        }

        /// <summary>
        /// Runs no query: it always returns a new empty dictionary, so callers see the same shape
        /// as a query that found no window functions.
        /// </summary>
        public Dictionary<long, UDFInfo> GetWindowFunctionsDefinitions(long objectID, bool includeBody, VersionInfo version)
        {
            return new Dictionary<long, UDFInfo>();
        }

        /// <summary>
        /// Always returns an empty list without querying.
        /// </summary>
        public List<UDFInfo> GetWindowFunctionsDefinitions(bool includeBody, VersionInfo version)
        {
            return new List<UDFInfo>();
        }

        /// <summary>
        /// Always returns null, the same result as a lookup that found nothing.
        /// </summary>
        public UDFInfo GetWindowFunctionDefinition(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            return null;
        }

        /// <summary>
        /// Unlike the other object kinds, synonyms are not gated by any version check and are not
        /// limited to the current database, so the query always runs. The base query has no WHERE
        /// clause, which is why the ID filter starts with WHERE rather than AND. When
        /// SupportsSchema is true, SCHEMA is added as column 7, and rows are sorted by owner and
        /// then name.
        /// </summary>
        public Dictionary<long, SynonymInfo> GetSynonyms(long objectID, VersionInfo version)
        {
            Dictionary<long, SynonymInfo> dictSynonym = null;

            StringBuilder synCommand = new StringBuilder();
            synCommand.AppendFormat(
@"
select OBJID, SYNONYM_NAME, OWNER, DESCRIPTION, REFDATABASE, REFSCHEMA, REFOBJNAME{0}
  from _V_SYNONYM",
(SupportsSchema ? ", SCHEMA" : string.Empty));
          
            if (objectID > -1)
            {
                synCommand.AppendFormat(" WHERE OBJID = {0}", objectID);
            }
            synCommand.Append(" order by OWNER, SYNONYM_NAME");

            string sql = synCommand.ToString();

            using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text, null))
            {
                dictSynonym = new Dictionary<long, SynonymInfo>();
                while (reader.Read())
                {
                    long SynonymId = DatabaseUtils.GetLong(reader, 0, -1);
                    string SynonymName = DatabaseUtils.GetString(reader, 1, string.Empty);
                    /** Needed for using 2 part name **/
                    string SynonymOwner = DatabaseUtils.GetString(reader, 2, string.Empty);
                    string SynonymComment = DatabaseUtils.GetString(reader, 3, string.Empty);
                    string RefDatabase = DatabaseUtils.GetString(reader, 4, string.Empty);
                    string RefSchema = DatabaseUtils.GetString(reader, 5, string.Empty);
                    string RefObjectName = DatabaseUtils.GetString(reader, 6, string.Empty);
                    // Column 7 exists only when SupportsSchema added it; the owner is passed as
                    // the fallback value for the schema.
                    string synSchema = DatabaseUtils.GetString(reader, 7, SynonymOwner);
                    SynonymInfo si = new SynonymInfo(SynonymId, SynonymOwner, synSchema, SynonymName, SynonymComment,
                                                            RefDatabase, RefSchema, RefObjectName);
                    // A repeated OBJID replaces the earlier synonym.
                    dictSynonym[SynonymId] = si;
                }
            }
            return dictSynonym;
        }

        public List<SynonymInfo> GetSynonyms(VersionInfo version)
        {
            Dictionary<long, SynonymInfo> dictSynonym = GetSynonyms(-1, version);

            List<SynonymInfo> lstSynonym = new List<SynonymInfo>();

            // GetSynonyms creates its dictionary once the query has executed, so this loop
            // iterates over a non-null result.
            foreach (SynonymInfo si in dictSynonym.Values)
            {
                lstSynonym.Add(si);
            }
            return lstSynonym;
        }

        /// <summary>
        /// Returns the synonym with this OBJID, or null when no row matches.
        /// </summary>
        public SynonymInfo GetSynonym(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, SynonymInfo> dictSynonym = GetSynonyms(objectID, version);

            if (dictSynonym != null && dictSynonym.ContainsKey(objectID)) return dictSynonym[objectID];

            return null;
        }

        /// <summary>
        /// The operator view supplies no object ID, so each operator gets a generated negative ID,
        /// and every operator is given the owner "ADMIN" and an empty schema. Rows are sorted by
        /// operator symbol and then by left and right operand types.
        /// </summary>
        public List<OperatorInfo> GetOperators()
        {
            List<OperatorInfo> lstOperator = null;

            string opcmd = @"
select OPERATOR, OPRLEFT, OPRRIGHT, OPRRESULT, OPRCODE, OPRKIND, DESCRIPTION, NUMARGS
  from _V_OPERATOR
 order by OPERATOR, OPRLEFT, OPRRIGHT";

            if (opcmd.Length > 0)
            {
                using (IDataReader reader = DataProvider.ExecuteReader(opcmd, CommandType.Text, null))
                {
                    lstOperator = new List<OperatorInfo>();
                    long opId = -1;
                    while (reader.Read())
                    {
                        // The symbol in column 0 is read directly, while the other text columns go
                        // through GetValueFromReader with an empty-string default and are then
                        // converted with ToString.
                        string OPERATOR = reader.GetString(0);
                        string OPRLEFT = DatabaseUtils.GetValueFromReader(reader, 1, string.Empty).ToString();
                        string OPRRIGHT = DatabaseUtils.GetValueFromReader(reader, 2, string.Empty).ToString();
                        string OPRRESULT = DatabaseUtils.GetValueFromReader(reader, 3, string.Empty).ToString();
                        string OPRCODE = DatabaseUtils.GetValueFromReader(reader, 4, string.Empty).ToString();
                        string OPRKIND = DatabaseUtils.GetValueFromReader(reader, 5, string.Empty).ToString();
                        string OPRCOMMENT = DatabaseUtils.GetValueFromReader(reader, 6, string.Empty).ToString();
                        int OPRARGCOUNT = DatabaseUtils.GetInt(reader, 7, 0);
                        // The postfix opId-- passes the current value and then decrements it, so
                        // rows receive -1, -2, -3 and so on in read order, giving each operator a
                        // distinct ID within one call.
                        OperatorInfo oi = new OperatorInfo(
                            opId--, "ADMIN", string.Empty, OPERATOR, OPRLEFT, OPRRIGHT, OPRRESULT, OPRCODE, OPRKIND,
                            OPRCOMMENT, OPRARGCOUNT
                        );

                        lstOperator.Add(oi);
                    }
                }
            }
            return lstOperator;
        }

        /// <summary>
        /// Here databaseID is used: it is placed in the WHERE clause, and the join matches on both
        /// object ID and database so only that database's external-object names pair with its
        /// tables. The boolean columns are converted to 1 or 0 with CASE and aliased to their own
        /// names, because the reader below looks up values by column name; without the aliases
        /// those lookups would not find the names they ask for.
        /// </summary>
        public Dictionary<long, ExtTableInfo> GetExtTables(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, ExtTableInfo> dictXT = null;

            StringBuilder xtCommand = new StringBuilder();

            xtCommand.AppendFormat(@"
select e.RELID, 
       e.TABLENAME, 
       o.EXTOBJNAME,
       e.MAXERRORS, 
       e.DELIM, 
       e.REJECTFILE, 
       e.DATESTYLE, 
       e.CODESET, 
       e.QUOTEDVALUE, 
       e.NULLVALUE, 
       e.ESCAPE, 
       case istrue(e.CRINSTRING) when true then 1 else 0 end as CRINSTRING, 
       case istrue(e.TRUNCSTRING) when true then 1 else 0 end as TRUNCSTRING, 
       e.DATEDELIM, 
       e.TIMESTYLE, 
       e.TIMEDELIM, 
       e.BOOLSTYLE, 
       case istrue(e.CTRLCHARS) when true then 1 else 0 end as CTRLCHARS, 
       e.LOGDIR, 
       e.MAXROWS, 
       case istrue(e.REQUIREQUOTES) when true then 1 else 0 end as REQUIREQUOTES, 
       case istrue(e.IGNOREZERO) when true then 1 else 0 end as IGNOREZERO, 
       case istrue(e.TIMEEXTRAZEROS) when true then 1 else 0 end as TIMEEXTRAZEROS, 
       e.Y2BASE, 
       case istrue(e.FILLRECORD) when true then 1 else 0 end as FILLRECORD, 
       e.FORMAT, 
       e.COMPRESS, 
       e.ENCODING, 
       e.REMOTESOURCE, 
       e.SOCKETBUFSIZE, 
       case istrue(e.ADJUSTDISTZEROINT) when true then 1 else 0 end as ADJUSTDISTZEROINT, 
       e.SKIPROWS
  FROM _V_EXTERNAL_XDB e
  JOIN _v_extobject_xdb o on o.objid = e.relid 
   AND o.objdb = e.objdb
 WHERE e.OBJDB = {0}
 ", databaseID);

            if (objectID > -1)
            {                
                xtCommand.AppendFormat(" and e.RELID = {0}", objectID);
            }

            xtCommand.Append(" order by e.TABLENAME");

            string xtsql = xtCommand.ToString();

            // Unlike the other queries, this one passes an empty parameter array; the SQL carries
            // every value inline.
            using (IDataReader reader = DataProvider.ExecuteReader(xtsql, CommandType.Text, new IDataParameter[0]))
            {
                dictXT = new Dictionary<long, ExtTableInfo>();
                while (reader.Read())
                {
                    // RELID is read as a 32-bit integer by position and widened to long to key the
                    // dictionary.
                    long RELID = reader.GetInt32(0);
                    string TABLENAME = DatabaseUtils.GetValueFromReader(reader, "TABLENAME", string.Empty).ToString();
                    string EXTOBJNAME = DatabaseUtils.GetValueFromReader(reader, "EXTOBJNAME", string.Empty).ToString();
                    // Each remaining value is looked up by column name, with a fallback value
                    // passed for each column: for example "|" for DELIM, "NULL" for NULLVALUE, a
                    // backslash for ESCAPE, "24HOUR" for TIMESTYLE and "TEXT" for FORMAT.
                    long MAXERRORS = DatabaseUtils.GetLong(reader, "MAXERRORS", 1);
                    string DELIM = DatabaseUtils.GetValueFromReader(reader, "DELIM", "|").ToString();
                    string REJECTFILE = DatabaseUtils.GetValueFromReader(reader, "REJECTFILE", string.Empty).ToString();
                    string DATESTYLE = DatabaseUtils.GetValueFromReader(reader, "DATESTYLE", string.Empty).ToString();
                    string CODESET = DatabaseUtils.GetValueFromReader(reader, "CODESET", string.Empty).ToString();
                    string QUOTEDVALUE = DatabaseUtils.GetValueFromReader(reader, "QUOTEDVALUE", "NO").ToString();
                    string NULLVALUE = DatabaseUtils.GetValueFromReader(reader, "NULLVALUE", "NULL").ToString();
                    string ESCAPE = DatabaseUtils.GetValueFromReader(reader, "ESCAPE", @"\").ToString();
                    bool CRINSTRING = DatabaseUtils.GetInt(reader, "CRINSTRING", 0) == 1;
                    bool TRUNCSTRING = DatabaseUtils.GetInt(reader, "TRUNCSTRING", 0) == 1;
                    string DATEDELIM = DatabaseUtils.GetValueFromReader(reader, "DATEDELIM", string.Empty).ToString();
                    string TIMESTYLE = DatabaseUtils.GetValueFromReader(reader, "TIMESTYLE", "24HOUR").ToString();
                    string TIMEDELIM = DatabaseUtils.GetValueFromReader(reader, "TIMEDELIM", ":").ToString();
                    string BOOLSTYLE = DatabaseUtils.GetValueFromReader(reader, "BOOLSTYLE", "1_0").ToString();
                    bool CTRLCHARS = DatabaseUtils.GetInt(reader, "CTRLCHARS", 0) == 1;
                    string LOGDIR = DatabaseUtils.GetValueFromReader(reader, "LOGDIR", string.Empty).ToString();
                    long MAXROWS = DatabaseUtils.GetLong(reader, "MAXROWS", 0);
                    bool REQUIREQUOTES = DatabaseUtils.GetInt(reader, "REQUIREQUOTES", 0) == 1;
                    bool IGNOREZEROS = DatabaseUtils.GetInt(reader, "IGNOREZERO", 0) == 1;
                    bool TIMEEXTRAZERO = DatabaseUtils.GetInt(reader, "TIMEEXTRAZEROS", 0) == 1;
                    // Convert.ToInt16 throws an OverflowException if the integer falls outside
                    // -32768 to 32767; the fallback 2000 fits.
                    Int16 Y2BASE = Convert.ToInt16(DatabaseUtils.GetInt(reader, "Y2BASE", 2000));
                    bool FILLRECORDS = DatabaseUtils.GetInt(reader, "FILLRECORD", 0) == 1;
                    string FORMAT = DatabaseUtils.GetValueFromReader(reader, "FORMAT", "TEXT").ToString();
                    // COMPRESS is selected without a CASE expression, so it is read with GetBool
                    // rather than compared with 1.
                    bool COMPRESS = DatabaseUtils.GetBool(reader, "COMPRESS", false);
                    string ENCODING = DatabaseUtils.GetValueFromReader(reader, "ENCODING", "LATIN9").ToString();
                    string REMOTESOURCE = DatabaseUtils.GetValueFromReader(reader, "REMOTESOURCE", "ODBC").ToString();
                    int SOCKETBUFSIZE = DatabaseUtils.GetInt(reader, "SOCKETBUFSIZE", 8388608);
                    bool ADJUSTDISTZEROINT = DatabaseUtils.GetInt(reader, "ADJUSTDISTZEROINT", 0) == 1;
                    long SKIPROWS = DatabaseUtils.GetLong(reader, "SKIPROWS", 0);

                    // The object is built as ExtTableInfoNetezza and stored under the base
                    // ExtTableInfo type; the arguments must stay in the constructor's positional
                    // order.
                    ExtTableInfo ei = new ExtTableInfoNetezza(
                        RELID, TABLENAME, EXTOBJNAME, MAXERRORS, DELIM, REJECTFILE, 
                        DATESTYLE, CODESET, QUOTEDVALUE, NULLVALUE, ESCAPE, 
                        CRINSTRING, TRUNCSTRING, DATEDELIM, TIMESTYLE, TIMEDELIM, 
                        BOOLSTYLE, CTRLCHARS, LOGDIR, MAXROWS, REQUIREQUOTES, 
                        IGNOREZEROS, TIMEEXTRAZERO, Y2BASE, FILLRECORDS, FORMAT, 
                        COMPRESS, ENCODING, REMOTESOURCE, SOCKETBUFSIZE, ADJUSTDISTZEROINT, SKIPROWS);
                    // A RELID that appears more than once keeps only its last row.
                    dictXT[RELID] = ei;
                }
            }
            return dictXT;
        }

        /// <summary>
        /// Returns the external table with this RELID in the given database, or null when no row
        /// matches.
        /// </summary>
        public ExtTableInfo GetExtTable(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, ExtTableInfo> dictXT = GetExtTables(objectID, databaseID, version);

            if (dictXT != null && dictXT.ContainsKey(objectID)) return dictXT[objectID];

            return null;
        }

        /// <summary>
        /// Scans the list in order and returns the first entry whose Group is non-null and has this
        /// ID; entries with a null Group are skipped. It returns null for an empty list or when
        /// nothing matches, and a null list makes the foreach throw a NullReferenceException.
        /// </summary>
        public UserGroupInfo LookupUserGroup(List<UserGroupInfo> list, long groupID)
        {
            UserGroupInfo dboObject = null;
            foreach (UserGroupInfo o in list)
            {
                if (o.Group != null && (o.Group.ID == groupID))
                {
                    dboObject = o; break;
                }
            }
            return dboObject;
        }
    }
}
