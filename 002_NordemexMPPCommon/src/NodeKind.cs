namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Managed node kinds
	/// </summary>
	public enum NodeKind 
	{
		// General Node Kind
		None = 0,

		// Server Node
		Server = 1,
		/// <summary>
		/// Members after Server take implicit values, each one more than the one before: ServerInfo
		/// is 2, Environment 3, EnvironmentInfo 4. Inserting or moving a member renumbers every
		/// later kind, so any value kept as a number elsewhere would then name a different kind.
		/// </summary>
		ServerInfo,

		// Environment node
		Environment,
		EnvironmentInfo,

		// Events node
		Events,
		Event,
		EventInfo,

		// Config node
		Config,
		ConfigInfo,

		// Databases node
		Databases,
		DBGroup,
		DB,

		// Schema node
		Schema,
		
		// Tables node
		Tables,
		Table,

		// SystemTables node
		SystemTables,
		SystemTable,

		// ExternalTables node
		ExternalTables,
		ExternalTable,

		// ManagementTables node
		ManagementTables,
		ManagementTable,

		// Columns node
		Columns,
		Column,

		// UniqueKeys node
		UniqueKeys,
		UniqueKey,

		// References node
		References,
		Reference,

		// ReferencedByList node
		ReferencedByList,
		ReferencedBy,

		// Views node
		Views,
		View,

		// MaterializedViews node
		MaterializedViews,
		MaterializedView,

		// SystemViews node
		SystemViews,
		SystemView,

		// ManagementViews node
		ManagementViews,
		ManagementView,

		// Sequence node
		Sequences,
		Sequence,

		// SPs node
		SPs,
		SP,
		SPArguments,
		SPArgument,
		SPResults,
		SPResult,

        // SystemSPs node
        SystemSPs,
        SystemSP,

        // DistributeOn node
        DistributeOn,
        DistributeOnColumn,

		// Security node
		Security,
		Groups,
		Group, 
		GroupCharacteristic, 
		Users,
		User,
		UserCharacteristic,

		// Libraries node
		Libraries,
		Library,
		LibraryCharacteristic,

		// UDFs node
		UDFs,
		/// <summary>
		/// Function groups share one layout: a name node, its overloads, one overload, then
		/// argument, result and characteristic lists with their items.
		/// </summary>
		UDFName,
		UDFOverloads,
		UDF,
		UDFArguments,
		UDFArgument,
		UDFResults,
		UDFResult,
		UDFCharacteristics,
		UDFCharacteristic,

		// Aggregates node
		Aggregates,
		AggregateName,
		AggregateOverloads,
		Aggregate,
		AggregateArguments,
		AggregateArgument,
		AggregateResults,
		AggregateResult,
		AggregateCharacteristics,
		AggregateCharacteristic,

		// WindowFunctions node
		WindowFunctions,
		WindowFunctionName,
		WindowFunctionOverloads,
		WindowFunction,
		WindowFunctionArguments,
		WindowFunctionArgument,
		WindowFunctionResults,
		WindowFunctionResult,
		WindowFunctionCharacteristics,
		WindowFunctionCharacteristic,

        // Operators node
        Operators,
        OperatorName,
        OperatorOverloads,
        /// <summary>
        /// Operators follow the same layout but have no argument list.
        /// </summary>
        Operator,
        OperatorResults,
        OperatorResult,
        OperatorCharacteristics,
        OperatorCharacteristic,

		// Synonyms
		Synonyms,
		Synonym,
		SynonymInfo,
        
        // VPart
        ZoneMaps,
        ZoneMapColumnInfo,

		// Dictionaries node
		Dictionaries,
		Dictionary,

		// OrganizeOn node
		OrganizeOn,
		OrganizeOnColumn,

		// ExtendedSPs node
		ExtendedSPs,
		ExtendedSP,

		// Scalar Function node
		ScalarFunctions,
		ScalarFunction,

		// Table Function node
		TableFunctions,
		TableFunction,

		// System Scalar Function node
		SystemScalarFunctions,
		SystemScalarFunction,

		// System Table Function node
		SystemTableFunctions,
		SystemTableFunction,

		// Trigger node
		Triggers,
		Trigger,

		// Index node
		Indexes,
		Index,

		// Check constraint node
		CheckConstraints,
		CheckConstraint,

		// Hidden nodes
		Default,
		ServiceQueue,
		Log,
		Rule,
		ReplicationFilter,

		// FileSpace node
		FileSpaces,
		FileSpace,

		// TableSpace node
		TableSpaces,
		TableSpace,
		TableSpaceLocation,

		// InheritsFromList node
		InheritsFromList,
		InheritsFrom,

		// InheritedByList node
		InheritedByList,
		InheritedBy,

		// StorageOption node
		StorageOptions,
		StorageOption,

		// IndexOption node
		IndexOptions,
		IndexOption,

		// TablePartitions node
		TablePartitions,
		TablePartition,

		// SPAUnit node
		SPAUnits,
		SPAUnit,
		SPAUnitInfo,

		// SPUUnit node
		SPUUnit,
		SPUUnitInfo,

        // DiskEnclosure
        DiskEnclosure,
        Disk,
        DiskInfo,
        Fan,
        FanInfo,
        PowerSupply,
        PowerSupplyInfo,

        // DataTypes
        DataTypes,
        DataType,

        // Cluster Section
        ServerNodesSummary,
        ServerNodeSummary,

        MasterNodes,
        MasterNode,

        OrdinaryNodes,
        OrdinaryNode,

        /// <summary>
        /// MirrorNode has no matching list kind, unlike MasterNodes and OrdinaryNodes.
        /// </summary>
        MirrorNode,

        // Resource queue section
        ResourceQueues,
        ResourceQueue,
        ResourceQueueParameter,

        // Slices
        Slices,
        /// <summary>
        /// This is the last member, so kinds appended after it leave existing values unchanged.
        /// </summary>
        SliceInfo,

        // Other names callers use for the kinds above
        Empty = None,
        StoredProcedure = SP,
        SystemStoredProcedure = SystemSP,
        Xxxx = None,
        Procedure = SP,
        SqlScalarFunction = ScalarFunction,
        Database_Table = Table,
        Database_ExternalTable = ExternalTable,
        Database_View = View,
        Database = DB,
        TABLE = Table,
        SYSTABLE = SystemTable,
        EXTERNALTABLE = ExternalTable,
        MGMTTABLE = ManagementTable,
        VIEW = View,
        MATVIEW = MaterializedView,
        SYSVIEW = SystemView,
        MGMTVIEW = ManagementView,
        ROOT = Server,
        ExtTable = ExternalTable,
        ManTable = ManagementTable,
        MView = MaterializedView,
        ManView = ManagementView,
        Plugin = Library,
        UDA = Aggregate,
        StProc = SP,
        Function = ScalarFunction,
        // Names the schema designer, script DB and schema compare use: the same kinds under their 002 names
        Check = CheckConstraint,
        DistributeOnKey = DistributeOnColumn,
        ExTable = ExternalTable,
        ExtTableItself = ExternalTable,
        ExtTables = ExternalTables,
        FK = Reference,
        ForeignKey = Reference,
        ForeignKeys = References,
        F_Key = Reference,
        Functions = UDFs,
        MatView = MaterializedView,
        MatViewItself = MaterializedView,
        MatViews = MaterializedViews,
        Null = None,
        OrganizeOnKey = OrganizeOnColumn,
        Procedures = SPs,
        ScalarFunc = ScalarFunction,
        Serial = Sequence,
        StoredProc = SP,
        SynonymsRoot = Synonyms,
        T_Constraint = CheckConstraint,
        T_Index = Index,
        T_Trigger = Trigger,
        TableChecks = CheckConstraints,
        TableColumn = Column,
        TableColumns = Columns,
        TableFunc = TableFunction,
        TableIndexes = Indexes,
        TableItself = Table,
        TableKeys = References,
        TableTriggers = Triggers,
        TableUniqueKeys = UniqueKeys,
        UDAs = Aggregates,
        UK = UniqueKey,
        U_Key = UniqueKey,
        UniqueConstraint = UniqueKey,
        UniqueConstraints = UniqueKeys,
        Unknown = None,
        UserTable = Table,
        ViewItself = View,
        WindowFunc = WindowFunction,
        // A new kind of the schema designer (a name prompt whose object kind is ambiguous: no uniqueness check);
        // far from the kinds above so that kinds other parts add after SliceInfo stay apart
        AmbCompositeType = SliceInfo + 1000,
	}
}
