using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Npgsql;
using NpgsqlTypes;

namespace Nordemex.MPP.PostgreSQL
{
	/// <summary>
	/// Implements ISchemaHelper for PostgreSQL database
	/// </summary>
	public partial class PostgreSQLSchemaHelper : ISchemaHelper ,IDisposable
	{
		#region Event handling
		/// <summary>
		/// Occurs when the next database object is built successfully
		/// </summary>
		public event EntityScriptCreatedDelegate ScriptCreated;

		/// <summary>
		/// Occurs when a new password is needed
		/// </summary>
		public event NewPasswordNeededDelegate NewPasswordNeeded;

		#endregion Event handling

		#region Constants

		///<summary>
		/// Table
		///</summary>
		public const string DBTable = "r";
		///<summary>
		/// Toast table - <seealso cref="https://en.wikipedia.org/wiki/TOAST"/> and <seealso cref="http://www.postgresql.org/docs/current/static/storage-toast.html"/> 
		///</summary>
		public const string DBToastTable = "t";
		///<summary>
		/// View
		///</summary>
		public const string DBView = "v";
		///<summary>
		/// Sequence
		///</summary>
		public const string DBSequence = "S";
		///<summary>
		/// Composite type (see CREATE TYPE)
		///</summary>
		public const string DBCompositeType = "c";
		///<summary>
		/// Temporary Table
		///</summary>
		public const string DBTempTable = "u";

		///<summary>
		/// Check Constraint
		///</summary>
		public const string ConstrCheck = "c";
		///<summary>
		/// Primary Key Constraint
		///</summary>
		public const string ConstrPK = "p";
		///<summary>
		/// Unique Constraint
		///</summary>
		public const string ConstrUK = "u";
		///<summary>
		/// Foreign Key Constraint
		///</summary>
		public const string ConstrFK = "f";

		/// <summary>
		/// Performance monitor database name
		/// </summary>
		public const string PerfMonDBName = "gpperfmon";

		#endregion Constants

		#region Declarations
		/// <summary>
		/// The provider
		/// </summary>
		protected BaseDataProvider provider;

		/// <summary>
		/// The version
		/// </summary>
		protected VersionInfo version;
		#endregion Declarations

		#region Private Properties
		/// <summary>
		/// Gets a value indicating whether this postgresql.
		/// <remarks>Mono does not implement ServerVersion property</remarks>
		/// </summary>
		/// <value><c>true</c> if postgresql; otherwise, <c>false</c>.</value>
		protected bool IsPostgreSQL
		{
			get
			{
				// The result is cached after the first read, so ServerVersion, and with it
				// possibly a round trip to the server, is queried at most once per instance.
				if (!isPostgreSQL.HasValue) isPostgreSQL = ServerVersion.IsPostgreSQL;
				return isPostgreSQL.Value;
			}
		}
		#endregion Private Properties

		#region Private Methods
		/// <summary>
		/// Gets the node kind for database entity.
		/// </summary>
		/// <param name="dbEntityName">Name of the database entity.</param>
		/// <returns></returns>
		protected static NodeKind GetNodeKindForDBEntity(string dbEntityName)
		{
			for (int i = 0; i < AllDBEntityTypes.Length; i++)
			{
				// Matching ignores case and uses the position in AllDBEntityTypes to pick the node
				// kind, so both arrays have to stay in the same order and length. A name that is
				// not found gives NodeKind.None.
				if (string.Compare(dbEntityName, AllDBEntityTypes[i], true) == 0) return AllDBEntityNodeKinds[i];
			}

			return NodeKind.None;
		}

		/// <summary>
		/// Gets the name of the environment database entity for kind.
		/// </summary>
		/// <param name="kind">The kind.</param>
		/// <returns></returns>
		protected static string GetDBEntityForNodeKind(NodeKind kind)
		{
			for (int i = 0; i < AllDBEntityNodeKinds.Length; i++)
			{
				// The reverse lookup returns the first entry with this kind, so if a kind appears
				// twice the earlier name wins.
				if (kind == AllDBEntityNodeKinds[i]) return AllDBEntityTypes[i];
			}

			// Unlike the forward lookup, an unknown kind is an error here and not a default value.
			throw new ApplicationException(string.Format("Invalid object kind requested ({0})", kind));
		}

