/*
 * Reads SQL Server catalog views to build schema metadata: check constraints, view definitions,
 * stored procedures with their arguments, and function arguments. Each query is assembled with
 * String.Format, and an extra "and ... = id" filter is added when the object ID is not -1, so -1
 * asks for every object. Rows are grouped into dictionaries keyed by object ID, and source text
 * split over several sys.syscomments rows is joined back together in colid order. The public
 * single-object methods call the dictionary-returning ones and pick out one entry, giving null
 * when it is absent. Procedure definitions first load argument lists through GetSPsArgs and then
 * attach them to the procedures built from the body rows, while sequences, materialized views and
 * management views return empty results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using System.Linq;

namespace Nordemex.MPP.SqlServer.Utility
{
    public partial class MSSQLSchemaHelper
            : ISchemaHelper, IDisposable
    {
		/// <summary>
		/// Runs one query against sys.check_constraints and groups the rows into lists keyed by
		/// parent table ID. An objectID of -1 returns constraints for every table; any other value
		/// limits them to that table.
		/// </summary>
		public Dictionary<long, List<CheckConstraintInfo>> GetCheckConstraints(long objectID, long databaseID, VersionInfo version)
		{
			Dictionary<long, List<CheckConstraintInfo>> result = null;

			string additionalWhere = String.Empty;
			// -1 is the "no filter" value; any other ID is written straight into the WHERE clause
			// as a parent_object_id match.
			if ( objectID != -1 )
			{
				additionalWhere = String.Format( "and c.parent_object_id = {0}", objectID );
			}

			// The numbered SQL comments must stay in step with the ordinals read below. The left
			// joins keep table-level constraints (parent_column_id 0 matches no column, so
			// ColumnName comes back null) and constraints with no MS_Description property.
			string query = String.Format( @"
select c.object_id as ConstraintID,   -- 0
       c.parent_object_id as TableID, -- 1
       c.name as ConstraintName,      -- 2
       col.name as ColumnName,        -- 3
       c.definition,                  -- 4
       e.value                        -- 5
  from sys.check_constraints c
  left join sys.columns col on col.object_id = c.parent_object_id and col.column_id = c.parent_column_id
  left outer join sys.extended_properties e on c.object_id = e.major_id and 0 = e.minor_id and e.name = N'MS_Description'
 where c.type = 'C'
 {0}", additionalWhere );

			// The using block disposes the reader even if a row conversion throws partway through
			// the loop.
			using ( IDataReader reader = DataProvider.ExecuteReader( query, CommandType.Text ) )
			{
				result = new Dictionary<long, List<CheckConstraintInfo>>();
				while ( reader.Read() )
				{
					// Catalog object IDs are int columns, so they are read with GetInt32 and
					// widened to long for the dictionary keys.
					long constraintID = reader.GetInt32( 0 );
					long tableID = reader.GetInt32( 1 );
					// Null columns, such as the column name of a table-level constraint or a
					// missing description, are read with an empty string as the default.
					string name = DatabaseUtils.GetValueFromReader( reader, 2, string.Empty ).ToString();
					string columnName = DatabaseUtils.GetValueFromReader( reader, 3, string.Empty ).ToString();
					string definition = DatabaseUtils.GetValueFromReader( reader, 4, string.Empty ).ToString();
					string description = DatabaseUtils.GetValueFromReader( reader, 5, string.Empty ).ToString();

					CheckConstraintInfo info = new CheckConstraintInfo( constraintID, name, description, columnName, definition );

					// Find-or-create the per-table list; two constraints a and b on table 101 and
					// one constraint c on table 202 give {101: [a, b], 202: [c]}.
					var constraints = result.ContainsKey( tableID ) ? result[tableID] : null;
					if ( constraints == null )
					{
						constraints = new List<CheckConstraintInfo>();
						result[tableID] = constraints;
					}
					constraints.Add( info );
				}
			}

			// When no rows match, the result is an empty dictionary.
			return result;
		}

		/// <summary>
		/// Gets a list of check constraints for a given table.
		/// 
		/// NOTE: This is probably faster in a single query by table...  but it
		///       would need special handling from the caller.  So I made
		///       the separate function for that unless it turns out
		///       that the function get perf seems terrible.
		/// 
		/// </summary>
		/// <param name="objectID"></param>
		/// <param name="databaseID"></param>
		/// <param name="version"></param>
		/// <returns></returns>
		public List<CheckConstraintInfo> GetCheckConstraintsSingleTable( long objectID, long databaseID, VersionInfo version )
		{
			// The objectID filter is passed through, so the dictionary holds at most this one
			// table's key.
			var constraints = GetCheckConstraints( objectID, databaseID, version );
			// A table with no check constraints yields null rather than an empty list, so callers
			// must check for null.
			if ( constraints == null 
				|| !constraints.ContainsKey(objectID) )
			{
				return null;
			}

			return constraints[objectID];
		}

        public List<SequenceInfo> GetSequences(long dbID, VersionInfo version)
        {
			// Returns an empty list every time; no sequence query is run.
			return new List<SequenceInfo>();
        }

        public bool GetSequenceDetails(List<SequenceInfo> infos, VersionInfo version)
        {
            // Returns false every time and leaves the given list unchanged.
            return false;
        }

        /// <summary>
        /// Shared worker for user and system views: viewType selects the object type code, the
        /// catalog view and the IsMSShipped value the query filters on.
        /// </summary>
        private Dictionary<long, ViewInfo> GetViewDefinitions( long objectID, long databaseID, NodeKind viewType, ref Dictionary<long, ViewInfo> greater64k)
        {
            Dictionary<long, ViewInfo> result = null;

            bool isSystem = (viewType == NodeKind.SystemView);

            // The type code from GetDBEntityForNodeKind is wrapped in single quotes so it can sit
            // inside the IN list.
            string viewTypes = "'" + GetDBEntityForNodeKind( viewType ) + "'";

            string systemViewString = String.Empty;
            // The "system_" prefix turns sys.objects into sys.system_objects, where system views
            // are listed.
            if ( viewType == NodeKind.SystemView )
            {
                systemViewString = "system_";
            }

            string additionalWhere = String.Empty;
            if ( objectID != -1 )
            {
                additionalWhere = String.Format( "and o.object_id = {0}", objectID );
            }

            // Format slots: {0} is the IsMSShipped value (1 for system views, 0 otherwise), {1}
            // the type list, {2} the optional ID filter and {3} the catalog prefix. The ORDER BY
            // on sc.id, sc.colid is required, because the loop below appends chunks in reading
            // order and starts a new view whenever the ID changes. The owner falls back to the
            // schema name when sysusers has no match.
            string query = String.Format( @"
select sc.id,       -- 0
       sc.text,			-- 1
       sc.colid,		-- 2
       o.name,      -- 3
       s.name,      -- 4
       isnull(u.name, s.name) -- 5
  from sys.{3}objects o
  join sys.syscomments sc on sc.id = o.object_id
  left outer join sys.schemas s on s.schema_id = o.schema_id
  left outer join sys.sysusers u on u.uid = o.principal_id
 where o.type in ({1})
   {2}
   and objectproperty(o.object_id, 'IsMSShipped') = {0}
 order by sc.id, sc.colid", (isSystem ? 1 : 0), viewTypes, additionalWhere, systemViewString);


            // The reader is disposed in the finally block, which has the same effect as a using
            // block.
            IDataReader reader = null;
            reader = DataProvider.ExecuteReader(query, CommandType.Text);
            try
            {
                result = new Dictionary<long, ViewInfo>();

                // The starting value lets the first row's ID differ from prevObjectID, so the
                // first row opens a new entry.
                long prevObjectID = Int32.MinValue;
                ViewInfo currViewInfo = null;
                while ( reader.Read() )
                {
                    // colid (column 2) is not read; the query's row order carries the chunk
                    // sequence.
                    long objID = reader.GetInt32( 0 );
                    string text = DatabaseUtils.GetString( reader, 1, string.Empty );
                    string name = DatabaseUtils.GetString( reader, 3, string.Empty );
                    string schema = DatabaseUtils.GetString( reader, 4, string.Empty );
                    string owner = DatabaseUtils.GetString( reader, 5, string.Empty );

                    //Since we may have multiple rows, we have to combine the pieces...  so
                    // if it's a new object, then create a new entry.  Otherwise, append to
                    // the old one...
                    if ( prevObjectID != objID )
                    {
                        // A view whose text spans colid 1 and 2 returns rows (7, "create view
                        // ...") and (7, "... rest"), which become one ViewInfo holding both
                        // strings joined together.
                        currViewInfo = new ViewInfo( objID, owner, schema, name, text );
                        result[objID] = currViewInfo;
                        prevObjectID = objID;
                    }
                    else
                    {
                        // This relies on all rows for one ID being adjacent, which the ORDER BY
                        // ensures.
                        currViewInfo.Definition += text;
                    }
                }

				//Cleanup the definitions of trailing whitespace and
				//add a trailing semi-colon if there's not one already...
				foreach ( var v in result.Values )
				{
					// Empty definitions are left untouched, so no lone semicolon is added to them.
					if ( !String.IsNullOrEmpty( v.Definition ) )
					{
						// Trimming happens first, so "select 1;\r\n" is seen as already terminated
						// and "select 1 \n" becomes "select 1;".
						v.Definition = v.Definition.TrimEnd();
						if ( !v.Definition.EndsWith(";") )
						{
							v.Definition += ";";
						}
					}
				}
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }

            // When no views match, the result is an empty dictionary.
            return result;
        }

        public Dictionary<long, ViewInfo> GetViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            // User views go through the shared worker with NodeKind.View.
            return GetViewDefinitions(objectID, databaseID, NodeKind.View, ref greater64k);
        }

        /// <summary>
        /// isGreater64k is set to false here; the method returns null when the view ID is not in
        /// the result.
        /// </summary>
        public ViewInfo GetViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;

            Dictionary<long, ViewInfo> longDef = null;
            Dictionary<long, ViewInfo> result;

            // The objectID filter limits the result to at most this one view.
            result = GetViewDefinitions(objectID, databaseID, ref longDef);
            if (result != null)
            {
                if (result.ContainsKey(objectID))
                    return result[objectID];
            }
            return null;
        }

        /// <summary>
        /// Returns an empty dictionary every time, and greater64k is left as passed.
        /// </summary>
        public Dictionary<long, ViewInfo> GetMaterializedViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            // No such thing on Mssql
            return new Dictionary<long, ViewInfo>();
        }

        /// <summary>
        /// Returns null with isGreater64k set to false every time.
        /// </summary>
        public ViewInfo GetMaterializedViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            // No such thing on Mssql
            return null;
        }

        public Dictionary<long, ViewInfo> GetSystemViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            // System views go through the same worker with NodeKind.SystemView, which switches the
            // catalog view and the IsMSShipped value.
            return GetViewDefinitions(objectID, databaseID, NodeKind.SystemView, ref greater64k);
        }

        public ViewInfo GetSystemViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            // Same lookup as GetViewDefinition, but over system views.
            isGreater64k = false;

            Dictionary<long, ViewInfo> longDef = null;
            Dictionary<long, ViewInfo> result;

            result = GetSystemViewDefinitions(objectID, databaseID, ref longDef);
            if (result != null)
            {
                if (result.ContainsKey(objectID))
                    return result[objectID];
            }
            return null;
        }

        /// <summary>
        /// Returns an empty dictionary every time.
        /// </summary>
        public Dictionary<long, ViewInfo> GetManagementViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            // No such thing on Mssql
            return new Dictionary<long, ViewInfo>();
        }

        /// <summary>
        /// Returns null with isGreater64k set to false every time.
        /// </summary>
        public ViewInfo GetManagementViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            // No such thing on Mssql
            return null;
        }        

        /// <summary>
        /// Builds argument lists keyed by procedure ID, ordered by parameter_id. With getSystem
        /// set, it reads sys.sysobjects joined to sys.all_parameters and excludes IDs of user
        /// procedures; otherwise it reads sys.procedures joined to sys.parameters.
        /// </summary>
        private Dictionary<long, List<ProcedureArgInfo>> GetSPsArgs(long objectID, bool getSystem)
        {
            Dictionary<long, List<ProcedureArgInfo>> result = new Dictionary<long, List<ProcedureArgInfo>>();

            string additionalWhere = string.Empty;
            if (objectID != -1)
            {
                // The filter column differs because the system query names the object o.id while
                // the user query names it sp.object_id.
                additionalWhere = (getSystem) ? string.Format("and o.id = {0}", objectID) :string.Format("and sp.object_id = {0}", objectID);
            }

            // Both queries return the same ten columns in the same order, so the single read loop
            // below serves either branch. Ordering by parameter_id keeps each list in declaration
            // order, and the argument string built by GetSPsDefinitions depends on that order.
            string query = (getSystem) ? String.Format(@"
select p.object_id,			-- 0
       p.name,					-- 1
       p.max_length,		-- 2
       p.precision,			-- 3
       p.scale,					-- 4
       p.system_type_id,-- 5
       p.is_output,			-- 6
       p.default_value,	-- 7
       t.name as Type,	-- 8
       e.value          -- 9
  from sys.sysobjects o
  join sys.all_parameters p on p.object_id = o.id
  join sys.types t on t.user_type_id = p.user_type_id
  left join sys.extended_properties e on o.id = e.major_id and p.parameter_id = e.minor_id and e.name = N'MS_Description' and e.class_desc = N'PARAMETER'
 where o.type = 'P'
   and o.id not in (select object_id from sys.procedures where is_ms_shipped = 0)
   {0}
 order by o.id, p.parameter_id", additionalWhere) :
  string.Format(@"
select p.object_id,			-- 0
       p.name,					-- 1
       p.max_length,		-- 2
       p.precision,			-- 3
       p.scale,					-- 4
       p.system_type_id,-- 5
       p.is_output,			-- 6
       p.default_value,	-- 7
       t.name as Type,	-- 8
       e.value          -- 9
  from sys.procedures sp
  join sys.parameters p on p.object_id = sp.object_id
  join sys.types t on t.user_type_id = p.user_type_id
  left join sys.extended_properties e on sp.object_id = e.major_id and p.parameter_id = e.minor_id and e.name = N'MS_Description' and e.class_desc = N'PARAMETER'
 where sp.is_ms_shipped = {1}
   {0}
 order by p.object_id, p.parameter_id", additionalWhere, getSystem ? 1 : 0);


            using (IDataReader reader = DataProvider.ExecuteReader(query, CommandType.Text, null))
            {
                while ( reader.Read() )
                {
                    long argOID = reader.GetInt32( 0 );
                    // The name is read with GetString and no default.
                    string name = reader.GetString( 1 );
                    int maxLength = DatabaseUtils.GetInt( reader, 2, 0 );
                    int precision = DatabaseUtils.GetInt( reader, 3, 0 );
                    int scale = DatabaseUtils.GetInt( reader, 4, 0 );
                    string type = reader.GetString( 8 );
                    bool isOutput = DatabaseUtils.GetBool( reader, 6, false );
                    string description = DatabaseUtils.GetValueFromReader( reader, 9, string.Empty ).ToString();

                    // Length, precision and scale are handed to GetQualifiedDataType so it can
                    // build the declared type text from the base type name.
                    type = GetQualifiedDataType( type, maxLength, precision, scale );
                    // " OUTPUT" is appended to the type itself, so both DataType and Definition
                    // carry it, for example "int OUTPUT".
                    if ( isOutput )
                    {
                        type += " OUTPUT";
                    }

                    List<ProcedureArgInfo> args = null;
                    // Find-or-create the list for this procedure; rows for one procedure arrive
                    // together because of the ORDER BY.
                    if ( !result.TryGetValue( argOID, out args ) )
                    {
                        args = new List<ProcedureArgInfo>();
                        result[argOID] = args;
                    }

                    // Definition is the quoted parameter name followed by the type; how the name
                    // is quoted depends on the server's lower-case and case-sensitivity settings.
                    string definition = String.Format("{0} {1}", SqlUtils.GetQuotedIdentifier(name, false, IsLowerCaseServer(), IsCaseSensitiveServer()), type);
                    args.Add( new ProcedureArgInfo()
                              {
                                  ID = argOID, 
                                  Name = name,
                                  DataType = type,
                                  Definition = definition,
                                  Description = description,
                                  Kind=(isOutput ? SPArgumentKind.Output : SPArgumentKind.Input)
                              });
                }
            }
            // Procedures without parameters get no key in the result.
            return result;
        }

        /// <summary>
        /// Builds one ProcedureInfo per procedure, with the body text when includeBody is set. With
        /// getSystem set, it lists shipped procedures from sys.procedures and adds, through a
        /// UNION, the type-P rows from sys.sysobjects that are not user procedures.
        /// </summary>
        private Dictionary<long, ProcedureInfo> GetSPsDefinitions( long objectID, bool includeBody, bool getSystem )
        {
            Dictionary<long, ProcedureInfo> result = null;

            string additionalWhere = string.Empty;
            if ( objectID != -1 )
            {
                additionalWhere = String.Format( "and p.object_id = {0}", objectID );
            }

            //ORDER: not really necessary unless we also move the system SPs into here.  But,
            // AFAICS, this is what the QueryNode convention is anyways...
            string bodyText = !includeBody ? "'', 0 as colid, " : @"sc.text,			-- 4
       sc.colid,			-- 5";
            // The syscomments join is added only when the body is requested; without it, each
            // procedure yields a single row.
            string commentsJoin = !includeBody ? string.Empty : "join sys.syscomments sc on sc.id = p.object_id";

            string systemSelectClause = string.Empty;
            if ( getSystem )
            {
                // UNION removes identical rows across both halves. The ORDER BY at the end of the
                // outer query sorts the combined result by id and colid.
                systemSelectClause = String.Format( @"union
select o.id as [ID],						-- 0
       o.name as [Name],				-- 1
       s.name as [Schema],			-- 2
       e.value as [Description],-- 3
       {0}
       isnull(u.name, s.name) as [Owner] -- 6
  from sys.sysobjects o
  left outer join sys.schemas s on s.schema_id = o.uid
  left outer join sys.sysusers u on u.uid = o.uid
  left outer join sys.extended_properties e on o.id = e.major_id and 0 = e.minor_id and e.name = N'MS_Description'
  {1}
 where o.type = 'P'
   and o.id not in (select object_id from sys.procedures where is_ms_shipped = 0)
   {2}", bodyText, commentsJoin, ( objectID != -1 ) ? String.Format( "and o.id = {0}", objectID ) : string.Empty );
            }


            // Format slots: {0} is the ID filter, {1} the is_ms_shipped value, {2} the body
            // columns, {3} the syscomments join and {4} the optional union.
            string query = String.Format( @"
select p.object_id as [ID],			-- 0
       p.name as [Name],				-- 1
       s.name as [Schema],			-- 2
       e.value as [Description],-- 3
       {2}
       isnull(u.name, s.name) as [Owner] -- 6
  from sys.procedures p
  left outer join sys.schemas s on s.schema_id = p.schema_id
  left outer join sys.sysusers u on u.uid = p.principal_id
  left outer join sys.extended_properties e on p.object_id = e.major_id and 0 = e.minor_id and e.name = N'MS_Description'
  {3}
 where p.is_ms_shipped = {1}
   {0}
   {4}
 order by id, colid", additionalWhere, getSystem ? 1 : 0, bodyText, commentsJoin, systemSelectClause);


            // Arguments are fetched first, with the same filter and flag, so every objID read
            // below can be looked up in spArgs.
            Dictionary<long, List<ProcedureArgInfo>> spArgs = GetSPsArgs( objectID, getSystem );
            IDataReader reader = DataProvider.ExecuteReader( query, CommandType.Text, null );
            try
            {
                result = new Dictionary<long, ProcedureInfo>();

                ProcedureInfo currSPInfo = null;
                // The -1 starting values ensure the first row never counts as a continuation.
                long prevObjectID = -1;
                long prevColID = -1;

                while ( reader.Read() )
                {
                    long objID = reader.GetInt32( 0 );
                    string name = DatabaseUtils.GetString( reader, 1, string.Empty );
                    string schema = DatabaseUtils.GetString( reader, 2, string.Empty );
                    string owner = DatabaseUtils.GetString( reader, 6, string.Empty );
                    string description = DatabaseUtils.GetString( reader, 3, string.Empty );
                    int numArgs = 0;
                    string arglist = string.Empty;
                    string qualifiedName = string.Empty;
                    // The text at ordinal 4 is read only when the body was selected; colid is read
                    // either way and is 0 without a body.
                    string text = includeBody ? DatabaseUtils.GetString( reader, 4, string.Empty ) : string.Empty;
                    long colid = DatabaseUtils.GetInt( reader, 5, 0 );

                    //Args
                    //
                    List<ProcedureArgInfo> args = null;
                    spArgs.TryGetValue( objID, out args );
                    // Procedures with no entry keep numArgs 0, an empty arglist and an empty
                    // qualifiedName.
                    if ( args != null )
                    {
                        numArgs = args.Count;
                        var argStrings = new List<string>();
                        foreach ( var argInfo in args )
                        {
                            argStrings.Add( argInfo.Definition );
                        }

                        arglist = string.Join( ", ", argStrings.ToArray() );
                        // Definitions "@id int" and "@n int OUTPUT" on procedure GetOrder give
                        // arglist "@id int, @n int OUTPUT" and qualifiedName "GetOrder (@id int,
                        // @n int OUTPUT)".
                        qualifiedName = String.Format( "{0} ({1})", name, arglist );
                    }

                    // Since we may have multiple rows, we have to combine the pieces.
                    if ( includeBody && prevObjectID == objID && prevColID != colid && currSPInfo != null )
                    {
                        currSPInfo.Body += text;
                    }
                    else
                    {
                        currSPInfo = new ProcedureInfo( objID, owner, schema, name, description, "int", numArgs, arglist, qualifiedName, text, false, true );
                        result[objID] = currSPInfo;

                        //Set the ArgInfos if we have any
                        if ( args != null )
                        {
                            // ArgInfos holds the same list object that is stored in spArgs.
                            currSPInfo.ArgInfos = args;
                        }
                    }

                    // Both trackers are updated on every row, so continuation is always judged
                    // against the row just read.
                    prevObjectID = objID;
                    prevColID = colid;
                }
            }
            finally
            {
                if ( reader != null )
                    reader.Dispose();
            }

            return result;
        }

        /// <summary>
        /// User procedures only; spsGreater64k is left as the caller passed it.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return GetSPsDefinitions( objectID, includeBody, false );            
        }

        /// <summary>
        /// Fetches every user procedure; the list follows the dictionary's enumeration order.
        /// </summary>
        public List<ProcedureInfo> GetSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            Dictionary<long, ProcedureInfo> longDefs = null;
            Dictionary<long, ProcedureInfo> results = GetSPsDefinitions(-1, includeBody, ref longDefs);

            List<ProcedureInfo> procInfos = new List<ProcedureInfo>();

            if (results != null)
            {
                foreach (ProcedureInfo pi in results.Values)
                {
                   procInfos.Add(pi);
                }
            }
            return procInfos;
        }

        /// <summary>
        /// Fetches the body for the one ID; greater64kSPInfo is set to null here, and the result is
        /// null when the ID is not found.
        /// </summary>
        public ProcedureInfo GetSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            Dictionary<long, ProcedureInfo> longDefs = null;
            Dictionary<long, ProcedureInfo> results = GetSPsDefinitions(objectID, true, ref longDefs);

            if (results != null)
            {
                if (results.ContainsKey(objectID))
                    return results[objectID];
            }
            return null;
        }

        public Dictionary<long, ProcedureInfo> GetSystemSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            // The same worker with getSystem set, which adds the sysobjects union.
            return GetSPsDefinitions( objectID, includeBody, true );
        }

        /// <summary>
        /// Every system procedure, flattened into a list in the dictionary's enumeration order.
        /// </summary>
        public List<ProcedureInfo> GetSystemSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            Dictionary<long, ProcedureInfo> longDefs = null;
            Dictionary<long, ProcedureInfo> results = GetSystemSPsDefinitions(-1, includeBody, ref longDefs);

            List<ProcedureInfo> procInfos = new List<ProcedureInfo>();

            if (results != null)
            {
                foreach (ProcedureInfo pi in results.Values)
                {
                    procInfos.Add(pi);
                }
            }
            return procInfos;
        }

        /// <summary>
        /// Same lookup as GetSPDefinition, but over system procedures, and it includes the body.
        /// </summary>
        public ProcedureInfo GetSystemSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            Dictionary<long, ProcedureInfo> longDefs = null;
            Dictionary<long, ProcedureInfo> results = GetSystemSPsDefinitions(objectID, true, ref longDefs);

            if (results != null)
            {
                if (results.ContainsKey(objectID))
                    return results[objectID];
            }
            return null;
        }

        /// <summary>
        /// Builds function argument lists keyed by function ID. objectTypes is a ready-made IN list
        /// of type codes that is placed in two spots in the query. With getSystem set, it reads
        /// sys.all_parameters and keeps shipped system objects; otherwise it reads sys.parameters
        /// and excludes them.
        /// </summary>
        private Dictionary<long, List<ProcedureArgInfo>> GetFunctionArgs(long objectID, bool getSystem, String objectTypes)
        {
            Dictionary<long, List<ProcedureArgInfo>> result = new Dictionary<long, List<ProcedureArgInfo>>();

            string additionalWhere = string.Empty;
            if ( objectID != -1 )
            {
                additionalWhere = String.Format( "and o.id = {0}", objectID );
            }

            // Format slots: {0} is the ID filter, {1} the "all_" prefix, {2} the "not" that
            // inverts the system-object test and {3} the type list.
            string query = String.Format( @"
select p.object_id,			-- 0
       p.name,					-- 1
       p.max_length,		-- 2
       p.precision,			-- 3
       p.scale,					-- 4
       p.system_type_id,-- 5
       p.is_output,			-- 6
       p.default_value,	-- 7
       t.name as Type,	-- 8
       e.value          -- 9
  from sys.sysobjects o
  join sys.{1}parameters p on p.object_id = o.id
  join sys.types t on t.user_type_id = p.user_type_id
  left join sys.extended_properties e on p.object_id = e.major_id and p.parameter_id = e.minor_id and e.name = N'MS_Description' and e.class_desc = N'PARAMETER'
 where o.type in ({3})
   and o.id {2} in (select object_id from sys.system_objects where type in ({3}) and is_ms_shipped = 1)
   {0}
 order by o.id, p.parameter_id", additionalWhere, getSystem ? "all_" : string.Empty, getSystem ? string.Empty : "not", objectTypes);
            
            using (IDataReader reader = DataProvider.ExecuteReader(query, CommandType.Text, null))
            {
                while ( reader.Read() )
                {
                    long argOID = reader.GetInt32( 0 );
                    string name = reader.GetString( 1 );
                    int maxLength = DatabaseUtils.GetInt( reader, 2, 0 );
                    int precision = DatabaseUtils.GetInt( reader, 3, 0 );
                    int scale = DatabaseUtils.GetInt( reader, 4, 0 );
                    string type = reader.GetString( 8 );
                    bool isOutput = DatabaseUtils.GetBool( reader, 6, false );
                    string description = DatabaseUtils.GetValueFromReader( reader, 9, string.Empty ).ToString();

                    // For a function, SQL Server lists the return value as an output row with an
                    // empty name, which is how the code below tells it apart from a real output
                    // parameter.
                    type = GetQualifiedDataType( type, maxLength, precision, scale );
                    bool isReturnValue = false;
                    if ( isOutput )
                    {
                        // A named output row is an OUTPUT parameter; an unnamed one is the return
                        // value and gets no " OUTPUT" suffix.
                        isReturnValue = string.IsNullOrEmpty( name );
                        if ( !isReturnValue )
                        {
                            type += " OUTPUT";
                        }
                    }

                    List<ProcedureArgInfo> args = null;
                    if ( !result.TryGetValue( argOID, out args ) )
                    {
                        args = new List<ProcedureArgInfo>();
                        result[argOID] = args;
                    }

                    // A scalar function returning int yields a row with name "" and is_output 1,
                    // which becomes Kind Return with a Definition made of the trimmed
                    // ReturnValuePlaceholder, a space and the type.
                    string definition = String.Format( "{0} {1}", isReturnValue ? ReturnValuePlaceholder.TrimEnd() : SqlUtils.GetQuotedIdentifier( name, false, IsLowerCaseServer(), IsCaseSensitiveServer() ), type );
                    args.Add( new ProcedureArgInfo()
                              {
                                  ID = argOID, 
                                  Name = name,
                                  DataType = type,
                                  Definition = definition,
                                  Description = description,
                                  Kind = isReturnValue ? SPArgumentKind.Return : (isOutput ? SPArgumentKind.Output : SPArgumentKind.Input)
                              });
                }
            }
            // Functions without parameter rows get no key in the result.
            return result;
        }
    }
}
