using System;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Server features
	/// </summary>
	/// <remarks>
	/// This enumerated type is used to report
	/// on specific features supported by a server version.
	/// </remarks>
	[Flags]
	public enum ServerFeatures : ulong
	{
		/// <summary>
		/// Indicates the server supports no features
		/// </summary>
		None = 0UL,

		/// <summary>
		/// Indicates the server supports tables
		/// </summary>
		Table				= 0x1UL,

		/// <summary>
		/// Indicates the server supports Primary Keys
		/// </summary>
		PK					= 0x2UL,

		/// <summary>
		/// Indicates the server supports Unique Key constraints
		/// </summary>
		UK					= 0x4UL,

		/// <summary>
		/// Indicates the server supports Foreign Key constraints
		/// </summary>
		FK					= 0x8UL,

		/// <summary>
		/// Indicates the server supports the DistributeOn option
		/// </summary>
		DistributeOn		= 0x10UL,

		/// <summary>
		/// Indicates the server supports the OrganizeOn option
		/// </summary>
		OrganizeOn			= 0x20UL,

		/// <summary>
		/// Indicates the server supports Indexes
		/// </summary>
		Index				= 0x40UL,

		/// <summary>
		/// Indicates the server supports Triggers
		/// </summary>
		Trigger				= 0x80UL,

		/// <summary>
		/// Indicates the server supports System Tables
		/// </summary>
		SystemTable			= 0x100UL,
        
		/// <summary>
		/// Indicates the server supports Management Tables
		/// </summary>
		ManagementTable		= 0x200UL,

		/// <summary>
		/// Indicates the server supports External Tables
		/// </summary>
		ExternalTable		= 0x400UL,

		/// <summary>
		/// Indicates the server supports Check Constraints.
		/// </summary>
		CheckConstraint		= 0x800UL,

		/// <summary>
		/// Indicates the server supports Views
		/// </summary>
		View				= 0x1000UL,

		/// <summary>
		/// Indicates the server supports Materialized Views
		/// </summary>
		MaterializedView	= 0x2000UL,

		/// <summary>
		/// Indicates the server supports System Views
		/// </summary>
		SystemView			= 0x4000UL,

		/// <summary>
		/// Indicates the server supports Management Views
		/// </summary>
		ManagementView		= 0x8000UL,

		/// <summary>
		/// Indicates the server supports Sequences
		/// </summary>
		Sequence			= 0x10000UL,

		/// <summary>
		/// Indicates the server supports FileSpaces
		/// </summary>
		FileSpace			= 0x20000UL,

		/// <summary>
		/// Indicates the server supports TableSpaces
		/// </summary>
		TableSpace			= 0x40000UL,

		/// <summary>
		/// Indicates the server supports Table inheritance
		/// </summary>
		TableInheritance	= 0x80000UL,

		/// <summary>
		/// Indicates the server supports conventional Stored Procedures
		/// </summary>
		SP					= 0x100000UL,

		/// <summary>
		/// Indicates the server supports System Stored Procedures
		/// </summary>
		SystemSP			= 0x200000UL,

		/// <summary>
		/// Indicates the server supports Extended Stored Procedures
		/// </summary>
		ExtendedSP			= 0x400000UL,

		/// <summary>
		/// Indicates the server supports System Extended Stored Procedures
		/// </summary>
		ExtendedSystemSP    = 0x800000UL,

		/// <summary>
		/// Indicates the server supports SP Libraries
		/// </summary>
		Library				= 0x1000000UL,

		/// <summary>
		/// Indicates the server supports UDF
		/// </summary>
		UDF					= 0x2000000UL,

		/// <summary>
		/// Indicates the server supports UDAs aka Aggregates
		/// </summary>
		UDA					= 0x4000000UL,

		/// <summary>
		/// Indicates the server supports UDTFs
		/// </summary>
		UDTF				= 0x8000000UL,

		/// <summary>
		/// Indicates the server supports conventional Scalar Functions
		/// </summary>
		ScalarFunction		= 0x10000000UL,

		/// <summary>
		/// Indicates the server supports conventional Table Functions
		/// </summary>
		TableFunction		= 0x20000000UL,

		/// <summary>
		/// Indicates the server supports System Scalar Functions
		/// </summary>
		SystemScalarFunction	= 0x40000000UL,

		/// <summary>
		/// Indicates the server supports System Table Functions
		/// </summary>
		SystemTableFunction = 0x80000000UL,


		/// <summary>
		/// Indicates the server supports Synonyms
		/// </summary>
		Synonym				= 0x1000000000UL,

		/// <summary>
		/// Indicates the server supports TablePartitions (PPI)
		/// </summary>
		TablePartitions		= 0x2000000000UL,

		/// <summary>
		/// Indicates the server supports Window Functions aka Olap functions
		/// </summary>
		WindowFunctions		= 0x4000000000UL,

		/// <summary>
		/// Indicates the server supports built-in data types
		/// </summary>
		DataTypes		    = 0x8000000000UL,

		/// <summary>
		/// Indicates the server supports Operators
		/// </summary>
		Operator			= 0x10000000000UL,

        /// <summary>
        /// Indicates the server supports SQL UDFs
        /// </summary>
        SqlUDF				= 0x20000000000UL,

        /// <summary>
        /// Indicates the server supports SQL UDAs aka Aggregates
        /// </summary>
        SqlUDA				= 0x40000000000UL,

        /// <summary>
        /// Indicates the server supports SQL Window Functions aka Olap functions
        /// </summary>
        SqlWindowFunction	= 0x80000000000UL,

        /// <summary>
        /// Indicates the server supports VPart
        /// </summary>
        ZoneMap				= 0x100000000000UL,

        /// <summary>
        /// Indicates the server supports SQL UDTFs
        /// </summary>
        SqlUDTF				= 0x200000000000UL,

		/// <summary>
		/// Indicates the server supports Schema, w/ the following implications:
		/// If a server supports schema, organization of tables and esp. user
		/// roles changes.
		/// For tables, the schema is inherited either from the default user schema
		/// or by using explicit syntax Grid.Schema.Table.
		/// For roles, the user is assigned to another schema. Also when creating
		/// a database or defining a schema, server-supplied schema names control required syntax
		/// </summary>
		Schema					= 0x400000000000UL,

        /// <summary>
        /// Indicates the server supports Resource Queue
        /// </summary>
        ResourceQueue           = 0x800000000000UL,

        /// <summary>
        /// Indicates the server supports Security group/user management
        /// <remarks>
        /// This feature doesn't included Group/User creation because support of this feature has inselse configuration
        /// (some servers support all featurews included in this set, some servers don't support Group/User creation, but
        /// support other features from this set)
        /// </remarks>
        /// </summary>
        Security				= 0x1000000000000UL,

		/// <summary>
		/// Indicates that a schema is, in fact, a database in the server
		/// </summary>
		SchemaIsDB				= 0x2000000000000UL,

		/// <summary>
		/// Indicates the schema is mandatory in all references to
		/// server objects through the client.  Support for this feature
		/// assumes support for the <see cref="ServerFeatures.Schema"/> feature
		/// but the converse is not necessarily true. 
		/// 
		/// <para>As indicated in the remarks section for Schema, a server may
		/// (and does) supply a 'Public' schema name by default.  Grids that 
		/// support this feature will reject attempts to create objects that
		/// don't use syntax such as "database."  (ie. what database do you want
		/// to create these objects in?)  Therefore providers for such grids don't
		/// (and shouldn't) supply a default schema name.
		/// 
		/// </para>
		/// </summary>
		RequiresSchemaName		= 0x4000000000000UL,

        /// <summary>
        /// Requires server info -- such as SPA nodes and attributes
        /// </summary>
        ServerInfo              = 0x10000000000000UL,

		/// <summary>
		/// Indiicates that the server (in fact) enforces primary keys as they are defined
		/// </summary>
		EnforcePKs              = 0x100000000000000UL,

		/// <summary>
		/// Indicates that the server (in fact) enforces foreign key references as they are defined
		/// </summary>
		EnforceFKs              = 0x200000000000000UL,

        /// <summary>
        /// Indicates the server supports indexes on views.
        /// </summary>
        ViewIndex = 0x400000000000000UL,
        /// <summary>
        /// Indicates the server supports triggers on views.
        /// </summary>
        ViewTrigger = 0x800000000000000UL,
        Tables = Table,
        Views = View,
        Procedures = SP,
        Indexes = Index,
        NoCatalogs = SchemaIsDB,
        Catalogs = 0x100000000UL,
        OwnerPerDatabase = 0x200000000UL,
		TableColumnsStatistics = 0x400000000UL,
		TypesWithoutInternalLength = 0x800000000UL,
		// Other names callers use: the role limits are the resource-queue settings
		ExternalTables = ExternalTable, TableExternal = ExternalTable, SupportsTableSpaceDesignate = TableSpace,
		SupportsPartitioning = TablePartitions, ExplicitTableDistribution = DistributeOn, SchemaOwner = Schema, Domains = DataTypes,
		RoleActiveStatement = ResourceQueue, RoleCost = ResourceQueue, RoleOvercommit = ResourceQueue, RoleIgnoreCost = ResourceQueue, RolePriority = ResourceQueue,
        CaseInsensitiveServer = 0x1000000000000000UL,
        NoOwnership = 0x2000000000000000UL,
        NoExecutionPlan = 0x4000000000000000UL,
        CommentReference = 0x8000000000000000UL,
        TransientTables = 0x20000000000000UL,
        SupportsViews = View,
        MultiDatabase = Catalogs,
        Partitioning = TablePartitions,
        PartitionedTables = TablePartitions,
        Tablespaces = TableSpace,
        UsersAndGroups = Security,
        UserSessions = Security,
        ServerConfiguration = ServerInfo,
        // Names MySqlSchemaHelper uses: the same things under their 002 names, or new ones
        PrimaryKeys = PK,
        ForeignKeys = FK,
        UniqueKeys = UK,
        TableChecks = CheckConstraint,
        Triggers = Trigger,
        SystemViews = SystemView,
        ProcedureText = SP,
        Databases = SchemaIsDB,
        DatabaseDot = OwnerPerDatabase,
        SchemaDot = Schema,
        MultipleSchemas = Schema,
        CaseSensitiveName = 0x8000000000000UL,
        MultipleVersions = 0x80000000000000UL,
        StringConstantQuotes = 0x40000000000000UL,
        // A command that sets the current database (catalog); every bit is taken
        CurrentDatabaseCommand = Catalogs,
        Columns = Table,
        ColumnDomains = DataTypes,
        // Names the schema designer and script DB use for the same features
        AggregateFunctions = UDA,
        CheckConstraints = CheckConstraint,
        DistributionKey = DistributeOn,
        ExtTables = ExternalTable,
        Functions = UDF,
        MatViews = MaterializedView,
        MaterializedViews = MaterializedView,
        OrganizationKey = OrganizeOn,
        SPs = SP,
        ScalarUDFs = ScalarFunction,
        Sequences = Sequence,
        Synonyms = Synonym,
        TableFunctions = TableFunction,
        TableIndexes = Index,
        TablePartitioning = TablePartitions,
        TableValuedUDFs = TableFunction,
        UDAs = UDA,
        UDFs = UDF,
        UniqueConstraint = UK,
        Distribution = DistributeOn,
        Organization = OrganizeOn,
        UniqueConstraints = UK,
        Inheritance = TableInheritance,
        TableSpaces = TableSpace,
        Partitions = TablePartitions,
        ViewIndexes = ViewIndex,
        ViewTriggers = ViewTrigger,
        Schemas = Schema,
        StoredProcedures = SP,
        ScalarFunctions = ScalarFunction,
        UserDefinedAggregates = UDA,
        // The designer's column dictionaries go with tables (every bit is taken)
        Dictionaries = Table,
        // ParAccel names with no bit of their own (all 64 are taken): they add nothing to a feature set
        Stages = None,
        Sessions = None,
        ExecutionPlan = None,
        IndividualBackups = None,
        // Netezza and Composite names: the same things under their 002 names, or none where no bit is left
        UseCommand = CurrentDatabaseCommand,
        SystemEntities = SystemTable,
        SystemLabels = SystemView,
        SchemaEntities = Schema,
        SchemasClarification = RequiresSchemaName,
        ControlledGroupPrivileges = Security,
        MasterEntity = SystemTable,
        DefinitionSchema = SystemView,
        DbRestrictions = None,
        AddCommand = DbRestrictions,
        RestrictCommand = DbRestrictions,
        EntityOwners = None,
        Composite = None,
        // Names the query analyzer uses for the same features
        DbaMetaData = ServerInfo,
        GetAggregatesDDL = UDA,
        GetRedshiftFunctionDDL = SqlUDF,
        GetUDFDDL = UDF,
        JobAndTaskMonitoring = ResourceQueue,
        MustUseOwner = RequiresSchemaName,
        ObjectOwnership = OwnerPerDatabase,
        RequiredScheme = RequiresSchemaName,
        SupportsCheckConstraints = CheckConstraint,
        SupportsInherits = TableInheritance,
        SupportsReferences = FK,
        SupportsTableDistribution = DistributeOn,
        SupportsTableIndexes = Index,
        SupportsTableOrganization = OrganizeOn,
        SupportsTablePartitions = TablePartitions,
        SupportsTableZoneMaps = ZoneMap,
        SupportsTriggers = Trigger,
        SupportsUniqueConstraints = UK,
        UserSecurity = Security,
	}
}