		/// <summary>
		/// Determines whether [is system schema] [the specified schema].
		/// </summary>
		/// <param name="schema">The schema.</param>
		/// <returns>
		///   <c>true</c> if [is system schema] [the specified schema]; otherwise, <c>false</c>.
		/// </returns>
		protected virtual bool IsSystemSchema(string schema)
		{
			// Schema names are compared case-insensitively against a fixed list.
			return string.Compare(schema, "pg_catalog", true) == 0 || string.Compare(schema, "information_schema", true) == 0 || 
				string.Compare(schema, "pg_toast", true) == 0 || string.Compare(schema, "pg_bitmapindex", true) == 0 || string.Compare(schema, "pg_aoseg", true) == 0;
		}
		#endregion Private Methods

		#region Vendor Specific Methods
		/// <summary>
		/// Gets the name of the distribute on.
		/// </summary>
		/// <value>The name of the distribute on.</value>
		public virtual string DistributeOnName
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Gets the name of the organize on.
		/// </summary>
		/// <value>The name of the organize on.</value>
		public virtual string OrganizeOnName
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Gets the distribute on random.
		/// </summary>
		/// <value>The distribute on random.</value>
		public virtual string DistributeOnRandom
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Gets the distribution units.
		/// </summary>
		/// <value>The distribution units.</value>
		public virtual string DistributionUnits
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Gets the name of the system database.
		/// </summary>
		/// <value>The name of the system database.</value>
		public virtual string SystemDBName
		{
			get { return "postgres"; }
        }

		/// <summary>
		/// Gets the groom db menu text.
		/// </summary>
		/// <value>The groom db menu text.</value>
		public virtual string GroomDBMenuText
		{
			get { return "Database Maintenance..."; }
		}

		/// <summary>
		/// Gets the groom table command name.
		/// </summary>
		/// <value>The groom table command name.</value>
		public virtual string GroomTableCommandName
		{
			get { return "Vacuum"; }
		}

		#endregion Vendor Specific Methods

		#region Properties

		/// <summary>
		/// Gets the connection string.
		/// </summary>
		/// <value>The connection string.</value>
		public string ConnectionString { get; set; }

		/// <summary>
		/// Gets or sets the command timeout.
		/// </summary>
		/// <value>The command timeout.</value>
		public int CommandTimeout
		{
			// Until a timeout is set, the value from the global configuration is used; once it has
			// been set, that configured value is no longer consulted.
			get { return commandTimeout.HasValue ? commandTimeout.Value : BaseConfig.Cfg.QueryTimeout; }
			set { commandTimeout = value; }
		}

		/// <summary>
		/// Gets the data provider.
		/// </summary>
		/// <value>The data provider.</value>
		public virtual BaseDataProvider DataProvider
		{
			get
			{
				if (provider == null)
				{
					// Be sure we have a provider that support needed queries (QueryCAT may not be supported if we use NetezzaSQL)
					provider = Utilities.CreateDataProvider(ConnectionString, Utilities.Log);
					// The timeout is copied once when the provider is created; changing
					// CommandTimeout later does not reach a provider that already exists.
					provider.CommandTimeout = CommandTimeout;
					// A provider created from the connection string may be of another type; on a
					// PostgreSQL server it is replaced by a PostgreSQLDataProvider so the catalog
					// queries here run through it. The replacement gets the same timeout.
					if (IsPostgreSQL && provider.ProviderType != DatabaseUtils.DataProviderType.PostgreSQLNative)
					{
						Utilities.SafeDispose(provider, true); 
						provider = new PostgreSQLDataProvider(ConnectionString, Utilities.Log);
						provider.CommandTimeout = CommandTimeout;
					}
				}

				return provider;
			}
		}

