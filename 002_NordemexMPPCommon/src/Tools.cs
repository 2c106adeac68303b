using System;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// The tools from menu Tools
	/// </summary>
	[Flags]
	public enum Tools : ulong 
	{
        /// <summary>
        /// No tools
        /// </summary>
        None = 0UL,

		/// <summary>
		/// Reverse engineer
		/// </summary>
		ReverseEngineer = 0x1UL,
        
		/// <summary>
		/// SQL Dump
		/// </summary>
		SQLDumpRunner = 0x2UL,
        
		/// <summary>
		/// DB Analyzer 
		/// </summary>
		DBAnalyzer = 0x8UL,
        
		/// <summary>
		/// Schema analyzer 
		/// </summary>
		SchemaAnalyzer = 0x10UL,
        
		/// <summary>
		/// DB grooming
		/// </summary>
		DBGrooming = 0x20UL,
        
		/// <summary>
		/// Build and Run UDX
		/// </summary>
		UDX = 0x40UL,
        
		/// <summary>
		/// Query plan
		/// </summary>
		QueryPlan = 0x80UL,
        
		/// <summary>
		/// Responders 
		/// </summary>
		Responders = 0x100UL,
        
		/// <summary>
		/// Disk usage
		/// </summary>
		DiskUsage = 0x200UL,
        
		/// <summary>
		/// System monitor
		/// </summary>
		SystemMonitor = 0x400UL,
        
		/// <summary>
		/// User sessions
		/// </summary>
		UserSessions = 0x800UL,
        
		/// <summary>
		/// Query history
		/// </summary>
		QueryHistory = 0x1000UL,
        
		/// <summary>
		/// Table sizes
		/// </summary>
		TableSizes = 0x2000UL,
        
		/// <summary>
		/// Reclaim
		/// </summary>
		Reclaim = 0x4000UL,
        
		/// <summary>
		/// Change distribution 
		/// </summary>
		ChangeDistrib = 0x8000UL,
        
		/// <summary>
		/// Change organization
		/// </summary>
		ChangeOrganize = 0x10000UL,
        
		/// <summary>
		/// Show distribution
		/// </summary>
		ShowDistribution = 0x20000UL,
        
		/// <summary>
		/// Import data
		/// </summary>
		ImportData = 0x40000UL,
        
		/// <summary>
		/// Export data
		/// </summary>
		ExportData = 0x80000UL,
        
		/// <summary>
		/// Comments
		/// </summary>
		Comment = 0x100000UL,
        
		/// <summary>
		/// Compare schema
		/// </summary>
		CompareSchema = 0x200000UL,
        
		/// <summary>
		/// Edit schema
		/// </summary>
		EditSchema = 0x400000UL,
        
		/// <summary>
		/// Visual explain query
		/// </summary>
		ExplainQuery = 0x800000UL,
        
		/// <summary>
		/// Table storage statistics
		/// </summary>
		TableStorage = 0x1000000UL,

		/// <summary>
		/// Server Explorer
		/// </summary>
		ServerExplorer     = 0x02000000UL,

		/// <summary>
		/// Reindex
		/// </summary>
		Reindex			   =  0x4000000UL,

		/// <summary>
		/// Analyze Table
		/// </summary>
		AnalyzeTable	   =  0x8000000UL,

		/// <summary>
		/// Stream Import
		/// </summary>
		StreamImport	   = 0x10000000UL,

        /// <summary>
        /// Generate Insert Statements
        /// </summary>
        GenerateInserts    = 0x20000000UL,
		AggregateExpressions = 0x100000000UL,
		WindowFunctionExpressions = 0x200000000UL,
		DataTransfer = 0x400000000UL,
		// Other names callers use
		TableDistribution = ShowDistribution,
		DataImport = ImportData,
		DataExport = ExportData,
		TableGrooming = DBGrooming,
		QueryPlanVisualizer = ExplainQuery,
		UDXWizard = UDX,
		DescribeTable = 0x8000000000000000UL,
		QueryBuilder = 0x4000000000000000UL,
		CreateFunctionABP = 0x2000000000000000UL,
        // The stream import of MySqlSchemaHelper
        Import = StreamImport,
        // Tools the SQL Server helper names
        RedistKit = 0x800000000UL,
        RuntimeStats = 0x1000000000UL,
        Indexes = 0x2000000000UL,
		// The whole workbench (no one tool) and the schema designer, as the connection dialog is asked for them
		Workbench = None,
		SchemaDesigner = EditSchema,
		// The schema designer: editing it (SQLEditor) and comparing it with a database (Synchronize)
		SQLEditor = EditSchema,
		Synchronize = CompareSchema,
		// The same two tools as the INFORMATION_SCHEMA helpers declare them: alter scripts (compare) and DDL
		AlterDialog = CompareSchema,
		CreateDDL = EditSchema,
        // ParAccel's tools
        RestoreSpecificObjects = 0x4000000000UL,
        BackupObject = 0x8000000000UL,
        DdlToClipboard = 0x10000000000UL,
        DdlToFile = 0x20000000000UL,
        DdlToNewQuery = 0x40000000000UL,
        DdlToProject = 0x80000000000UL,
        RemapExternalSchema = 0x100000000000UL,
        ProfileQueryExportToCsv = 0x200000000000UL,
		// Netezza and Composite tools
		Plan = QueryPlan,
		// The Netezza helper's tools: the appliance's tools of this list (its analyzers, grooming, UDX, responders, disk
		// usage, system monitor, sessions, history, table sizes, reclaim, distribution and organization, storage)
		Netezza = DBAnalyzer | SchemaAnalyzer | DBGrooming | UDX | Responders | DiskUsage | SystemMonitor | UserSessions
			| QueryHistory | TableSizes | Reclaim | ChangeDistrib | ChangeOrganize | ShowDistribution | TableStorage,
		Lister = 0x800000000000UL,
		Statistics = 0x1000000000000UL,
		QueryTool = 0x2000000000000UL,
        // Names the query analyzer uses
        DataInsertScriptGeneration = GenerateInserts,
        TableAdvancedOrganizeOn = ChangeOrganize,
	}

}
