/*
 * Holds the application's settings in one shared object and stores them in a per-product tree
 * under HKEY_CURRENT_USER, with a few flags taken from the application configuration file and
 * installed extensions merged in from HKEY_LOCAL_MACHINE. The static TargetApp and AppSubkeyName
 * must be set first, because the constructor builds every registry path from RootRegKeyName and
 * Read picks defaults from the target. A derived class's constructor then runs this one, which
 * registers the instance as Cfg, creates the MRU lists with their registry locations and change
 * handlers, and calls the virtual Read. Save writes the tree back and raises ConfigChanged. A few
 * properties skip Save and read or write the registry at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using static Nordemex.MPP.Common.Utilities;


namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Has only a protected constructor, so instances come from derived classes. The first instance
	/// built becomes the shared Cfg, and every path it uses hangs under RootRegKeyName.
	/// </summary>
	public class BaseConfig
	{
		protected static object syncObject = new object();
		
		/// <summary>
		/// Null until the first derived configuration is constructed. The constructor fills it only
		/// while it is still null, so later instances do not replace it.
		/// </summary>
		protected static BaseConfig cfg = null;

		#region registry key names
		/// <summary>
		/// Sub-key and value names below the root key. The constructor's MRU locations and the
		/// relative paths opened in Read and Save are built from these names, so renaming one moves
		/// where a setting lives and leaves values already stored under the old name unread.
		/// </summary>
		public const string GeneralSubKeyName = "General";
		protected const string FontsAndColorsSubKeyName = "FontsAndColors";
		protected const string QueryAnalyzerSubKeyName = "QueryAnalyzer";
		protected const string FilesSubKeyName = "Files";
		protected const string LoadTestSubKeyName = "LoadTesting";
		protected const string EmailSubKeyName = "Email";
		protected const string EWTSubKeyName = "EWT";
		protected const string EWTConnectionsSubKeyName = "Connections";
		protected const string EWTPrologSubKeyName = "Prolog";
		protected const string EWTEpilogSubKeyName = "Epilog";
		protected const string EWTStmtPrologSubKeyName = "StmtProlog";
		protected const string EWTStmtEpilogSubKeyName = "StmtEpilog";
		protected const string ScriptDBSubKeyName = "ScriptDB";
		protected const string DiffSubKeyName = "DiffScript";
		protected const string DumpSubKeyName = "DumpRunner";
		protected const string UDXSubKeyName = "UDXDesigner";
		protected const string PlansSubKeyName = "QueryPlans";
		protected const string QSSubKeyName = "QuerySets";
		protected const string SPUUtilizationSubKeyName = "SPUUtilization";
		protected const string DDLSubKeyName = "DDL";
		protected const string CmdLineSubKeyName = "CmdLine";
		/// <summary>
		/// Used as the last part of MRU paths. For file MRUs it is joined to the previous name with
		/// no backslash, so "Files" and "MRU" become "FilesMRU" and "Out" and "MRU" become
		/// "OutMRU".
		/// </summary>
		protected const string MRUSubKeyName = "MRU";
		protected const string MRUFindSubKeyName = "MRUFind";
		protected const string MRUReplaceSubKeyName = "MRUReplace";
		protected const string MRUQueryHistorySubKeyName = "MRUQryHistory";
		protected const string LoadUnloadSubKeyName = "ExpImpDefaults";
		protected const string ForumsSubKeyName = "Forums";
		protected const string ExtensionsSubKeyName = "Extensions";
		protected const string ToolbarSubKeyName = "Toolbar";
		protected const string QAMRUExecPrologName = "ExecPrologMRU";
		protected const string ExecToFileSubKeyName = "ExecToFile";
		protected const string CodeSnippetsSubKeyName = "CodeSnippets";
		protected const string DBHiliteSubKeyName = "DBHilite";
		protected const string CompositeSubKeyName = "Composite";
		protected const string MySqlSubKeyName = "MySql";
		protected const string MSSubKeyName = "MS";
		protected const string UnattendedSubKeyName = "Unattended";
		protected const string StdOutSubKeyName = "Out";
		protected const string StdErrSubKeyName = "Err";
		public const string LastRecoveryLocationValueName = "LastRecoveryLocation";
		#endregion
		
		#region application-dependent config

		/// <summary>
		/// Gets the target system name. Use after cfg has been created.
		/// </summary>
		public static string TargetDBSystem
		{
			// Depends only on the static TargetApp, not on the Cfg instance.
			// TargetApplication.Unknown and any value not listed fall to the default branch and
			// return an empty string.
			get
			{
				switch (TargetApp)
				{
					case TargetApplication.ANWB:
						return "Netezza";
					case TargetApplication.AGWB:
						return "EMC Greenplum";
					case TargetApplication.APWB: 
						return "ParAccel";
					case TargetApplication.ATWB:
						return "Teradata";
					case TargetApplication.AHWB:
						return "HUGEdata";
					case TargetApplication.ARWB:
						return "Redshift";
					case TargetApplication.AHADOOPWB:
						return "Hadoop";
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Gets the target system human reable name. Use after cfg has been created.
		/// </summary>
		public static string TargetDBSystemHumanReadable
		{
			// Same mapping as TargetDBSystem except for the first target, which returns a longer
			// display name. FullAppName builds on this value.
			get
			{
				switch (TargetApp)
				{
					case TargetApplication.ANWB:
						return "PureData System for Analytics";
					case TargetApplication.AGWB:
						return "EMC Greenplum";
					case TargetApplication.APWB: 
						return "ParAccel";
					case TargetApplication.ATWB:
						return "Teradata";
					case TargetApplication.AHWB:
						return "HUGEdata";
					case TargetApplication.ARWB:
						return "Redshift";
					case TargetApplication.AHADOOPWB:
						return "Hadoop";
					default:
						return string.Empty;
				}
			}
		}
		
		public static string FullAppName
		{
			// The human-readable target name is appended to a fixed prefix. With an unknown target
			// the result ends in "for " followed by nothing.
			get { return string.Format("Nordemex Workbench for {0}", TargetDBSystemHumanReadable); }
		}
		
		/// <summary>
		/// Gets the driver WEB site URL. Use after cfg has been created.
		/// </summary>
		public static string DriversURL
		{
			get
			{
				// Only the first target returns an address. Every other target and the default
				// branch return an empty string, so callers must treat empty as "no download
				// site".
				switch (TargetApp)
				{
					case TargetApplication.ANWB:
						return @"http://www.ibm.com/support/fixcentral/";
					case TargetApplication.AGWB:
					case TargetApplication.ATWB:
					case TargetApplication.AHWB:
					case TargetApplication.APWB:
					case TargetApplication.ARWB:
					case TargetApplication.AHADOOPWB:
						return string.Empty;
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Gets the drivers download prompt. Use after cfg has been created.
		/// </summary>
		public static string DriversDownloadPrompt
		{
			get
			{
				// Returns text for the same single target that DriversURL and DriversLinkHint
				// serve, with CR LF pairs as line breaks. It is empty for every other target.
				switch (TargetApp)
				{
					case TargetApplication.ANWB:
						return "Please use IBM Fix Central web site for finding and downloading IBM Netezza ODBC/OleDb driver which is applicable to you processor architecture (32 or 64 bit.)\r\n\r\nClick OK to open the IBM Fix Central home page in your default web browser.\r\nClick Cancel if you are not willing to go there at this time.";
					case TargetApplication.AGWB:
					case TargetApplication.ATWB:
					case TargetApplication.AHWB:
					case TargetApplication.APWB:
					case TargetApplication.ARWB:
					case TargetApplication.AHADOOPWB:
						return string.Empty;
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Gets the driver vendor link hint. Use after cfg has been created.
		/// </summary>
		public static string DriversLinkHint
		{
			get
			{
				// Paired with DriversURL: non-empty for exactly the one target that has a driver
				// address.
				switch (TargetApp)
				{
					case TargetApplication.ANWB:
						return "IBM Fix Central";
					case TargetApplication.AGWB:
					case TargetApplication.ATWB:
					case TargetApplication.AHWB:
					case TargetApplication.APWB:
					case TargetApplication.ARWB:
					case TargetApplication.AHADOOPWB:
						return string.Empty;
					default:
						return string.Empty;
				}
			}
		}
		
		/// <summary>
		/// Gets the feedback email. Use after cfg has been created.
		/// </summary>
		public static string FeedbackEmail
		{
			get
			{
				// Returns one address per listed target and an empty string for an unknown target.
				switch (TargetApp)
				{
					case TargetApplication.ANWB:
						return "NZ_Workbench@vendor.example";
					case TargetApplication.AGWB:
						return "GP_Workbench@vendor.example";
					case TargetApplication.ATWB:
						return "TD_Workbench@vendor.example";
					case TargetApplication.AHWB:
						return "HD_Workbench@vendor.example";
					case TargetApplication.APWB:
						return "PA_Workbench@vendor.example";
					case TargetApplication.ARWB:
						return "RS_Workbench@vendor.example";
					case TargetApplication.AHADOOPWB:
						return "Hadoop_Workbench@vendor.example";
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Gets the forum URL. Use after cfg has been created.
		/// </summary>
		public static string ForumURL
		{
			get
			{
				// Each target gets its own path segment on the same site. An unknown target gives
				// an empty string.
				switch (TargetApp)
				{
					case TargetApplication.ANWB:
						return "http://www.vendor.example/Workbench/nz/forum.aspx";
					case TargetApplication.AGWB:
						return "http://www.vendor.example/Workbench/gp/forum.aspx";
					case TargetApplication.ATWB:
						return "http://www.vendor.example/Workbench/td/forum.aspx";
					case TargetApplication.AHWB:
						return "http://www.vendor.example/Workbench/hd/forum.aspx";
					case TargetApplication.APWB:
						return "http://www.vendor.example/Workbench/pa/forum.aspx";
					case TargetApplication.ARWB:
						return "http://www.vendor.example/Workbench/rs/forum.aspx";
					case TargetApplication.AHADOOPWB:
						return "http://www.vendor.example/Workbench/hadoop/forum.aspx";
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Gets the home page URL. Use after cfg has been created.
		/// </summary>
		public static string WorkbenchHomeURL
		{
			get
			{
				// Follows the same per-target layout as ForumURL, ending in the home page instead
				// of the forum.
				switch (TargetApp)
				{
					case TargetApplication.ANWB:
						return "http://www.vendor.example/Workbench/nz/home.aspx";
					case TargetApplication.AGWB:
						return "http://www.vendor.example/Workbench/gp/home.aspx";
					case TargetApplication.ATWB:
						return "http://www.vendor.example/Workbench/td/home.aspx";
					case TargetApplication.AHWB:
						return "http://www.vendor.example/Workbench/hd/home.aspx";
					case TargetApplication.APWB:
						return "http://www.vendor.example/Workbench/pa/home.aspx";
					case TargetApplication.ARWB:
						return "http://www.vendor.example/Workbench/rs/home.aspx";
					case TargetApplication.AHADOOPWB:
						return "http://www.vendor.example/Workbench/hadoop/home.aspx";
					default:
						return string.Empty;
				}
			}
		}


		/// <summary>
		/// Gets the help URL. Use after cfg has been created.
		/// </summary>
		public static string WorkbenchHelpURL
		{
			get
			{
				// Follows the same per-target layout as ForumURL, ending in the help page.
				switch (TargetApp)
				{
					case TargetApplication.ANWB:
						return "http://www.vendor.example/Workbench/nz/help.aspx";
					case TargetApplication.AGWB:
						return "http://www.vendor.example/Workbench/gp/help.aspx";
					case TargetApplication.ATWB:
						return "http://www.vendor.example/Workbench/td/help.aspx";
					case TargetApplication.AHWB:
						return "http://www.vendor.example/Workbench/hd/help.aspx";
					case TargetApplication.APWB:
						return "http://www.vendor.example/Workbench/pa/help.aspx";
					case TargetApplication.ARWB:
						return "http://www.vendor.example/Workbench/rs/help.aspx";
					case TargetApplication.AHADOOPWB:
						return "http://www.vendor.example/Workbench/hadoop/help.aspx";
					default:
						return string.Empty;
				}
			}
		}
		#endregion

		#region Common config (global)

		/// <summary>
		/// In seconds. Read takes 3600 when the value is missing and replaces any negative stored
		/// value with 3600. Zero is kept as it is.
		/// </summary>
		public int QueryTimeout { get; set; }
		/// <summary>
		/// Capacity given to most MRU lists in Read. A missing or negative value becomes 10 (taken
		/// from ReclaimMinPercent), and anything above 50 becomes 50.
		/// </summary>
		public int MRUCapacity { get; set; }
		/// <summary>
		/// Read with a default of -1 and written back unchanged. No range check is applied.
		/// </summary>
		public int OleDbServices { get; set; }
		public bool DisableConnectionPooling { get; set; }
		public bool ShowTooltipsAtStartup { get; set; }
		/// <summary>
		/// A GUID string. Read replaces a missing or unparsable value with a new GUID and stores it
		/// at once.
		/// </summary>
		public string InstanceID { get; set; }
		public bool ConvertTabsToSpaces { get; set; }
		/// <summary>
		/// Read limits this to 2 through 8, so a stored 1 becomes 2 and a stored 12 becomes 8.
		/// </summary>
		public int TabSize { get; set; }
		public bool ShowDebugMenus { get; set; }
		public bool DisableNewsService { get; set; }
		/// <summary>
		/// Read sets both of these flags to true and neither is looked up in the registry.
		/// </summary>
		public bool SendUsageReportsConfirmed { get; set; }
		public bool SendUsageReportsEnabled { get; set; }
		public string FileDiffExe { get; set; }
		public string FileDiffArgs { get; set; }
		/// <summary>
		/// The constructor and Read both fall back to "Plug-ins" when the stored title is missing,
		/// empty or whitespace.
		/// </summary>
		public string PlugInsMenuTitle { get; set; }
		/// <summary>Base URL of the Facebook Graph service the FQL provider queries (registry value FacebookGraphURL).</summary>
		public string FacebookGraphURL { get; set; }
		#endregion
		#region Common config (QA-specific - constant defaults)

		public bool QAShowSchema { get; set; }
		public bool QAGroupBySchema { get; set; }
		public bool QAUseQuotedIDs { get; set; }
		public bool QAObtainDBSizes { get; set; }
		public bool QAObtainEntityCounts { get; set; }
		public bool QAEnableSyntaxHilite { get; set; }
		public bool QAWordWrap { get; set; }

		public bool QACopyWithHeaders { get; set; }
		public bool QAPromptToSaveSQL { get; set; }
		
		/// <summary>
		/// Read uses 1000 when the value is missing. There is no range check.
		/// </summary>
		public int QAResultSetLimit { get; set; }
		public bool QANotifyOnResultLimit { get; set; }

		public bool QASortColsABC { get; set; }

		public bool QAInsertGridCell { get; set; }
		public bool QAInsertGridColumnName { get; set; }
		public bool QATreeEnableDblClick { get; set; }
		public bool QATreeInsertDotAfterDB { get; set; }
		public bool QATreeInsertDotAfterSchema { get; set; }
		
		/// <summary>
		/// Min and Max alias the first and last members so Read can reject out-of-range stored
		/// numbers. A new member added past ColumnCommaNew also needs Max moved, or its stored
		/// value is discarded on load.
		/// </summary>
		public enum ColumnInsertFormat
		{
			Nothing						= 0,
			NewCommaColumn				= 1,
			CommaColumn					= 2,
			Column						= 3,
			ColumnComma					= 4,
			ColumnCommaNew				= 5,

			Min							= Nothing,
			Max							= ColumnCommaNew
		}

		/// <summary>
		/// Gets or sets the column insert format.
		/// </summary>
		public ColumnInsertFormat QATreeInsertColumnFormat { get; set; }

		/// <summary>
		/// Min and Max bound the range check in Read for both entity-format properties. A stored 5
		/// is above Max, so the hard-coded default is kept.
		/// </summary>
		public enum EntityInsertFormat
		{
			Nothing						= 0,
			Name						= 1,
			SchemaAndName				= 2,
			DbSchemaAndName				= 3,
			DbAndName					= 4,
			Min							= Nothing,
			Max							= DbAndName
		}

		/// <summary>
		/// Gets or sets the format of the currently selected entity insert.
		/// </summary>
		/// <value>The format of the currently selected entity insert.</value>
		public EntityInsertFormat QATreeInsertEntityFormatCurrent { get; set; }

		/// <summary>
		/// Gets or sets the format of the entity insert.
		/// </summary>
		/// <value>The format of the entity insert.</value>
		public EntityInsertFormat QATreeInsertEntityFormat { get; set; }
		

		public bool QAWrapGridText { get; set; }
		
		public bool QAExcelUseR1C1 { get; set; }
		public bool QAExcelAutoFilter { get; set; }
		public int QAExcelFreezeRows { get; set; }
		public int QAExcelFreezeCols { get; set; }

		/// <summary>
		/// Only the first character of the stored separator is used. An empty stored value becomes
		/// a comma.
		/// </summary>
		public char QACsvFieldSeparator { get; set; }
		public string QACsvLineSeparator { get; set; }

		/// <summary>
		/// Read builds this from a stored name, a size in hundredths of a point and a style number.
		/// A standard 8.25-point font replaces it when construction throws.
		/// </summary>
		public Font QAGridFont { get; set; }

		/// <summary>
		/// Read limits this to 1 through 3000.
		/// </summary>
		public int QAHistorySize { get; set; }
		public bool QAUseExecImmediateSP { get; set; }
		public bool QAUseExecImmediateSPNoPrompt { get; set; }

		public bool QAShowRowNumbersInGrid { get; set; }
		/// <summary>
		/// Only the numeric values handled in Read's switch come back on load. Any other saved mode
		/// is read back as None.
		/// </summary>
		public DataGridViewAutoSizeColumnMode QAGridColumnAutosizeMode { get; set; }
		public DataGridViewAutoSizeRowsMode QAGridRowAutosizeMode { get; set; }
		public bool QAEnableCustomOutput { get; set; }
		public bool QAEnableTextOutput { get; set; }
		public bool QAEnableGridOutput { get; set; }
		public bool QAFlashInactiveWindow { get; set; }
		public bool QAMessageBeepOnInactiveWindow { get; set; }

		public bool QAMonitorExtrernalFileChanges { get; set; }
		public bool QARememberDBForTab { get; set; }

		public bool QALockEditWhileExecuting { get; set; }

		public bool QAEnableDragDrop { get; set; }

		public bool UsePremiumGrid { get; set; }

		public bool GridAllowFiltering { get; set; }
		public int GridFilteringAction { get; set; }
		public int GridFilteringType { get; set; }
		public bool GridAllowGrouping { get; set; }
		public bool GridAllowRowSummaries { get; set; }
		/// <summary>
		/// Delimiter inserted between multiple strings returned as values of a single string[] column
		/// </summary>
		public string GridStringArrayDelimiter { get; set; }

		public const double SkewMinValue = 1.0;		// minimum skew value to report
		public const int SkewMinTableSize = 10485760;	// minimum bytes table size to report (10 Mb)
		public const int ReclaimMinPercent = 10;	// minimum percent of unused space to report
		/// <summary>
		/// Starts as Count. Read assigns the field directly, so loading does not trigger the
		/// registry write in the property setter.
		/// </summary>
		protected GridAggregates.GridAggregate qaGridAggregates = GridAggregates.GridAggregate.Count;
		public GridAggregates.GridAggregate QAGridAggregates
		{
			get { return qaGridAggregates; }
			// Writes QueryAnalyzer\GridAggregates at once, without waiting for Save. Registry
			// errors are swallowed, and the in-memory value has already been changed by then.
			set 
			{
				qaGridAggregates = value;
				try
				{
					using (RegistryKey rootKey = Registry.CurrentUser.CreateSubKey(RootRegKeyName))
						using (RegistryKey qaKey = rootKey.CreateSubKey(QueryAnalyzerSubKeyName))
							qaKey.SetValue("GridAggregates", (int)value);
				}
				catch { }
			}
		}
		
		public string TetrisKeyName
		{
			// Built from RootRegKeyName each time it is read, so it is valid only after
			// AppSubkeyName has been applied.
			get { return RootRegKeyName + @"\Tetris"; }
		}

		public bool TetrisDiscovered
		{
			// The presence of the key is the flag. OpenSubKey returns null for a missing key,
			// which gives false, and the key is disposed right away.
			get
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(TetrisKeyName))
					return key != null;
			}
			set
			{
				// Creates the sub-key and closes it at once. No value is written, and exceptions
				// are swallowed.
				try
				{
					using (Registry.CurrentUser.CreateSubKey(TetrisKeyName)) { }
				}
				catch { }
			}
		}

		public string MSSQLKeyName
		{
			get { return RootRegKeyName + @"\SqlServer"; }
		}

		/// <summary>
		/// Reports whether the sub-key exists. Read and Save load and store the matching code
		/// snippets only while this is true.
		/// </summary>
		public bool MSSQLDiscovered
		{
			get
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(MSSQLKeyName))
					return key != null;
			}
			// Creates the marker sub-key. Failures are ignored.
			set
			{
				try
				{
					using (Registry.CurrentUser.CreateSubKey(MSSQLKeyName)) { }
				}
				catch { }
			}
		}

		public string MySqlKeyName
		{
			get { return RootRegKeyName + @"\MySql"; }
		}

		/// <summary>
		/// Like MSSQLDiscovered, this key's presence decides whether snippets for this provider are
		/// read and saved.
		/// </summary>
		public bool MySqlDiscovered
		{
			get
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(MySqlKeyName))
					return key != null;
			}
			// Creates the marker sub-key. Failures are ignored.
			set
			{
				try
				{
					using (Registry.CurrentUser.CreateSubKey(MySqlKeyName)) { }
				}
				catch { }
			}
		}
		#endregion

		#region ScriptDB-specific
		public bool SDShowSchema { get; set; }
		public bool SDUseQuotedIDs { get; set; }
		/// <summary>
		/// Kept under a value whose name equals the ScriptDB sub-key name itself.
		/// </summary>
		public bool SDScriptDB { get; set; }
		public bool SDCheckAllTables { get; set; }
		public bool SDCheckAllViews { get; set; }
		public bool SDCheckAllMatViews { get; set; }
		public bool SDCheckAllExtTables { get; set; }
		public bool SDCheckAllSequences { get; set; }
		public bool SDCheckAllSPs { get; set; }
		public bool SDCheckAllSynonyms { get; set; }
		public bool SDCheckAllScalarFunctions { get; set; }
		public bool SDCheckAllTableFunctions { get; set; }
		public bool SDCheckAllUDFs { get; set; }
		public bool SDCheckAllUDAs { get; set; }
		public bool SDCheckAllWindowFunctions { get; set; }
		#endregion

		#region DiffScript-specific
		public bool DiffShowSchema { get; set; }
		public bool DiffUseQuotedIDs { get; set; }
		
		public bool DiffDiffOnly { get; set; }
		public bool DiffCheckAlter { get; set; }
		public bool DiffCheckCreate { get; set; }
		public bool DiffCheckDrop { get; set; }
		#endregion

		#region DumpRunner-specific
		public int DumpResultSetLimit { get; set; }
		/// <summary>
		/// In milliseconds. The constructor sets 30000 before Read so that it serves as the
		/// registry default, and Read then limits it to 5000 through 600000.
		/// </summary>
		public int RecoverySaveTimeMS { get; set; }
		#endregion

		#region UDXDesigner-specific
		public bool UDXAutoSaveOnRun { get; set; }
		#endregion

		#region protected members
		/// <summary>
		/// Both flags come from the application configuration file in the constructor, not from the
		/// registry, and have read-only accessors further down.
		/// </summary>
		protected bool useSyntaxEditor = true;
		protected bool connectionsInRegistry = true;

		protected LoadDataParams loadDataParams = new LoadDataParams();
		protected SyntaxHiliteSettings hiliteSettings = new SyntaxHiliteSettings();

		protected string qaDateTimeFormat = string.Empty;
		protected string qaIntFormat = string.Empty;
		protected string qaNumericFormat = string.Empty;

		/// <summary>
		/// Lists of format choices. The date list also decodes the legacy SelectedDateFormat index
		/// during Read, and its entry 0 is the fallback date format.
		/// </summary>
		public string[] QAResultDateFormat;
		public string[] QAResultIntFormat;
		public string[] QAResultNumericFormat;
		
		public bool HiliteSettingsChanged { get; set; }
		/// <summary>
		/// Raised at the end of Save, after every registry write in it has completed.
		/// </summary>
		public event EventHandler ConfigChanged;
		public bool ExtensionToolbarsChanged { get; set; }
		public bool TabsSettingsChanged { get; set; }
		public bool EnableGenericConnections { get; set; }

		/// <summary>
		/// Each list gets its absolute registry location and a Changed handler in the constructor,
		/// then its Capacity and contents in Read. A change writes the list back at once through
		/// MRUList_Changed.
		/// </summary>
		public MRUFileList MRUFind { get; set; }
		public MRUFileList MRUReplace { get; set; }
		public MRUFileList MRUQueryHistory { get; set; }
		public MRUFileList QAMRUList { get; set; }
		public MRUFileList DiffMRUList { get; set; }
		public MRUFileList DumpMRUList { get; set; }
		public MRUFileList UDXMRUList { get; set; }
		public MRUFileList PlansMRUList { get; set; }
		public MRUFileList QSMRUList { get; set; }
		public MRUFileList SPUUtilizationMRUList { get; set; }
		public MRUFileList DDLMRUList { get; set; }
		public MRUFileList MRUForumSearch { get; set; }
		public MRUFileList MRUCmdLineFiles { get; set; }

		public MRUProtectedList QAExecTraceConnectionsMRU { get; set; }
		public MRUProtectedList QAExecTracePrologMRU { get; set; }
		public MRUProtectedList QAExecTraceEpilogMRU { get; set; }
		public MRUProtectedList QAExecTraceStmtPrologMRU { get; set; }
		public MRUProtectedList QAExecTraceStmtEpilogMRU { get; set; }

		public MRUProtectedList QAExecPrologMRU { get; set; }

		public MRUFileList QAExecTracePrologFilesMRU { get; set; }
		public MRUFileList QAExecTraceEpilogFilesMRU { get; set; }
		public MRUFileList QAExecTraceStmtPrologFilesMRU { get; set; }
		public MRUFileList QAExecTraceStmtEpilogFilesMRU { get; set; }
		public MRUFileList StdOutFilesMRU { get; set; }
		public MRUFileList StdErrFilesMRU { get; set; }
		public MRUFileList MRULoadTestConfig { get; set; }

		/// <summary>
		/// Shares the MRU change handler and is read from Email\MRU.
		/// </summary>
		public MailServerConfigs SMTPConfig { get; set; }

		public Config.ExtensionsConfig Extensions { get; private set; }
		#endregion
		#region Query Analyzer-specific
		
		public bool QAShowLineNumbers { get; set; }
		public string SQLHelpFile { get; set; }
		
		/// <summary>
		/// Keyed by provider type. Read fills it for the target's provider and for the optional
		/// providers whose conditions hold, and GetCodeSnippets is the public way in.
		/// </summary>
		private Dictionary<DatabaseUtils.DataProviderType, CodeSnippets> CodeSnippets { get; set; }

		/// <summary>
		/// Starts at 1, not 0. Read casts the stored number straight to this enum with no range
		/// check.
		/// </summary>
		public enum AutoCompleteMode
		{
			Auto							= 1,
			Manual							= 2,
			Disabled						= 3
		}
		
		public AutoCompleteMode AutoComplete { get; set; }
		public bool ACAutoAddBrackets { get; set; }
		public bool ACAutoAddQuotes { get; set; }
		public bool ACAutoAddCommentEnd { get; set; }
		/// <summary>
		/// Loaded by EntityFilters.Load as the first step of Read, before any registry key is
		/// opened.
		/// </summary>
		public EntityFilters QAEntityFilters 
		{ 
			get; 
			private set; 
		}
		/// <summary>
		/// Created in the constructor, then read and saved under QueryAnalyzer\DBHilite.
		/// </summary>
		public Config.DBHiliteSettingsList DBHiliteColors { get; private set; }
		/// <summary>
		/// Created in the constructor before Read so that Read can fill it from
		/// QueryAnalyzer\Toolbar.
		/// </summary>
		public ToolStripConfig QAToolStripConfig { get; private set; }
		/// <summary>
		/// These exec-to-file settings live under QueryAnalyzer\ExecToFile. Read loads them, and
		/// both Save and the public SaveExecToFileParams write them through the same private
		/// method.
		/// </summary>
		public string QAETFLastLocation { get; set; }
		public char QAETFDelimiter { get; set; }
		public string QAETFNullValue { get; set; }
		public bool QAETFWriteHeaders { get; set; }
		public bool QAETFIgnoreEmpty { get; set; }
		public string QAETFLineEndings { get; set; }
		public string QAETFEncoding { get; set; }
		public bool QAETFWriteBOM { get; set; }
		public bool QAETFSingleFile { get; set; }
		public string QAETFCompression { get; set; }
		#endregion
		#region Properties
		/// <summary>
		/// Returns the first instance constructed, or null before any derived configuration exists.
		/// </summary>
		public static BaseConfig Cfg
		{
			get
			{
				return cfg;
			}
		}
		
		/// <summary>
		/// Must be set before construction. Read chooses several defaults and the code-snippet
		/// sub-key from it, and the static URL and name properties switch on it.
		/// </summary>
		public static TargetApplication TargetApp = TargetApplication.Unknown;
		
		/// <summary>
		/// Format string for the per-product root key under HKEY_CURRENT_USER. The {0} placeholder
		/// is filled once through AppSubkeyName, so "Software\Nordemex\{0}" with "NZ" becomes
		/// "Software\Nordemex\NZ".
		/// </summary>
		public static string RootRegKeyName = @"Software\Nordemex\{0}";
		/// <summary>
		/// To be called before CreateApplicationConfigOnce
		/// </summary>
		public static string AppSubkeyName
		{
			// Formats the current RootRegKeyName, so the first assignment replaces the
			// placeholder. After that no {0} remains and a further assignment normally leaves the
			// name as it is. Paths the constructor already built are not updated either.
			set { RootRegKeyName = string.Format(RootRegKeyName, value); }
		}

		public static bool Is32BitSystem
		{
			get
			{
				// Reflects the pointer size of the running process, so a 32-bit process on a
				// 64-bit Windows also reports true here.
				return IntPtr.Size == 4;
			}
		}

		public static bool Is64BitSystem
		{
			get
			{
				return IntPtr.Size == 8;
			}
		}
		#endregion

		

		/// <summary>
		/// The order matters. MRU lists, the toolbar config and other objects must exist before
		/// Read fills them, and every RegLocation is built from RootRegKeyName as it stands at this
		/// moment. Read is virtual, so a derived override runs before the derived constructor body;
		/// derived field initializers have run by then, but assignments in that body have not.
		/// </summary>
		protected BaseConfig()
		{
			Utilities.Log.trace("Base cofiguration initialization...");
			// Only the first instance becomes the shared configuration.
			if (cfg == null)
				cfg = this;

			PlugInsMenuTitle = "Plug-ins";
			
			HiliteSettingsChanged = false;
			ExtensionToolbarsChanged = false;
			
			DBHiliteColors = new Config.DBHiliteSettingsList();
			CodeSnippets = new Dictionary<DatabaseUtils.DataProviderType, CodeSnippets>();
			
			Extensions = new Config.ExtensionsConfig();

			// With isConfigDependent true, the setting "UseSyntaxEditor_release" is tried first,
			// then "UseSyntaxEditor". A missing setting or text that bool.TryParse rejects keeps
			// the default of true.
			useSyntaxEditor = GetConfigBool("UseSyntaxEditor", useSyntaxEditor, true);
			connectionsInRegistry = GetConfigBool("ConnectionsInRegistry", connectionsInRegistry, true);

			// Each RegLocation must name the same key that Read opens for that list, or changes
			// are written where the next load never looks. Here the absolute
			// "<root>\General\MRUFind" matches Read opening General and then MRUFind.
			MRUFind = new MRUFileList(false);
			MRUFind.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, GeneralSubKeyName, MRUFindSubKeyName);
			MRUFind.Changed += new EventHandler(MRUList_Changed);
			MRUReplace = new MRUFileList(false);
			MRUReplace.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, GeneralSubKeyName, MRUReplaceSubKeyName);
			MRUReplace.Changed += new EventHandler(MRUList_Changed);
			MRUQueryHistory = new MRUFileList(false);
			MRUQueryHistory.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, GeneralSubKeyName, MRUQueryHistorySubKeyName);
			MRUQueryHistory.Changed += new EventHandler(MRUList_Changed);
			
			QAMRUList = new MRUFileList(true);
			QAMRUList.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, QueryAnalyzerSubKeyName, MRUSubKeyName);
			QAMRUList.Changed += new EventHandler(MRUList_Changed);

			QAExecTraceConnectionsMRU = new MRUProtectedList();
			// Gives "<root>\QueryAnalyzer\EWT\Connections\MRU", the same key Read reaches from the
			// QueryAnalyzer key through "EWT\Connections\MRU".
			QAExecTraceConnectionsMRU.RegLocation = string.Format(@"{0}\{1}\{2}\{3}\{4}", RootRegKeyName, QueryAnalyzerSubKeyName, EWTSubKeyName, EWTConnectionsSubKeyName, MRUSubKeyName);
			QAExecTraceConnectionsMRU.Changed += new EventHandler(MRUList_Changed);
			
			QAExecTracePrologMRU = new MRUProtectedList();
			QAExecTracePrologMRU.RegLocation = string.Format(@"{0}\{1}\{2}\{3}\{4}", RootRegKeyName, QueryAnalyzerSubKeyName, EWTSubKeyName, EWTPrologSubKeyName, MRUSubKeyName);
			QAExecTracePrologMRU.Changed += new EventHandler(MRUList_Changed);
			
			QAExecTraceEpilogMRU = new MRUProtectedList();
			QAExecTraceEpilogMRU.RegLocation = string.Format(@"{0}\{1}\{2}\{3}\{4}", RootRegKeyName, QueryAnalyzerSubKeyName, EWTSubKeyName, EWTEpilogSubKeyName, MRUSubKeyName);
			QAExecTraceEpilogMRU.Changed += new EventHandler(MRUList_Changed);
			
			QAExecTraceStmtPrologMRU = new MRUProtectedList();
			QAExecTraceStmtPrologMRU.RegLocation = string.Format(@"{0}\{1}\{2}\{3}\{4}", RootRegKeyName, QueryAnalyzerSubKeyName, EWTSubKeyName, EWTStmtPrologSubKeyName, MRUSubKeyName);
			QAExecTraceStmtPrologMRU.Changed += new EventHandler(MRUList_Changed);
			
			QAExecTraceStmtEpilogMRU = new MRUProtectedList();
			QAExecTraceStmtEpilogMRU.RegLocation = string.Format(@"{0}\{1}\{2}\{3}\{4}", RootRegKeyName, QueryAnalyzerSubKeyName, EWTSubKeyName, EWTStmtEpilogSubKeyName, MRUSubKeyName);
			QAExecTraceStmtEpilogMRU.Changed += new EventHandler(MRUList_Changed);

			QAExecPrologMRU = new MRUProtectedList();
			QAExecPrologMRU.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, QueryAnalyzerSubKeyName, QAMRUExecPrologName);
			QAExecPrologMRU.Changed += new EventHandler(MRUList_Changed);

			QAExecTracePrologFilesMRU = new MRUFileList(true);
			// The "{4}{5}" pair has no backslash between its parts, giving
			// "<root>\QueryAnalyzer\EWT\Prolog\FilesMRU". Read's "{2}{3}" produces the same
			// relative path.
			QAExecTracePrologFilesMRU.RegLocation = string.Format(@"{0}\{1}\{2}\{3}\{4}{5}", RootRegKeyName, QueryAnalyzerSubKeyName, EWTSubKeyName, EWTPrologSubKeyName, FilesSubKeyName, MRUSubKeyName);
			QAExecTracePrologFilesMRU.Changed += new EventHandler(MRUList_Changed);
			
			QAExecTraceEpilogFilesMRU = new MRUFileList(true);
			QAExecTraceEpilogFilesMRU.RegLocation = string.Format(@"{0}\{1}\{2}\{3}\{4}{5}", RootRegKeyName, QueryAnalyzerSubKeyName, EWTSubKeyName, EWTEpilogSubKeyName, FilesSubKeyName, MRUSubKeyName);
			QAExecTraceEpilogFilesMRU.Changed += new EventHandler(MRUList_Changed);
			
			QAExecTraceStmtPrologFilesMRU = new MRUFileList(true);
			QAExecTraceStmtPrologFilesMRU.RegLocation = string.Format(@"{0}\{1}\{2}\{3}\{4}{5}", RootRegKeyName, QueryAnalyzerSubKeyName, EWTSubKeyName, EWTStmtPrologSubKeyName, FilesSubKeyName, MRUSubKeyName);
			QAExecTraceStmtPrologFilesMRU.Changed += new EventHandler(MRUList_Changed);
			
			QAExecTraceStmtEpilogFilesMRU = new MRUFileList(true);
			QAExecTraceStmtEpilogFilesMRU.RegLocation = string.Format(@"{0}\{1}\{2}\{3}\{4}{5}", RootRegKeyName, QueryAnalyzerSubKeyName, EWTSubKeyName, EWTStmtEpilogSubKeyName, FilesSubKeyName, MRUSubKeyName);
			QAExecTraceStmtEpilogFilesMRU.Changed += new EventHandler(MRUList_Changed);

			DiffMRUList = new MRUFileList(true);
			DiffMRUList.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, DiffSubKeyName, MRUSubKeyName);
			DiffMRUList.Changed += new EventHandler(MRUList_Changed);
			
			StdOutFilesMRU = new MRUFileList(true);
			// Gives "<root>\Unattended\OutMRU", which matches Read opening Unattended and then
			// "Out" plus "MRU".
			StdOutFilesMRU.RegLocation = string.Format(@"{0}\{1}\{2}{3}", RootRegKeyName, UnattendedSubKeyName, StdOutSubKeyName, MRUSubKeyName);
			StdOutFilesMRU.Changed += new EventHandler(MRUList_Changed);
			
			StdErrFilesMRU = new MRUFileList(true);
			StdErrFilesMRU.RegLocation = string.Format(@"{0}\{1}\{2}{3}", RootRegKeyName, UnattendedSubKeyName, StdErrSubKeyName, MRUSubKeyName);
			StdErrFilesMRU.Changed += new EventHandler(MRUList_Changed);
			
			DumpMRUList = new MRUFileList(true);
			DumpMRUList.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, DumpSubKeyName, MRUSubKeyName);
			DumpMRUList.Changed += new EventHandler(MRUList_Changed);
			
			UDXMRUList = new MRUFileList(true);
			UDXMRUList.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, UDXSubKeyName, MRUSubKeyName);
			UDXMRUList.Changed += new EventHandler(MRUList_Changed);
			
			MRULoadTestConfig = new MRUFileList(true);
			MRULoadTestConfig.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, LoadTestSubKeyName, MRUSubKeyName);
			MRULoadTestConfig.Changed += new EventHandler(MRUList_Changed);

			SMTPConfig = new MailServerConfigs();
			// The mail server list uses the same handler as the MRU lists, stored at
			// "<root>\Email\MRU".
			SMTPConfig.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, EmailSubKeyName, MRUSubKeyName);
			SMTPConfig.Changed += new EventHandler(MRUList_Changed);

			PlansMRUList = new MRUFileList(true);
			PlansMRUList.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, PlansSubKeyName, MRUSubKeyName);
			PlansMRUList.Changed += new EventHandler(MRUList_Changed);
			
			QSMRUList = new MRUFileList(true);
			QSMRUList.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, QSSubKeyName, MRUSubKeyName);
			QSMRUList.Changed += new EventHandler(MRUList_Changed);
			
			SPUUtilizationMRUList = new MRUFileList(true);
			SPUUtilizationMRUList.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, SPUUtilizationSubKeyName, MRUSubKeyName);
			SPUUtilizationMRUList.Changed += new EventHandler(MRUList_Changed);
			
			DDLMRUList = new MRUFileList(true);
			DDLMRUList.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, DDLSubKeyName, MRUSubKeyName);
			DDLMRUList.Changed += new EventHandler(MRUList_Changed);
			
			MRUCmdLineFiles = new MRUFileList(true);
			MRUCmdLineFiles.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, CmdLineSubKeyName, MRUSubKeyName);
			MRUCmdLineFiles.Changed += new EventHandler(MRUList_Changed);

			MRUForumSearch = new MRUFileList(false);
			MRUForumSearch.RegLocation = string.Format(@"{0}\{1}\{2}", RootRegKeyName, ForumsSubKeyName, MRUSubKeyName);
			MRUForumSearch.Changed += new EventHandler(MRUList_Changed);

			// Order matters. A legacy SelectedDateFormat value in the registry is an index into
			// this array, so reordering it changes which format old settings migrate to.
			QAResultDateFormat = new string[] {
				"yyyy-MM-dd HH:mm:ss", 
				"MM/dd/yyyy HH:mm:ss", 
				"MM-dd-yyyy HH:mm:ss", 
				"MM/dd/yy HH:mm:ss", 
				"yyyy-MM-dd HH:mm:ss.FFF", 
				"yyyy-MM-dd HH:mm:ss.FFFFFF"};

			// The empty first entry selects default formatting, since ToString with an empty
			// format behaves like plain ToString.
			QAResultIntFormat = new string[] {
				"", 
				"d",
				"g", 
				"n", 
				"0,", 
				"#,#", 
				@"##;(##)"};

			QAResultNumericFormat= new string[] {
				"", 
				"e", 
				"f", 
				"g", 
				"n", 
				"#,#",
				@"##;(##)",
				@"0.###E+000"};

			// Set before Read so that it acts as the default when the registry has no value.
			RecoverySaveTimeMS = 30000;
			
			QAToolStripConfig = new ToolStripConfig();
			
			// Loads all settings. Its errors are logged inside Read and do not stop construction.
			Read();
		}

		/// <summary>
		/// Saves the list that raised Changed to its own RegLocation under HKEY_CURRENT_USER,
		/// creating the key when needed. A failed write is logged and not rethrown, so the
		/// in-memory list stays changed even though the registry was not updated.
		/// </summary>
		private void MRUList_Changed(object sender, EventArgs e)
		{
			MRUFileList mruList = sender as MRUFileList;

			// A list with no location is not persisted.
			if (!string.IsNullOrEmpty(mruList.RegLocation))
			{
				try
				{
					using (RegistryKey key = Registry.CurrentUser.CreateSubKey(mruList.RegLocation))
					{
						mruList.Write(key);
					}
				}
				catch (Exception ex)
				{
          Utilities.Log.error(ex);
				}
			}
		}

		/// <summary>
		/// Reads every section in turn inside one try block, using CreateSubKey so that a first run
		/// creates an empty tree and all defaults apply. An exception at any step is logged and
		/// ends the read, so later settings keep whatever they held before.
		/// </summary>
		protected virtual void Read()
		{
			Utilities.Log.enter(@"Reading base configuration...");
			try
			{
				// Runs before any registry key is opened. If it throws, nothing from the registry
				// is loaded.
				QAEntityFilters = EntityFilters.Load();
								
				using (RegistryKey config = Registry.CurrentUser.CreateSubKey(RootRegKeyName))
				{
					using (RegistryKey key = config.CreateSubKey(GeneralSubKeyName))
					{
						// Coalesce turns a missing value into an empty string. new Guid("") then
						// throws and the catch issues a new identifier.
						object value = SafeGetRegistryValue(key, "InstanceID", string.Empty);
						InstanceID = StringUtils.Coalesce(value, string.Empty).ToString();
						try
						{
							new Guid(InstanceID);
						}
						catch
						{
							InstanceID = Guid.NewGuid().ToString();
							// The new identifier is written at once, not left for Save.
							key.SetValue("InstanceID", InstanceID, RegistryValueKind.String);
						}
						// Flags follow one pattern: any non-zero DWORD means true. A value stored
						// with a non-integer type makes the (int) cast throw, which ends Read at
						// the outer catch.
						ConvertTabsToSpaces = 0 != (int)SafeGetRegistryValue(key, "ConvertTabsToSpaces", 0);
						TabSize = (int)SafeGetRegistryValue(key, "TabSize", 4);
						if (TabSize < 2)
							TabSize = 2;
						else if (TabSize > 8)
							TabSize = 8;
						// This flag is true only for a stored value of exactly 1, unlike the flags
						// that accept any non-zero value.
						ShowDebugMenus = (int)SafeGetRegistryValue(key, "ShowDebugMenus", 0) == 1;
						FacebookGraphURL = (string)SafeGetRegistryValue(key, "FacebookGraphURL", "https://graph.facebook.com");

						// Set to true without consulting the registry. Save does not write these
						// two flags.
						SendUsageReportsConfirmed = true;
						SendUsageReportsEnabled = true;

						QueryTimeout = (int)SafeGetRegistryValue(key, "QueryTimeout", 3600);
						if (QueryTimeout < 0)
							QueryTimeout = 3600;
						// Uses ReclaimMinPercent (10) as the default. For example, a stored 80
						// becomes 50 and a stored -3 becomes 10; zero passes both checks.
						MRUCapacity = (int)SafeGetRegistryValue(key, "MRUCapacity", ReclaimMinPercent);
						OleDbServices = (int)SafeGetRegistryValue(key, "OleDbServices", -1);
						DisableConnectionPooling = (int)SafeGetRegistryValue(key, "DisableConnectionPooling", 0) == 1;
						ShowTooltipsAtStartup = 0 != (int)SafeGetRegistryValue(key, "ShowTooltipsAtStartup", 1);
						if (MRUCapacity < 0)
							MRUCapacity = ReclaimMinPercent;
						if (MRUCapacity > 50)
							MRUCapacity = 50;
						// The find, replace, query-history and forum-search lists have a fixed
						// capacity of 50. All other lists take MRUCapacity, and every capacity is
						// set before the list's Read below.
						MRUFind.Capacity = 50;
						MRUReplace.Capacity = 50;
						MRUQueryHistory.Capacity = 50;
						QAMRUList.Capacity = MRUCapacity;
						DiffMRUList.Capacity = MRUCapacity;
						DumpMRUList.Capacity = MRUCapacity;
						UDXMRUList.Capacity = MRUCapacity;
						MRULoadTestConfig.Capacity = MRUCapacity;
						SMTPConfig.Capacity = MRUCapacity;
						PlansMRUList.Capacity = MRUCapacity;
						QSMRUList.Capacity = MRUCapacity;
						SPUUtilizationMRUList.Capacity = MRUCapacity;
						DDLMRUList.Capacity = MRUCapacity;
						MRUCmdLineFiles.Capacity = MRUCapacity;
						MRUForumSearch.Capacity = 50;
						QAExecTraceConnectionsMRU.Capacity = MRUCapacity;
						QAExecTracePrologMRU.Capacity = MRUCapacity;
						QAExecTraceEpilogMRU.Capacity = MRUCapacity;
						QAExecTraceStmtPrologMRU.Capacity = MRUCapacity;
						QAExecTraceStmtEpilogMRU.Capacity = MRUCapacity;
						QAExecTracePrologFilesMRU.Capacity = MRUCapacity;
						QAExecTraceEpilogFilesMRU.Capacity = MRUCapacity;
						QAExecTraceStmtPrologFilesMRU.Capacity = MRUCapacity;
						QAExecTraceStmtEpilogFilesMRU.Capacity = MRUCapacity;
						StdOutFilesMRU.Capacity = MRUCapacity;
						StdErrFilesMRU.Capacity = MRUCapacity;
						QAExecPrologMRU.Capacity = MRUCapacity;

						// The constructor's 30000 is the default. A stored 1000 becomes 5000 and a
						// stored 900000 becomes 600000.
						RecoverySaveTimeMS = (int)SafeGetRegistryValue(key, "RecoverySaveTimeMS", RecoverySaveTimeMS);
						if (RecoverySaveTimeMS < 5000)
							RecoverySaveTimeMS = 5000;
						if (RecoverySaveTimeMS > 10 * 60 * 1000)
							RecoverySaveTimeMS = 10 * 60 * 1000;

						// Read from the same General sub-keys the constructor used for these
						// lists' RegLocation.
						using (RegistryKey subkey = key.CreateSubKey(MRUFindSubKeyName))
							MRUFind.Read(subkey);
						using (RegistryKey subkey = key.CreateSubKey(MRUReplaceSubKeyName))
							MRUReplace.Read(subkey);
						using (RegistryKey subkey = key.CreateSubKey(MRUQueryHistorySubKeyName))
							MRUQueryHistory.Read(subkey);

						// Generic connections are on by default for the ANWB target only. The
						// stored value overrides that default.
						int useGeneric = TargetApp == TargetApplication.ANWB ? 1 : 0;
						EnableGenericConnections = 0 != (int)SafeGetRegistryValue(key, "EnableGenericConnections", useGeneric);
						UsePremiumGrid = 0 != (int)SafeGetRegistryValue(key, "UsePremiumGrid", 1);
						
						// ToString accepts any registry type here, so a non-string value does not
						// throw.
						FileDiffExe = SafeGetRegistryValue(key, "FileDiffExe", string.Empty).ToString();
						FileDiffArgs = SafeGetRegistryValue(key, "FileDiffArgs", string.Empty).ToString();
						PlugInsMenuTitle = SafeGetRegistryValue(key, "PlugInsMenuTitle", string.Empty).ToString();

						if (PlugInsMenuTitle == null || PlugInsMenuTitle.TrimEnd().Length == 0)
							PlugInsMenuTitle = "Plug-ins";
					}
				
					// The syntax-highlight settings read themselves from the FontsAndColors key.
					using (RegistryKey key = config.CreateSubKey(FontsAndColorsSubKeyName))
						hiliteSettings.Read(key);

					using (RegistryKey key = config.CreateSubKey(QueryAnalyzerSubKeyName))
					{
						// The defaults depend on the target. ShowSchema starts off only for ATWB,
						// and GroupBySchema starts off only for ANWB.
						QAShowLineNumbers = 0 != (int)SafeGetRegistryValue(key, "ShowLineNumbers", 0);
						QAShowSchema = 0 != (int)SafeGetRegistryValue(key, "ShowSchema", (TargetApp == TargetApplication.ATWB ? 0 : 1));
						QAGroupBySchema = 0 != (int)SafeGetRegistryValue(key, "GroupBySchema", (TargetApp == TargetApplication.ANWB ? 0 : 1));
						QAUseQuotedIDs = 0 != (int)SafeGetRegistryValue(key, "UseQuotedIDs", 0);
						QAObtainDBSizes = 0 != (int)SafeGetRegistryValue(key, "ObtainDBSizes", 1);
						QAObtainEntityCounts = 0 != (int)SafeGetRegistryValue(key, "ObtainEntityCounts", 1);
						QAEnableSyntaxHilite = 0 != (int)SafeGetRegistryValue(key, "EnableSyntaxHilite", 1);
						QAWordWrap = 0 != (int)SafeGetRegistryValue(key, "WordWrap", 0);

						QACopyWithHeaders = 0 != (int)SafeGetRegistryValue(key, "CopyWithHeaders", 0);
						QAPromptToSaveSQL = 0 != (int)SafeGetRegistryValue(key, "PromptToSaveSQL", 1);

						// Read from the registry with a default of 1000. The value is not clamped.
						QAResultSetLimit = (int)SafeGetRegistryValue(key, "ResultSetLimit", 1000);
						QANotifyOnResultLimit = 0 != (int)SafeGetRegistryValue(key, "NotifyOnResultLimit", 1);

						QASortColsABC = 0 != (int)SafeGetRegistryValue(key, "SortColsABC", 0);
					
						QAInsertGridCell = 0 != (int)SafeGetRegistryValue(key, "InsertGridCell", 1);
						QAInsertGridColumnName = 0 != (int)SafeGetRegistryValue(key, "InsertGridColumnName", 1);
						QATreeEnableDblClick = 0 != (int)SafeGetRegistryValue(key, "TreeEnableDblClick", 1);
						QATreeInsertDotAfterDB = 0 != (int)SafeGetRegistryValue(key, "TreeInsertDotAfterDB", 1);
						QATreeInsertDotAfterSchema = 0 != (int)SafeGetRegistryValue(key, "TreeInsertDotAfterSchema", 1);
					
						// The default is assigned first so it serves as the registry default and
						// stays in place when the stored number is outside Min to Max. A stored 9,
						// for example, leaves ColumnComma (4).
						QATreeInsertColumnFormat = ColumnInsertFormat.ColumnComma;
						int format = (int)SafeGetRegistryValue(key, "TreeInsertColumnFormat", (int)QATreeInsertColumnFormat);
						if (format >= (int)ColumnInsertFormat.Min && format <= (int)ColumnInsertFormat.Max)
							QATreeInsertColumnFormat = (ColumnInsertFormat)format;

						// Same pattern as the column format, with SchemaAndName as the fallback.
						QATreeInsertEntityFormatCurrent = EntityInsertFormat.SchemaAndName;
						format = (int)SafeGetRegistryValue(key, "TreeInsertEntityFormatCurrent", (int)QATreeInsertEntityFormatCurrent);
						if (format >= (int)EntityInsertFormat.Min && format <= (int)EntityInsertFormat.Max)
							QATreeInsertEntityFormatCurrent = (EntityInsertFormat)format;

						// Same pattern again, with DbSchemaAndName as the fallback.
						QATreeInsertEntityFormat = EntityInsertFormat.DbSchemaAndName;
						format = (int)SafeGetRegistryValue(key, "TreeInsertEntityFormat", (int)QATreeInsertEntityFormat);
						if (format >= (int)EntityInsertFormat.Min && format <= (int)EntityInsertFormat.Max)
							QATreeInsertEntityFormat = (EntityInsertFormat)format;
												
						QAWrapGridText = 0 != (int)SafeGetRegistryValue(key, "WrapGridText", 0);

						// The assignment goes through the validating setter, so a format that
						// fails there comes back empty and takes the migration path below.
						QADateTimeFormat = (string)SafeGetRegistryValue(key, "ResultDateTimeFormat", string.Empty);
						if (string.IsNullOrEmpty(QADateTimeFormat))
						{
							// Migrates the legacy index setting. A stored 4 selects "yyyy-MM-dd
							// HH:mm:ss.FFF" and deletes the old value, while an index outside the
							// array is ignored and left in place.
							int sel = (int)SafeGetRegistryValue(key, "SelectedDateFormat", -1);
							if (sel >= 0 && sel < QAResultDateFormat.Length)
							{
								SafeDeleteRegistryValue(key, "SelectedDateFormat");
								QADateTimeFormat = QAResultDateFormat[sel];
							}
						}
						// Falls back to entry 0 when neither the named format nor the legacy index
						// gave a usable value.
						if (string.IsNullOrEmpty(QADateTimeFormat))
							QADateTimeFormat = QAResultDateFormat[0];

						// Both go through validating setters. A stored format that throws when
						// used is logged and replaced by an empty string.
						QAIntFormat = (string)SafeGetRegistryValue(key, "ResultIntFormat", string.Empty);
						QANumericFormat = (string)SafeGetRegistryValue(key, "ResultNumericFormat", string.Empty);
						// Stored as "Y" or "N". The default is "Y" only for ATWB, and the second
						// argument is what StrToBool falls back to.
						QAByteArrayAsHexString = StringUtils.StrToBool((string)SafeGetRegistryValue(key, "ByteArrayAsHexString", TargetApp == TargetApplication.ATWB ? "Y" : "N"), TargetApp == TargetApplication.ATWB);

						QAExcelUseR1C1 = 0 != (int)SafeGetRegistryValue(key, "ExcelUseR1C1", 0);
						QAExcelAutoFilter = 0 != (int)SafeGetRegistryValue(key, "ExcelAutoFilter", 1);
						QAExcelFreezeRows = (int)SafeGetRegistryValue(key, "ExcelFreezeRows", 0);
						// The freeze counts are read with a default of 0 and are not
						// range-checked.
						QAExcelFreezeCols = (int)SafeGetRegistryValue(key, "ExcelFreezeCols", 0);

						// The separators are stored escaped (%09, %0D%0A): Mono's registry gives a
						// whitespace-only string back empty.
						// Only the first character of the stored string is used. An empty value
						// gives a comma.
						string sep = Uri.UnescapeDataString((string)SafeGetRegistryValue(key, "CsvFieldSeparator", string.Empty));
						QACsvFieldSeparator = sep.Length > 0 ? sep[0] : ',';
						// The default line separator is CR LF; so is an empty one.
						sep = Uri.UnescapeDataString((string)SafeGetRegistryValue(key, "CsvLineSeparator", "\r\n"));
						QACsvLineSeparator = sep.Length > 0 ? sep : "\r\n";

						// Limited to 1 through 3000, so a stored 0 becomes 1 and a stored 5000
						// becomes 3000.
						QAHistorySize = (int)SafeGetRegistryValue(key, "HistorySize", 1000);
						if (QAHistorySize < 1)
							QAHistorySize = 1;
						if (QAHistorySize > 3000)
							QAHistorySize = 3000;
						QAUseExecImmediateSP = 0 != (int)SafeGetRegistryValue(key, "UseExecImmediateSP", 1);
						QAUseExecImmediateSPNoPrompt = 0 != (int)SafeGetRegistryValue(key, "UseExecImmediateSPNoPrompt", 0);

						QAShowRowNumbersInGrid = 0 != (int)SafeGetRegistryValue(key, "ShowRowNumbersInGrid", 0);
						// The stored numbers 2, 4, 6, 8 and 10 are the ones Save writes for these
						// modes. Any other number, including the 1 written for None, leaves None.
						QAGridColumnAutosizeMode = DataGridViewAutoSizeColumnMode.None;
						int ddm = (int)SafeGetRegistryValue(key, "GridColumnAutosizeMode", 0);
						// these are cloned from DataGridViewAutoSizeColumnMode . This is done to aviod hard dependendy on the grid DLL (not having to require the grid dll)
						switch (ddm) 
						{
							case 2: QAGridColumnAutosizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader; break;
							case 4: QAGridColumnAutosizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader; break;
							case 6: QAGridColumnAutosizeMode = DataGridViewAutoSizeColumnMode.AllCells; break;
							case 8: QAGridColumnAutosizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader; break;
							case 10: QAGridColumnAutosizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells; break;
						}


						// Only the stored numbers 7 and 11 select a mode. Anything else keeps
						// None.
						QAGridRowAutosizeMode = DataGridViewAutoSizeRowsMode.None;
						ddm = (int)SafeGetRegistryValue(key, "GridRowAutosizeMode", 0);
						switch (ddm) 
						{
							// these are cloned from DataGridViewAutoSizeRowsMode . This is done to aviod hard dependendy on the grid DLL (not having to require the grid dll)
							case 7: QAGridRowAutosizeMode = DataGridViewAutoSizeRowsMode.AllCells; break;
							case 11: QAGridRowAutosizeMode = DataGridViewAutoSizeRowsMode.DisplayedCells; break;
						}


						QAEnableCustomOutput = 0 != (int)SafeGetRegistryValue(key, "EnableCustomOutput", 1);
						QAEnableTextOutput = 0 != (int)SafeGetRegistryValue(key, "EnableTextOutput", 1);
						QAEnableGridOutput = 0 != (int)SafeGetRegistryValue(key, "EnableGridOutput", 1);
						// If all three outputs are disabled, text output is switched back on so
						// results have somewhere to go.
						if (!QAEnableCustomOutput && !QAEnableTextOutput && !QAEnableGridOutput)
							QAEnableTextOutput = true;
						QAFlashInactiveWindow = 0 != (int)SafeGetRegistryValue(key, "FlashInactiveWindow", 1);
						QAMessageBeepOnInactiveWindow = 0 != (int)SafeGetRegistryValue(key, "MessageBeepOnInactiveWindow", 1);

						// Both flags are read from the registry and default to on and off
						// respectively.
						QAMonitorExtrernalFileChanges = 0 != (int)SafeGetRegistryValue(key, "MonitorExtrernalFileChanges", 1);
						QARememberDBForTab = 0 != (int)SafeGetRegistryValue(key, "RememberDBForTab", 0);

						// The paths below are relative to the QueryAnalyzer key and must match the
						// absolute RegLocation values set in the constructor.
						using (RegistryKey subkey = key.CreateSubKey(MRUSubKeyName))
							QAMRUList.Read(subkey);

						using (RegistryKey subkey = key.CreateSubKey(
							string.Format(@"{0}\{1}\{2}", EWTSubKeyName, EWTConnectionsSubKeyName, MRUSubKeyName)))
							QAExecTraceConnectionsMRU.Read(subkey);

						using (RegistryKey subkey = key.CreateSubKey(
							string.Format(@"{0}\{1}\{2}", EWTSubKeyName, EWTPrologSubKeyName, MRUSubKeyName)))
							QAExecTracePrologMRU.Read(subkey);
						
						using (RegistryKey subkey = key.CreateSubKey(
							string.Format(@"{0}\{1}\{2}", EWTSubKeyName, EWTEpilogSubKeyName, MRUSubKeyName)))
							QAExecTraceEpilogMRU.Read(subkey);
						
						using (RegistryKey subkey = key.CreateSubKey(
							string.Format(@"{0}\{1}\{2}", EWTSubKeyName, EWTStmtPrologSubKeyName, MRUSubKeyName)))
							QAExecTraceStmtPrologMRU.Read(subkey);
						
						using (RegistryKey subkey = key.CreateSubKey(
							string.Format(@"{0}\{1}\{2}", EWTSubKeyName, EWTStmtEpilogSubKeyName, MRUSubKeyName)))
							QAExecTraceStmtEpilogMRU.Read(subkey);

						// The "{2}{3}" pair joins "Files" and "MRU" with no backslash, matching
						// the constructor's path.
						using (RegistryKey subkey = key.CreateSubKey(
							string.Format(@"{0}\{1}\{2}{3}", EWTSubKeyName, EWTPrologSubKeyName, FilesSubKeyName, MRUSubKeyName)))
							QAExecTracePrologFilesMRU.Read(subkey);

						using (RegistryKey subkey = key.CreateSubKey(
							string.Format(@"{0}\{1}\{2}{3}", EWTSubKeyName, EWTEpilogSubKeyName, FilesSubKeyName, MRUSubKeyName)))
							QAExecTraceEpilogFilesMRU.Read(subkey);

						using (RegistryKey subkey = key.CreateSubKey(
							string.Format(@"{0}\{1}\{2}{3}", EWTSubKeyName, EWTStmtPrologSubKeyName, FilesSubKeyName, MRUSubKeyName)))
							QAExecTraceStmtPrologFilesMRU.Read(subkey);

						using (RegistryKey subkey = key.CreateSubKey(
							string.Format(@"{0}\{1}\{2}{3}", EWTSubKeyName, EWTStmtEpilogSubKeyName, FilesSubKeyName, MRUSubKeyName)))
							QAExecTraceStmtEpilogFilesMRU.Read(subkey);

						// The size is stored in hundredths of a point, so the default 825 becomes
						// 8.25. StrToInt falls back to 825 when the stored text is not a number.
						string fn = SafeGetRegistryValue(key, "GridFontName", "Microsoft Sans Serif").ToString();
						int fs = StringUtils.StrToInt(SafeGetRegistryValue(key, "GridFontSize", 825).ToString(), 825);
						// The stored integer is cast straight to FontStyle, so flag combinations
						// such as bold plus italic come back unchanged.
						FontStyle fstyle = (FontStyle)(int)SafeGetRegistryValue(key, "GridFontStyle", 0);
						try
						{
							// When Font construction throws, a standard 8.25-point font takes its
							// place.
							QAGridFont = new Font(fn, ((float)fs / 100), fstyle);
						}
						catch {
							QAGridFont = new Font("Microsoft Sans Serif", 8.25f);
						}
						// Defaults to locked while executing, and drag-and-drop defaults to off.
						QALockEditWhileExecuting = 0 != (int)SafeGetRegistryValue(key, "LockEditWhileExecuting", 1);

						QAEnableDragDrop = 0 != (int)SafeGetRegistryValue(key, "EnableDragDrop", 0);

						GridAllowFiltering = 0 != (int)SafeGetRegistryValue(key, "GridAllowFiltering", 1);
						GridFilteringAction = (int)SafeGetRegistryValue(key, "GridFilteringAction", 0);
						GridFilteringType = (int)SafeGetRegistryValue(key, "GridFilteringType", 0);
						GridAllowGrouping = 0 != (int)SafeGetRegistryValue(key, "GridAllowGrouping", 1);
						GridAllowRowSummaries = 0 != (int)SafeGetRegistryValue(key, "GridAllowRowSummaries", 1);
						// Fixed text, not read from the registry.
						GridStringArrayDelimiter = ", ";
						// Assigned to the backing field, so loading does not run the setter's
						// immediate registry write.
						qaGridAggregates = (GridAggregates.GridAggregate)SafeGetRegistryValue(key, "GridAggregates", 44);

						// The stored integer becomes the enum without a range check. The default
						// is Auto (1).
						AutoComplete = (AutoCompleteMode)SafeGetRegistryValue(key, "AutoCompleteMode", (int)AutoCompleteMode.Auto);
						ACAutoAddBrackets = 0 != (int)SafeGetRegistryValue(key, "ACAutoAddBrackets", 1);
						ACAutoAddQuotes = 0 != (int)SafeGetRegistryValue(key, "ACAutoAddQuotes", 1);
						// All three auto-add options default to on.
						ACAutoAddCommentEnd = 0 != (int)SafeGetRegistryValue(key, "ACAutoAddCommentEnd", 1);
												
						// ToString accepts any stored type, so the help-file path never throws on
						// a non-string value.
						SQLHelpFile = SafeGetRegistryValue(key, "SQLHelpFile", string.Empty).ToString();

						// Load/unload defaults sit in a sub-key of QueryAnalyzer, not of the root.
						using (RegistryKey subkey = key.CreateSubKey(LoadUnloadSubKeyName))
							LoadDataParams.Read(subkey);

						// The database highlight colors read themselves from the DBHilite sub-key.
						using (RegistryKey subkey = key.CreateSubKey(DBHiliteSubKeyName))
							DBHiliteColors.Read(subkey);

						using (RegistryKey subkey = key.CreateSubKey(CodeSnippetsSubKeyName))
						{
							// Maps the target to a snippet sub-key and a provider type. Save
							// repeats this switch, and the two must stay identical, or snippets
							// saved under one key are read from another. An unlisted target leaves
							// an empty name and provider None.
							string dbTypeKeyName = string.Empty;
							DatabaseUtils.DataProviderType targetDPT = DatabaseUtils.DataProviderType.None;
							switch (TargetApp)
							{
								case TargetApplication.ANWB:
									dbTypeKeyName = "NZ";
									targetDPT = DatabaseUtils.DataProviderType.NetezzaODBC;	
									break;
								case TargetApplication.AGWB:
									dbTypeKeyName = "GP";
									targetDPT = DatabaseUtils.DataProviderType.GreenplumNative;	
									break;
								case TargetApplication.ATWB:
									dbTypeKeyName = "TD";
									targetDPT = DatabaseUtils.DataProviderType.TeradataNative;	
									break;
								case TargetApplication.AHWB:
									dbTypeKeyName = "HD";
									targetDPT = DatabaseUtils.DataProviderType.HUGEdataUsingMSSQL;	
									break;
								case TargetApplication.APWB:
									dbTypeKeyName = "PA";
									targetDPT = DatabaseUtils.DataProviderType.ParAccelODBC;	
									break;
								case TargetApplication.ARWB:
									dbTypeKeyName = "RS";
									targetDPT = DatabaseUtils.DataProviderType.Redshift;	
									break;
								case TargetApplication.AHADOOPWB:
									dbTypeKeyName = "HADOOP";
									targetDPT = DatabaseUtils.DataProviderType.Redshift;	
									break;
							}

							using (RegistryKey subsubkey = subkey.CreateSubKey(dbTypeKeyName))
							{
								// A fresh set is read and stored under the provider key, replacing
								// any entry already in the dictionary.
								CodeSnippets cs = new CodeSnippets();
								cs.Read(subsubkey);
								CodeSnippets[targetDPT] = cs;
							}

							// Snippets for these providers load only when their marker key exists,
							// mirroring the conditions in Save.
							if (MSSQLDiscovered)
							{
								using (RegistryKey subsubkey = subkey.CreateSubKey(MSSubKeyName))
								{
									CodeSnippets cs = new CodeSnippets();
									cs.Read(subsubkey);
									CodeSnippets[DatabaseUtils.DataProviderType.SqlServerNative] = cs;
								}
							}

							if (MySqlDiscovered)
							{
								using (RegistryKey subsubkey = subkey.CreateSubKey(MySqlSubKeyName))
								{
									CodeSnippets cs = new CodeSnippets();
									cs.Read(subsubkey);
									CodeSnippets[DatabaseUtils.DataProviderType.MySqlNative] = cs;
								}
							}
                            
							// Composite snippets need both generic connections enabled and at
							// least one composite driver listed. A null or empty driver list skips
							// them.
							if (EnableGenericConnections)
							{
								List<DriverUtils.DriverInfo> driverInfoList = DriverUtils.CompositeODBCDrivers;
								bool haveCompositeODBCDrivers = driverInfoList != null && driverInfoList.Count > 0;
								if (haveCompositeODBCDrivers)
								{
									using (RegistryKey subsubkey = subkey.CreateSubKey(CompositeSubKeyName))
									{
										CodeSnippets cs = new CodeSnippets();
										cs.Read(subsubkey);
										CodeSnippets[DatabaseUtils.DataProviderType.CompositeODBC] = cs;
									}
								}
							}
						}


						// The user's own extension list is read first. Machine-wide entries are
						// then merged into it and never override it.
						using (RegistryKey subkey = key.CreateSubKey(ExtensionsSubKeyName))
						{
							// active extensions are user-dependent
							Extensions.Read(subkey, config, false);

							// currently installed extensions
							string activeKey = subkey.Name.Replace(@"" + Registry.CurrentUser + @"\", string.Empty);
							// Removing the hive prefix gives a path that can be opened under
							// LocalMachine. For example, "HKEY_CURRENT_USER\Software\Nordemex\NZ"
							// becomes "Software\Nordemex\NZ".
							string currentKey = config.Name.Replace(@"" + Registry.CurrentUser + @"\", string.Empty);
							// Opens the same relative paths under HKEY_LOCAL_MACHINE. Either key
							// may be missing, and with both missing nothing is merged. Any
							// exception here is swallowed, leaving the user list as read.
							try
							{
								using (RegistryKey activeSubKey = Registry.LocalMachine.OpenSubKey(activeKey))
									using (RegistryKey currentSubKey = Registry.LocalMachine.OpenSubKey(currentKey))
									{
										if (activeSubKey != null || currentSubKey != null)
										{
											var extensions = new Config.ExtensionsConfig();
											extensions.Read(activeSubKey, currentSubKey, true);
											// An entry is added only when no user entry has the
											// same class name (case-sensitive) and the same file
											// name (ignoring case). A machine entry for class A in
											// "X.DLL" is skipped when the user has A in "x.dll",
											// while A in "y.dll" is added.
											foreach (var info in extensions.QAExtensions)
											{
												var addInfo = Extensions.QAExtensions.FirstOrDefault(e => String.Compare(e.ClassName, info.ClassName, false) == 0 && String.Compare(e.JustFileName, info.JustFileName, true) == 0);
												if (addInfo == null)
													Extensions.QAExtensions.Add(info);
											}

											// Generic extensions are merged by the same class name
											// and file name rule as the query-analyzer ones.
											foreach (var info in extensions.GenericExtensions)
											{
												var addInfo = Extensions.GenericExtensions.FirstOrDefault(e => String.Compare(e.ClassName, info.ClassName, false) == 0 && String.Compare(e.JustFileName, info.JustFileName, true) == 0);
												if (addInfo == null)
													Extensions.GenericExtensions.Add(info);
											}
										}
									}
							}
							catch { }
						}

						// The toolbar layout reads itself from the Toolbar sub-key.
						using (RegistryKey subkey = key.CreateSubKey(ToolbarSubKeyName))
							QAToolStripConfig.Read(subkey);

						using (RegistryKey subkey = key.CreateSubKey(ExecToFileSubKeyName))
						{
							// A remembered folder that no longer exists is cleared, so the next
							// export does not start there.
							QAETFLastLocation = SafeGetRegistryValue(subkey, "LastLocation", string.Empty).ToString();
							if (!FileUtils.DirectoryExists(QAETFLastLocation, true))
								QAETFLastLocation = string.Empty; 
							// Only the first character is kept, so ";;" gives ';'. An empty or
							// missing value gives '|'.
							string delim = SafeGetRegistryValue(subkey, "Delimiter", string.Empty).ToString();
							if (!string.IsNullOrEmpty(delim))
								QAETFDelimiter = delim[0];
							else
								QAETFDelimiter = '|';
							// The remaining exec-to-file settings default to empty strings or off.
							QAETFNullValue = SafeGetRegistryValue(subkey, "NullValue", string.Empty).ToString();
							QAETFWriteHeaders = 0 != (int)SafeGetRegistryValue(subkey, "WriteHeaders", 0);
							QAETFIgnoreEmpty = 0 != (int)SafeGetRegistryValue(subkey, "IgnoreEmpty", 0);
							QAETFLineEndings = SafeGetRegistryValue(subkey, "LineEndings", string.Empty).ToString();
							QAETFEncoding = SafeGetRegistryValue(subkey, "Encoding", string.Empty).ToString();
							QAETFWriteBOM = 0 != (int)SafeGetRegistryValue(subkey, "WriteBOM", 0);
							QAETFSingleFile = 0 != (int)SafeGetRegistryValue(subkey, "SingleFile", 0);
							QAETFCompression = SafeGetRegistryValue(subkey, "Compression", string.Empty).ToString();
						}

						// The exec-prolog MRU has no "MRU" suffix in its sub-key name, matching
						// its RegLocation in the constructor.
						using (RegistryKey subkey = key.CreateSubKey(QAMRUExecPrologName))
							QAExecPrologMRU.Read(subkey);
					}

					// Script-generation options. Tables, views, materialized views, external
					// tables, sequences, procedures and synonyms are checked by default, and the
					// function groups are not.
					using (RegistryKey subkey = config.CreateSubKey(ScriptDBSubKeyName))
					{
						SDShowSchema = 0 != (int)SafeGetRegistryValue(subkey, "ShowSchema", 0);
						SDUseQuotedIDs = 0 != (int)SafeGetRegistryValue(subkey, "UseQuotedIDs", 0);
						// The value name is the ScriptDB constant itself, the same name as the
						// sub-key.
						SDScriptDB = 0 != (int)SafeGetRegistryValue(subkey, ScriptDBSubKeyName, 0);
						SDCheckAllTables = 0 != (int)SafeGetRegistryValue(subkey, "CheckTables", 1);
						SDCheckAllViews = 0 != (int)SafeGetRegistryValue(subkey, "CheckViews", 1);
						SDCheckAllMatViews = 0 != (int)SafeGetRegistryValue(subkey, "CheckMatViews", 1);
						SDCheckAllExtTables = 0 != (int)SafeGetRegistryValue(subkey, "CheckExtTables", 1);
						SDCheckAllSequences = 0 != (int)SafeGetRegistryValue(subkey, "CheckSequences", 1);
						SDCheckAllSPs = 0 != (int)SafeGetRegistryValue(subkey, "CheckSPs", 1);
						SDCheckAllSynonyms = 0 != (int)SafeGetRegistryValue(subkey, "CheckSynonyms", 1);
						SDCheckAllScalarFunctions = 0 != (int)SafeGetRegistryValue(subkey, "CheckAllScalarFunctions", 0);
						SDCheckAllTableFunctions = 0 != (int)SafeGetRegistryValue(subkey, "CheckAllTableFunctions", 0);
						SDCheckAllUDFs = 0 != (int)SafeGetRegistryValue(subkey, "CheckAllUDFs", 0);
						SDCheckAllUDAs = 0 != (int)SafeGetRegistryValue(subkey, "CheckAllUDAs", 0);
						SDCheckAllWindowFunctions = 0 != (int)SafeGetRegistryValue(subkey, "CheckAllWindowFunctions", 0);
					}

					using (RegistryKey subkey = config.CreateSubKey(DiffSubKeyName))
					{
						// ShowSchema defaults to off only for ATWB, as in the QueryAnalyzer
						// section.
						DiffShowSchema = 0 != (int)SafeGetRegistryValue(subkey, "ShowSchema", (TargetApp == TargetApplication.ATWB ? 0 : 1));
						DiffUseQuotedIDs = 0 != (int)SafeGetRegistryValue(subkey, "UseQuotedIDs", 0);
						
						DiffDiffOnly = 0 != (int)SafeGetRegistryValue(subkey, "DiffOnly", 0);
						// ALTER and CREATE are checked by default. DROP and diff-only are not.
						DiffCheckAlter = 0 != (int)SafeGetRegistryValue(subkey, "CheckAlter", 1);
						DiffCheckCreate = 0 != (int)SafeGetRegistryValue(subkey, "CheckCreate", 1);
						DiffCheckDrop = 0 != (int)SafeGetRegistryValue(subkey, "CheckDrop", 0);

						using (RegistryKey subsubkey = subkey.CreateSubKey(MRUSubKeyName))
							DiffMRUList.Read(subsubkey);
					}

					using (RegistryKey subkey = config.CreateSubKey(DumpSubKeyName))
					{
						// Defaults to 1000 and is not clamped.
						DumpResultSetLimit = (int)SafeGetRegistryValue(subkey, "ResultSetLimit", 1000);

						using (RegistryKey subsubkey = subkey.CreateSubKey(MRUSubKeyName))
							DumpMRUList.Read(subsubkey);
					}

					using (RegistryKey subkey = config.CreateSubKey(UDXSubKeyName))
					{
						// Off by default. The UDX designer MRU follows in its own sub-key.
						UDXAutoSaveOnRun = 0 != (int)SafeGetRegistryValue(subkey, "AutoSaveOnRun", 0);

						using (RegistryKey subsubkey = subkey.CreateSubKey(MRUSubKeyName))
							UDXMRUList.Read(subsubkey);
					}

					// These sections hold only an MRU sub-key each.
					using (RegistryKey subkey = config.CreateSubKey(PlansSubKeyName))
					{
						using (RegistryKey subsubkey = subkey.CreateSubKey(MRUSubKeyName))
							PlansMRUList.Read(subsubkey);
					}
					using (RegistryKey subkey = config.CreateSubKey(QSSubKeyName))
					{
						using (RegistryKey subsubkey = subkey.CreateSubKey(MRUSubKeyName))
							QSMRUList.Read(subsubkey);
					}
					using (RegistryKey subkey = config.CreateSubKey(SPUUtilizationSubKeyName))
					{
						using (RegistryKey subsubkey = subkey.CreateSubKey(MRUSubKeyName))
							SPUUtilizationMRUList.Read(subsubkey);
					}
					using (RegistryKey subkey = config.CreateSubKey(DDLSubKeyName))
					{
						using (RegistryKey subsubkey = subkey.CreateSubKey(MRUSubKeyName))
							DDLMRUList.Read(subsubkey);
					}
					using (RegistryKey subkey = config.CreateSubKey(CmdLineSubKeyName))
					{
						using (RegistryKey subsubkey = subkey.CreateSubKey(MRUSubKeyName))
							MRUCmdLineFiles.Read(subsubkey);
					}

					using (RegistryKey subkey = config.CreateSubKey(ForumsSubKeyName))
					{
						using (RegistryKey subsubkey = subkey.CreateSubKey(MRUSubKeyName))
							MRUForumSearch.Read(subsubkey);
					}

					using (RegistryKey subkey = config.CreateSubKey(UnattendedSubKeyName))
					{
						// Sub-keys "OutMRU" and "ErrMRU" directly under Unattended, matching the
						// constructor's paths.
						using (RegistryKey subsubkey = subkey.CreateSubKey(StdOutSubKeyName + MRUSubKeyName))
							StdOutFilesMRU.Read(subsubkey);

						using (RegistryKey subsubkey = subkey.CreateSubKey(StdErrSubKeyName + MRUSubKeyName))
							StdErrFilesMRU.Read(subsubkey);
					}

					// The load-test MRU list follows the same single-sub-key layout.
					using (RegistryKey subkey = config.CreateSubKey(LoadTestSubKeyName))
					{
						using (RegistryKey subsubkey = subkey.CreateSubKey(MRUSubKeyName))
							MRULoadTestConfig.Read(subsubkey);
					}


					// The mail server list is read last, from Email\MRU.
					using (RegistryKey subkey = config.CreateSubKey(EmailSubKeyName))
					{
						using (RegistryKey subsubkey = subkey.CreateSubKey(MRUSubKeyName))
							SMTPConfig.Read(subsubkey);
					}
				}
			}
			catch (Exception ex)
			{
        // Logged only, so construction continues with whatever was loaded before the failure.
        Utilities.Log.error(ex);
			}
			Utilities.Log.leave(@"Reading base configuration...");
		}

		/// <summary>
		/// Writes the same tree Read uses. It has no catch of its own, so a registry failure
		/// propagates to the caller and ConfigChanged is not raised. MRU lists are not written
		/// here, since they persist themselves on change.
		/// </summary>
		public virtual void Save()
		{
			using (RegistryKey rootKey = Registry.CurrentUser.CreateSubKey(RootRegKeyName))
			{
				using (RegistryKey key = rootKey.CreateSubKey(GeneralSubKeyName))
				{
					// Writes the identifier that Read created or validated, so it stays the same
					// across runs.
					key.SetValue("InstanceID", InstanceID, RegistryValueKind.String);
					key.SetValue("ConvertTabsToSpaces", ConvertTabsToSpaces ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("TabSize", TabSize, RegistryValueKind.DWord);
					key.SetValue("QueryTimeout", QueryTimeout, RegistryValueKind.DWord);
					key.SetValue("MRUCapacity", MRUCapacity, RegistryValueKind.DWord);
					key.SetValue("OleDbServices", OleDbServices, RegistryValueKind.DWord);
					key.SetValue("DisableConnectionPooling", DisableConnectionPooling ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("ShowTooltipsAtStartup", ShowTooltipsAtStartup ? 1 : 0, RegistryValueKind.DWord);
					// No value kind is given, and an int is stored as a DWORD.
					key.SetValue("RecoverySaveTimeMS", RecoverySaveTimeMS);
					key.SetValue("UsePremiumGrid", UsePremiumGrid ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("FileDiffExe", FileDiffExe, RegistryValueKind.String);
					key.SetValue("FileDiffArgs", FileDiffArgs, RegistryValueKind.String);
				}

				// The syntax-highlight settings write themselves to FontsAndColors.
				using (RegistryKey key = rootKey.CreateSubKey(FontsAndColorsSubKeyName))
					hiliteSettings.Write(key);

				using (RegistryKey key = rootKey.CreateSubKey(QueryAnalyzerSubKeyName))
				{
					key.SetValue("ShowLineNumbers", QAShowLineNumbers ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("ShowSchema", QAShowSchema ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("GroupBySchema", QAGroupBySchema ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("UseQuotedIDs", QAUseQuotedIDs ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("ObtainDBSizes", QAObtainDBSizes ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("ObtainEntityCounts", QAObtainEntityCounts ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("EnableSyntaxHilite", QAEnableSyntaxHilite ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("WordWrap", QAWordWrap ? 1 : 0, RegistryValueKind.DWord);

					key.SetValue("CopyWithHeaders", QACopyWithHeaders ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("PromptToSaveSQL", QAPromptToSaveSQL ? 1 : 0, RegistryValueKind.DWord);

					key.SetValue("ResultSetLimit", QAResultSetLimit, RegistryValueKind.DWord);
					key.SetValue("NotifyOnResultLimit", QANotifyOnResultLimit ? 1 : 0, RegistryValueKind.DWord);

					key.SetValue("SortColsABC", QASortColsABC ? 1 : 0, RegistryValueKind.DWord);

					key.SetValue("InsertGridCell", QAInsertGridCell ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("InsertGridColumnName", QAInsertGridColumnName ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("TreeEnableDblClick", QATreeEnableDblClick ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("TreeInsertDotAfterDB", QATreeInsertDotAfterDB ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("TreeInsertDotAfterSchema", QATreeInsertDotAfterSchema ? 1 : 0, RegistryValueKind.DWord);
					// Enum values are written as plain integers, which Read then range-checks
					// against Min and Max.
					key.SetValue("TreeInsertColumnFormat", (int)QATreeInsertColumnFormat, RegistryValueKind.DWord);
					key.SetValue("TreeInsertEntityFormatCurrent", (int)QATreeInsertEntityFormatCurrent, RegistryValueKind.DWord);
					key.SetValue("TreeInsertEntityFormat", (int)QATreeInsertEntityFormat, RegistryValueKind.DWord);

					key.SetValue("WrapGridText", QAWrapGridText ? 1 : 0, RegistryValueKind.DWord);
					
					// Written exactly as held, so an empty format saved here falls back to entry 0
					// of the date list on the next Read.
					key.SetValue("ResultDateTimeFormat", QADateTimeFormat, RegistryValueKind.String);
					key.SetValue("ResultIntFormat", QAIntFormat, RegistryValueKind.String);
					key.SetValue("ResultNumericFormat", qaNumericFormat, RegistryValueKind.String);
					// Written as "Y" or "N" to match what StrToBool parses in Read.
					key.SetValue("ByteArrayAsHexString", QAByteArrayAsHexString ? "Y" : "N", RegistryValueKind.String);

					key.SetValue("ExcelUseR1C1", QAExcelUseR1C1 ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("ExcelAutoFilter", QAExcelAutoFilter ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("ExcelFreezeRows", QAExcelFreezeRows, RegistryValueKind.DWord);
					key.SetValue("ExcelFreezeCols", QAExcelFreezeCols, RegistryValueKind.DWord);

					key.SetValue("HistorySize", QAHistorySize, RegistryValueKind.DWord);
					key.SetValue("UseExecImmediateSP", QAUseExecImmediateSP ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("UseExecImmediateSPNoPrompt", QAUseExecImmediateSPNoPrompt ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("ShowRowNumbersInGrid", QAShowRowNumbersInGrid ? 1 : 0, RegistryValueKind.DWord);
					// Writes the enum's numeric value, which matches the numbers Read's switch
					// accepts for the supported modes.
					key.SetValue("GridColumnAutosizeMode", (int)QAGridColumnAutosizeMode, RegistryValueKind.DWord);
					key.SetValue("GridRowAutosizeMode", (int)QAGridRowAutosizeMode, RegistryValueKind.DWord);
					key.SetValue("EnableCustomOutput", QAEnableCustomOutput ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("EnableTextOutput", QAEnableTextOutput ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("EnableGridOutput", QAEnableGridOutput ? 1 : 0, RegistryValueKind.DWord);
					// Escaping is the reverse of the UnescapeDataString calls in Read, so
					// whitespace separators such as tab or CR LF survive the round trip.
					key.SetValue("CsvFieldSeparator", Uri.EscapeDataString(QACsvFieldSeparator.ToString()), RegistryValueKind.String);
					key.SetValue("CsvLineSeparator", Uri.EscapeDataString(QACsvLineSeparator), RegistryValueKind.String);
					key.SetValue("FlashInactiveWindow", QAFlashInactiveWindow ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("MessageBeepOnInactiveWindow", QAMessageBeepOnInactiveWindow ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("MonitorExtrernalFileChanges", QAMonitorExtrernalFileChanges ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("RememberDBForTab", QARememberDBForTab ? 1 : 0, RegistryValueKind.DWord);

					key.SetValue("GridFontName", QAGridFont.Name, RegistryValueKind.String);
					// Converts points back to hundredths, so 8.25 is written as 825 and Read
					// divides by 100 again.
					key.SetValue("GridFontSize", QAGridFont.Size * 100, RegistryValueKind.DWord);
					key.SetValue("GridFontStyle", (int)QAGridFont.Style, RegistryValueKind.DWord);

					key.SetValue("LockEditWhileExecuting", QALockEditWhileExecuting ? 1 : 0, RegistryValueKind.DWord);

					key.SetValue("EnableDragDrop", QAEnableDragDrop ? 1 : 0, RegistryValueKind.DWord);

					key.SetValue("GridAllowFiltering", GridAllowFiltering ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("GridFilteringAction", GridFilteringAction, RegistryValueKind.DWord);
					key.SetValue("GridFilteringType", GridFilteringType, RegistryValueKind.DWord);
					key.SetValue("GridAllowGrouping", GridAllowGrouping ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("GridAllowRowSummaries", GridAllowRowSummaries ? 1 : 0, RegistryValueKind.DWord);
					// Written here as well as in the property setter. No kind is given, so it is
					// stored as a DWORD.
					key.SetValue("GridAggregates", (int)QAGridAggregates);

					key.SetValue("AutoCompleteMode", (int)AutoComplete, RegistryValueKind.DWord);
					// Boolean values are given as DWORDs, so the registry holds 1 or 0, which
					// Read's non-zero test accepts.
					key.SetValue("ACAutoAddBrackets", ACAutoAddBrackets, RegistryValueKind.DWord);
					key.SetValue("ACAutoAddQuotes", ACAutoAddQuotes, RegistryValueKind.DWord);
					key.SetValue("ACAutoAddCommentEnd", ACAutoAddCommentEnd, RegistryValueKind.DWord);

					// Load/unload defaults and database highlight colors write themselves to the
					// same sub-keys Read uses.
					using (RegistryKey subkey = key.CreateSubKey(LoadUnloadSubKeyName))
						LoadDataParams.Save(subkey);

					using (RegistryKey subkey = key.CreateSubKey(DBHiliteSubKeyName))
						DBHiliteColors.Save(subkey);

					using (RegistryKey subkey = key.CreateSubKey(CodeSnippetsSubKeyName))
					{						
						// Must match the switch in Read exactly, so snippets land in the key they
						// are later read from.
						string dbTypeKeyName = string.Empty;
						DatabaseUtils.DataProviderType targetDPT = DatabaseUtils.DataProviderType.None;
						switch (TargetApp)
						{
							case TargetApplication.ANWB:
								dbTypeKeyName = "NZ";
								targetDPT = DatabaseUtils.DataProviderType.NetezzaODBC;	
								break;
							case TargetApplication.AGWB:
								dbTypeKeyName = "GP";
								targetDPT = DatabaseUtils.DataProviderType.GreenplumNative;	
								break;
							case TargetApplication.ATWB:
								dbTypeKeyName = "TD";
								targetDPT = DatabaseUtils.DataProviderType.TeradataNative;	
								break;
							case TargetApplication.AHWB:
								dbTypeKeyName = "HD";
								targetDPT = DatabaseUtils.DataProviderType.HUGEdataUsingMSSQL;	
								break;
							case TargetApplication.APWB:
								dbTypeKeyName = "PA";
								targetDPT = DatabaseUtils.DataProviderType.ParAccelODBC;	
								break;
							case TargetApplication.ARWB:
								dbTypeKeyName = "RS";
								targetDPT = DatabaseUtils.DataProviderType.Redshift;	
								break;
							case TargetApplication.AHADOOPWB:
								dbTypeKeyName = "HADOOP";
								targetDPT = DatabaseUtils.DataProviderType.Redshift;	
								break;
						}

						using (RegistryKey subsubkey = subkey.CreateSubKey(dbTypeKeyName))
						{
							// GetCodeSnippets maps provider variants to their stored key. A
							// missing entry leaves the sub-key created but empty.
							CodeSnippets cs = GetCodeSnippets(targetDPT);
							if (cs != null)
								cs.Save(subsubkey);
						}

						// Saved under the same conditions Read loads them, so a provider whose
						// marker key is gone is neither read nor written.
						if (MSSQLDiscovered)
						{
							using (RegistryKey subsubkey = subkey.CreateSubKey(MSSubKeyName))
							{
								CodeSnippets cs = GetCodeSnippets(DatabaseUtils.DataProviderType.SqlServerNative);
								if (cs != null)
									cs.Save(subsubkey);
							}
						}
						
						if (MySqlDiscovered)
						{
							using (RegistryKey subsubkey = subkey.CreateSubKey(MySqlSubKeyName))
							{
								CodeSnippets cs = GetCodeSnippets(DatabaseUtils.DataProviderType.MySqlNative);
								if (cs != null)
									cs.Save(subsubkey);
							}
						}

						if (EnableGenericConnections)
						{
							List<DriverUtils.DriverInfo> driverInfoList = DriverUtils.CompositeODBCDrivers;
							bool haveCompositeODBCDrivers = driverInfoList != null && driverInfoList.Count > 0;
							if (haveCompositeODBCDrivers)
							{
								using (RegistryKey subsubkey = subkey.CreateSubKey(CompositeSubKeyName))
								{
									CodeSnippets cs = GetCodeSnippets(DatabaseUtils.DataProviderType.CompositeODBC);
									if (cs != null)
										cs.Save(subsubkey);
								}
							}
						}
					}

					using (RegistryKey subkey = key.CreateSubKey(ExtensionsSubKeyName))
						Extensions.Save(subkey, rootKey); // active extensions are user-dependent and are saved to CurrentUser hive

					using (RegistryKey subkey = key.CreateSubKey(ToolbarSubKeyName))
						QAToolStripConfig.Save(subkey);

					// The exec-to-file settings go through the same private method that the public
					// SaveExecToFileParams uses.
					SaveExecToFileParams(key);
				}
					
				// ScriptDB, DiffScript, DumpRunner and UDXDesigner sections mirror the value names
				// Read uses.
				using (RegistryKey key = rootKey.CreateSubKey(ScriptDBSubKeyName))
				{
					key.SetValue("ShowSchema", SDShowSchema ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("UseQuotedIDs", SDUseQuotedIDs ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue(ScriptDBSubKeyName, SDScriptDB ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckTables", SDCheckAllTables ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckViews", SDCheckAllViews ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckMatViews", SDCheckAllMatViews ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckExtTables", SDCheckAllExtTables ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckSequences", SDCheckAllSequences ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckSPs", SDCheckAllSPs ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckSynonyms", SDCheckAllSynonyms ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckAllScalarFunctions", SDCheckAllScalarFunctions ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckAllTableFunctions", SDCheckAllTableFunctions ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckAllUDFs", SDCheckAllUDFs ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckAllUDAs", SDCheckAllUDAs ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckAllWindowFunctions", SDCheckAllWindowFunctions ? 1 : 0, RegistryValueKind.DWord);

				}

				using (RegistryKey key = rootKey.CreateSubKey(DiffSubKeyName))
				{
					key.SetValue("ShowSchema", DiffShowSchema ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("UseQuotedIDs", DiffUseQuotedIDs ? 1 : 0, RegistryValueKind.DWord);
					
					key.SetValue("DiffOnly", DiffDiffOnly ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckAlter", DiffCheckAlter ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckCreate", DiffCheckCreate ? 1 : 0, RegistryValueKind.DWord);
					key.SetValue("CheckDrop", DiffCheckDrop ? 1 : 0, RegistryValueKind.DWord);
				}

				using (RegistryKey key = rootKey.CreateSubKey(DumpSubKeyName))
				{
					key.SetValue("ResultSetLimit", DumpResultSetLimit, RegistryValueKind.DWord);
				}

				using (RegistryKey key = rootKey.CreateSubKey(UDXSubKeyName))
				{
					key.SetValue("AutoSaveOnRun", UDXAutoSaveOnRun ? 1 : 0);
				}
			}

			// Raised only after every section above has been written without an exception.
			if (ConfigChanged != null)
				ConfigChanged(this, EventArgs.Empty);

			// A "0" in the root name is treated as a sign that the {0} placeholder was never
			// filled through AppSubkeyName. The settings have already been written under that name
			// by this point, so the code only logs the command line and stack frames. Errors while
			// logging are ignored.
			if (RootRegKeyName.Contains("0"))
			{
				try
				{
					Utilities.Log.error("Root reg key name has not been initialized properly.");
					Utilities.Log.trace(Environment.CommandLine);
					var st = new System.Diagnostics.StackTrace();
					var sf = st.GetFrames();
					foreach (var method in sf)
					{
						Utilities.Log.trace("{0} : {1} : {2}", method.GetMethod().ReflectedType, method.GetMethod().Name, method.GetFileName());
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// Saves only the exec-to-file settings. Returns true on success, or false after logging
		/// when any registry step throws.
		/// </summary>
		public bool SaveExecToFileParams()
		{
			try
			{
				using (RegistryKey rootKey = Registry.CurrentUser.CreateSubKey(RootRegKeyName))
					using (RegistryKey key = rootKey.CreateSubKey(QueryAnalyzerSubKeyName))
					{
						SaveExecToFileParams(key);
						return true;
					}
			}
			catch (Exception ex)
			{
        Utilities.Log.error(ex);
			}
			return false;
		}
		
		/// <summary>
		/// The caller passes the QueryAnalyzer key, and the ExecToFile sub-key is created below it.
		/// The delimiter is stored as a one-character string, which Read turns back into its first
		/// character.
		/// </summary>
		private void SaveExecToFileParams(RegistryKey subkey)
		{
			using (RegistryKey key = subkey.CreateSubKey(ExecToFileSubKeyName))
			{
				key.SetValue("LastLocation", QAETFLastLocation, RegistryValueKind.String);
				key.SetValue("Delimiter", QAETFDelimiter.ToString(), RegistryValueKind.String);
				key.SetValue("NullValue", QAETFNullValue, RegistryValueKind.String);
				key.SetValue("WriteHeaders", QAETFWriteHeaders ? 1 : 0, RegistryValueKind.DWord);
				key.SetValue("IgnoreEmpty", QAETFIgnoreEmpty ? 1 : 0, RegistryValueKind.DWord);
				key.SetValue("LineEndings", QAETFLineEndings, RegistryValueKind.String);
				key.SetValue("Encoding", QAETFEncoding, RegistryValueKind.String);
				key.SetValue("WriteBOM", QAETFWriteBOM ? 1 : 0, RegistryValueKind.DWord);
				key.SetValue("SingleFile", QAETFSingleFile ? 1 : 0, RegistryValueKind.DWord);
				key.SetValue("Compression", QAETFCompression, RegistryValueKind.String);
			}
		}

		/// <summary>
		/// Returns the stored object in whatever registry type it has, so each caller's cast must
		/// match: a DWORD 5 comes back as a boxed int, but a string "5" makes an (int) cast throw
		/// in the caller. A missing value, a null result, or any exception here (a null key
		/// included) gives defaultValue.
		/// </summary>
		public static object SafeGetRegistryValue(RegistryKey key, string name, object defaultValue)
		{
			try
			{
				object result = key.GetValue(name, defaultValue);
				if (result == null)
					result = defaultValue;
				return result;
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Deletes a value if present. A missing value or any other failure is ignored.
		/// </summary>
		public static void SafeDeleteRegistryValue(RegistryKey key, string name)
		{
			try
			{
				key.DeleteValue(name);
			}
			catch { }
		}
		
		public bool UseSyntaxEditor
		{
			get { return useSyntaxEditor; }
		}

		public bool ConnectionsInRegistry
		{
			get { return connectionsInRegistry; }
		}

		public SyntaxHiliteSettings HiliteSettings
		{
			get { return hiliteSettings; }
		}

		/// <summary>
		/// A value is accepted only if the current time formats with it without an exception.
		/// Otherwise the field becomes empty and the error is logged, so the getter returns empty
		/// rather than the rejected text.
		/// </summary>
		public string QADateTimeFormat
		{
			get
			{
				return qaDateTimeFormat;
			}
			set
			{
				try
				{
					DateTime.Now.ToString(value);
					qaDateTimeFormat = value;
				}
				catch (Exception ex)
				{
					qaDateTimeFormat = string.Empty;
          Utilities.Log.error(ex);
				}
			}
		}

		/// <summary>
		/// Validated by formatting 0.0. A rejected format leaves an empty string, which means
		/// default formatting.
		/// </summary>
		public string QANumericFormat
		{
			get
			{
				return qaNumericFormat;
			}
			set
			{
				try
				{
					(0.0).ToString(value);
					qaNumericFormat = value;
				}
				catch (Exception ex)
				{
					qaNumericFormat = string.Empty;
          Utilities.Log.error(ex);
				}
			}
		}

		/// <summary>
		/// Validated by formatting the integer 0, with the same empty fallback on failure.
		/// </summary>
		public string QAIntFormat
		{
			get
			{
				return qaIntFormat;
			}
			set
			{
				try
				{
					(0).ToString(value);
					qaIntFormat = value;
				}
				catch (Exception ex)
				{
					qaIntFormat = string.Empty;
          Utilities.Log.error(ex);
				}
			}
		}

		public bool QAByteArrayAsHexString { get; set; }

		/// <summary>
		/// Looks up the application configuration file's appSettings. A config-dependent lookup
		/// tries the "_release" name first and recurses once with the plain name when that is
		/// missing: "Foo" checks "Foo_release", then "Foo". A null key name returns null.
		/// </summary>
		public object GetConfigValue(string keyName, bool isConfigDependent)
		{
			if (keyName != null)
			{
        string appsetName = isConfigDependent ? GetConfigDependentSettingName(keyName) : keyName;
        object val = System.Configuration.ConfigurationManager.AppSettings[appsetName];

        if (val == null)
        {
          if (isConfigDependent)
            val = GetConfigValue(keyName, false);
        }
        return val;
			}
			else
			{
				return null;
			}
		}

    /// <summary>
    /// Returns defValue when no setting is found. The ToString failure branch falls back to
    /// defValue as well.
    /// </summary>
    public string GetConfigString(string keyName, string defValue, bool isConfigDependent)
		{
			object val = GetConfigValue(keyName, isConfigDependent);
      if (val != null)
      {
        try
        {
          return val.ToString();
        }
        catch
        {
          return defValue;
        }
      }


      return defValue;
		}

		/// <summary>
		/// The sentinel "invalid" fails bool.TryParse, so a missing setting yields defValue. Only
		/// "true" or "false" (any case) parse, so a setting of "1" also yields defValue.
		/// </summary>
		public bool GetConfigBool(string keyName, bool defValue, bool isConfigDependent)
		{
			string val = GetConfigString(keyName, "invalid", isConfigDependent);
			bool res = defValue;
			if (!bool.TryParse(val, out res))
				res = defValue;
			return res;
		}

		/// <summary>
		/// Same sentinel scheme: a missing or non-numeric setting yields defValue.
		/// </summary>
		public int GetConfigInt(string keyName, int defValue, bool isConfigDependent)
		{
			string val = GetConfigString(keyName, "invalid", isConfigDependent);
			int res = defValue;
			if (!int.TryParse(val, out res))
				res = defValue;
			return res;
		}

		/// <summary>
		/// Same sentinel scheme, with the parse following the current culture's date rules.
		/// </summary>
		public DateTime GetConfigDate(string keyName, DateTime defValue, bool isConfigDependent)
		{
			string val = GetConfigString(keyName, "invalid", isConfigDependent);
			DateTime res = defValue;
			if (!DateTime.TryParse(val, out res))
				res = defValue;
			return res;
		}

		/// <summary>
		/// Appends the suffix used for config-dependent lookups in GetConfigValue.
		/// </summary>
		public string GetConfigDependentSettingName(string settingName)
		{
			return settingName + "_release";
		}

		public Form MainForm { get; set; }

		public LoadDataParams LoadDataParams
		{
			get { return loadDataParams; }
		}
		
		/// <summary>
		/// Not cached. Every get and set opens the Forums key, creating it if needed. A missing
		/// value, or any exception on read, gives true. The setter writes at once and ignores
		/// failures.
		/// </summary>
		public bool ForumVerticalLayout
		{
			get
			{
				try
				{
					using (RegistryKey rootKey = Registry.CurrentUser.CreateSubKey(RootRegKeyName)) 
						using (RegistryKey key = rootKey.CreateSubKey(ForumsSubKeyName))
							return (int)SafeGetRegistryValue(key, "VerticalLayout", 1) != 0;
				}
				catch
				{
					return true;
				}
			}
			set
			{
				try
				{
					using (RegistryKey rootKey = Registry.CurrentUser.CreateSubKey(RootRegKeyName))
						using (RegistryKey key = rootKey.CreateSubKey(ForumsSubKeyName))
							key.SetValue("VerticalLayout", value ? 1 : 0, RegistryValueKind.DWord);
				}
				catch { }
			}
		}

		/// <summary>
		/// Netezza and Greenplum provider variants are folded onto the single provider type Read
		/// stores their snippets under. Every other type is looked up as given. Returns null when
		/// nothing was loaded for that provider.
		/// </summary>
		public CodeSnippets GetCodeSnippets(DatabaseUtils.DataProviderType providerType)
		{
			CodeSnippets cs = null;

			if (DatabaseUtils.IsNetezza(providerType))
				CodeSnippets.TryGetValue(DatabaseUtils.DataProviderType.NetezzaODBC, out cs);
			else if (DatabaseUtils.IsGreenPlum(providerType))
				CodeSnippets.TryGetValue(DatabaseUtils.DataProviderType.GreenplumNative, out cs);
			else
				CodeSnippets.TryGetValue(providerType, out cs);
			
			return cs;
		}
	}
}