		/// <summary>
		/// Gets the server version.
		/// </summary>
		/// <value>The server version.</value>
		public virtual VersionInfo ServerVersion
		{
			get
			{
				// The version is read once and cached. With no connection string, or if version()
				// returns no row, an empty VersionInfo is cached instead, so a failed lookup is
				// not retried by later calls.
				if (version == null)
				{
					if (!string.IsNullOrEmpty(ConnectionString))
					{
						using (var reader = DataProvider.ExecuteReader("select version()", CommandType.Text))
						{
							if (reader.Read())
							{
								// select version()
								//PostgreSQL 9.5beta1 on x86_64-apple-darwin14.1.0, compiled by Apple LLVM version 6.0 (clang-600.0.54) (based on LLVM 3.5svn), 64-bit
								//PostgreSQL 9.2.10 on x86_64-unknown-linux-gnu, compiled by gcc (GCC) 4.8.2, 64-bit
								version = new VersionInfo(reader.GetString(0), reader.GetString(0), ConnectionString);
							}
						}
					}

					if (version == null)
					{
						version = new VersionInfo(string.Empty, string.Empty, string.Empty);
					}
				}

				return version;
			}
		}

		/// <summary>
		/// Gets the features.
		/// </summary>
		/// <value>The features.</value>
		public virtual ServerFeatures Features
		{
			get
			{
				var result = ServerFeatures.RoleActiveStatement | ServerFeatures.RoleCost | ServerFeatures.RoleOvercommit | ServerFeatures.RoleIgnoreCost | ServerFeatures.RolePriority |
					ServerFeatures.SchemaOwner | ServerFeatures.ExternalTables | ServerFeatures.TableColumnsStatistics | ServerFeatures.Domains | ServerFeatures.TypesWithoutInternalLength | ServerFeatures.TableExternal |
					// the objects the helper reads and scripts, as the schema designer, compare and script DB ask for them
					ServerFeatures.Tables | ServerFeatures.Views | ServerFeatures.Sequences | ServerFeatures.PrimaryKeys | ServerFeatures.ForeignKeys |
					ServerFeatures.UniqueKeys | ServerFeatures.Indexes | ServerFeatures.CheckConstraints | ServerFeatures.Triggers | ServerFeatures.Schemas | ServerFeatures.UDFs | ServerFeatures.Functions;

				return result;
			}
		}

		/// <summary>
		/// Gets the supported tools.
		/// </summary>
		/// <value>The supported tools.</value>
		public virtual Tools SupportedTools
		{
			get { return Tools.AggregateExpressions | Tools.WindowFunctionExpressions | Tools.DataTransfer | Tools.TableDistribution | Tools.EditSchema | Tools.CompareSchema; }
		}

		/// <summary>
		/// Gets the server os.
		/// </summary>
		/// <value>The server os.</value>
		public virtual ServerOS ServerOS
		{
			get
			{
				var version = this.ServerVersion.FullInfo;
				// The server counts as Windows only when "compiled by Visual C++" appears after
				// the first character of the version text; anything else, including an empty
				// version, is reported as Unix.
				var serverOS = version.IndexOf("compiled by Visual C++", StringComparison.InvariantCultureIgnoreCase) > 0 ? ServerOS.Windows : ServerOS.Unix;
				return serverOS;
			}
		}

		/// <summary>
		/// Gets the commentable object types.
		/// </summary>
		/// <value>The commentable object types.</value>
		public virtual CommentableObjects CommentableObjectTypes { get { return CommentableObjects.Table | CommentableObjects.View | CommentableObjects.ExternalTable | CommentableObjects.ExternalWebTable | CommentableObjects.Schema | CommentableObjects.DefaultClause | CommentableObjects.NotNullClause | CommentableObjects.Constraint | CommentableObjects.Column | CommentableObjects.Function | CommentableObjects.Sequence | CommentableObjects.FileServer | CommentableObjects.Domain | CommentableObjects.Type | CommentableObjects.TempTable | CommentableObjects.ExternalTable | CommentableObjects.MaterializedView; } }

		/// <summary>
		/// Gets the supported group attributes.
		/// </summary>
		/// <value>The supported group attributes.</value>
		public virtual UserGroupAttribute SupportedGroupAttributes
		{
			get
			{
				return UserGroupAttribute.Expire |
					UserGroupAttribute.Login |
					UserGroupAttribute.CreateDB |
					UserGroupAttribute.CreateRole |
					UserGroupAttribute.CatalogUpdate |
					UserGroupAttribute.Audit |
					UserGroupAttribute.ExternalTable;
			}
		}

