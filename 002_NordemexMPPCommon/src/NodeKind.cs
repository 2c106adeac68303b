/*
 * Identifies each kind of node in a database object tree. Each group opens with a container kind
 * such as Tables, followed by its item kind such as Table and any detail kinds. The enum has no
 * Flags attribute, so values are never combined as bits. After SliceInfo come alias members, each
 * naming an earlier kind and so sharing its number, followed by a block of kinds with numbers of
 * their own. Code that switches on NodeKind sees an alias and its target as one value, so it
 * cannot have a separate case for each.
 */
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
		/// A member without an initializer takes the previous member's value plus one: Server is 1,
		/// so ServerInfo is 2, and the chain runs unbroken to SliceInfo at 168. Inserting a member
		/// anywhere in that chain renumbers every later kind.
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
		/// <summary>
		/// DB is 12; the aliases Database and DBServerDatabase name this same value, and
		/// DBServerDatabasesContainer names Databases (10).
		/// </summary>
		DB,

		// Schema node
		Schema,
		
		// Tables node
		Tables,
		/// <summary>
		/// Table is 15, the value behind many aliases below (TABLE, kindTABLE, UserTable,
		/// TableItself, TableItemNode, DBServerTable, Teradata_Table), so a check against any one
		/// of them matches every one.
		/// </summary>
		Table,

		// SystemTables node
		SystemTables,
		SystemTable,

		// ExternalTables node
		ExternalTables,
		/// <summary>
		/// ExternalTable is 19; ExtTable, ExTable, ExtTableItself, TableExternal and
		/// kindEXTERNALTABLE are other names for it, whereas kindEXTERNALVIEW in the last block is
		/// a separate kind (195).
		/// </summary>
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
		/// <summary>
		/// SPArguments is 42 and SPArgument is 43; the generic aliases Arguments and Argument point
		/// here, so they mean stored procedure arguments, not UDFArguments (64) or UDFArgument
		/// (65).
		/// </summary>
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
		UDFName,
		UDFOverloads,
		/// <summary>
		/// UDF is 63 and its container UDFs is 60; Functions aliases UDFs, while the singular
		/// Function aliases ScalarFunction (110), so those two names do not form a container and
		/// item pair.
		/// </summary>
		UDF,
		UDFArguments,
		UDFArgument,
		UDFResults,
		UDFResult,
		/// <summary>
		/// UDFCharacteristics is 68; the generic alias Characteristics resolves here, not to the
		/// aggregate (78), window function (88) or operator (96) characteristics folders.
		/// </summary>
		UDFCharacteristics,
		UDFCharacteristic,

		// Aggregates node
		Aggregates,
		AggregateName,
		AggregateOverloads,
		/// <summary>
		/// Aggregate is 73; UDA, AggregateFunction, DBServerAggregate and Teradata_Uda alias it,
		/// while AggregateUDF in the last block is a kind of its own with value 200.
		/// </summary>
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
		/// <summary>
		/// WindowFunction is 83, a value shared by WindowFunc, AnalyticUDF, DBServerWindowFunction
		/// and Teradata_Udw.
		/// </summary>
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
        /// <summary>
        /// ZoneMapColumnInfo is 102 and ZoneMap aliases it; ZoneMapsContainer, TableZoneMaps and
        /// Teradata_Table_RowZoneMaps_root all alias ZoneMaps (101).
        /// </summary>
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
		/// <summary>
		/// Index is 120; viewIndex, T_Index and Teradata_Index share it, so a node's kind alone
		/// does not tell a view's index from a table's. The same holds for Triggers (117) through
		/// viewTriggers.
		/// </summary>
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
		/// <summary>
		/// SPAUnits (143) is followed by SPAUnit and SPAUnitInfo; SPUUnit (146) and SPUUnitInfo
		/// come next, with no container kind of their own.
		/// </summary>
		SPAUnitInfo,

		// SPUUnit node
		SPUUnit,
		SPUUnitInfo,

        // DiskEnclosure
        DiskEnclosure,
        /// <summary>
        /// Disk is 149; DBServerDisk and DiskEnclosureDisk alias it, and DiskInfo (150) is also
        /// named DiskEnclosureDiskDetailInfo.
        /// </summary>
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

        MirrorNode,

        // Resource queue section
        ResourceQueues,
        ResourceQueue,
        ResourceQueueParameter,

        // Slices
        Slices,
        /// <summary>
        /// SliceInfo is 168, the last implicitly numbered kind; AmbCompositeType is derived from it
        /// as 1168 and BlobFunction as 169, so both values move if kinds are inserted earlier.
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
        /// <summary>
        /// ROOT and DBServer both give Server (1).
        /// </summary>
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
        /// <summary>
        /// Null, Unknown, NN_none, Empty and Xxxx all equal None (0), the same value as a
        /// default-initialized NodeKind field.
        /// </summary>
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
        /// <summary>
        /// TableKeys names References (26), the same folder as ForeignKeys and TableReferences.
        /// </summary>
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
        /// <summary>
        /// Every alias carries an explicit initializer. A member added without one after an alias
        /// would take that alias's value plus one: after WindowFunc it would get 84, colliding with
        /// WindowFunctionArguments.
        /// </summary>
        WindowFunc = WindowFunction,
        // A new kind of the schema designer (a name prompt whose object kind is ambiguous: no uniqueness check);
        // far from the kinds above so that kinds other parts add after SliceInfo stay apart
        AmbCompositeType = SliceInfo + 1000,
        // Names the query analyzer uses: the same kinds under their 002 names, or new kinds
        AggregateArgumentFolder = AggregateArguments,
        AggregateCharacteristicsFolder = AggregateCharacteristics,
        AggregateFolder = AggregateName,
        AggregateFunction = Aggregate,
        AggregateReturnFolder = AggregateResults,
        AggregateReturnValue = AggregateResult,
        AnalyticUDF = WindowFunction,
        Argument = SPArgument,
        Arguments = SPArguments,
        BuiltInFunction = SystemScalarFunction,
        Characteristics = UDFCharacteristics,
        CheckConstraintsContainer = CheckConstraints,
        ColumnsContainer = Columns,
        CompositeSequence = Sequence,
        CompositeSequences = Sequences,
        ConfigurationVariable = ConfigInfo,
        ConfigurationVariablesFolder = Config,
        DBServer = Server,
        DBServerAggregate = Aggregate,
        DBServerAggregatesContainer = Aggregates,
        DBServerComputeNode = OrdinaryNode,
        DBServerComputeNodeContainer = OrdinaryNodes,
        DBServerDataType = DataType,
        DBServerDataTypesContainer = DataTypes,
        DBServerDatabase = DB,
        DBServerDatabasesContainer = Databases,
        DBServerDisk = Disk,
        /// <summary>
        /// DBServerDisksContainer maps to DiskEnclosure (148), the kind directly before Disk (149).
        /// </summary>
        DBServerDisksContainer = DiskEnclosure,
        DBServerDistributeOn = DistributeOnColumn,
        DBServerDistributeOnContainer = DistributeOn,
        DBServerExternalTable = ExternalTable,
        DBServerExternalTablesContainer = ExternalTables,
        DBServerFunction = UDF,
        DBServerFunctionsContainer = UDFs,
        DBServerManagementTable = ManagementTable,
        DBServerManagementTablesContainer = ManagementTables,
        DBServerManagementView = ManagementView,
        DBServerManagementViewsContainer = ManagementViews,
        DBServerMasterNodeContainer = MasterNodes,
        DBServerMaterializedView = MaterializedView,
        DBServerMaterializedViewsContainer = MaterializedViews,
        /// <summary>
        /// DBServerNode names ServerNodeSummary (158), while DBServerComputeNode names OrdinaryNode
        /// (162) and GPMirrorNode names MirrorNode (163).
        /// </summary>
        DBServerNode = ServerNodeSummary,
        DBServerOperator = Operator,
        DBServerOperatorsContainer = Operators,
        DBServerProcLibrariesContainer = Libraries,
        DBServerProcedural = SP,
        DBServerProceduralsContainer = SPs,
        DBServerProcLibrary = Library,
        DBServerSPAsContainer = SPAUnits,
        DBServerSecurityContainer = Security,
        DBServerSequence = Sequence,
        DBServerSequencesContainer = Sequences,
        DBServerSlice = SliceInfo,
        DBServerSlicesContainer = Slices,
        DBServerSynonym = Synonym,
        DBServerSynonymsContainer = Synonyms,
        DBServerSystemFunction = SystemScalarFunction,
        DBServerSystemProcedural = SystemSP,
        DBServerSystemProceduralsContainer = SystemSPs,
        DBServerSystemTable = SystemTable,
        DBServerSystemTablesContainer = SystemTables,
        DBServerSystemView = SystemView,
        DBServerSystemViewsContainer = SystemViews,
        DBServerTable = Table,
        DBServerTablesContainer = Tables,
        DBServerView = View,
        DBServerViewsContainer = Views,
        DBServerWindowFunction = WindowFunction,
        DBServerWindowFunctionsContainer = WindowFunctions,
        DiskEnclosureDisk = Disk,
        DiskEnclosureDiskDetailInfo = DiskInfo,
        DiskEnclosureFan = Fan,
        DiskEnclosurePower = PowerSupply,
        DistributionColumn = DistributeOnColumn,
        DistributionColumnsContainer = DistributeOn,
        EnvironmentVariable = EnvironmentInfo,
        EnvironmentVariablesFolder = Environment,
        EventsFolder = Events,
        FunctionScalar = ScalarFunction,
        FunctionTable = TableFunction,
        FunctionTableValued = TableFunction,
        FunctionsTable = TableFunctions,
        GPMasterNode = MasterNode,
        GPMasterNodesFolder = MasterNodes,
        GPMirrorNode = MirrorNode,
        GPNode = OrdinaryNode,
        GPNodesFolder = OrdinaryNodes,
        GPSummaryFolder = ServerNodesSummary,
        GPSummaryNode = ServerNodeSummary,
        GroupsAndUsers = Security,
        IndexContainer = Indexes,
        InformationVariable = ServerInfo,
        InheritedByContainer = InheritedByList,
        InheritsFromContainer = InheritsFromList,
        LibraryObject = Library,
        LibraryObjectCharacteristic = LibraryCharacteristic,
        LibraryObjects = Libraries,
        NN_none = None,
        OrganizeColumn = OrganizeOnColumn,
        OrganizeColumnsContainer = OrganizeOn,
        Overloads = UDFOverloads,
        Partition = TablePartition,
        PartitionContainer = TablePartitions,
        Queue = ServiceQueue,
        ReferencedByContainer = ReferencedByList,
        ReferencesContainer = References,
        ResourceQueueInfo = ResourceQueueParameter,
        Returns = UDFResults,
        /// <summary>
        /// Returns, ReturnsTable, UDFReturns and UDFReturnsTable all give UDFResults (66), so the
        /// names with and without "Table" resolve to one kind.
        /// </summary>
        ReturnsTable = UDFResults,
        SPA = SPAUnit,
        SPAColumn = SPAUnitInfo,
        SPExtended = ExtendedSP,
        SPSystem = SystemSP,
        SPU = SPUUnit,
        SPUColumn = SPUUnitInfo,
        SPUs = SPAUnits,
        ServerGroups = Groups,
        ServerSecurity = Security,
        ServerUsers = Users,
        SpaUnitsFolder = SPAUnits,
        StorageOptionContainer = StorageOptions,
        StoredProcedures = SPs,
        SynonymAttribute = SynonymInfo,
        SynonymItemNode = Synonym,
        SynonymsNode = Synonyms,
        SystemFunction = SystemScalarFunction,
        SystemProcedures = SystemSPs,
        SystemStoreProcedures = SystemSPs,
        SystemViewItemNode = SystemView,
        SystemViewsNode = SystemViews,
        TableDistribList = DistributeOn,
        TableExternal = ExternalTable,
        TableItemNode = Table,
        TableOrganizeList = OrganizeOn,
        /// <summary>
        /// TablePrimaryKey names the UniqueKeys folder (24), the same value as
        /// UniqueConstraintsContainer and Teradata_Table_UniqueKeys_root.
        /// </summary>
        TablePrimaryKey = UniqueKeys,
        TableReferencedBy = ReferencedByList,
        TableReferences = References,
        TableSystem = SystemTable,
        TableZoneMaps = ZoneMaps,
        TablesNode = Tables,
        TriggerContainer = Triggers,
        UDFReturns = UDFResults,
        UDFReturnsTable = UDFResults,
        UniqueConstraintsContainer = UniqueKeys,
        UserGroupProperty = GroupCharacteristic,
        UserProperty = UserCharacteristic,
        ViewItemNode = View,
        ViewMaterialized = MaterializedView,
        ViewSystem = SystemView,
        ViewsNode = Views,
        WindowFunctionArgumentFolder = WindowFunctionArguments,
        WindowFunctionCharacteristicsFolder = WindowFunctionCharacteristics,
        WindowFunctionFolder = WindowFunctionName,
        WindowFunctionReturnFolder = WindowFunctionResults,
        WindowFunctionReturnValue = WindowFunctionResult,
        ZoneMap = ZoneMapColumnInfo,
        ZoneMapsContainer = ZoneMaps,
        /// <summary>
        /// The kind-prefixed names alias the base kinds: kindDATATYPE is DataType (156), whereas
        /// kindDATATYPEFORMATTED in the last block is a new kind (194).
        /// </summary>
        kindDATATYPE = DataType,
        kindEXTERNALTABLE = ExternalTable,
        kindMATERIALIZEDVIEW = MaterializedView,
        kindOPERATOR = Operator,
        kindOPERATORCHARACTERISTICS = OperatorCharacteristics,
        kindOPERATORNAME = OperatorName,
        kindOPERATOROVERLOADS = OperatorOverloads,
        kindOPERATORPROPERTY = OperatorCharacteristic,
        kindOPERATORRESULT = OperatorResults,
        kindOPERATORRETURNVALUE = OperatorResult,
        kindSYSTABLE = SystemTable,
        kindSYSVIEW = SystemView,
        kindTABLE = Table,
        kindVIEW = View,
        systemFunction = SystemScalarFunction,
        systemFunctionTable = SystemTableFunction,
        systemFunctionsAll = SystemScalarFunctions,
        systemFunctionsTable = SystemTableFunctions,
        systemTableReferencedBy = ReferencedByList,
        systemTableReferences = References,
        viewIndex = Index,
        viewTriggers = Triggers,
        /// <summary>
        /// The Teradata-prefixed names alias the base kinds; for example, Teradata_Tables_root is
        /// Tables (14). The numbered Teradata_Tables_root_ variants in the last block are separate
        /// kinds.
        /// </summary>
        Teradata_DatabaseGroup = DBGroup,
        Teradata_FileSpace = FileSpace,
        Teradata_FileSpace_root = FileSpaces,
        Teradata_Groups_root = Groups,
        Teradata_Index = Index,
        Teradata_Indexes_root = Indexes,
        Teradata_Lib_Root = Libraries,
        Teradata_ResourceQueue = ResourceQueue,
        Teradata_ResourceQueue_root = ResourceQueues,
        Teradata_SP = SP,
        Teradata_SPs_Root = SPs,
        Teradata_ScalFunc = ScalarFunction,
        Teradata_ScalFuncs_root = ScalarFunctions,
        Teradata_Sequence = Sequence,
        Teradata_Sequences_Root = Sequences,
        Teradata_Syn = Synonym,
        Teradata_Syn_Root = Synonyms,
        Teradata_SysScalFunc = SystemScalarFunction,
        Teradata_SysScalFuncs_root = SystemScalarFunctions,
        Teradata_SysTableFunc = SystemTableFunction,
        Teradata_SysTableFuncs_root = SystemTableFunctions,
        Teradata_SystemSP = SystemSP,
        Teradata_SystemSPs_Root = SystemSPs,
        Teradata_Table = Table,
        Teradata_TableFunc = TableFunction,
        Teradata_TableFuncs_root = TableFunctions,
        Teradata_Table_Check = CheckConstraint,
        Teradata_Table_Checks_root = CheckConstraints,
        Teradata_Table_Column = Column,
        Teradata_Table_Columns_root = Columns,
        Teradata_Table_DistributedOn_root = DistributeOn,
        Teradata_Table_OrganizedOn_root = OrganizeOn,
        Teradata_Table_ReferencedBy_root = ReferencedByList,
        Teradata_Table_References_root = References,
        Teradata_Table_RowZoneMaps_root = ZoneMaps,
        Teradata_Table_UniqueKeys_root = UniqueKeys,
        Teradata_Tables_root = Tables,
        Teradata_Trigger = Trigger,
        Teradata_Triggers_root = Triggers,
        Teradata_Uda = Aggregate,
        Teradata_Udas_Root = Aggregates,
        Teradata_Udf = UDF,
        Teradata_Udfs_Root = UDFs,
        Teradata_Udw = WindowFunction,
        Teradata_Udw_Root = WindowFunctions,
        Teradata_Users_root = Users,
        Teradata_View_materialized = MaterializedView,
        Teradata_View_normal = View,
        Teradata_Views_materialized_root = MaterializedViews,
        Teradata_Views_normal_root = Views,
        // New kinds take the values after the last kind above (SliceInfo)
        BlobFunction = SliceInfo + 1,
        /// <summary>
        /// BlobFunction is 169 and each following member adds one: GlobalTempTable is 170, Join is
        /// 171, and so on up to UDFS at 201, far below AmbCompositeType at 1168.
        /// </summary>
        GlobalTempTable,
        Join,
        Macro,
        Macros,
        Property,
        SPExternal,
        SPJava,
        SPTemporary,
        /// <summary>
        /// Schemas is 178, a new kind distinct from Schema (13).
        /// </summary>
        Schemas,
        ServerTasks,
        Statistic,
        TableTemp,
        Teradata_Identities,
        Teradata_Table_foreign,
        Teradata_Tables_foreign_root,
        /// <summary>
        /// Values follow declaration order, not the suffix: Teradata_Tables_root_1 is 185, _13
        /// through _17 are 186 to 190, _2 is 191 and _3 is 192.
        /// </summary>
        Teradata_Tables_root_1,
        Teradata_Tables_root_13,
        Teradata_Tables_root_14,
        Teradata_Tables_root_15,
        Teradata_Tables_root_16,
        Teradata_Tables_root_17,
        Teradata_Tables_root_2,
        Teradata_Tables_root_3,
        diagramInheritedTable,
        kindDATATYPEFORMATTED,
        kindEXTERNALVIEW,
        kindFOREIGN,
        kindOPERATORALIAS,
        kindPRIMARYKEYOPTION,
        kindPRIMARYKEYOPTIONS,
        AggregateUDF,
        /// <summary>
        /// UDFS (201) differs from UDFs (60) only in letter case; C# keeps them apart, but a
        /// case-insensitive lookup of either name would find two different kinds.
        /// </summary>
        UDFS,
	}
}