		/// <summary>
		/// Gets the supported user attributes.
		/// </summary>
		/// <value>The supported user attributes.</value>
		public virtual UserGroupAttribute SupportedUserAttributes
		{
			get
			{
				return UserGroupAttribute.Expire |
					UserGroupAttribute.Login |
					UserGroupAttribute.CreateDB |
					UserGroupAttribute.CreateRole |
					UserGroupAttribute.CatalogUpdate |
					UserGroupAttribute.Audit |
					UserGroupAttribute.ExternalTable;
			}
		}
		#endregion Properties

		#region Supporting And Utility Methods

        /// <summary>
        /// Gets the fk action.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        protected string GetFKAction(string code)
        {
            // see https://github.com/npgsql/npgsql/blob/dev/src/Npgsql/NpgsqlSchema.cs#L1264
            // MATCH FULL
            // MATCH PARTIAL
            // MATCH SIMPLE
            // a = NO ACTION, c = CASCADE, r = RESTRICT, n = SET NULL, d = set default

            switch (code.ToLower())
            {
                case "a": return "NO ACTION";
                case "c": return "CASCADE";
                case "r": return "RESTRICT";
                case "n": return "SET NULL";
                case "d": return "SET DEFAULT";
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the type of the match.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        protected string GetMatchType(string code)
        {
            switch (code.ToLower())
            {
                // Only FULL produces a keyword; any other code gives an empty string, so nothing
                // is written to the script.
                case "f": return "FULL";
            }

            return String.Empty;
        }

        /// <summary>
        /// Gets the deferrable.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <returns></returns>
        protected string GetDeferrable(bool value)
        {
            return value ? "DEFERRABLE" : string.Empty;
        }

        /// <summary>
        /// Gets the deferred.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <returns></returns>
        protected string GetDeferred(bool value)
        {
            return value ? "INITIALLY DEFERRED" : string.Empty;
        }

        /// <summary>
        /// Gets the type of the partition.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        protected PartitionType GetPartitionType(string code)
        {
            switch (code.ToLower())
            {
                case "h": return PartitionType.Hash; 
                case "l": return PartitionType.List;
                case "r": return PartitionType.Range;
            }

            // Codes other than h, l and r, after lower-casing, give PartitionType.Unknown.
            return PartitionType.Unknown;
        }
		#endregion Supporting And Utility Methods

		#region Methods (Object Info)

		/// <summary>
		/// Gets the file spaces.
		/// </summary>
		/// <returns></returns>
		public virtual List<FileSpaceInfo> GetFileSpaces()
		{
			var list = new List<FileSpaceInfo>();
			var sql = @"
select fs.oid, fs.fsname, u.rolname, c.description
  from pg_catalog.pg_filespace fs
  left join pg_catalog.pg_roles u on u.oid = fs.fsowner
  left join pg_catalog.pg_shdescription c on c.objoid = fs.oid
 order by u.rolname, fs.fsname";
			using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text))
			{
				while (reader.Read())
				{
					// A null oid becomes -1.
					var oid = DatabaseUtils.GetLong(reader, 0, -1);
					var fsname = (reader.GetValue(1) ?? string.Empty).ToString();
					var rolname = (reader.GetValue(2) ?? string.Empty).ToString();
					var description = (reader.GetValue(3) ?? string.Empty).ToString();
					// The role name is passed in both owner positions of FileSpaceInfo.
					var info = new FileSpaceInfo(oid, rolname, rolname, fsname, description);

					list.Add(info);
				}
			}

			return list;
		}
		
		/// <summary>
		/// Gets the table space directories.
		/// </summary>
		/// <param name="fileSpaceID">The file space id.</param>
		/// <returns></returns>
		protected virtual Dictionary<long, List<TableSpaceLocation>> GetTableSpaceDirectories(long fileSpaceID)
		{
			return new Dictionary<long, List<TableSpaceLocation>>();
		}

		/// <summary>
		/// Gets the table spaces.
		/// </summary>
		/// <param name="fileSpaceID">The file space id.</param>
		/// <returns></returns>
		public virtual List<TableSpaceInfo> GetTableSpaces(long fileSpaceID)
		{
			// Directories are looked up by table space oid; a table space without an entry keeps
			// its default Locations. The base implementation returns an empty dictionary, so
			// nothing is assigned unless a subclass overrides it.
			var locations = GetTableSpaceDirectories(fileSpaceID);
			var list = new List<TableSpaceInfo>();
			var sql = string.Format(@"
select ts.oid, ts.spcname, u.rolname, c.description
  from pg_catalog.pg_tablespace ts
  join pg_catalog.pg_filespace fs on fs.oid = ts.spcfsoid
  left join pg_catalog.pg_roles u on u.oid = ts.spcowner
  left join pg_catalog.pg_shdescription c on c.objoid = ts.oid
 where ts.spcfsoid = {0}
 order by u.rolname, ts.spcname", fileSpaceID);
			using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text))
			{
				while (reader.Read())
				{
					var oid = DatabaseUtils.GetLong(reader, 0, -1);
					var spcname = (reader.GetValue(1) ?? string.Empty).ToString();
					var spcowner = (reader.GetValue(2) ?? string.Empty).ToString();
					var description = (reader.GetValue(3) ?? string.Empty).ToString();
					var info = new TableSpaceInfo(oid, spcowner, spcowner, spcname, description);
					list.Add(info);
					if (locations != null)
					{
						var dirs = default(List<TableSpaceLocation>);
						locations.TryGetValue(oid, out dirs);
						if (dirs != null) info.Locations = dirs;
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Gets the resource queues.
		/// </summary>
		/// <returns></returns>
		public virtual List<ResourceQueueInfo> GetResourceQueues()
		{
			var list = new List<ResourceQueueInfo>();
			var sql = @"
select q.oid as id,                          -- 0
			 q.rsqname as name,                    -- 1
			 q.rsqcountlimit as active_statements, -- 2
			 q.rsqcostlimit as max_cost,           -- 3
			 q.rsqovercommit as overcommit,        -- 4
			 q.rsqignorecostlimit as min_cost,     -- 5
			 coalesce(qc.ressetting, rt_priority.resdefaultsetting) as priority, -- 6
       c.description                         -- 7
	from pg_catalog.pg_resqueue q
	left join pg_catalog.pg_resourcetype rt_priority on rt_priority.resname = 'priority'
	left join pg_catalog.pg_resqueuecapability qc on qc.resqueueid = q.oid and qc.restypid = rt_priority.restypid
  left join pg_catalog.pg_shdescription c on c.objoid = q.oid
 order by q.oid";
			using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text))
			{
				while (reader.Read())
				{
					// A null oid becomes 0 here, while the other lists use -1.
					var oid = DatabaseUtils.GetLong(reader, 0, 0);
					var name = DatabaseUtils.GetString(reader, 1, string.Empty);
					// The active statement limit is read as a double and rounded to an int; a null
					// gives -1.
					var activeStatements = Convert.ToInt32(DatabaseUtils.GetDouble(reader, 2, -1));
					var maxCost = DatabaseUtils.GetDouble(reader, 3, -1);
					// A null overcommit flag is read as true.
					var overCommit = DatabaseUtils.GetBool(reader, 4, true);
					var minCost = DatabaseUtils.GetDouble(reader, 5, -1);
					var priority = DatabaseUtils.GetString(reader, 6, string.Empty);
					var description = DatabaseUtils.GetString(reader, 7, string.Empty);
					// no owner in the basic list
					var owner = string.Empty;
					var sourceNs = string.Empty;
					
					var info = new ResourceQueueInfo(oid, owner, sourceNs, name, description)
					{
						ActiveStatements = activeStatements,
						MaxCost = maxCost,
						MinCost = minCost,
						CostOvercommit = overCommit,
						Priority = priority,
					};
					list.Add(info);
				}
			}

			return list;
		}

		/// <summary>
		/// Gets the schemas.
		/// </summary>
		/// <param name="databaseID">The database ID.</param>
		/// <returns></returns>
		public virtual List<SchemaInfo> GetSchemas(long databaseID)
		{
			var list = default(List<SchemaInfo>);
			var sql = @"
select n.oid,
       n.nspname,
       u.rolname,
       c.description
  from pg_catalog.pg_namespace n
  join pg_catalog.pg_roles u on u.oid = n.nspowner
  left join pg_catalog.pg_description c on c.objoid = n.oid
 where lower(n.nspname) not like 'pg_temp_%'
 order by n.nspname";
			using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text))
			{
				list = new List<SchemaInfo>();
				while (reader.Read())
				{
					var id = DatabaseUtils.GetLong(reader, 0, -1);
					var schema = DatabaseUtils.GetString(reader, 1, string.Empty);
					var owner = DatabaseUtils.GetString(reader, 2, string.Empty);
					var description = (reader.GetValue(3) ?? string.Empty).ToString();
					var info = new SchemaInfo(id, owner, schema, description);
					info.IsSystem = IsSystemSchema(schema);

					// The toast, bitmap index and append-only segment schemas are left out of the
					// result even though they count as system schemas; pg_catalog and
					// information_schema are kept and marked IsSystem.
					if (string.Compare(schema, "pg_toast", true) != 0 && string.Compare(schema, "pg_bitmapindex", true) != 0 && string.Compare(schema, "pg_aoseg", true) != 0) list.Add(info);
				}
			}

			return list;
		}

		/// <summary>
		/// Gets the databases.
		/// </summary>
		/// <param name="nameMask">The name mask.</param>
		/// <param name="includeEntityCounts">if set to <c>true</c> [include entity counts].</param>
		/// <param name="dbSizes">Returns DB size for each DB where user has CONNECT privilege. Parameter can be null if disk size is not required. If DB disk size is not available or can't be obtained, <paramref name="dbSizes"/> is set to null</param>
		/// <returns></returns>
		public virtual List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, decimal> dbSizes)
		{
			var list = default(List<DatabaseInfo>);
			// The caller's dictionary is emptied first so sizes from an earlier call never mix
			// with this one.
			if (dbSizes != null) dbSizes.Clear();
			var sql = string.Format(@"
select d.datname as dbname,  -- 0
       d.oid,                -- 1
       u.rolname as dbowner, -- 2
       pg_encoding_to_char(d.encoding), -- 3
       c.description,        -- 4
       d.datallowconn        -- 5
  from pg_catalog.pg_database d
  left join pg_catalog.pg_roles u on u.oid = d.datdba
  left join pg_catalog.pg_shdescription c on c.objoid = d.oid
{0}
 order by u.rolname, d.datname",
 string.IsNullOrEmpty(nameMask) ? string.Empty : string.Format("where UPPER(d.datname) like UPPER('{0}') ", SqlUtils.DoubleStringQuotes(nameMask))
 );
			using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text))
			{
				list = new List<DatabaseInfo>();
				while (reader.Read())
				{
					var name = (reader.GetValue(0) ?? string.Empty).ToString();
					var ownerName = (reader.GetValue(2) ?? string.Empty).ToString();
					var id = DatabaseUtils.GetLong(reader, 1, -1);
					var encoding = (reader.GetValue(3) ?? string.Empty).ToString();
					var description = (reader.GetValue(4) ?? string.Empty).ToString();
					var allowsConntections = DatabaseUtils.GetBool(reader, 5, true);
					var info = new DatabaseInfo(id, ownerName, ownerName, name, description, encoding, string.Empty);
					info.AcceptsConnections = allowsConntections;
					list.Add(info);
				}
			}

			// Counts and sizes are only fetched when at least one database was found, so an empty
			// list costs a single query.
			if (list != null && list.Count > 0)
			{
				if (includeEntityCounts)
				{
					var counts = GetEntityCounts(list);
					if (counts != null)
					{
						var entityCounts = default(DBEntityCounts);
						foreach (var info in list)
						{
							// The variable is reset each pass so a database with no entry in
							// counts keeps its own EntityCounts rather than taking one from the
							// previous database.
							entityCounts = null;
							if (counts.TryGetValue(info.ID, out entityCounts)) info.EntityCounts = entityCounts;
						}
					}
				}
				if (dbSizes != null)
				{
					try
					{
						// Size lookup runs only when the caller passed a dictionary; a null return
						// from GetDbSizes also turns dbSizes into null, which is how callers learn
						// sizes are unavailable.
						var sizes = GetDbSizes(DataProvider);
						// Sizes come back keyed by database name and are matched to the listed
						// rows by exact, case-sensitive name; a name with no listed row is
						// skipped, so databases excluded by the mask never appear in dbSizes.
						if (sizes != null) foreach (var id in sizes.Keys) { var info = list.FirstOrDefault(d => d.Name == id); if (info != null) dbSizes[info.ID] = sizes[id]; }
						else dbSizes = null;
					}
					catch (Exception ex)
					{
						Utilities.Log.error(ex);
						// Any failure while reading sizes is logged and reported to the caller as
						// a null dictionary instead of an exception, so the database list is still
						// returned.
						dbSizes = null;
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Gets the databases.
		/// </summary>
		/// <param name="nameMask">The name mask.</param>
		/// <param name="includeEntityCounts">if set to <c>true</c> [include entity counts].</param>
		/// <returns></returns>
		public virtual List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts)
		{
			var dbSizes = default(Dictionary<long, decimal>);
			return GetDatabases(nameMask, includeEntityCounts, ref dbSizes);
		}

		/// <summary>
		/// Gets the databases.
		/// </summary>
		/// <param name="nameMask">The name mask.</param>
		/// <returns></returns>
		public virtual List<DatabaseInfo> GetDatabases(string nameMask)
		{
			return GetDatabases(nameMask, false);
		}

		///<summary>
		/// Get PostgreSQL-specific SQL statement to query number of database entities by type ("attributes" in gp_toolkit.__gp_user_data_tables in Greenplum)
		///</summary>
		protected virtual string GetEntityCountsSql
		{
			get
			{
				return @"
select c.relkind, c.relnamespace, c.relisshared, count(1)
  from pg_catalog.pg_class c
 where c.oid not in (select distinct dep.objid -- exclude autogenerated partition tables
                       from pg_catalog.pg_depend dep
                       join pg_catalog.pg_inherits inh on inh.inhparent = dep.refobjid and inh.inhrelid = dep.objid 
                      where dep.deptype = 'a')
   and c.oid not in (select distinct dep.objid -- exclude autogenerated tables
                       from pg_catalog.pg_depend dep
                      where dep.deptype = 'i')
   and c.relnamespace not in (select distinct oid
                                from pg_catalog.pg_namespace
                               where lower(nspname) like 'pg_temp_%')
 group by c.relkind, c.relnamespace, c.relisshared
union all -- functions
select case when p.proiswindow then 'wf' when p.proisagg then 'af' else 'ff' end, p.pronamespace, false, count(1)
  from pg_catalog.pg_proc p
 group by case when p.proiswindow then 'wf' when p.proisagg then 'af' else 'ff' end, p.pronamespace
union all -- operators
select 'oper'::text, o.oprnamespace, false, count(1)
  from pg_catalog.pg_operator o
 group by o.oprnamespace
union all -- data types
select 'dt', t.typnamespace, false, count(1)
  from pg_catalog.pg_type t
 where coalesce(t.typrelid, 0) = 0
 group by t.typnamespace
";
			}
		}
		///<summary>
		/// Get number of database entities for database with specified ID, read through a new data provider on the current connection string
		///</summary>
		public virtual Dictionary<long, DBEntityCounts> GetEntityCounts(long databaseID)
		{
			var retval = new Dictionary<long, DBEntityCounts>();
			// A separate provider is created and disposed for this call, so the shared
			// DataProvider and its timeout setting are left untouched.
			using (var provider = Utilities.CreateDataProvider(ConnectionString, Utilities.Log))
			{
				ReadEntityCounts(databaseID, retval, provider);
			}

			return retval;
		}

		#endregion Methods
	}
}
