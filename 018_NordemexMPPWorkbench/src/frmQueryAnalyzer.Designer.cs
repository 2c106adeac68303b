namespace Nordemex.MPP.Workbench
{
	partial class frmQueryAnalyzer
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryOpen;
		private System.Windows.Forms.ToolStripMenuItem mnuQuerySave;
		private System.Windows.Forms.ToolStripMenuItem mnuQuerySaveAs;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryMRU;
		private System.Windows.Forms.ToolStripMenuItem mnuQuerySetOpen;
		private System.Windows.Forms.ToolStripMenuItem mnuQuerySetSave;
		private System.Windows.Forms.ToolStripMenuItem mnuQuerySetSaveAs;
		private System.Windows.Forms.ToolStripMenuItem mnuFilePrint;
		private System.Windows.Forms.ToolStripMenuItem mnuFileSendEmail;
		private System.Windows.Forms.ToolStripMenuItem mnuFileCompressAndSendEmail;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem mnuEditUndo;
		private System.Windows.Forms.ToolStripMenuItem mnuEditRedo;
		private System.Windows.Forms.ToolStripMenuItem mnuEditCut;
		private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
		private System.Windows.Forms.ToolStripMenuItem mnuEditCopyWithHeaders;
		private System.Windows.Forms.ToolStripMenuItem mnuEditPaste;
		private System.Windows.Forms.ToolStripMenuItem mnuEditFind;
		private System.Windows.Forms.ToolStripMenuItem mnuEditFindAgain;
		private System.Windows.Forms.ToolStripMenuItem mnuEditReplace;
		private System.Windows.Forms.ToolStripMenuItem mnuEditGotoLine;
		private System.Windows.Forms.ToolStripMenuItem mnuEditMakeUpper;
		private System.Windows.Forms.ToolStripMenuItem mnuEditMakeLower;
		private System.Windows.Forms.ToolStripMenuItem mnuEditChangeCase;
		private System.Windows.Forms.ToolStripMenuItem mnuEditCase;
		private System.Windows.Forms.ToolStripMenuItem mnuEditCommentSelection;
		private System.Windows.Forms.ToolStripMenuItem mnuEditUncommentSelection;
		private System.Windows.Forms.ToolStripMenuItem mnuEditTabifySelection;
		private System.Windows.Forms.ToolStripMenuItem mnuEditUntabifySelection;
		private System.Windows.Forms.ToolStripMenuItem mnuEditOutliningExpand;
		private System.Windows.Forms.ToolStripMenuItem mnuEditOutliningCollapse;
		private System.Windows.Forms.ToolStripMenuItem mnuEditOutlining;
		private System.Windows.Forms.ToolStripMenuItem mnuEdit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryExecute;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryExecuteAll;
		private System.Windows.Forms.ToolStripMenuItem mnuExecuteAsSingleBatch;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryExecToFile;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryExecuteWithSPUUtilizationMonitor;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryExplain;
		private System.Windows.Forms.ToolStripMenuItem mnuQuerySelectFocused;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryAbort;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryNewTab;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryNextQueryTab;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryPrevQueryTab;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryGotoTree;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryGotoQuery;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryGotoResults;
		private System.Windows.Forms.ToolStripMenuItem mnuQuerySnippet;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryWordWrap;
		private System.Windows.Forms.ToolStripMenuItem mnuQueryOptions;
		private System.Windows.Forms.ToolStripMenuItem mnuCurrentQueryOptions;
		private System.Windows.Forms.ToolStripMenuItem mnuQuery;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem mnuResultsGoto0;
		private System.Windows.Forms.ToolStripMenuItem mnuResultsGoto1;
		private System.Windows.Forms.ToolStripMenuItem mnuResultsGoto2;
		private System.Windows.Forms.ToolStripMenuItem mnuResultsGoto3;
		private System.Windows.Forms.ToolStripMenuItem mnuResultsGoto4;
		private System.Windows.Forms.ToolStripMenuItem mnuResultsGoto5;
		private System.Windows.Forms.ToolStripMenuItem mnuResultsGoto6;
		private System.Windows.Forms.ToolStripMenuItem mnuResultsGoto7;
		private System.Windows.Forms.ToolStripMenuItem mnuResultsGoto8;
		private System.Windows.Forms.ToolStripMenuItem mnuResultsGoto9;
		private System.Windows.Forms.ToolStripMenuItem mnuResultsGoto;
		private System.Windows.Forms.ToolStripMenuItem mnuResultsClear;
		private System.Windows.Forms.ToolStripMenuItem mnuResults;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTableAdvancedChangeOrganizeOn;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTablesItem0;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTablesItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTablesItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTablesItem4;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTablesItem5;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTablesItem6;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTablesItem7;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTablesItem8;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTablesItem9;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTablesItem10;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTables;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectViewsItem0;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectViewsItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectViewsItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectViewsItem3;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectViewsItem4;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectViewsItem5;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectViews;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectMatViewsItem0;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectMatViewsItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectMatViewsItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectMatViews;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectExtTablesItem0;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectExtTablesItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectExtTablesItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectExtTables;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSPsItem0;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSPsItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSPsItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSPsItem3;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSPsItem4;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSPsItem5;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSPs;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectUDFNew;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectUDFNewUDTF;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectUDFsItem0;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectUDFsItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectUDFsItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectUDFsItem3;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectUDFsItem4;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectUDFs;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSFsItem0;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSFsItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSFsItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSFs;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTFsItem0;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTFsItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTFsItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectTFs;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectAggregatesItem0;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectAggregatesItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectAggregatesItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectAggregatesItem3;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectAggregates;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSequencesItem0;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSequencesItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSequencesItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSequences;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSynonymEditComment;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSynonymsItem0;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSynonymsItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSynonymsItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectSynonyms;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectUDXNew;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectWindowFunctionNew;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectDBAnalyzeDB;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectDBAnalyzeDBData;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectDBGroom;
		private System.Windows.Forms.ToolStripMenuItem mnuObjectServerDiskUsage;
		private System.Windows.Forms.ToolStripMenuItem mnuObject;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem pmnuViewEntitySchema;
		private System.Windows.Forms.ToolStripMenuItem mnuViewGroupBySchema;
		private System.Windows.Forms.ToolStripMenuItem pmnuViewQuotedIdentifiers;
		private System.Windows.Forms.ToolStripMenuItem pmnuViewSortABC;
		private System.Windows.Forms.ToolStripMenuItem pmnuViewFiltersNone;
		private System.Windows.Forms.ToolStripMenuItem pmnuViewFiltersSelect;
		private System.Windows.Forms.ToolStripMenuItem pmnuViewFilters;
		private System.Windows.Forms.ToolStripMenuItem pmnuViewDBGrouping;
		private System.Windows.Forms.ToolStripMenuItem pmnuViewToggleObjectBrowser;
		private System.Windows.Forms.ToolStripMenuItem mnuViewQueryHistory;
		private System.Windows.Forms.ToolStripMenuItem mnuView;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem mnuToolsDataUpload;
		private System.Windows.Forms.ToolStripMenuItem mnuGlobalOptions;
		private System.Windows.Forms.ToolStripMenuItem mnuTools;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripMenuItem mnuHelpSQLReference;
		private System.Windows.Forms.ToolStripMenuItem mnuHelpSysInfo;
		private System.Windows.Forms.ToolStripMenuItem mnuHelp;
		private System.Windows.Forms.ToolStripMenuItem mnuPlugins;
		private System.Windows.Forms.ToolStripMenuItem mnuExecuteAtCursor;
		private System.Windows.Forms.ToolStripMenuItem mnuExecuteAll;
		private System.Windows.Forms.ToolStripMenuItem mnuExecuteAsSingleBatchTool;
		private System.Windows.Forms.ToolStripMenuItem mnuExecuteInAllDBs;
		private System.Windows.Forms.ToolStripMenuItem mnuExecuteInSelectedDBs;
		private System.Windows.Forms.ToolStripMenuItem mnuExecuteToFile;
		private System.Windows.Forms.ToolStripMenuItem mnuExecuteWithLog;
		private System.Windows.Forms.ToolStripMenuItem mnuExecuteWithSPUUtilizationMonitor;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridCopy;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridWithHeaders;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridExport;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridOpenInExcel;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridShowSingleRowGrid;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridColumnPropertiesDataBars;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridColumnPropertiesFreqDistrib;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridColumnPropertiesPareto;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridColumnProperties;
		private System.Windows.Forms.ToolStripMenuItem pmnuSQLCut;
		private System.Windows.Forms.ToolStripMenuItem pmnuSQLCopy;
		private System.Windows.Forms.ToolStripMenuItem pmnuSQLPaste;
		private System.Windows.Forms.ToolStripMenuItem pmnuSQLFind;
		private System.Windows.Forms.ToolStripMenuItem pmnuSQLFindAgain;
		private System.Windows.Forms.ToolStripMenuItem pmnuSQLReplace;
		private System.Windows.Forms.ToolStripMenuItem pmnuSQLOpen;
		private System.Windows.Forms.ToolStripMenuItem pmnuSQLOptions;
		private System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsNewTab;
		private System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsRename;
		private System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsSave;
		private System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsCloseActive;
		private System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsCloseAll;
		private System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsCloseAllNotRunningButActive;
		private System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsMoveTab;
		private System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsShell;
		private System.Windows.Forms.ToolStripMenuItem pmnuResultTabRenameActive;
		private System.Windows.Forms.ToolStripMenuItem pmnuResultTabFullScreen;
		private System.Windows.Forms.ToolStripMenuItem pmnuResultTabCloseCurrent;
		private System.Windows.Forms.ToolStripMenuItem pmnuResultTabCloseAll;
		private System.Windows.Forms.ToolStripMenuItem btnAggsAvg;
		private System.Windows.Forms.ToolStripMenuItem btnAggsCount;
		private System.Windows.Forms.ToolStripMenuItem btnAggsNumCount;
		private System.Windows.Forms.ToolStripMenuItem btnAggsMin;
		private System.Windows.Forms.ToolStripMenuItem btnAggsMax;
		private System.Windows.Forms.ToolStripMenuItem btnAggsSum;
		private System.Windows.Forms.ToolStripMenuItem btnAggsCountDistinct;
		private System.Windows.Forms.ContextMenuStrip pmnuGrid;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private System.Windows.Forms.ContextMenuStrip pmnuSQL;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
		private System.Windows.Forms.ContextMenuStrip pmnuQueryTabs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
		private System.Windows.Forms.ContextMenuStrip pmnuResultsTabs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
		private System.Windows.Forms.ContextMenuStrip pmnuAggregates;
		private System.Windows.Forms.ContextMenu pmnuEntities;
		private System.Windows.Forms.MenuItem pmnuEntitiesScriptDDLToClip;
		private System.Windows.Forms.MenuItem pmnuEntitiesScriptDDLToQuery;
		private System.Windows.Forms.MenuItem pmnuEntitiesScriptDDLToQueryNew;
		private System.Windows.Forms.MenuItem pmnuEntitiesScriptChildObjects;
		private System.Windows.Forms.MenuItem menuItemSep20;
		private System.Windows.Forms.MenuItem pmnuEntitiesCopy;
		private System.Windows.Forms.MenuItem pmnuEntitiesNewView;
		private System.Windows.Forms.MenuItem menuItemSep21;
		private System.Windows.Forms.MenuItem pmnuEntitiesRefresh;
		private System.Windows.Forms.ContextMenu pmnuTable;
		private System.Windows.Forms.MenuItem pmnuTableScriptDDLToClip;
		private System.Windows.Forms.MenuItem pmnuTableScriptDDLToQuery;
		private System.Windows.Forms.MenuItem pmnuTableScriptDDLToQueryNew;
		private System.Windows.Forms.MenuItem menuItemSep22;
		private System.Windows.Forms.MenuItem pmnuScriptRenameToClip;
		private System.Windows.Forms.MenuItem pmnuScriptRenameToQuery;
		private System.Windows.Forms.MenuItem pmnuScriptRenameToQueryNew;
		private System.Windows.Forms.MenuItem menuItemSep23;
		private System.Windows.Forms.MenuItem pmnuTableCopyName;
		private System.Windows.Forms.MenuItem pmnuTableEditComment;
		private System.Windows.Forms.MenuItem pmnuTableReorder;
		private System.Windows.Forms.MenuItem pmnuTableChangeOrganizeOn;
		private System.Windows.Forms.MenuItem pmnuTableGenerateInserts;
		private System.Windows.Forms.MenuItem pmnuTableShowStorage;
		private System.Windows.Forms.MenuItem pmnuTableAnalyzeTable;
		private System.Windows.Forms.MenuItem pmnuTableGroom;
		private System.Windows.Forms.MenuItem menuItemSep24;
		private System.Windows.Forms.MenuItem pmnuTableDrop;
		private System.Windows.Forms.MenuItem pmnuTableRefresh;
		private System.Windows.Forms.ContextMenu pmnuView;
		private System.Windows.Forms.MenuItem pmnuViewScriptDDLToClip;
		private System.Windows.Forms.MenuItem pmnuViewScriptDDLToQuery;
		private System.Windows.Forms.MenuItem pmnuViewScriptDDLToQueryNew;
		private System.Windows.Forms.MenuItem pmnuViewScriptRenameToClip;
		private System.Windows.Forms.MenuItem pmnuViewScriptRenameToQuery;
		private System.Windows.Forms.MenuItem pmnuViewScriptRenameToQueryNew;
		private System.Windows.Forms.MenuItem menuItemSep25;
		private System.Windows.Forms.MenuItem pmnuViewCopyName;
		private System.Windows.Forms.MenuItem pmnuViewEdit;
		private System.Windows.Forms.MenuItem pmnuViewDrop;
		private System.Windows.Forms.MenuItem pmnuViewRefresh;
		private System.Windows.Forms.ContextMenu pmnuViews;
		private System.Windows.Forms.MenuItem pmnuViewsNew;
		private System.Windows.Forms.MenuItem pmnuViewsScriptChildObjects;
		private System.Windows.Forms.MenuItem pmnuViewsCopy;
		private System.Windows.Forms.MenuItem pmnuViewsRefresh;
		private System.Windows.Forms.ContextMenu pmnuSP;
		private System.Windows.Forms.MenuItem pmnuSPScriptDDLToClip;
		private System.Windows.Forms.MenuItem pmnuSPScriptDDLToQuery;
		private System.Windows.Forms.MenuItem pmnuSPScriptDDLToQueryNew;
		private System.Windows.Forms.MenuItem menuItemSep26;
		private System.Windows.Forms.MenuItem pmnuSPCopyName;
		private System.Windows.Forms.MenuItem pmnuSPEditProcedure;
		private System.Windows.Forms.MenuItem pmnuSPDropProcedure;
		private System.Windows.Forms.ContextMenu pmnuSPs;
		private System.Windows.Forms.MenuItem pmnuSPCreateProcedure;
		private System.Windows.Forms.MenuItem pmnuSPsScriptChildObjects;
		private System.Windows.Forms.MenuItem pmnuSPsCopy;
		private System.Windows.Forms.MenuItem pmnuSPsRefresh;
		private System.Windows.Forms.ContextMenu pmnuUDF;
		private System.Windows.Forms.MenuItem pmnuUDFScriptDDLToClip;
		private System.Windows.Forms.MenuItem pmnuUDFScriptDDLToQuery;
		private System.Windows.Forms.MenuItem pmnuUDFScriptDDLToQueryNew;
		private System.Windows.Forms.MenuItem menuItemSep27;
		private System.Windows.Forms.MenuItem pmnuUDFCopyName;
		private System.Windows.Forms.MenuItem pmnuUDFEdit;
		private System.Windows.Forms.MenuItem pmnuUDFEditComment;
		private System.Windows.Forms.ContextMenu pmnuAggregate;
		private System.Windows.Forms.MenuItem pmnuAggregateScriptDDLToClip;
		private System.Windows.Forms.MenuItem pmnuAggregateScriptDDLToQuery;
		private System.Windows.Forms.MenuItem pmnuAggregateScriptDDLToQueryNew;
		private System.Windows.Forms.MenuItem menuItemSep28;
		private System.Windows.Forms.MenuItem pmnuAggregateCopyName;
		private System.Windows.Forms.MenuItem pmnuAggregateEditComment;
		private System.Windows.Forms.ContextMenu pmnuColumn;
		private System.Windows.Forms.MenuItem pmnuColumnCopyName;
		private System.Windows.Forms.MenuItem pmnuColumnEditComment;
		private System.Windows.Forms.MenuItem menuItemSep29;
		private System.Windows.Forms.MenuItem pmnuColumnShowCount;
		private System.Windows.Forms.MenuItem pmnuColumnShowDistinct100;
		private System.Windows.Forms.MenuItem pmnuColumnChartsFreq;
		private System.Windows.Forms.ContextMenu pmnuViewColumn;
		private System.Windows.Forms.MenuItem pmnuViewColumnCopyName;
		private System.Windows.Forms.MenuItem pmnuViewColumnEditComment;
		private System.Windows.Forms.ContextMenu pmnuComment;
		private System.Windows.Forms.MenuItem pmnuCommentEdit;
		private System.Windows.Forms.MenuItem pmnuCommentCopyName;
		private System.Windows.Forms.ContextMenu pmnuDatabase;
		private System.Windows.Forms.MenuItem pmnuDatabaseSetCurrent;
		private System.Windows.Forms.MenuItem pmnuDatabaseScriptDB;
		private System.Windows.Forms.MenuItem pmnuDatabaseAnalyzeDB;
		private System.Windows.Forms.MenuItem pmnuDatabaseGroom;
		private System.Windows.Forms.MenuItem menuItemSep30;
		private System.Windows.Forms.MenuItem pmnuDatabaseShowSessions;
		private System.Windows.Forms.MenuItem pmnuDatabaseShowQueryHistory;
		private System.Windows.Forms.MenuItem pmnuDatabaseShowTablesSize;
		private System.Windows.Forms.MenuItem menuItemSep31;
		private System.Windows.Forms.MenuItem pmnuDatabaseCopyName;
		private System.Windows.Forms.MenuItem pmnuDatabaseRefresh;
		private System.Windows.Forms.ContextMenu pmnuDatabases;
		private System.Windows.Forms.MenuItem pmnuDatabasesRefresh;
		private System.Windows.Forms.ContextMenu pmnuSequence;
		private System.Windows.Forms.MenuItem pmnuSequenceScriptDDLToClip;
		private System.Windows.Forms.MenuItem pmnuSequenceScriptDDLToQuery;
		private System.Windows.Forms.MenuItem pmnuSequenceScriptDDLToQueryNew;
		private System.Windows.Forms.MenuItem pmnuSequenceCopyName;
		private System.Windows.Forms.ContextMenu pmnuSequences;
		private System.Windows.Forms.MenuItem pmnuSequencesScriptChildObjects;
		private System.Windows.Forms.MenuItem pmnuSequencesRefresh;
		private System.Windows.Forms.ContextMenu pmnuServer;
		private System.Windows.Forms.MenuItem pmnuServerSysMonitor;
		private System.Windows.Forms.MenuItem pmnuServerRefresh;
		private System.Windows.Forms.ContextMenu pmnuSecurity;
		private System.Windows.Forms.MenuItem pmnuSecurityRefresh;
		private System.Windows.Forms.ContextMenu pmnuSchema;
		private System.Windows.Forms.MenuItem pmnuSchemaScriptChildObjects;
		private System.Windows.Forms.MenuItem pmnuSchemaCopyName;
		private System.Windows.Forms.MenuItem pmnuSchemaRefresh;
		private System.Windows.Forms.ToolStripSplitButton btnExecute;
		private System.Windows.Forms.ToolStripButton btnAbort;
		private System.Windows.Forms.ToolStripButton btnExplain;
		private System.Windows.Forms.ToolStripComboBox cbxDatabases;
		private System.Windows.Forms.ToolStripButton btnUndo;
		private System.Windows.Forms.ToolStripButton btnRedo;
		private System.Windows.Forms.ToolStripButton btnCut;
		private System.Windows.Forms.ToolStripButton btnCopy;
		private System.Windows.Forms.ToolStripButton btnCopyWithHeaders;
		private System.Windows.Forms.ToolStripButton btnPaste;
		private System.Windows.Forms.ToolStripButton btnFind;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator32;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator33;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator34;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator35;
		private System.Windows.Forms.MenuStrip mnuMain;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.ToolStripProgressBar pbrProgress;
		private System.Windows.Forms.ToolStripStatusLabel imgExecuting;
		private System.Windows.Forms.ToolStripStatusLabel lblQueryTime;
		private System.Windows.Forms.ToolStripStatusLabel lblExecStats;
		private System.Windows.Forms.ToolStripStatusLabel lblAggregates;
		private System.Windows.Forms.ToolStripStatusLabel lblFileName;
		private System.Windows.Forms.ToolStripStatusLabel lblFileModified;
		private System.Windows.Forms.ToolStripStatusLabel lblPos;
		private System.Windows.Forms.ToolStripStatusLabel lblUser;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ImageList imlTree;
		private System.Windows.Forms.ImageList imlInfo;
		private System.Windows.Forms.ToolTip tipTabs;
		private System.Windows.Forms.ToolTip tipSQLInfo;
		private System.Windows.Forms.Timer tmrClose;
		private System.Windows.Forms.Timer tmrExecTime;
		private System.Windows.Forms.Timer tmrFocus;
		private System.Windows.Forms.OpenFileDialog dlgOpenQuerySet;
		private System.Windows.Forms.SaveFileDialog dlgSave;
		private System.Windows.Forms.SaveFileDialog dlgSaveQuerySet;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.TreeView trvDB;
		private Nordemex.MPP.Workbench.QryAnalyzer.ctlQuerySetTree ctlQuerySetTree1;
		private System.Windows.Forms.TabPage pageObjectTree;
		private System.Windows.Forms.TabPage pageQuerySet;
		private System.Windows.Forms.TabControl tabTree;
		private System.Windows.Forms.TabPage tabNewQuery;
		private Nordemex.MPP.UI.MyTabControl tabQueries;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mnuQueryOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuerySave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuerySaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryMRU = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuerySetOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuerySetSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuerySetSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileSendEmail = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileCompressAndSendEmail = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCut = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCopyWithHeaders = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditFind = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditFindAgain = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditReplace = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditGotoLine = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditMakeUpper = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditMakeLower = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditChangeCase = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCase = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCommentSelection = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditUncommentSelection = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditTabifySelection = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditUntabifySelection = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditOutliningExpand = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditOutliningCollapse = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditOutlining = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuQueryExecute = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryExecuteAll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExecuteAsSingleBatch = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryExecToFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryExecuteWithSPUUtilizationMonitor = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryExplain = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuerySelectFocused = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryAbort = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryNewTab = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryNextQueryTab = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryPrevQueryTab = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryGotoTree = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryGotoQuery = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryGotoResults = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuerySnippet = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryWordWrap = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCurrentQueryOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuery = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuResultsGoto0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGoto1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGoto2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGoto3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGoto4 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGoto5 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGoto6 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGoto7 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGoto8 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGoto9 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGoto = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsClear = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResults = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTableAdvancedChangeOrganizeOn = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTablesItem0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTablesItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTablesItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTablesItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTablesItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTablesItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTablesItem7 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTablesItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTablesItem9 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTablesItem10 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTables = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuObjectViewsItem0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectViewsItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectViewsItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectViewsItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectViewsItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectViewsItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectViews = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectMatViewsItem0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectMatViewsItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectMatViewsItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectMatViews = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectExtTablesItem0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectExtTablesItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectExtTablesItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectExtTables = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSPsItem0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSPsItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSPsItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSPsItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSPsItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSPsItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSPs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectUDFNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectUDFNewUDTF = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectUDFsItem0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectUDFsItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectUDFsItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectUDFsItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectUDFsItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectUDFs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSFsItem0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSFsItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSFsItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSFs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTFsItem0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTFsItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTFsItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectTFs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectAggregatesItem0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectAggregatesItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectAggregatesItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectAggregatesItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectAggregates = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSequencesItem0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSequencesItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSequencesItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSequences = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSynonymEditComment = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSynonymsItem0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSynonymsItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSynonymsItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectSynonyms = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectUDXNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectWindowFunctionNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectDBAnalyzeDB = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectDBAnalyzeDBData = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectDBGroom = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObjectServerDiskUsage = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuObject = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.pmnuViewEntitySchema = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuViewGroupBySchema = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuViewQuotedIdentifiers = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuViewSortABC = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuViewFiltersNone = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuViewFiltersSelect = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuViewFilters = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuViewDBGrouping = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuViewToggleObjectBrowser = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuViewQueryHistory = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuToolsDataUpload = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGlobalOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuHelpSQLReference = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelpSysInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPlugins = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExecuteAtCursor = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExecuteAll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExecuteAsSingleBatchTool = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExecuteInAllDBs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExecuteInSelectedDBs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExecuteToFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExecuteWithLog = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExecuteWithSPUUtilizationMonitor = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridWithHeaders = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridExport = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridOpenInExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridShowSingleRowGrid = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridColumnPropertiesDataBars = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridColumnPropertiesFreqDistrib = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridColumnPropertiesPareto = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridColumnProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuSQLCut = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuSQLCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuSQLPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuSQLFind = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuSQLFindAgain = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuSQLReplace = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuSQLOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuSQLOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuQueryTabsNewTab = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuQueryTabsRename = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuQueryTabsSave = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuQueryTabsCloseActive = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuQueryTabsCloseAll = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuQueryTabsCloseAllNotRunningButActive = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuQueryTabsMoveTab = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuQueryTabsShell = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuResultTabRenameActive = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuResultTabFullScreen = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuResultTabCloseCurrent = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuResultTabCloseAll = new System.Windows.Forms.ToolStripMenuItem();
			this.btnAggsAvg = new System.Windows.Forms.ToolStripMenuItem();
			this.btnAggsCount = new System.Windows.Forms.ToolStripMenuItem();
			this.btnAggsNumCount = new System.Windows.Forms.ToolStripMenuItem();
			this.btnAggsMin = new System.Windows.Forms.ToolStripMenuItem();
			this.btnAggsMax = new System.Windows.Forms.ToolStripMenuItem();
			this.btnAggsSum = new System.Windows.Forms.ToolStripMenuItem();
			this.btnAggsCountDistinct = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.pmnuSQL = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.pmnuQueryTabs = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.pmnuResultsTabs = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
			this.pmnuAggregates = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.pmnuEntities = new System.Windows.Forms.ContextMenu();
			this.pmnuEntitiesScriptDDLToClip = new System.Windows.Forms.MenuItem();
			this.pmnuEntitiesScriptDDLToQuery = new System.Windows.Forms.MenuItem();
			this.pmnuEntitiesScriptDDLToQueryNew = new System.Windows.Forms.MenuItem();
			this.pmnuEntitiesScriptChildObjects = new System.Windows.Forms.MenuItem();
			this.menuItemSep20 = new System.Windows.Forms.MenuItem();
			this.pmnuEntitiesCopy = new System.Windows.Forms.MenuItem();
			this.pmnuEntitiesNewView = new System.Windows.Forms.MenuItem();
			this.menuItemSep21 = new System.Windows.Forms.MenuItem();
			this.pmnuEntitiesRefresh = new System.Windows.Forms.MenuItem();
			this.pmnuTable = new System.Windows.Forms.ContextMenu();
			this.pmnuTableScriptDDLToClip = new System.Windows.Forms.MenuItem();
			this.pmnuTableScriptDDLToQuery = new System.Windows.Forms.MenuItem();
			this.pmnuTableScriptDDLToQueryNew = new System.Windows.Forms.MenuItem();
			this.menuItemSep22 = new System.Windows.Forms.MenuItem();
			this.pmnuScriptRenameToClip = new System.Windows.Forms.MenuItem();
			this.pmnuScriptRenameToQuery = new System.Windows.Forms.MenuItem();
			this.pmnuScriptRenameToQueryNew = new System.Windows.Forms.MenuItem();
			this.menuItemSep23 = new System.Windows.Forms.MenuItem();
			this.pmnuTableCopyName = new System.Windows.Forms.MenuItem();
			this.pmnuTableEditComment = new System.Windows.Forms.MenuItem();
			this.pmnuTableReorder = new System.Windows.Forms.MenuItem();
			this.pmnuTableChangeOrganizeOn = new System.Windows.Forms.MenuItem();
			this.pmnuTableGenerateInserts = new System.Windows.Forms.MenuItem();
			this.pmnuTableShowStorage = new System.Windows.Forms.MenuItem();
			this.pmnuTableAnalyzeTable = new System.Windows.Forms.MenuItem();
			this.pmnuTableGroom = new System.Windows.Forms.MenuItem();
			this.menuItemSep24 = new System.Windows.Forms.MenuItem();
			this.pmnuTableDrop = new System.Windows.Forms.MenuItem();
			this.pmnuTableRefresh = new System.Windows.Forms.MenuItem();
			this.pmnuView = new System.Windows.Forms.ContextMenu();
			this.pmnuViewScriptDDLToClip = new System.Windows.Forms.MenuItem();
			this.pmnuViewScriptDDLToQuery = new System.Windows.Forms.MenuItem();
			this.pmnuViewScriptDDLToQueryNew = new System.Windows.Forms.MenuItem();
			this.pmnuViewScriptRenameToClip = new System.Windows.Forms.MenuItem();
			this.pmnuViewScriptRenameToQuery = new System.Windows.Forms.MenuItem();
			this.pmnuViewScriptRenameToQueryNew = new System.Windows.Forms.MenuItem();
			this.menuItemSep25 = new System.Windows.Forms.MenuItem();
			this.pmnuViewCopyName = new System.Windows.Forms.MenuItem();
			this.pmnuViewEdit = new System.Windows.Forms.MenuItem();
			this.pmnuViewDrop = new System.Windows.Forms.MenuItem();
			this.pmnuViewRefresh = new System.Windows.Forms.MenuItem();
			this.pmnuViews = new System.Windows.Forms.ContextMenu();
			this.pmnuViewsNew = new System.Windows.Forms.MenuItem();
			this.pmnuViewsScriptChildObjects = new System.Windows.Forms.MenuItem();
			this.pmnuViewsCopy = new System.Windows.Forms.MenuItem();
			this.pmnuViewsRefresh = new System.Windows.Forms.MenuItem();
			this.pmnuSP = new System.Windows.Forms.ContextMenu();
			this.pmnuSPScriptDDLToClip = new System.Windows.Forms.MenuItem();
			this.pmnuSPScriptDDLToQuery = new System.Windows.Forms.MenuItem();
			this.pmnuSPScriptDDLToQueryNew = new System.Windows.Forms.MenuItem();
			this.menuItemSep26 = new System.Windows.Forms.MenuItem();
			this.pmnuSPCopyName = new System.Windows.Forms.MenuItem();
			this.pmnuSPEditProcedure = new System.Windows.Forms.MenuItem();
			this.pmnuSPDropProcedure = new System.Windows.Forms.MenuItem();
			this.pmnuSPs = new System.Windows.Forms.ContextMenu();
			this.pmnuSPCreateProcedure = new System.Windows.Forms.MenuItem();
			this.pmnuSPsScriptChildObjects = new System.Windows.Forms.MenuItem();
			this.pmnuSPsCopy = new System.Windows.Forms.MenuItem();
			this.pmnuSPsRefresh = new System.Windows.Forms.MenuItem();
			this.pmnuUDF = new System.Windows.Forms.ContextMenu();
			this.pmnuUDFScriptDDLToClip = new System.Windows.Forms.MenuItem();
			this.pmnuUDFScriptDDLToQuery = new System.Windows.Forms.MenuItem();
			this.pmnuUDFScriptDDLToQueryNew = new System.Windows.Forms.MenuItem();
			this.menuItemSep27 = new System.Windows.Forms.MenuItem();
			this.pmnuUDFCopyName = new System.Windows.Forms.MenuItem();
			this.pmnuUDFEdit = new System.Windows.Forms.MenuItem();
			this.pmnuUDFEditComment = new System.Windows.Forms.MenuItem();
			this.pmnuAggregate = new System.Windows.Forms.ContextMenu();
			this.pmnuAggregateScriptDDLToClip = new System.Windows.Forms.MenuItem();
			this.pmnuAggregateScriptDDLToQuery = new System.Windows.Forms.MenuItem();
			this.pmnuAggregateScriptDDLToQueryNew = new System.Windows.Forms.MenuItem();
			this.menuItemSep28 = new System.Windows.Forms.MenuItem();
			this.pmnuAggregateCopyName = new System.Windows.Forms.MenuItem();
			this.pmnuAggregateEditComment = new System.Windows.Forms.MenuItem();
			this.pmnuColumn = new System.Windows.Forms.ContextMenu();
			this.pmnuColumnCopyName = new System.Windows.Forms.MenuItem();
			this.pmnuColumnEditComment = new System.Windows.Forms.MenuItem();
			this.menuItemSep29 = new System.Windows.Forms.MenuItem();
			this.pmnuColumnShowCount = new System.Windows.Forms.MenuItem();
			this.pmnuColumnShowDistinct100 = new System.Windows.Forms.MenuItem();
			this.pmnuColumnChartsFreq = new System.Windows.Forms.MenuItem();
			this.pmnuViewColumn = new System.Windows.Forms.ContextMenu();
			this.pmnuViewColumnCopyName = new System.Windows.Forms.MenuItem();
			this.pmnuViewColumnEditComment = new System.Windows.Forms.MenuItem();
			this.pmnuComment = new System.Windows.Forms.ContextMenu();
			this.pmnuCommentEdit = new System.Windows.Forms.MenuItem();
			this.pmnuCommentCopyName = new System.Windows.Forms.MenuItem();
			this.pmnuDatabase = new System.Windows.Forms.ContextMenu();
			this.pmnuDatabaseSetCurrent = new System.Windows.Forms.MenuItem();
			this.pmnuDatabaseScriptDB = new System.Windows.Forms.MenuItem();
			this.pmnuDatabaseAnalyzeDB = new System.Windows.Forms.MenuItem();
			this.pmnuDatabaseGroom = new System.Windows.Forms.MenuItem();
			this.menuItemSep30 = new System.Windows.Forms.MenuItem();
			this.pmnuDatabaseShowSessions = new System.Windows.Forms.MenuItem();
			this.pmnuDatabaseShowQueryHistory = new System.Windows.Forms.MenuItem();
			this.pmnuDatabaseShowTablesSize = new System.Windows.Forms.MenuItem();
			this.menuItemSep31 = new System.Windows.Forms.MenuItem();
			this.pmnuDatabaseCopyName = new System.Windows.Forms.MenuItem();
			this.pmnuDatabaseRefresh = new System.Windows.Forms.MenuItem();
			this.pmnuDatabases = new System.Windows.Forms.ContextMenu();
			this.pmnuDatabasesRefresh = new System.Windows.Forms.MenuItem();
			this.pmnuSequence = new System.Windows.Forms.ContextMenu();
			this.pmnuSequenceScriptDDLToClip = new System.Windows.Forms.MenuItem();
			this.pmnuSequenceScriptDDLToQuery = new System.Windows.Forms.MenuItem();
			this.pmnuSequenceScriptDDLToQueryNew = new System.Windows.Forms.MenuItem();
			this.pmnuSequenceCopyName = new System.Windows.Forms.MenuItem();
			this.pmnuSequences = new System.Windows.Forms.ContextMenu();
			this.pmnuSequencesScriptChildObjects = new System.Windows.Forms.MenuItem();
			this.pmnuSequencesRefresh = new System.Windows.Forms.MenuItem();
			this.pmnuServer = new System.Windows.Forms.ContextMenu();
			this.pmnuServerSysMonitor = new System.Windows.Forms.MenuItem();
			this.pmnuServerRefresh = new System.Windows.Forms.MenuItem();
			this.pmnuSecurity = new System.Windows.Forms.ContextMenu();
			this.pmnuSecurityRefresh = new System.Windows.Forms.MenuItem();
			this.pmnuSchema = new System.Windows.Forms.ContextMenu();
			this.pmnuSchemaScriptChildObjects = new System.Windows.Forms.MenuItem();
			this.pmnuSchemaCopyName = new System.Windows.Forms.MenuItem();
			this.pmnuSchemaRefresh = new System.Windows.Forms.MenuItem();
			this.btnExecute = new System.Windows.Forms.ToolStripSplitButton();
			this.btnAbort = new System.Windows.Forms.ToolStripButton();
			this.btnExplain = new System.Windows.Forms.ToolStripButton();
			this.cbxDatabases = new System.Windows.Forms.ToolStripComboBox();
			this.btnUndo = new System.Windows.Forms.ToolStripButton();
			this.btnRedo = new System.Windows.Forms.ToolStripButton();
			this.btnCut = new System.Windows.Forms.ToolStripButton();
			this.btnCopy = new System.Windows.Forms.ToolStripButton();
			this.btnCopyWithHeaders = new System.Windows.Forms.ToolStripButton();
			this.btnPaste = new System.Windows.Forms.ToolStripButton();
			this.btnFind = new System.Windows.Forms.ToolStripButton();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuMain = new System.Windows.Forms.MenuStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.pbrProgress = new System.Windows.Forms.ToolStripProgressBar();
			this.imgExecuting = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblQueryTime = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblExecStats = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblAggregates = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblFileName = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblFileModified = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblPos = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblUser = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.imlTree = new System.Windows.Forms.ImageList(this.components);
			this.imlInfo = new System.Windows.Forms.ImageList(this.components);
			this.tipTabs = new System.Windows.Forms.ToolTip(this.components);
			this.tipSQLInfo = new System.Windows.Forms.ToolTip(this.components);
			this.tmrClose = new System.Windows.Forms.Timer(this.components);
			this.tmrExecTime = new System.Windows.Forms.Timer(this.components);
			this.tmrFocus = new System.Windows.Forms.Timer(this.components);
			this.dlgOpenQuerySet = new System.Windows.Forms.OpenFileDialog();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.dlgSaveQuerySet = new System.Windows.Forms.SaveFileDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.trvDB = new System.Windows.Forms.TreeView();
			this.ctlQuerySetTree1 = new Nordemex.MPP.Workbench.QryAnalyzer.ctlQuerySetTree();
			this.pageObjectTree = new System.Windows.Forms.TabPage();
			this.pageQuerySet = new System.Windows.Forms.TabPage();
			this.tabTree = new System.Windows.Forms.TabControl();
			this.tabNewQuery = new System.Windows.Forms.TabPage();
			this.tabQueries = new Nordemex.MPP.UI.MyTabControl();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.tabTree.SuspendLayout();
			this.pageObjectTree.SuspendLayout();
			this.tabQueries.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.mnuMain.SuspendLayout();
			this.SuspendLayout();
			// mnuQueryOpen
			this.mnuQueryOpen.Name = "mnuQueryOpen";
			this.mnuQueryOpen.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.mnuQueryOpen.MergeIndex = 1;
			this.mnuQueryOpen.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
			this.mnuQueryOpen.Text = "&Open...";
			// mnuQuerySave
			this.mnuQuerySave.Name = "mnuQuerySave";
			this.mnuQuerySave.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuQuerySave.MergeIndex = 2;
			this.mnuQuerySave.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
			this.mnuQuerySave.Text = "&Save";
			// mnuQuerySaveAs
			this.mnuQuerySaveAs.Name = "mnuQuerySaveAs";
			this.mnuQuerySaveAs.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuQuerySaveAs.MergeIndex = 3;
			this.mnuQuerySaveAs.Text = "Save &As...";
			// mnuQueryMRU
			this.mnuQueryMRU.Name = "mnuQueryMRU";
			this.mnuQueryMRU.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuQueryMRU.MergeIndex = 4;
			this.mnuQueryMRU.Text = "Recent &Files";
			// mnuQuerySetOpen
			this.mnuQuerySetOpen.Name = "mnuQuerySetOpen";
			this.mnuQuerySetOpen.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuQuerySetOpen.MergeIndex = 6;
			this.mnuQuerySetOpen.Text = "Open Query Set...";
			// mnuQuerySetSave
			this.mnuQuerySetSave.Name = "mnuQuerySetSave";
			this.mnuQuerySetSave.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuQuerySetSave.MergeIndex = 7;
			this.mnuQuerySetSave.Text = "Save Query Set";
			// mnuQuerySetSaveAs
			this.mnuQuerySetSaveAs.Name = "mnuQuerySetSaveAs";
			this.mnuQuerySetSaveAs.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuQuerySetSaveAs.MergeIndex = 8;
			this.mnuQuerySetSaveAs.Text = "Save Query Set As...";
			// mnuFilePrint
			this.mnuFilePrint.Name = "mnuFilePrint";
			this.mnuFilePrint.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuFilePrint.MergeIndex = 10;
			this.mnuFilePrint.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P));
			this.mnuFilePrint.Text = "&Print...";
			// mnuFileSendEmail
			this.mnuFileSendEmail.Name = "mnuFileSendEmail";
			this.mnuFileSendEmail.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuFileSendEmail.MergeIndex = 11;
			this.mnuFileSendEmail.Text = "Send by E-mail...";
			// mnuFileCompressAndSendEmail
			this.mnuFileCompressAndSendEmail.Name = "mnuFileCompressAndSendEmail";
			this.mnuFileCompressAndSendEmail.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuFileCompressAndSendEmail.MergeIndex = 12;
			this.mnuFileCompressAndSendEmail.Text = "Compress and Send by E-mail...";
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripSeparator1.MergeIndex = 5;
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripSeparator2.MergeIndex = 9;
			// mnuFile
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuQueryOpen, this.mnuQuerySave, this.mnuQuerySaveAs, this.mnuQueryMRU, this.toolStripSeparator1, this.mnuQuerySetOpen, this.mnuQuerySetSave, this.mnuQuerySetSaveAs, this.toolStripSeparator2, this.mnuFilePrint, this.mnuFileSendEmail, this.mnuFileCompressAndSendEmail});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.mnuFile.MergeIndex = 1;
			this.mnuFile.Text = "&File";
			// mnuEditUndo
			this.mnuEditUndo.Name = "mnuEditUndo";
			this.mnuEditUndo.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z));
			this.mnuEditUndo.Text = "&Undo";
			// mnuEditRedo
			this.mnuEditRedo.Name = "mnuEditRedo";
			this.mnuEditRedo.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y));
			this.mnuEditRedo.Text = "&Redo";
			// mnuEditCut
			this.mnuEditCut.Name = "mnuEditCut";
			this.mnuEditCut.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X));
			this.mnuEditCut.Text = "Cu&t";
			// mnuEditCopy
			this.mnuEditCopy.Name = "mnuEditCopy";
			this.mnuEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
			this.mnuEditCopy.Text = "&Copy";
			// mnuEditCopyWithHeaders
			this.mnuEditCopyWithHeaders.Name = "mnuEditCopyWithHeaders";
			this.mnuEditCopyWithHeaders.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.C));
			this.mnuEditCopyWithHeaders.Text = "Copy with &Headers";
			// mnuEditPaste
			this.mnuEditPaste.Name = "mnuEditPaste";
			this.mnuEditPaste.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
			this.mnuEditPaste.Text = "&Paste";
			// mnuEditFind
			this.mnuEditFind.Name = "mnuEditFind";
			this.mnuEditFind.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
			this.mnuEditFind.Text = "&Find...";
			// mnuEditFindAgain
			this.mnuEditFindAgain.Name = "mnuEditFindAgain";
			this.mnuEditFindAgain.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.mnuEditFindAgain.Text = "Find &Again";
			// mnuEditReplace
			this.mnuEditReplace.Name = "mnuEditReplace";
			this.mnuEditReplace.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H));
			this.mnuEditReplace.Text = "R&eplace...";
			// mnuEditGotoLine
			this.mnuEditGotoLine.Name = "mnuEditGotoLine";
			this.mnuEditGotoLine.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G));
			this.mnuEditGotoLine.Text = "&Go to Line...";
			// mnuEditMakeUpper
			this.mnuEditMakeUpper.Name = "mnuEditMakeUpper";
			this.mnuEditMakeUpper.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.U));
			this.mnuEditMakeUpper.Text = "Make &Upper Case";
			// mnuEditMakeLower
			this.mnuEditMakeLower.Name = "mnuEditMakeLower";
			this.mnuEditMakeLower.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U));
			this.mnuEditMakeLower.Text = "Make &Lower Case";
			// mnuEditChangeCase
			this.mnuEditChangeCase.Name = "mnuEditChangeCase";
			this.mnuEditChangeCase.Text = "&Toggle Case";
			// mnuEditCase
			this.mnuEditCase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuEditMakeUpper, this.mnuEditMakeLower, this.mnuEditChangeCase});
			this.mnuEditCase.Name = "mnuEditCase";
			this.mnuEditCase.Text = "Change &Case";
			// mnuEditCommentSelection
			this.mnuEditCommentSelection.Name = "mnuEditCommentSelection";
			this.mnuEditCommentSelection.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K));
			this.mnuEditCommentSelection.Text = "Co&mment Selection";
			// mnuEditUncommentSelection
			this.mnuEditUncommentSelection.Name = "mnuEditUncommentSelection";
			this.mnuEditUncommentSelection.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.K));
			this.mnuEditUncommentSelection.Text = "U&ncomment Selection";
			// mnuEditTabifySelection
			this.mnuEditTabifySelection.Name = "mnuEditTabifySelection";
			this.mnuEditTabifySelection.Text = "Tabify Selection";
			// mnuEditUntabifySelection
			this.mnuEditUntabifySelection.Name = "mnuEditUntabifySelection";
			this.mnuEditUntabifySelection.Text = "Untabify Selection";
			// mnuEditOutliningExpand
			this.mnuEditOutliningExpand.Name = "mnuEditOutliningExpand";
			this.mnuEditOutliningExpand.Text = "Expand All";
			// mnuEditOutliningCollapse
			this.mnuEditOutliningCollapse.Name = "mnuEditOutliningCollapse";
			this.mnuEditOutliningCollapse.Text = "Collapse All";
			// mnuEditOutlining
			this.mnuEditOutlining.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuEditOutliningExpand, this.mnuEditOutliningCollapse});
			this.mnuEditOutlining.Name = "mnuEditOutlining";
			this.mnuEditOutlining.Text = "&Outlining";
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			// mnuEdit
			this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuEditUndo, this.mnuEditRedo, this.toolStripSeparator3, this.mnuEditCut, this.mnuEditCopy, this.mnuEditCopyWithHeaders, this.mnuEditPaste, this.toolStripSeparator4, this.mnuEditFind, this.mnuEditFindAgain, this.mnuEditReplace, this.mnuEditGotoLine, this.toolStripSeparator5, this.mnuEditCase, this.mnuEditCommentSelection, this.mnuEditUncommentSelection, this.mnuEditTabifySelection, this.mnuEditUntabifySelection, this.mnuEditOutlining});
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.mnuEdit.MergeIndex = 2;
			this.mnuEdit.Text = "&Edit";
			// mnuQueryExecute
			this.mnuQueryExecute.Name = "mnuQueryExecute";
			this.mnuQueryExecute.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.mnuQueryExecute.Text = "&Execute";
			// mnuQueryExecuteAll
			this.mnuQueryExecuteAll.Name = "mnuQueryExecuteAll";
			this.mnuQueryExecuteAll.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F5));
			this.mnuQueryExecuteAll.Text = "Execute &All";
			// mnuExecuteAsSingleBatch
			this.mnuExecuteAsSingleBatch.Name = "mnuExecuteAsSingleBatch";
			this.mnuExecuteAsSingleBatch.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F5));
			this.mnuExecuteAsSingleBatch.Text = "Execute as Single &Block";
			// mnuQueryExecToFile
			this.mnuQueryExecToFile.Name = "mnuQueryExecToFile";
			this.mnuQueryExecToFile.Text = "Execute to &File...";
			// mnuQueryExecuteWithSPUUtilizationMonitor
			this.mnuQueryExecuteWithSPUUtilizationMonitor.Name = "mnuQueryExecuteWithSPUUtilizationMonitor";
			this.mnuQueryExecuteWithSPUUtilizationMonitor.Text = "Execute with SPU Utilization &Monitor";
			// mnuQueryExplain
			this.mnuQueryExplain.Name = "mnuQueryExplain";
			this.mnuQueryExplain.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L));
			this.mnuQueryExplain.Text = "E&xplain";
			// mnuQuerySelectFocused
			this.mnuQuerySelectFocused.Name = "mnuQuerySelectFocused";
			this.mnuQuerySelectFocused.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.S));
			this.mnuQuerySelectFocused.Text = "Select Query at &Cursor";
			// mnuQueryAbort
			this.mnuQueryAbort.Name = "mnuQueryAbort";
			this.mnuQueryAbort.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Pause));
			this.mnuQueryAbort.Text = "A&bort";
			// mnuQueryNewTab
			this.mnuQueryNewTab.Name = "mnuQueryNewTab";
			this.mnuQueryNewTab.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
			this.mnuQueryNewTab.Text = "&New Tab";
			// mnuQueryNextQueryTab
			this.mnuQueryNextQueryTab.Name = "mnuQueryNextQueryTab";
			this.mnuQueryNextQueryTab.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Tab));
			this.mnuQueryNextQueryTab.Text = "Next Query Tab";
			// mnuQueryPrevQueryTab
			this.mnuQueryPrevQueryTab.Name = "mnuQueryPrevQueryTab";
			this.mnuQueryPrevQueryTab.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Tab));
			this.mnuQueryPrevQueryTab.Text = "Previous Query Tab";
			// mnuQueryGotoTree
			this.mnuQueryGotoTree.Name = "mnuQueryGotoTree";
			this.mnuQueryGotoTree.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.T));
			this.mnuQueryGotoTree.Text = "Go to Object &Tree";
			// mnuQueryGotoQuery
			this.mnuQueryGotoQuery.Name = "mnuQueryGotoQuery";
			this.mnuQueryGotoQuery.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Q));
			this.mnuQueryGotoQuery.Text = "Go to &Query";
			// mnuQueryGotoResults
			this.mnuQueryGotoResults.Name = "mnuQueryGotoResults";
			this.mnuQueryGotoResults.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.R));
			this.mnuQueryGotoResults.Text = "Go to &Results";
			// mnuQuerySnippet
			this.mnuQuerySnippet.Name = "mnuQuerySnippet";
			this.mnuQuerySnippet.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.J));
			this.mnuQuerySnippet.Text = "Insert Code &Snippet";
			// mnuQueryWordWrap
			this.mnuQueryWordWrap.Name = "mnuQueryWordWrap";
			this.mnuQueryWordWrap.Text = "&Word Wrap";
			// mnuQueryOptions
			this.mnuQueryOptions.Name = "mnuQueryOptions";
			this.mnuQueryOptions.Text = "Query &Options...";
			// mnuCurrentQueryOptions
			this.mnuCurrentQueryOptions.Name = "mnuCurrentQueryOptions";
			this.mnuCurrentQueryOptions.Text = "Current Query Options...";
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			// mnuQuery
			this.mnuQuery.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuQueryExecute, this.mnuQueryExecuteAll, this.mnuExecuteAsSingleBatch, this.mnuQueryExecToFile, this.mnuQueryExecuteWithSPUUtilizationMonitor, this.mnuQueryExplain, this.mnuQuerySelectFocused, this.mnuQueryAbort, this.toolStripSeparator6, this.mnuQueryNewTab, this.mnuQueryNextQueryTab, this.mnuQueryPrevQueryTab, this.toolStripSeparator7, this.mnuQueryGotoTree, this.mnuQueryGotoQuery, this.mnuQueryGotoResults, this.toolStripSeparator8, this.mnuQuerySnippet, this.mnuQueryWordWrap, this.mnuQueryOptions});
			this.mnuQuery.Name = "mnuQuery";
			this.mnuQuery.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.mnuQuery.MergeIndex = 4;
			this.mnuQuery.Text = "&Query";
			// mnuResultsGoto0
			this.mnuResultsGoto0.Name = "mnuResultsGoto0";
			this.mnuResultsGoto0.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D0));
			this.mnuResultsGoto0.Text = "Results Tab &0";
			// mnuResultsGoto1
			this.mnuResultsGoto1.Name = "mnuResultsGoto1";
			this.mnuResultsGoto1.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D1));
			this.mnuResultsGoto1.Text = "Results Tab &1";
			// mnuResultsGoto2
			this.mnuResultsGoto2.Name = "mnuResultsGoto2";
			this.mnuResultsGoto2.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D2));
			this.mnuResultsGoto2.Text = "Results Tab &2";
			// mnuResultsGoto3
			this.mnuResultsGoto3.Name = "mnuResultsGoto3";
			this.mnuResultsGoto3.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D3));
			this.mnuResultsGoto3.Text = "Results Tab &3";
			// mnuResultsGoto4
			this.mnuResultsGoto4.Name = "mnuResultsGoto4";
			this.mnuResultsGoto4.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D4));
			this.mnuResultsGoto4.Text = "Results Tab &4";
			// mnuResultsGoto5
			this.mnuResultsGoto5.Name = "mnuResultsGoto5";
			this.mnuResultsGoto5.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D5));
			this.mnuResultsGoto5.Text = "Results Tab &5";
			// mnuResultsGoto6
			this.mnuResultsGoto6.Name = "mnuResultsGoto6";
			this.mnuResultsGoto6.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D6));
			this.mnuResultsGoto6.Text = "Results Tab &6";
			// mnuResultsGoto7
			this.mnuResultsGoto7.Name = "mnuResultsGoto7";
			this.mnuResultsGoto7.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D7));
			this.mnuResultsGoto7.Text = "Results Tab &7";
			// mnuResultsGoto8
			this.mnuResultsGoto8.Name = "mnuResultsGoto8";
			this.mnuResultsGoto8.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D8));
			this.mnuResultsGoto8.Text = "Results Tab &8";
			// mnuResultsGoto9
			this.mnuResultsGoto9.Name = "mnuResultsGoto9";
			this.mnuResultsGoto9.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D9));
			this.mnuResultsGoto9.Text = "Results Tab &9";
			// mnuResultsGoto
			this.mnuResultsGoto.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuResultsGoto0, this.mnuResultsGoto1, this.mnuResultsGoto2, this.mnuResultsGoto3, this.mnuResultsGoto4, this.mnuResultsGoto5, this.mnuResultsGoto6, this.mnuResultsGoto7, this.mnuResultsGoto8, this.mnuResultsGoto9});
			this.mnuResultsGoto.Name = "mnuResultsGoto";
			this.mnuResultsGoto.Text = "&Go to";
			// mnuResultsClear
			this.mnuResultsClear.Name = "mnuResultsClear";
			this.mnuResultsClear.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Delete));
			this.mnuResultsClear.Text = "&Clear";
			// mnuResults
			this.mnuResults.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuResultsClear, this.mnuResultsGoto});
			this.mnuResults.Name = "mnuResults";
			this.mnuResults.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.mnuResults.MergeIndex = 5;
			this.mnuResults.Text = "&Results";
			// mnuObjectTableAdvancedChangeOrganizeOn
			this.mnuObjectTableAdvancedChangeOrganizeOn.Name = "mnuObjectTableAdvancedChangeOrganizeOn";
			this.mnuObjectTableAdvancedChangeOrganizeOn.Text = "Change Organize On...";
			// mnuObjectTablesItem0
			this.mnuObjectTablesItem0.Name = "mnuObjectTablesItem0";
			this.mnuObjectTablesItem0.Text = "Script DDL to Clipboard";
			// mnuObjectTablesItem1
			this.mnuObjectTablesItem1.Name = "mnuObjectTablesItem1";
			this.mnuObjectTablesItem1.Text = "Script DDL to Query";
			// mnuObjectTablesItem2
			this.mnuObjectTablesItem2.Name = "mnuObjectTablesItem2";
			this.mnuObjectTablesItem2.Text = "Script DDL to New Query";
			// mnuObjectTablesItem4
			this.mnuObjectTablesItem4.Name = "mnuObjectTablesItem4";
			this.mnuObjectTablesItem4.Text = "Edit Comment...";
			// mnuObjectTablesItem5
			this.mnuObjectTablesItem5.Name = "mnuObjectTablesItem5";
			this.mnuObjectTablesItem5.Text = "Reorder Columns...";
			// mnuObjectTablesItem6
			this.mnuObjectTablesItem6.Name = "mnuObjectTablesItem6";
			this.mnuObjectTablesItem6.Text = "Generate Inserts";
			// mnuObjectTablesItem7
			this.mnuObjectTablesItem7.Name = "mnuObjectTablesItem7";
			this.mnuObjectTablesItem7.Text = "Analyze Table...";
			// mnuObjectTablesItem8
			this.mnuObjectTablesItem8.Name = "mnuObjectTablesItem8";
			this.mnuObjectTablesItem8.Text = "Groom";
			// mnuObjectTablesItem9
			this.mnuObjectTablesItem9.Name = "mnuObjectTablesItem9";
			this.mnuObjectTablesItem9.Text = "Drop";
			// mnuObjectTablesItem10
			this.mnuObjectTablesItem10.Name = "mnuObjectTablesItem10";
			this.mnuObjectTablesItem10.Text = "Refresh";
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			// mnuObjectTables
			this.mnuObjectTables.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectTablesItem0, this.mnuObjectTablesItem1, this.mnuObjectTablesItem2, this.toolStripSeparator9, this.mnuObjectTablesItem4, this.mnuObjectTablesItem5, this.mnuObjectTablesItem6, this.mnuObjectTablesItem7, this.mnuObjectTablesItem8, this.mnuObjectTablesItem9, this.mnuObjectTablesItem10});
			this.mnuObjectTables.Name = "mnuObjectTables";
			this.mnuObjectTables.Text = "&Tables";
			this.mnuObjectTables.DropDownItems.Add(this.mnuObjectTableAdvancedChangeOrganizeOn);
			// mnuObjectViewsItem0
			this.mnuObjectViewsItem0.Name = "mnuObjectViewsItem0";
			this.mnuObjectViewsItem0.Text = "Script DDL to Clipboard";
			// mnuObjectViewsItem1
			this.mnuObjectViewsItem1.Name = "mnuObjectViewsItem1";
			this.mnuObjectViewsItem1.Text = "Script DDL to Query";
			// mnuObjectViewsItem2
			this.mnuObjectViewsItem2.Name = "mnuObjectViewsItem2";
			this.mnuObjectViewsItem2.Text = "Script DDL to New Query";
			// mnuObjectViewsItem3
			this.mnuObjectViewsItem3.Name = "mnuObjectViewsItem3";
			this.mnuObjectViewsItem3.Text = "New View...";
			// mnuObjectViewsItem4
			this.mnuObjectViewsItem4.Name = "mnuObjectViewsItem4";
			this.mnuObjectViewsItem4.Text = "Edit View";
			// mnuObjectViewsItem5
			this.mnuObjectViewsItem5.Name = "mnuObjectViewsItem5";
			this.mnuObjectViewsItem5.Text = "Drop View";
			// mnuObjectViews
			this.mnuObjectViews.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectViewsItem0, this.mnuObjectViewsItem1, this.mnuObjectViewsItem2, this.mnuObjectViewsItem3, this.mnuObjectViewsItem4, this.mnuObjectViewsItem5});
			this.mnuObjectViews.Name = "mnuObjectViews";
			this.mnuObjectViews.Text = "&Views";
			// mnuObjectMatViewsItem0
			this.mnuObjectMatViewsItem0.Name = "mnuObjectMatViewsItem0";
			this.mnuObjectMatViewsItem0.Text = "Script DDL to Clipboard";
			// mnuObjectMatViewsItem1
			this.mnuObjectMatViewsItem1.Name = "mnuObjectMatViewsItem1";
			this.mnuObjectMatViewsItem1.Text = "Script DDL to Query";
			// mnuObjectMatViewsItem2
			this.mnuObjectMatViewsItem2.Name = "mnuObjectMatViewsItem2";
			this.mnuObjectMatViewsItem2.Text = "Script DDL to New Query";
			// mnuObjectMatViews
			this.mnuObjectMatViews.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectMatViewsItem0, this.mnuObjectMatViewsItem1, this.mnuObjectMatViewsItem2});
			this.mnuObjectMatViews.Name = "mnuObjectMatViews";
			this.mnuObjectMatViews.Text = "&Materialized Views";
			// mnuObjectExtTablesItem0
			this.mnuObjectExtTablesItem0.Name = "mnuObjectExtTablesItem0";
			this.mnuObjectExtTablesItem0.Text = "Script DDL to Clipboard";
			// mnuObjectExtTablesItem1
			this.mnuObjectExtTablesItem1.Name = "mnuObjectExtTablesItem1";
			this.mnuObjectExtTablesItem1.Text = "Script DDL to Query";
			// mnuObjectExtTablesItem2
			this.mnuObjectExtTablesItem2.Name = "mnuObjectExtTablesItem2";
			this.mnuObjectExtTablesItem2.Text = "Script DDL to New Query";
			// mnuObjectExtTables
			this.mnuObjectExtTables.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectExtTablesItem0, this.mnuObjectExtTablesItem1, this.mnuObjectExtTablesItem2});
			this.mnuObjectExtTables.Name = "mnuObjectExtTables";
			this.mnuObjectExtTables.Text = "E&xternal Tables";
			// mnuObjectSPsItem0
			this.mnuObjectSPsItem0.Name = "mnuObjectSPsItem0";
			this.mnuObjectSPsItem0.Text = "Script DDL to Clipboard";
			// mnuObjectSPsItem1
			this.mnuObjectSPsItem1.Name = "mnuObjectSPsItem1";
			this.mnuObjectSPsItem1.Text = "Script DDL to Query";
			// mnuObjectSPsItem2
			this.mnuObjectSPsItem2.Name = "mnuObjectSPsItem2";
			this.mnuObjectSPsItem2.Text = "Script DDL to New Query";
			// mnuObjectSPsItem3
			this.mnuObjectSPsItem3.Name = "mnuObjectSPsItem3";
			this.mnuObjectSPsItem3.Text = "New Procedure...";
			// mnuObjectSPsItem4
			this.mnuObjectSPsItem4.Name = "mnuObjectSPsItem4";
			this.mnuObjectSPsItem4.Text = "Edit Procedure";
			// mnuObjectSPsItem5
			this.mnuObjectSPsItem5.Name = "mnuObjectSPsItem5";
			this.mnuObjectSPsItem5.Text = "Drop Procedure";
			// mnuObjectSPs
			this.mnuObjectSPs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectSPsItem0, this.mnuObjectSPsItem1, this.mnuObjectSPsItem2, this.mnuObjectSPsItem3, this.mnuObjectSPsItem4, this.mnuObjectSPsItem5});
			this.mnuObjectSPs.Name = "mnuObjectSPs";
			this.mnuObjectSPs.Text = "&Procedures";
			// mnuObjectUDFNew
			this.mnuObjectUDFNew.Name = "mnuObjectUDFNew";
			this.mnuObjectUDFNew.Text = "New Scalar Function...";
			// mnuObjectUDFNewUDTF
			this.mnuObjectUDFNewUDTF.Name = "mnuObjectUDFNewUDTF";
			this.mnuObjectUDFNewUDTF.Text = "New Table Function...";
			// mnuObjectUDFsItem0
			this.mnuObjectUDFsItem0.Name = "mnuObjectUDFsItem0";
			this.mnuObjectUDFsItem0.Text = "Script DDL to Clipboard";
			// mnuObjectUDFsItem1
			this.mnuObjectUDFsItem1.Name = "mnuObjectUDFsItem1";
			this.mnuObjectUDFsItem1.Text = "Script DDL to Query";
			// mnuObjectUDFsItem2
			this.mnuObjectUDFsItem2.Name = "mnuObjectUDFsItem2";
			this.mnuObjectUDFsItem2.Text = "Script DDL to New Query";
			// mnuObjectUDFsItem3
			this.mnuObjectUDFsItem3.Name = "mnuObjectUDFsItem3";
			this.mnuObjectUDFsItem3.Text = "Edit Function";
			// mnuObjectUDFsItem4
			this.mnuObjectUDFsItem4.Name = "mnuObjectUDFsItem4";
			this.mnuObjectUDFsItem4.Text = "Edit Comment...";
			// mnuObjectUDFs
			this.mnuObjectUDFs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectUDFsItem0, this.mnuObjectUDFsItem1, this.mnuObjectUDFsItem2, this.mnuObjectUDFsItem3, this.mnuObjectUDFsItem4});
			this.mnuObjectUDFs.Name = "mnuObjectUDFs";
			this.mnuObjectUDFs.Text = "&Functions";
			this.mnuObjectUDFs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectUDFNew, this.mnuObjectUDFNewUDTF});
			// mnuObjectSFsItem0
			this.mnuObjectSFsItem0.Name = "mnuObjectSFsItem0";
			this.mnuObjectSFsItem0.Text = "Script DDL to Clipboard";
			// mnuObjectSFsItem1
			this.mnuObjectSFsItem1.Name = "mnuObjectSFsItem1";
			this.mnuObjectSFsItem1.Text = "Script DDL to Query";
			// mnuObjectSFsItem2
			this.mnuObjectSFsItem2.Name = "mnuObjectSFsItem2";
			this.mnuObjectSFsItem2.Text = "Script DDL to New Query";
			// mnuObjectSFs
			this.mnuObjectSFs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectSFsItem0, this.mnuObjectSFsItem1, this.mnuObjectSFsItem2});
			this.mnuObjectSFs.Name = "mnuObjectSFs";
			this.mnuObjectSFs.Text = "System F&unctions";
			// mnuObjectTFsItem0
			this.mnuObjectTFsItem0.Name = "mnuObjectTFsItem0";
			this.mnuObjectTFsItem0.Text = "Script DDL to Clipboard";
			// mnuObjectTFsItem1
			this.mnuObjectTFsItem1.Name = "mnuObjectTFsItem1";
			this.mnuObjectTFsItem1.Text = "Script DDL to Query";
			// mnuObjectTFsItem2
			this.mnuObjectTFsItem2.Name = "mnuObjectTFsItem2";
			this.mnuObjectTFsItem2.Text = "Script DDL to New Query";
			// mnuObjectTFs
			this.mnuObjectTFs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectTFsItem0, this.mnuObjectTFsItem1, this.mnuObjectTFsItem2});
			this.mnuObjectTFs.Name = "mnuObjectTFs";
			this.mnuObjectTFs.Text = "Table Functi&ons";
			// mnuObjectAggregatesItem0
			this.mnuObjectAggregatesItem0.Name = "mnuObjectAggregatesItem0";
			this.mnuObjectAggregatesItem0.Text = "Script DDL to Clipboard";
			// mnuObjectAggregatesItem1
			this.mnuObjectAggregatesItem1.Name = "mnuObjectAggregatesItem1";
			this.mnuObjectAggregatesItem1.Text = "Script DDL to Query";
			// mnuObjectAggregatesItem2
			this.mnuObjectAggregatesItem2.Name = "mnuObjectAggregatesItem2";
			this.mnuObjectAggregatesItem2.Text = "Script DDL to New Query";
			// mnuObjectAggregatesItem3
			this.mnuObjectAggregatesItem3.Name = "mnuObjectAggregatesItem3";
			this.mnuObjectAggregatesItem3.Text = "Edit Comment...";
			// mnuObjectAggregates
			this.mnuObjectAggregates.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectAggregatesItem0, this.mnuObjectAggregatesItem1, this.mnuObjectAggregatesItem2, this.mnuObjectAggregatesItem3});
			this.mnuObjectAggregates.Name = "mnuObjectAggregates";
			this.mnuObjectAggregates.Text = "&Aggregates";
			// mnuObjectSequencesItem0
			this.mnuObjectSequencesItem0.Name = "mnuObjectSequencesItem0";
			this.mnuObjectSequencesItem0.Text = "Script DDL to Clipboard";
			// mnuObjectSequencesItem1
			this.mnuObjectSequencesItem1.Name = "mnuObjectSequencesItem1";
			this.mnuObjectSequencesItem1.Text = "Script DDL to Query";
			// mnuObjectSequencesItem2
			this.mnuObjectSequencesItem2.Name = "mnuObjectSequencesItem2";
			this.mnuObjectSequencesItem2.Text = "Script DDL to New Query";
			// mnuObjectSequences
			this.mnuObjectSequences.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectSequencesItem0, this.mnuObjectSequencesItem1, this.mnuObjectSequencesItem2});
			this.mnuObjectSequences.Name = "mnuObjectSequences";
			this.mnuObjectSequences.Text = "Se&quences";
			// mnuObjectSynonymEditComment
			this.mnuObjectSynonymEditComment.Name = "mnuObjectSynonymEditComment";
			this.mnuObjectSynonymEditComment.Text = "Edit Comment...";
			// mnuObjectSynonymsItem0
			this.mnuObjectSynonymsItem0.Name = "mnuObjectSynonymsItem0";
			this.mnuObjectSynonymsItem0.Text = "Script DDL to Clipboard";
			// mnuObjectSynonymsItem1
			this.mnuObjectSynonymsItem1.Name = "mnuObjectSynonymsItem1";
			this.mnuObjectSynonymsItem1.Text = "Script DDL to Query";
			// mnuObjectSynonymsItem2
			this.mnuObjectSynonymsItem2.Name = "mnuObjectSynonymsItem2";
			this.mnuObjectSynonymsItem2.Text = "Script DDL to New Query";
			// mnuObjectSynonyms
			this.mnuObjectSynonyms.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectSynonymsItem0, this.mnuObjectSynonymsItem1, this.mnuObjectSynonymsItem2});
			this.mnuObjectSynonyms.Name = "mnuObjectSynonyms";
			this.mnuObjectSynonyms.Text = "S&ynonyms";
			this.mnuObjectSynonyms.DropDownItems.Add(this.mnuObjectSynonymEditComment);
			// mnuObjectUDXNew
			this.mnuObjectUDXNew.Name = "mnuObjectUDXNew";
			this.mnuObjectUDXNew.Text = "New &Aggregate...";
			// mnuObjectWindowFunctionNew
			this.mnuObjectWindowFunctionNew.Name = "mnuObjectWindowFunctionNew";
			this.mnuObjectWindowFunctionNew.Text = "New &Window Function...";
			// mnuObjectDBAnalyzeDB
			this.mnuObjectDBAnalyzeDB.Name = "mnuObjectDBAnalyzeDB";
			this.mnuObjectDBAnalyzeDB.Text = "Analyze Database &Schema...";
			// mnuObjectDBAnalyzeDBData
			this.mnuObjectDBAnalyzeDBData.Name = "mnuObjectDBAnalyzeDBData";
			this.mnuObjectDBAnalyzeDBData.Text = "Analyze Database &Data...";
			// mnuObjectDBGroom
			this.mnuObjectDBGroom.Name = "mnuObjectDBGroom";
			this.mnuObjectDBGroom.Text = "&Groom Database";
			// mnuObjectServerDiskUsage
			this.mnuObjectServerDiskUsage.Name = "mnuObjectServerDiskUsage";
			this.mnuObjectServerDiskUsage.Text = "Server &Disk Usage...";
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			// mnuObject
			this.mnuObject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuObjectTables, this.mnuObjectViews, this.mnuObjectMatViews, this.mnuObjectExtTables, this.mnuObjectSPs, this.mnuObjectUDFs, this.mnuObjectSFs, this.mnuObjectTFs, this.mnuObjectAggregates, this.mnuObjectSequences, this.mnuObjectSynonyms, this.toolStripSeparator10, this.mnuObjectUDXNew, this.mnuObjectWindowFunctionNew, this.toolStripSeparator11, this.mnuObjectDBAnalyzeDB, this.mnuObjectDBAnalyzeDBData, this.mnuObjectDBGroom, this.mnuObjectServerDiskUsage});
			this.mnuObject.Name = "mnuObject";
			this.mnuObject.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuObject.MergeIndex = 6;
			this.mnuObject.Text = "&Object";
			// pmnuViewEntitySchema
			this.pmnuViewEntitySchema.Name = "pmnuViewEntitySchema";
			this.pmnuViewEntitySchema.CheckOnClick = true;
			this.pmnuViewEntitySchema.Text = "Show &Schema";
			// mnuViewGroupBySchema
			this.mnuViewGroupBySchema.Name = "mnuViewGroupBySchema";
			this.mnuViewGroupBySchema.CheckOnClick = true;
			this.mnuViewGroupBySchema.Text = "&Group by Schema";
			// pmnuViewQuotedIdentifiers
			this.pmnuViewQuotedIdentifiers.Name = "pmnuViewQuotedIdentifiers";
			this.pmnuViewQuotedIdentifiers.CheckOnClick = true;
			this.pmnuViewQuotedIdentifiers.Text = "Use &Quoted Identifiers";
			// pmnuViewSortABC
			this.pmnuViewSortABC.Name = "pmnuViewSortABC";
			this.pmnuViewSortABC.Text = "Sort Columns &Alphabetically";
			// pmnuViewFiltersNone
			this.pmnuViewFiltersNone.Name = "pmnuViewFiltersNone";
			this.pmnuViewFiltersNone.Text = "&None";
			// pmnuViewFiltersSelect
			this.pmnuViewFiltersSelect.Name = "pmnuViewFiltersSelect";
			this.pmnuViewFiltersSelect.Text = "&Select";
			// pmnuViewFilters
			this.pmnuViewFilters.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.pmnuViewFiltersNone, this.pmnuViewFiltersSelect});
			this.pmnuViewFilters.Name = "pmnuViewFilters";
			this.pmnuViewFilters.Text = "&Filters";
			// pmnuViewDBGrouping
			this.pmnuViewDBGrouping.Name = "pmnuViewDBGrouping";
			this.pmnuViewDBGrouping.Text = "Database &Grouping";
			// pmnuViewToggleObjectBrowser
			this.pmnuViewToggleObjectBrowser.Name = "pmnuViewToggleObjectBrowser";
			this.pmnuViewToggleObjectBrowser.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B));
			this.pmnuViewToggleObjectBrowser.Text = "Toggle Object &Browser";
			// mnuViewQueryHistory
			this.mnuViewQueryHistory.Name = "mnuViewQueryHistory";
			this.mnuViewQueryHistory.Text = "Query &History...";
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			// mnuView
			this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.pmnuViewEntitySchema, this.mnuViewGroupBySchema, this.pmnuViewQuotedIdentifiers, this.pmnuViewSortABC, this.pmnuViewFilters, this.pmnuViewDBGrouping, this.toolStripSeparator12, this.pmnuViewToggleObjectBrowser, this.mnuViewQueryHistory});
			this.mnuView.Name = "mnuView";
			this.mnuView.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.mnuView.MergeIndex = 3;
			this.mnuView.Text = "&View";
			// mnuToolsDataUpload
			this.mnuToolsDataUpload.Name = "mnuToolsDataUpload";
			this.mnuToolsDataUpload.Text = "Data &Upload...";
			// mnuGlobalOptions
			this.mnuGlobalOptions.Name = "mnuGlobalOptions";
			this.mnuGlobalOptions.Text = "&Options...";
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			// mnuTools
			this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuToolsDataUpload, this.toolStripSeparator13, this.mnuGlobalOptions});
			this.mnuTools.Name = "mnuTools";
			this.mnuTools.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.mnuTools.MergeIndex = 7;
			this.mnuTools.Text = "&Tools";
			// mnuHelpSQLReference
			this.mnuHelpSQLReference.Name = "mnuHelpSQLReference";
			this.mnuHelpSQLReference.Text = "SQL &Reference";
			// mnuHelpSysInfo
			this.mnuHelpSysInfo.Name = "mnuHelpSysInfo";
			this.mnuHelpSysInfo.Text = "&System Information...";
			// mnuHelp
			this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuHelpSQLReference, this.mnuHelpSysInfo});
			this.mnuHelp.Name = "mnuHelp";
			this.mnuHelp.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.mnuHelp.MergeIndex = 9;
			this.mnuHelp.Text = "&Help";
			// mnuPlugins
			this.mnuPlugins.Name = "mnuPlugins";
			this.mnuPlugins.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuPlugins.MergeIndex = 8;
			this.mnuPlugins.Text = "&Plug-ins";
			// mnuExecuteAtCursor
			this.mnuExecuteAtCursor.Name = "mnuExecuteAtCursor";
			this.mnuExecuteAtCursor.Text = "Execute query at cursor";
			// mnuExecuteAll
			this.mnuExecuteAll.Name = "mnuExecuteAll";
			this.mnuExecuteAll.Text = "Execute all queries";
			// mnuExecuteAsSingleBatchTool
			this.mnuExecuteAsSingleBatchTool.Name = "mnuExecuteAsSingleBatchTool";
			this.mnuExecuteAsSingleBatchTool.Text = "Execute as single block";
			// mnuExecuteInAllDBs
			this.mnuExecuteInAllDBs.Name = "mnuExecuteInAllDBs";
			this.mnuExecuteInAllDBs.Text = "Execute in all databases";
			// mnuExecuteInSelectedDBs
			this.mnuExecuteInSelectedDBs.Name = "mnuExecuteInSelectedDBs";
			this.mnuExecuteInSelectedDBs.Text = "Execute in selected databases...";
			// mnuExecuteToFile
			this.mnuExecuteToFile.Name = "mnuExecuteToFile";
			this.mnuExecuteToFile.Text = "Execute to file...";
			// mnuExecuteWithLog
			this.mnuExecuteWithLog.Name = "mnuExecuteWithLog";
			this.mnuExecuteWithLog.Text = "Execute with log...";
			// mnuExecuteWithSPUUtilizationMonitor
			this.mnuExecuteWithSPUUtilizationMonitor.Name = "mnuExecuteWithSPUUtilizationMonitor";
			this.mnuExecuteWithSPUUtilizationMonitor.Text = "Execute with SPU utilization monitor";
			// pmnuGridCopy
			this.pmnuGridCopy.Name = "pmnuGridCopy";
			this.pmnuGridCopy.Text = "&Copy";
			// pmnuGridWithHeaders
			this.pmnuGridWithHeaders.Name = "pmnuGridWithHeaders";
			this.pmnuGridWithHeaders.Text = "Copy with &Headers";
			// pmnuGridExport
			this.pmnuGridExport.Name = "pmnuGridExport";
			this.pmnuGridExport.Text = "&Export...";
			// pmnuGridOpenInExcel
			this.pmnuGridOpenInExcel.Name = "pmnuGridOpenInExcel";
			this.pmnuGridOpenInExcel.Text = "Open in Excel";
			// pmnuGridShowSingleRowGrid
			this.pmnuGridShowSingleRowGrid.Name = "pmnuGridShowSingleRowGrid";
			this.pmnuGridShowSingleRowGrid.Text = "Show &Single Row";
			// pmnuGridColumnPropertiesDataBars
			this.pmnuGridColumnPropertiesDataBars.Name = "pmnuGridColumnPropertiesDataBars";
			this.pmnuGridColumnPropertiesDataBars.CheckOnClick = true;
			this.pmnuGridColumnPropertiesDataBars.Text = "Data &Bars";
			// pmnuGridColumnPropertiesFreqDistrib
			this.pmnuGridColumnPropertiesFreqDistrib.Name = "pmnuGridColumnPropertiesFreqDistrib";
			this.pmnuGridColumnPropertiesFreqDistrib.Text = "&Frequency Distribution";
			// pmnuGridColumnPropertiesPareto
			this.pmnuGridColumnPropertiesPareto.Name = "pmnuGridColumnPropertiesPareto";
			this.pmnuGridColumnPropertiesPareto.Text = "&Pareto Chart";
			// pmnuGridColumnProperties
			this.pmnuGridColumnProperties.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.pmnuGridColumnPropertiesDataBars, this.pmnuGridColumnPropertiesFreqDistrib, this.pmnuGridColumnPropertiesPareto});
			this.pmnuGridColumnProperties.Name = "pmnuGridColumnProperties";
			this.pmnuGridColumnProperties.Text = "Column";
			// pmnuSQLCut
			this.pmnuSQLCut.Name = "pmnuSQLCut";
			this.pmnuSQLCut.Text = "Cu&t";
			// pmnuSQLCopy
			this.pmnuSQLCopy.Name = "pmnuSQLCopy";
			this.pmnuSQLCopy.Text = "&Copy";
			// pmnuSQLPaste
			this.pmnuSQLPaste.Name = "pmnuSQLPaste";
			this.pmnuSQLPaste.Text = "&Paste";
			// pmnuSQLFind
			this.pmnuSQLFind.Name = "pmnuSQLFind";
			this.pmnuSQLFind.Text = "&Find...";
			// pmnuSQLFindAgain
			this.pmnuSQLFindAgain.Name = "pmnuSQLFindAgain";
			this.pmnuSQLFindAgain.Text = "Find &Again";
			// pmnuSQLReplace
			this.pmnuSQLReplace.Name = "pmnuSQLReplace";
			this.pmnuSQLReplace.Text = "R&eplace...";
			// pmnuSQLOpen
			this.pmnuSQLOpen.Name = "pmnuSQLOpen";
			this.pmnuSQLOpen.Text = "&Open...";
			// pmnuSQLOptions
			this.pmnuSQLOptions.Name = "pmnuSQLOptions";
			this.pmnuSQLOptions.Text = "Query &Options...";
			// pmnuQueryTabsNewTab
			this.pmnuQueryTabsNewTab.Name = "pmnuQueryTabsNewTab";
			this.pmnuQueryTabsNewTab.Text = "&New Tab";
			// pmnuQueryTabsRename
			this.pmnuQueryTabsRename.Name = "pmnuQueryTabsRename";
			this.pmnuQueryTabsRename.Text = "&Rename...";
			// pmnuQueryTabsSave
			this.pmnuQueryTabsSave.Name = "pmnuQueryTabsSave";
			this.pmnuQueryTabsSave.Text = "&Save";
			// pmnuQueryTabsCloseActive
			this.pmnuQueryTabsCloseActive.Name = "pmnuQueryTabsCloseActive";
			this.pmnuQueryTabsCloseActive.Text = "&Close";
			// pmnuQueryTabsCloseAll
			this.pmnuQueryTabsCloseAll.Name = "pmnuQueryTabsCloseAll";
			this.pmnuQueryTabsCloseAll.Text = "Close &All";
			// pmnuQueryTabsCloseAllNotRunningButActive
			this.pmnuQueryTabsCloseAllNotRunningButActive.Name = "pmnuQueryTabsCloseAllNotRunningButActive";
			this.pmnuQueryTabsCloseAllNotRunningButActive.Text = "Close All &But This";
			// pmnuQueryTabsMoveTab
			this.pmnuQueryTabsMoveTab.Name = "pmnuQueryTabsMoveTab";
			this.pmnuQueryTabsMoveTab.Text = "&Move to";
			// pmnuQueryTabsShell
			this.pmnuQueryTabsShell.Name = "pmnuQueryTabsShell";
			this.pmnuQueryTabsShell.Text = "Copy Full &Path";
			// pmnuResultTabRenameActive
			this.pmnuResultTabRenameActive.Name = "pmnuResultTabRenameActive";
			this.pmnuResultTabRenameActive.Text = "&Rename...";
			// pmnuResultTabFullScreen
			this.pmnuResultTabFullScreen.Name = "pmnuResultTabFullScreen";
			this.pmnuResultTabFullScreen.Text = "&Full Screen";
			// pmnuResultTabCloseCurrent
			this.pmnuResultTabCloseCurrent.Name = "pmnuResultTabCloseCurrent";
			this.pmnuResultTabCloseCurrent.Text = "&Close";
			// pmnuResultTabCloseAll
			this.pmnuResultTabCloseAll.Name = "pmnuResultTabCloseAll";
			this.pmnuResultTabCloseAll.Text = "Close &All";
			// btnAggsAvg
			this.btnAggsAvg.Name = "btnAggsAvg";
			this.btnAggsAvg.Text = "Average";
			// btnAggsCount
			this.btnAggsCount.Name = "btnAggsCount";
			this.btnAggsCount.Text = "Count";
			// btnAggsNumCount
			this.btnAggsNumCount.Name = "btnAggsNumCount";
			this.btnAggsNumCount.Text = "Numeric Count";
			// btnAggsMin
			this.btnAggsMin.Name = "btnAggsMin";
			this.btnAggsMin.Text = "Minimum";
			// btnAggsMax
			this.btnAggsMax.Name = "btnAggsMax";
			this.btnAggsMax.Text = "Maximum";
			// btnAggsSum
			this.btnAggsSum.Name = "btnAggsSum";
			this.btnAggsSum.Text = "Sum";
			// btnAggsCountDistinct
			this.btnAggsCountDistinct.Name = "btnAggsCountDistinct";
			this.btnAggsCountDistinct.Text = "Count Distinct";
			// pmnuGrid
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.pmnuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.pmnuGridCopy, this.pmnuGridWithHeaders, this.pmnuGridExport, this.pmnuGridOpenInExcel, this.toolStripSeparator14, this.pmnuGridShowSingleRowGrid, this.pmnuGridColumnProperties});
			this.pmnuGrid.Name = "pmnuGrid";
			// pmnuSQL
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			this.pmnuSQL.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.pmnuSQLCut, this.pmnuSQLCopy, this.pmnuSQLPaste, this.toolStripSeparator15, this.pmnuSQLFind, this.pmnuSQLFindAgain, this.pmnuSQLReplace, this.toolStripSeparator16, this.pmnuSQLOpen, this.pmnuSQLOptions});
			this.pmnuSQL.Name = "pmnuSQL";
			// pmnuQueryTabs
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			this.pmnuQueryTabs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.pmnuQueryTabsNewTab, this.pmnuQueryTabsRename, this.pmnuQueryTabsSave, this.toolStripSeparator17, this.pmnuQueryTabsCloseActive, this.pmnuQueryTabsCloseAll, this.pmnuQueryTabsCloseAllNotRunningButActive, this.toolStripSeparator18, this.pmnuQueryTabsMoveTab, this.pmnuQueryTabsShell});
			this.pmnuQueryTabs.Name = "pmnuQueryTabs";
			// pmnuResultsTabs
			this.toolStripSeparator19.Name = "toolStripSeparator19";
			this.pmnuResultsTabs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.pmnuResultTabRenameActive, this.pmnuResultTabFullScreen, this.toolStripSeparator19, this.pmnuResultTabCloseCurrent, this.pmnuResultTabCloseAll});
			this.pmnuResultsTabs.Name = "pmnuResultsTabs";
			// pmnuAggregates
			this.pmnuAggregates.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.btnAggsAvg, this.btnAggsCount, this.btnAggsNumCount, this.btnAggsMin, this.btnAggsMax, this.btnAggsSum, this.btnAggsCountDistinct});
			this.pmnuAggregates.Name = "pmnuAggregates";
			// pmnuEntitiesScriptDDLToClip
			this.pmnuEntitiesScriptDDLToClip.Text = "Script DDL to Clipboard";
			// pmnuEntitiesScriptDDLToQuery
			this.pmnuEntitiesScriptDDLToQuery.Text = "Script DDL to Query";
			// pmnuEntitiesScriptDDLToQueryNew
			this.pmnuEntitiesScriptDDLToQueryNew.Text = "Script DDL to New Query";
			// pmnuEntitiesScriptChildObjects
			this.pmnuEntitiesScriptChildObjects.Text = "Script Child Objects";
			this.menuItemSep20.Text = "-";
			// pmnuEntitiesCopy
			this.pmnuEntitiesCopy.Text = "Copy Names";
			// pmnuEntitiesNewView
			this.pmnuEntitiesNewView.Text = "New View...";
			this.menuItemSep21.Text = "-";
			// pmnuEntitiesRefresh
			this.pmnuEntitiesRefresh.Text = "Refresh";
			// pmnuEntities
			this.pmnuEntities.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuEntitiesScriptDDLToClip, this.pmnuEntitiesScriptDDLToQuery, this.pmnuEntitiesScriptDDLToQueryNew, this.pmnuEntitiesScriptChildObjects, this.menuItemSep20, this.pmnuEntitiesCopy, this.pmnuEntitiesNewView, this.menuItemSep21, this.pmnuEntitiesRefresh});
			// pmnuTableScriptDDLToClip
			this.pmnuTableScriptDDLToClip.Text = "Script DDL to Clipboard";
			// pmnuTableScriptDDLToQuery
			this.pmnuTableScriptDDLToQuery.Text = "Script DDL to Query";
			// pmnuTableScriptDDLToQueryNew
			this.pmnuTableScriptDDLToQueryNew.Text = "Script DDL to New Query";
			this.menuItemSep22.Text = "-";
			// pmnuScriptRenameToClip
			this.pmnuScriptRenameToClip.Text = "Script Rename to Clipboard...";
			// pmnuScriptRenameToQuery
			this.pmnuScriptRenameToQuery.Text = "Script Rename to Query...";
			// pmnuScriptRenameToQueryNew
			this.pmnuScriptRenameToQueryNew.Text = "Script Rename to New Query...";
			this.menuItemSep23.Text = "-";
			// pmnuTableCopyName
			this.pmnuTableCopyName.Text = "Copy Name";
			// pmnuTableEditComment
			this.pmnuTableEditComment.Text = "Edit Comment...";
			// pmnuTableReorder
			this.pmnuTableReorder.Text = "Reorder Columns...";
			// pmnuTableChangeOrganizeOn
			this.pmnuTableChangeOrganizeOn.Text = "Change Organize On...";
			// pmnuTableGenerateInserts
			this.pmnuTableGenerateInserts.Text = "Generate Inserts";
			// pmnuTableShowStorage
			this.pmnuTableShowStorage.Text = "Show Storage...";
			// pmnuTableAnalyzeTable
			this.pmnuTableAnalyzeTable.Text = "Analyze Table...";
			// pmnuTableGroom
			this.pmnuTableGroom.Text = "Groom";
			this.menuItemSep24.Text = "-";
			// pmnuTableDrop
			this.pmnuTableDrop.Text = "Drop";
			// pmnuTableRefresh
			this.pmnuTableRefresh.Text = "Refresh";
			// pmnuTable
			this.pmnuTable.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuTableScriptDDLToClip, this.pmnuTableScriptDDLToQuery, this.pmnuTableScriptDDLToQueryNew, this.menuItemSep22, this.pmnuScriptRenameToClip, this.pmnuScriptRenameToQuery, this.pmnuScriptRenameToQueryNew, this.menuItemSep23, this.pmnuTableCopyName, this.pmnuTableEditComment, this.pmnuTableReorder, this.pmnuTableChangeOrganizeOn, this.pmnuTableGenerateInserts, this.pmnuTableShowStorage, this.pmnuTableAnalyzeTable, this.pmnuTableGroom, this.menuItemSep24, this.pmnuTableDrop, this.pmnuTableRefresh});
			// pmnuViewScriptDDLToClip
			this.pmnuViewScriptDDLToClip.Text = "Script DDL to Clipboard";
			// pmnuViewScriptDDLToQuery
			this.pmnuViewScriptDDLToQuery.Text = "Script DDL to Query";
			// pmnuViewScriptDDLToQueryNew
			this.pmnuViewScriptDDLToQueryNew.Text = "Script DDL to New Query";
			// pmnuViewScriptRenameToClip
			this.pmnuViewScriptRenameToClip.Text = "Script Rename to Clipboard...";
			// pmnuViewScriptRenameToQuery
			this.pmnuViewScriptRenameToQuery.Text = "Script Rename to Query...";
			// pmnuViewScriptRenameToQueryNew
			this.pmnuViewScriptRenameToQueryNew.Text = "Script Rename to New Query...";
			this.menuItemSep25.Text = "-";
			// pmnuViewCopyName
			this.pmnuViewCopyName.Text = "Copy Name";
			// pmnuViewEdit
			this.pmnuViewEdit.Text = "Edit View";
			// pmnuViewDrop
			this.pmnuViewDrop.Text = "Drop View";
			// pmnuViewRefresh
			this.pmnuViewRefresh.Text = "Refresh";
			// pmnuView
			this.pmnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuViewScriptDDLToClip, this.pmnuViewScriptDDLToQuery, this.pmnuViewScriptDDLToQueryNew, this.pmnuViewScriptRenameToClip, this.pmnuViewScriptRenameToQuery, this.pmnuViewScriptRenameToQueryNew, this.menuItemSep25, this.pmnuViewCopyName, this.pmnuViewEdit, this.pmnuViewDrop, this.pmnuViewRefresh});
			// pmnuViewsNew
			this.pmnuViewsNew.Text = "New View...";
			// pmnuViewsScriptChildObjects
			this.pmnuViewsScriptChildObjects.Text = "Script Child Objects";
			// pmnuViewsCopy
			this.pmnuViewsCopy.Text = "Copy Names";
			// pmnuViewsRefresh
			this.pmnuViewsRefresh.Text = "Refresh";
			// pmnuViews
			this.pmnuViews.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuViewsNew, this.pmnuViewsScriptChildObjects, this.pmnuViewsCopy, this.pmnuViewsRefresh});
			// pmnuSPScriptDDLToClip
			this.pmnuSPScriptDDLToClip.Text = "Script DDL to Clipboard";
			// pmnuSPScriptDDLToQuery
			this.pmnuSPScriptDDLToQuery.Text = "Script DDL to Query";
			// pmnuSPScriptDDLToQueryNew
			this.pmnuSPScriptDDLToQueryNew.Text = "Script DDL to New Query";
			this.menuItemSep26.Text = "-";
			// pmnuSPCopyName
			this.pmnuSPCopyName.Text = "Copy Name";
			// pmnuSPEditProcedure
			this.pmnuSPEditProcedure.Text = "Edit Procedure";
			// pmnuSPDropProcedure
			this.pmnuSPDropProcedure.Text = "Drop Procedure";
			// pmnuSP
			this.pmnuSP.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuSPScriptDDLToClip, this.pmnuSPScriptDDLToQuery, this.pmnuSPScriptDDLToQueryNew, this.menuItemSep26, this.pmnuSPCopyName, this.pmnuSPEditProcedure, this.pmnuSPDropProcedure});
			// pmnuSPCreateProcedure
			this.pmnuSPCreateProcedure.Text = "New Procedure...";
			// pmnuSPsScriptChildObjects
			this.pmnuSPsScriptChildObjects.Text = "Script Child Objects";
			// pmnuSPsCopy
			this.pmnuSPsCopy.Text = "Copy Names";
			// pmnuSPsRefresh
			this.pmnuSPsRefresh.Text = "Refresh";
			// pmnuSPs
			this.pmnuSPs.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuSPCreateProcedure, this.pmnuSPsScriptChildObjects, this.pmnuSPsCopy, this.pmnuSPsRefresh});
			// pmnuUDFScriptDDLToClip
			this.pmnuUDFScriptDDLToClip.Text = "Script DDL to Clipboard";
			// pmnuUDFScriptDDLToQuery
			this.pmnuUDFScriptDDLToQuery.Text = "Script DDL to Query";
			// pmnuUDFScriptDDLToQueryNew
			this.pmnuUDFScriptDDLToQueryNew.Text = "Script DDL to New Query";
			this.menuItemSep27.Text = "-";
			// pmnuUDFCopyName
			this.pmnuUDFCopyName.Text = "Copy Name";
			// pmnuUDFEdit
			this.pmnuUDFEdit.Text = "Edit Function";
			// pmnuUDFEditComment
			this.pmnuUDFEditComment.Text = "Edit Comment...";
			// pmnuUDF
			this.pmnuUDF.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuUDFScriptDDLToClip, this.pmnuUDFScriptDDLToQuery, this.pmnuUDFScriptDDLToQueryNew, this.menuItemSep27, this.pmnuUDFCopyName, this.pmnuUDFEdit, this.pmnuUDFEditComment});
			// pmnuAggregateScriptDDLToClip
			this.pmnuAggregateScriptDDLToClip.Text = "Script DDL to Clipboard";
			// pmnuAggregateScriptDDLToQuery
			this.pmnuAggregateScriptDDLToQuery.Text = "Script DDL to Query";
			// pmnuAggregateScriptDDLToQueryNew
			this.pmnuAggregateScriptDDLToQueryNew.Text = "Script DDL to New Query";
			this.menuItemSep28.Text = "-";
			// pmnuAggregateCopyName
			this.pmnuAggregateCopyName.Text = "Copy Name";
			// pmnuAggregateEditComment
			this.pmnuAggregateEditComment.Text = "Edit Comment...";
			// pmnuAggregate
			this.pmnuAggregate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuAggregateScriptDDLToClip, this.pmnuAggregateScriptDDLToQuery, this.pmnuAggregateScriptDDLToQueryNew, this.menuItemSep28, this.pmnuAggregateCopyName, this.pmnuAggregateEditComment});
			// pmnuColumnCopyName
			this.pmnuColumnCopyName.Text = "Copy Name";
			// pmnuColumnEditComment
			this.pmnuColumnEditComment.Text = "Edit Comment...";
			this.menuItemSep29.Text = "-";
			// pmnuColumnShowCount
			this.pmnuColumnShowCount.Text = "Show Count";
			// pmnuColumnShowDistinct100
			this.pmnuColumnShowDistinct100.Text = "Show Top 100 Distinct Values";
			// pmnuColumnChartsFreq
			this.pmnuColumnChartsFreq.Text = "Frequency Chart...";
			// pmnuColumn
			this.pmnuColumn.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuColumnCopyName, this.pmnuColumnEditComment, this.menuItemSep29, this.pmnuColumnShowCount, this.pmnuColumnShowDistinct100, this.pmnuColumnChartsFreq});
			// pmnuViewColumnCopyName
			this.pmnuViewColumnCopyName.Text = "Copy Name";
			// pmnuViewColumnEditComment
			this.pmnuViewColumnEditComment.Text = "Edit Comment...";
			// pmnuViewColumn
			this.pmnuViewColumn.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuViewColumnCopyName, this.pmnuViewColumnEditComment});
			// pmnuCommentEdit
			this.pmnuCommentEdit.Text = "Edit Comment...";
			// pmnuCommentCopyName
			this.pmnuCommentCopyName.Text = "Copy Name";
			// pmnuComment
			this.pmnuComment.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuCommentEdit, this.pmnuCommentCopyName});
			// pmnuDatabaseSetCurrent
			this.pmnuDatabaseSetCurrent.Text = "Set as Current";
			// pmnuDatabaseScriptDB
			this.pmnuDatabaseScriptDB.Text = "Script Database...";
			// pmnuDatabaseAnalyzeDB
			this.pmnuDatabaseAnalyzeDB.Text = "Analyze Database...";
			// pmnuDatabaseGroom
			this.pmnuDatabaseGroom.Text = "Groom Database";
			this.menuItemSep30.Text = "-";
			// pmnuDatabaseShowSessions
			this.pmnuDatabaseShowSessions.Text = "Show Sessions...";
			// pmnuDatabaseShowQueryHistory
			this.pmnuDatabaseShowQueryHistory.Text = "Show Query History...";
			// pmnuDatabaseShowTablesSize
			this.pmnuDatabaseShowTablesSize.Text = "Show Tables Size...";
			this.menuItemSep31.Text = "-";
			// pmnuDatabaseCopyName
			this.pmnuDatabaseCopyName.Text = "Copy Name";
			// pmnuDatabaseRefresh
			this.pmnuDatabaseRefresh.Text = "Refresh";
			// pmnuDatabase
			this.pmnuDatabase.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuDatabaseSetCurrent, this.pmnuDatabaseScriptDB, this.pmnuDatabaseAnalyzeDB, this.pmnuDatabaseGroom, this.menuItemSep30, this.pmnuDatabaseShowSessions, this.pmnuDatabaseShowQueryHistory, this.pmnuDatabaseShowTablesSize, this.menuItemSep31, this.pmnuDatabaseCopyName, this.pmnuDatabaseRefresh});
			// pmnuDatabasesRefresh
			this.pmnuDatabasesRefresh.Text = "Refresh";
			// pmnuDatabases
			this.pmnuDatabases.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuDatabasesRefresh});
			// pmnuSequenceScriptDDLToClip
			this.pmnuSequenceScriptDDLToClip.Text = "Script DDL to Clipboard";
			// pmnuSequenceScriptDDLToQuery
			this.pmnuSequenceScriptDDLToQuery.Text = "Script DDL to Query";
			// pmnuSequenceScriptDDLToQueryNew
			this.pmnuSequenceScriptDDLToQueryNew.Text = "Script DDL to New Query";
			// pmnuSequenceCopyName
			this.pmnuSequenceCopyName.Text = "Copy Name";
			// pmnuSequence
			this.pmnuSequence.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuSequenceScriptDDLToClip, this.pmnuSequenceScriptDDLToQuery, this.pmnuSequenceScriptDDLToQueryNew, this.pmnuSequenceCopyName});
			// pmnuSequencesScriptChildObjects
			this.pmnuSequencesScriptChildObjects.Text = "Script Child Objects";
			// pmnuSequencesRefresh
			this.pmnuSequencesRefresh.Text = "Refresh";
			// pmnuSequences
			this.pmnuSequences.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuSequencesScriptChildObjects, this.pmnuSequencesRefresh});
			// pmnuServerSysMonitor
			this.pmnuServerSysMonitor.Text = "System Monitor...";
			// pmnuServerRefresh
			this.pmnuServerRefresh.Text = "Refresh";
			// pmnuServer
			this.pmnuServer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuServerSysMonitor, this.pmnuServerRefresh});
			// pmnuSecurityRefresh
			this.pmnuSecurityRefresh.Text = "Refresh";
			// pmnuSecurity
			this.pmnuSecurity.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuSecurityRefresh});
			// pmnuSchemaScriptChildObjects
			this.pmnuSchemaScriptChildObjects.Text = "Script Child Objects";
			// pmnuSchemaCopyName
			this.pmnuSchemaCopyName.Text = "Copy Name";
			// pmnuSchemaRefresh
			this.pmnuSchemaRefresh.Text = "Refresh";
			// pmnuSchema
			this.pmnuSchema.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.pmnuSchemaScriptChildObjects, this.pmnuSchemaCopyName, this.pmnuSchemaRefresh});
			// btnExecute
			this.btnExecute.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnExecute.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Execute;
			this.btnExecute.Name = "btnExecute";
			this.btnExecute.Text = "Execute";
			this.btnExecute.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuExecuteAtCursor, this.mnuExecuteAll, this.mnuExecuteAsSingleBatchTool, this.mnuExecuteInAllDBs, this.mnuExecuteInSelectedDBs, this.mnuExecuteToFile, this.mnuExecuteWithLog, this.mnuExecuteWithSPUUtilizationMonitor});
			// btnAbort
			this.btnAbort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAbort.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Abort;
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Text = "Abort";
			this.btnAbort.ToolTipText = "Abort";
			// btnExplain
			this.btnExplain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnExplain.Image = global::Nordemex.MPP.Workbench.Properties.Resources.LookAt;
			this.btnExplain.Name = "btnExplain";
			this.btnExplain.Text = "Explain";
			this.btnExplain.ToolTipText = "Explain";
			// cbxDatabases
			this.cbxDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDatabases.Name = "cbxDatabases";
			this.cbxDatabases.Size = new System.Drawing.Size(160, 25);
			this.cbxDatabases.ToolTipText = "Current database";
			// btnUndo
			this.btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnUndo.Image = global::Nordemex.MPP.Workbench.Properties.Resources.None;
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Text = "Undo";
			this.btnUndo.ToolTipText = "Undo";
			// btnRedo
			this.btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRedo.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Redo;
			this.btnRedo.Name = "btnRedo";
			this.btnRedo.Text = "Redo";
			this.btnRedo.ToolTipText = "Redo";
			// btnCut
			this.btnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCut.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Cut;
			this.btnCut.Name = "btnCut";
			this.btnCut.Text = "Cut";
			this.btnCut.ToolTipText = "Cut";
			// btnCopy
			this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCopy.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Copy;
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Text = "Copy";
			this.btnCopy.ToolTipText = "Copy";
			// btnCopyWithHeaders
			this.btnCopyWithHeaders.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCopyWithHeaders.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Copy;
			this.btnCopyWithHeaders.Name = "btnCopyWithHeaders";
			this.btnCopyWithHeaders.Text = "Copy with Headers";
			this.btnCopyWithHeaders.ToolTipText = "Copy with Headers";
			// btnPaste
			this.btnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnPaste.Image = global::Nordemex.MPP.Workbench.Properties.Resources.None;
			this.btnPaste.Name = "btnPaste";
			this.btnPaste.Text = "Paste";
			this.btnPaste.ToolTipText = "Paste";
			// btnFind
			this.btnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFind.Image = global::Nordemex.MPP.Workbench.Properties.Resources.None;
			this.btnFind.Name = "btnFind";
			this.btnFind.Text = "Find";
			this.btnFind.ToolTipText = "Find";
			this.toolStripSeparator32.Name = "toolStripSeparator32";
			this.toolStripSeparator33.Name = "toolStripSeparator33";
			this.toolStripSeparator34.Name = "toolStripSeparator34";
			this.toolStripSeparator35.Name = "toolStripSeparator35";
			// toolStrip1
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.btnExecute, this.btnAbort, this.btnExplain, this.toolStripSeparator32, this.cbxDatabases, this.toolStripSeparator33, this.btnUndo, this.btnRedo, this.toolStripSeparator34, this.btnCut, this.btnCopy, this.btnCopyWithHeaders, this.btnPaste, this.toolStripSeparator35, this.btnFind});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
			this.toolStrip1.TabIndex = 1;
			// mnuMain
			this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuFile, this.mnuEdit, this.mnuQuery, this.mnuResults, this.mnuObject, this.mnuView, this.mnuTools, this.mnuHelp, this.mnuPlugins});
			this.mnuMain.Location = new System.Drawing.Point(0, 0);
			this.mnuMain.Name = "mnuMain";
			this.mnuMain.Size = new System.Drawing.Size(1000, 24);
			this.mnuMain.TabIndex = 0;
			this.mnuMain.Visible = false;
			// lblStatus
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Spring = true;
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblStatus.Text = "Ready";
			// pbrProgress
			this.pbrProgress.Name = "pbrProgress";
			this.pbrProgress.Size = new System.Drawing.Size(100, 16);
			this.pbrProgress.Visible = false;
			// imgExecuting
			this.imgExecuting.Name = "imgExecuting";
			this.imgExecuting.Text = "";
			this.imgExecuting.Image = global::Nordemex.MPP.Workbench.Properties.Resources.ProgressStatusBar;
			this.imgExecuting.Visible = false;
			// lblQueryTime
			this.lblQueryTime.Name = "lblQueryTime";
			this.lblQueryTime.Text = "00:00:00";
			this.lblQueryTime.ToolTipText = "Execution time";
			this.lblQueryTime.Visible = false;
			// lblExecStats
			this.lblExecStats.Name = "lblExecStats";
			this.lblExecStats.Text = "";
			// lblAggregates
			this.lblAggregates.Name = "lblAggregates";
			this.lblAggregates.Text = "";
			// lblFileName
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Text = "";
			// lblFileModified
			this.lblFileModified.Name = "lblFileModified";
			this.lblFileModified.AutoSize = false;
			this.lblFileModified.Size = new System.Drawing.Size(12, 17);
			this.lblFileModified.Text = "";
			// lblPos
			this.lblPos.Name = "lblPos";
			this.lblPos.Text = "Ln 1, Col 1";
			this.lblPos.ToolTipText = "Cursor position";
			// lblUser
			this.lblUser.Name = "lblUser";
			this.lblUser.Text = "Not connected";
			// statusStrip1
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.lblStatus, this.pbrProgress, this.imgExecuting, this.lblQueryTime, this.lblExecStats, this.lblAggregates, this.lblFileName, this.lblFileModified, this.lblPos, this.lblUser});
			this.statusStrip1.Location = new System.Drawing.Point(0, 678);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.ShowItemToolTips = true;
			this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
			this.statusStrip1.TabIndex = 3;
			// imlTree
			this.imlTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imlTree.ImageSize = new System.Drawing.Size(16, 16);
			this.imlTree.TransparentColor = System.Drawing.Color.Transparent;
			// imlInfo
			this.imlInfo.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imlInfo.ImageSize = new System.Drawing.Size(16, 16);
			this.imlInfo.TransparentColor = System.Drawing.Color.Transparent;
			this.imlInfo.Images.Add(global::Nordemex.MPP.Workbench.Properties.Resources.Info);
			// tmrClose
			this.tmrClose.Interval = 10;
			// tmrExecTime
			this.tmrExecTime.Interval = 1000;
			// tmrFocus
			this.tmrFocus.Interval = 200;
			// dlgOpenQuerySet
			this.dlgOpenQuerySet.DefaultExt = "nwqs";
			this.dlgOpenQuerySet.Filter = "Query sets (*.nwqs)|*.nwqs|All files (*.*)|*.*";
			this.dlgOpenQuerySet.Title = "Open Query Set";
			// dlgSave
			this.dlgSave.DefaultExt = "sql";
			this.dlgSave.Filter = "SQL files (*.sql)|*.sql|Text files (*.txt)|*.txt|All files (*.*)|*.*";
			this.dlgSave.Title = "Save Query";
			// dlgSaveQuerySet
			this.dlgSaveQuerySet.DefaultExt = "nwqs";
			this.dlgSaveQuerySet.Filter = "Query sets (*.nwqs)|*.nwqs|All files (*.*)|*.*";
			this.dlgSaveQuerySet.Title = "Save Query Set";
			// printDialog
			this.printDialog.UseEXDialog = true;
			// trvDB
			this.trvDB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvDB.HideSelection = false;
			this.trvDB.ImageList = this.imlTree;
			this.trvDB.Name = "trvDB";
			this.trvDB.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {new System.Windows.Forms.TreeNode("Databases"), new System.Windows.Forms.TreeNode("Tasks"), new System.Windows.Forms.TreeNode("Security", new System.Windows.Forms.TreeNode[] {new System.Windows.Forms.TreeNode("Groups"), new System.Windows.Forms.TreeNode("Users")}), new System.Windows.Forms.TreeNode("Server")});
			this.trvDB.ShowNodeToolTips = true;
			this.trvDB.TabIndex = 0;
			// ctlQuerySetTree1
			this.ctlQuerySetTree1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlQuerySetTree1.Name = "ctlQuerySetTree1";
			this.ctlQuerySetTree1.TabIndex = 0;
			// pageObjectTree
			this.pageObjectTree.Controls.Add(this.trvDB);
			this.pageObjectTree.Name = "pageObjectTree";
			this.pageObjectTree.Text = "Objects";
			this.pageObjectTree.UseVisualStyleBackColor = true;
			// pageQuerySet
			this.pageQuerySet.Controls.Add(this.ctlQuerySetTree1);
			this.pageQuerySet.Name = "pageQuerySet";
			this.pageQuerySet.Text = "Query Set";
			this.pageQuerySet.UseVisualStyleBackColor = true;
			// tabTree
			this.tabTree.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabTree.Controls.Add(this.pageObjectTree);
			this.tabTree.Controls.Add(this.pageQuerySet);
			this.tabTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabTree.Name = "tabTree";
			this.tabTree.SelectedIndex = 0;
			this.tabTree.TabIndex = 0;
			// tabNewQuery
			this.tabNewQuery.Name = "tabNewQuery";
			this.tabNewQuery.Text = "    ";
			this.tabNewQuery.ToolTipText = "New query tab";
			this.tabNewQuery.UseVisualStyleBackColor = true;
			// tabQueries
			this.tabQueries.AllowDrop = true;
			this.tabQueries.ContextMenuStrip = this.pmnuQueryTabs;
			this.tabQueries.Controls.Add(this.tabNewQuery);
			this.tabQueries.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabQueries.ImageList = this.imlTree;
			this.tabQueries.Name = "tabQueries";
			this.tabQueries.SelectedIndex = 0;
			this.tabQueries.ShowToolTips = true;
			this.tabQueries.TabIndex = 0;
			// splitContainer2
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 49);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Panel1.Controls.Add(this.tabTree);
			this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
			this.splitContainer2.Size = new System.Drawing.Size(1000, 629);
			this.splitContainer2.SplitterDistance = 240;
			this.splitContainer2.TabIndex = 2;
			// splitContainer1
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.tabQueries);
			this.splitContainer1.Panel2MinSize = 0;
			this.splitContainer1.Size = new System.Drawing.Size(756, 629);
			this.splitContainer1.SplitterDistance = 600;
			this.splitContainer1.TabIndex = 0;
			// wiring
			this.mnuQueryOpen.Click += new System.EventHandler(this.mnuQueryOpen_Click);
			this.mnuQuerySave.Click += new System.EventHandler(this.mnuQuerySave_Click);
			this.mnuQuerySaveAs.Click += new System.EventHandler(this.mnuQuerySaveAs_Click);
			this.mnuQuerySetOpen.Click += new System.EventHandler(this.mnuQuerySetOpen_Click);
			this.mnuQuerySetSave.Click += new System.EventHandler(this.mnuQuerySetSave_Click);
			this.mnuQuerySetSaveAs.Click += new System.EventHandler(this.mnuQuerySetSaveAs_Click);
			this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
			this.mnuFileSendEmail.Click += new System.EventHandler(this.mnuFileSendEmail_Click);
			this.mnuFileCompressAndSendEmail.Click += new System.EventHandler(this.mnuFileCompressAndSendEmail_Click);
			this.mnuEditUndo.Click += new System.EventHandler(this.mnuEditUndo_Click);
			this.mnuEditRedo.Click += new System.EventHandler(this.mnuEditRedo_Click);
			this.mnuEditCut.Click += new System.EventHandler(this.mnuEditCut_Click);
			this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
			this.mnuEditCopyWithHeaders.Click += new System.EventHandler(this.mnuEditCopyWithHeaders_Click);
			this.mnuEditPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
			this.mnuEditFind.Click += new System.EventHandler(this.mnuEditFind_Click);
			this.mnuEditFindAgain.Click += new System.EventHandler(this.mnuEditFindAgain_Click);
			this.mnuEditReplace.Click += new System.EventHandler(this.mnuEditReplace_Click);
			this.mnuEditGotoLine.Click += new System.EventHandler(this.mnuEditGotoLine_Click);
			this.mnuEditMakeUpper.Click += new System.EventHandler(this.mnuEditMakeUpper_Click);
			this.mnuEditMakeLower.Click += new System.EventHandler(this.mnuEditMakeLower_Click);
			this.mnuEditChangeCase.Click += new System.EventHandler(this.mnuEditChangeCase_Click);
			this.mnuEditCommentSelection.Click += new System.EventHandler(this.mnuEditCommentSelection_Click);
			this.mnuEditUncommentSelection.Click += new System.EventHandler(this.mnuEditUncommentSelection_Click);
			this.mnuEditTabifySelection.Click += new System.EventHandler(this.mnuEditTabifySelection_Click);
			this.mnuEditUntabifySelection.Click += new System.EventHandler(this.mnuEditUntabifySelection_Click);
			this.mnuEditOutliningExpand.Click += new System.EventHandler(this.mnuEditOutliningExpand_Click);
			this.mnuEditOutliningCollapse.Click += new System.EventHandler(this.mnuEditOutliningCollapse_Click);
			this.mnuQueryExecute.Click += new System.EventHandler(this.mnuQueryExecute_Click);
			this.mnuQueryExecuteAll.Click += new System.EventHandler(this.mnuQueryExecuteAll_Click);
			this.mnuExecuteAsSingleBatch.Click += new System.EventHandler(this.mnuExecuteAsSingleBatch_Click);
			this.mnuQueryExecToFile.Click += new System.EventHandler(this.mnuQueryExecToFile_Click);
			this.mnuQueryExecuteWithSPUUtilizationMonitor.Click += new System.EventHandler(this.mnuQueryExecuteWithSPUUtilizationMonitor_Click);
			this.mnuQueryExplain.Click += new System.EventHandler(this.mnuQueryExplain_Click);
			this.mnuQuerySelectFocused.Click += new System.EventHandler(this.mnuQuerySelectFocused_Click);
			this.mnuQueryAbort.Click += new System.EventHandler(this.btnAbort_Click);
			this.mnuQueryNewTab.Click += new System.EventHandler(this.mnuQueryNewTab_Click);
			this.mnuQueryNextQueryTab.Click += new System.EventHandler(this.mnuQueryNextQueryTab_Click);
			this.mnuQueryPrevQueryTab.Click += new System.EventHandler(this.mnuQueryNextQueryTab_Click);
			this.mnuQueryGotoTree.Click += new System.EventHandler(this.mnuQueryGotoTree_Click);
			this.mnuQueryGotoQuery.Click += new System.EventHandler(this.mnuQueryGotoQuery_Click);
			this.mnuQueryGotoResults.Click += new System.EventHandler(this.mnuQueryGotoResults_Click);
			this.mnuQuerySnippet.Click += new System.EventHandler(this.mnuQuerySnippet_Click);
			this.mnuQueryWordWrap.Click += new System.EventHandler(this.mnuQueryWordWrap_Click);
			this.mnuQueryOptions.Click += new System.EventHandler(this.mnuQueryOptions_Click);
			this.mnuCurrentQueryOptions.Click += new System.EventHandler(this.mnuQueryOptions_Click);
			this.mnuResultsGoto0.Click += new System.EventHandler(this.mnuResultsGoto0_Click);
			this.mnuResultsGoto1.Click += new System.EventHandler(this.mnuResultsGoto0_Click);
			this.mnuResultsGoto2.Click += new System.EventHandler(this.mnuResultsGoto0_Click);
			this.mnuResultsGoto3.Click += new System.EventHandler(this.mnuResultsGoto0_Click);
			this.mnuResultsGoto4.Click += new System.EventHandler(this.mnuResultsGoto0_Click);
			this.mnuResultsGoto5.Click += new System.EventHandler(this.mnuResultsGoto0_Click);
			this.mnuResultsGoto6.Click += new System.EventHandler(this.mnuResultsGoto0_Click);
			this.mnuResultsGoto7.Click += new System.EventHandler(this.mnuResultsGoto0_Click);
			this.mnuResultsGoto8.Click += new System.EventHandler(this.mnuResultsGoto0_Click);
			this.mnuResultsGoto9.Click += new System.EventHandler(this.mnuResultsGoto0_Click);
			this.mnuResultsClear.Click += new System.EventHandler(this.mnuResultsClear_Click);
			this.mnuObjectTableAdvancedChangeOrganizeOn.Click += new System.EventHandler(this.pmnuTableChangeOrganizeOn_Click);
			this.mnuObjectTablesItem0.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.mnuObjectTablesItem1.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.mnuObjectTablesItem2.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.mnuObjectTablesItem4.Click += new System.EventHandler(this.pmnuTableEditComment_Click);
			this.mnuObjectTablesItem5.Click += new System.EventHandler(this.pmnuTableReorder_Click);
			this.mnuObjectTablesItem6.Click += new System.EventHandler(this.pmnuTableGenerateInserts_Click);
			this.mnuObjectTablesItem7.Click += new System.EventHandler(this.pmnuTableAnalyzeTable_Click);
			this.mnuObjectTablesItem8.Click += new System.EventHandler(this.pmnuTableGroom_Click);
			this.mnuObjectTablesItem9.Click += new System.EventHandler(this.pmnuTableDrop_Click);
			this.mnuObjectTablesItem10.Click += new System.EventHandler(this.pmnuTableRefresh_Click);
			this.mnuObjectViewsItem0.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.mnuObjectViewsItem1.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.mnuObjectViewsItem2.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.mnuObjectViewsItem3.Click += new System.EventHandler(this.pmnuViewsNew_Click);
			this.mnuObjectViewsItem4.Click += new System.EventHandler(this.pmnuViewEdit_Click);
			this.mnuObjectViewsItem5.Click += new System.EventHandler(this.pmnuViewDrop_Click);
			this.mnuObjectMatViewsItem0.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.mnuObjectMatViewsItem1.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.mnuObjectMatViewsItem2.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.mnuObjectExtTablesItem0.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.mnuObjectExtTablesItem1.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.mnuObjectExtTablesItem2.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.mnuObjectSPsItem0.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.mnuObjectSPsItem1.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.mnuObjectSPsItem2.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.mnuObjectSPsItem3.Click += new System.EventHandler(this.pmnuSPCreateProcedure_Click);
			this.mnuObjectSPsItem4.Click += new System.EventHandler(this.pmnuSPEditProcedure_Click);
			this.mnuObjectSPsItem5.Click += new System.EventHandler(this.pmnuSPDropProcedure_Click);
			this.mnuObjectUDFNew.Click += new System.EventHandler(this.mnuObjectUDXNew_Click);
			this.mnuObjectUDFNewUDTF.Click += new System.EventHandler(this.mnuObjectUDXNew_Click);
			this.mnuObjectUDFsItem0.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.mnuObjectUDFsItem1.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.mnuObjectUDFsItem2.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.mnuObjectUDFsItem3.Click += new System.EventHandler(this.pmnuUDFEdit_Click);
			this.mnuObjectUDFsItem4.Click += new System.EventHandler(this.pmnuUDFEditComment_Click);
			this.mnuObjectSFsItem0.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.mnuObjectSFsItem1.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.mnuObjectSFsItem2.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.mnuObjectTFsItem0.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.mnuObjectTFsItem1.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.mnuObjectTFsItem2.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.mnuObjectAggregatesItem0.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.mnuObjectAggregatesItem1.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.mnuObjectAggregatesItem2.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.mnuObjectAggregatesItem3.Click += new System.EventHandler(this.pmnuAggregateEditComment_Click);
			this.mnuObjectSequencesItem0.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.mnuObjectSequencesItem1.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.mnuObjectSequencesItem2.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.mnuObjectSynonymEditComment.Click += new System.EventHandler(this.mnuObjectSynonymEditComment_Click);
			this.mnuObjectSynonymsItem0.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.mnuObjectSynonymsItem1.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.mnuObjectSynonymsItem2.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.mnuObjectUDXNew.Click += new System.EventHandler(this.mnuObjectUDXNew_Click);
			this.mnuObjectWindowFunctionNew.Click += new System.EventHandler(this.mnuObjectUDXNew_Click);
			this.mnuObjectDBAnalyzeDB.Click += new System.EventHandler(this.mnuObjectDBAnalyzeDB_Click);
			this.mnuObjectDBAnalyzeDBData.Click += new System.EventHandler(this.pmnuTableAnalyzeTable_Click);
			this.mnuObjectDBGroom.Click += new System.EventHandler(this.mnuObjectDBGroom_Click);
			this.mnuObjectServerDiskUsage.Click += new System.EventHandler(this.mnuObjectServerDiskUsage_Click);
			this.pmnuViewEntitySchema.Click += new System.EventHandler(this.pmnuViewEntitySchema_Click);
			this.mnuViewGroupBySchema.Click += new System.EventHandler(this.mnuViewGroupBySchema_Click);
			this.pmnuViewQuotedIdentifiers.Click += new System.EventHandler(this.pmnuViewQuotedIdentifiers_Click);
			this.pmnuViewSortABC.Click += new System.EventHandler(this.pmnuViewSortABC_Click);
			this.pmnuViewFiltersNone.Click += new System.EventHandler(this.pmnuViewFiltersNone_Click);
			this.pmnuViewToggleObjectBrowser.Click += new System.EventHandler(this.pmnuViewToggleObjectBrowser_Click);
			this.mnuViewQueryHistory.Click += new System.EventHandler(this.mnuViewQueryHistory_Click);
			this.mnuToolsDataUpload.Click += new System.EventHandler(this.mnuToolsDataUpload_Click);
			this.mnuGlobalOptions.Click += new System.EventHandler(this.mnuGlobalOptions_Click);
			this.mnuHelpSQLReference.Click += new System.EventHandler(this.mnuHelpSQLReference_Click);
			this.mnuHelpSysInfo.Click += new System.EventHandler(this.mnuHelpSysInfo_Click);
			this.mnuFile.DropDownOpening += new System.EventHandler(this.MainMenu_DropDownOpening);
			this.mnuEdit.DropDownOpening += new System.EventHandler(this.MainMenu_DropDownOpening);
			this.mnuQuery.DropDownOpening += new System.EventHandler(this.MainMenu_DropDownOpening);
			this.mnuResults.DropDownOpening += new System.EventHandler(this.MainMenu_DropDownOpening);
			this.mnuObject.DropDownOpening += new System.EventHandler(this.MainMenu_DropDownOpening);
			this.mnuView.DropDownOpening += new System.EventHandler(this.MainMenu_DropDownOpening);
			this.mnuTools.DropDownOpening += new System.EventHandler(this.MainMenu_DropDownOpening);
			this.mnuHelp.DropDownOpening += new System.EventHandler(this.MainMenu_DropDownOpening);
			this.mnuPlugins.DropDownOpening += new System.EventHandler(this.MainMenu_DropDownOpening);
			this.mnuExecuteAtCursor.Click += new System.EventHandler(this.mnuExecuteAtCursor_Click);
			this.mnuExecuteAll.Click += new System.EventHandler(this.mnuExecuteAll_Click);
			this.mnuExecuteAsSingleBatchTool.Click += new System.EventHandler(this.mnuExecuteAsSingleBatch_Click);
			this.mnuExecuteInAllDBs.Click += new System.EventHandler(this.mnuExecuteInAllDBs_Click);
			this.mnuExecuteInSelectedDBs.Click += new System.EventHandler(this.mnuExecuteInSelectedDBs_Click);
			this.mnuExecuteToFile.Click += new System.EventHandler(this.mnuExecuteToFile_Click);
			this.mnuExecuteWithLog.Click += new System.EventHandler(this.mnuExecuteWithLog_Click);
			this.mnuExecuteWithSPUUtilizationMonitor.Click += new System.EventHandler(this.mnuQueryExecuteWithSPUUtilizationMonitor_Click);
			this.pmnuGridCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
			this.pmnuGridWithHeaders.Click += new System.EventHandler(this.mnuEditCopyWithHeaders_Click);
			this.pmnuGridExport.Click += new System.EventHandler(this.pmnuGridExport_Click);
			this.pmnuGridOpenInExcel.Click += new System.EventHandler(this.pmnuGridOpenInExcel_Click);
			this.pmnuGridShowSingleRowGrid.Click += new System.EventHandler(this.pmnuGridShowSingleRowGrid_Click);
			this.pmnuGridColumnPropertiesDataBars.Click += new System.EventHandler(this.pmnuGridColumnPropertiesDataBars_Click);
			this.pmnuGridColumnPropertiesFreqDistrib.Click += new System.EventHandler(this.pmnuGridColumnPropertiesFreqDistrib_Click);
			this.pmnuGridColumnPropertiesPareto.Click += new System.EventHandler(this.pmnuGridColumnPropertiesPareto_Click);
			this.pmnuSQLCut.Click += new System.EventHandler(this.mnuEditCut_Click);
			this.pmnuSQLCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
			this.pmnuSQLPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
			this.pmnuSQLFind.Click += new System.EventHandler(this.mnuEditFind_Click);
			this.pmnuSQLFindAgain.Click += new System.EventHandler(this.mnuEditFindAgain_Click);
			this.pmnuSQLReplace.Click += new System.EventHandler(this.mnuEditReplace_Click);
			this.pmnuSQLOpen.Click += new System.EventHandler(this.mnuQueryOpen_Click);
			this.pmnuSQLOptions.Click += new System.EventHandler(this.mnuQueryOptions_Click);
			this.pmnuQueryTabsNewTab.Click += new System.EventHandler(this.pmnuQueryTabsNewTab_Click);
			this.pmnuQueryTabsRename.Click += new System.EventHandler(this.pmnuQueryTabsRename_Click);
			this.pmnuQueryTabsSave.Click += new System.EventHandler(this.pmnuQueryTabsSave_Click);
			this.pmnuQueryTabsCloseActive.Click += new System.EventHandler(this.pmnuQueryTabsCloseActive_Click);
			this.pmnuQueryTabsCloseAll.Click += new System.EventHandler(this.pmnuQueryTabsCloseAll_Click);
			this.pmnuQueryTabsCloseAllNotRunningButActive.Click += new System.EventHandler(this.pmnuQueryTabsCloseAllNotRunningButActive_Click);
			this.pmnuQueryTabsShell.Click += new System.EventHandler(this.pmnuQueryTabsShell_Click);
			this.pmnuResultTabRenameActive.Click += new System.EventHandler(this.pmnuResultTabRenameActive_Click);
			this.pmnuResultTabFullScreen.Click += new System.EventHandler(this.pmnuResultTabFullScreen_Click);
			this.pmnuResultTabCloseCurrent.Click += new System.EventHandler(this.pmnuResultTabCloseCurrent_Click);
			this.pmnuResultTabCloseAll.Click += new System.EventHandler(this.pmnuResultTabCloseAll_Click);
			this.btnAggsAvg.Click += new System.EventHandler(this.btnAggsAvg_Click);
			this.btnAggsCount.Click += new System.EventHandler(this.btnAggsAvg_Click);
			this.btnAggsNumCount.Click += new System.EventHandler(this.btnAggsAvg_Click);
			this.btnAggsMin.Click += new System.EventHandler(this.btnAggsAvg_Click);
			this.btnAggsMax.Click += new System.EventHandler(this.btnAggsAvg_Click);
			this.btnAggsSum.Click += new System.EventHandler(this.btnAggsAvg_Click);
			this.btnAggsCountDistinct.Click += new System.EventHandler(this.btnAggsAvg_Click);
			this.pmnuGrid.Opening += new System.ComponentModel.CancelEventHandler(this.pmnuGrid_Opening);
			this.pmnuSQL.Opening += new System.ComponentModel.CancelEventHandler(this.pmnuSQL_Opening);
			this.pmnuQueryTabs.Opening += new System.ComponentModel.CancelEventHandler(this.pmnuQueryTabs_Opening);
			this.pmnuResultsTabs.Opening += new System.ComponentModel.CancelEventHandler(this.pmnuResultsTabs_Opening);
			this.pmnuAggregates.Opening += new System.ComponentModel.CancelEventHandler(this.pmnuAggregates_Opening);
			this.pmnuAggregates.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.pmnuAggregates_Closing);
			this.pmnuEntitiesScriptDDLToClip.Click += new System.EventHandler(this.pmnuEntitiesScriptDDLToClip_Click);
			this.pmnuEntitiesScriptDDLToQuery.Click += new System.EventHandler(this.pmnuEntitiesScriptDDLToQuery_Click);
			this.pmnuEntitiesScriptDDLToQueryNew.Click += new System.EventHandler(this.pmnuEntitiesScriptDDLToQueryNew_Click);
			this.pmnuEntitiesScriptChildObjects.Click += new System.EventHandler(this.pmnuEntitiesScriptChildObjects_Click);
			this.pmnuEntitiesCopy.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuEntitiesNewView.Click += new System.EventHandler(this.pmnuViewsNew_Click);
			this.pmnuEntitiesRefresh.Click += new System.EventHandler(this.pmnuEntitiesRefresh_Click);
			this.pmnuTableScriptDDLToClip.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.pmnuTableScriptDDLToQuery.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.pmnuTableScriptDDLToQueryNew.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.pmnuScriptRenameToClip.Click += new System.EventHandler(this.pmnuScriptRenameToClip_Click);
			this.pmnuScriptRenameToQuery.Click += new System.EventHandler(this.pmnuScriptRenameToQuery_Click);
			this.pmnuScriptRenameToQueryNew.Click += new System.EventHandler(this.pmnuScriptRenameToQueryNew_Click);
			this.pmnuTableCopyName.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuTableEditComment.Click += new System.EventHandler(this.pmnuTableEditComment_Click);
			this.pmnuTableReorder.Click += new System.EventHandler(this.pmnuTableReorder_Click);
			this.pmnuTableChangeOrganizeOn.Click += new System.EventHandler(this.pmnuTableChangeOrganizeOn_Click);
			this.pmnuTableGenerateInserts.Click += new System.EventHandler(this.pmnuTableGenerateInserts_Click);
			this.pmnuTableShowStorage.Click += new System.EventHandler(this.pmnuTableShowStorage_Click);
			this.pmnuTableAnalyzeTable.Click += new System.EventHandler(this.pmnuTableAnalyzeTable_Click);
			this.pmnuTableGroom.Click += new System.EventHandler(this.pmnuTableGroom_Click);
			this.pmnuTableDrop.Click += new System.EventHandler(this.pmnuTableDrop_Click);
			this.pmnuTableRefresh.Click += new System.EventHandler(this.pmnuTableRefresh_Click);
			this.pmnuViewScriptDDLToClip.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.pmnuViewScriptDDLToQuery.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.pmnuViewScriptDDLToQueryNew.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.pmnuViewScriptRenameToClip.Click += new System.EventHandler(this.pmnuScriptRenameToClip_Click);
			this.pmnuViewScriptRenameToQuery.Click += new System.EventHandler(this.pmnuScriptRenameToQuery_Click);
			this.pmnuViewScriptRenameToQueryNew.Click += new System.EventHandler(this.pmnuScriptRenameToQueryNew_Click);
			this.pmnuViewCopyName.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuViewEdit.Click += new System.EventHandler(this.pmnuViewEdit_Click);
			this.pmnuViewDrop.Click += new System.EventHandler(this.pmnuViewDrop_Click);
			this.pmnuViewRefresh.Click += new System.EventHandler(this.pmnuTableRefresh_Click);
			this.pmnuViewsNew.Click += new System.EventHandler(this.pmnuViewsNew_Click);
			this.pmnuViewsScriptChildObjects.Click += new System.EventHandler(this.pmnuEntitiesScriptChildObjects_Click);
			this.pmnuViewsCopy.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuViewsRefresh.Click += new System.EventHandler(this.pmnuEntitiesRefresh_Click);
			this.pmnuSPScriptDDLToClip.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.pmnuSPScriptDDLToQuery.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.pmnuSPScriptDDLToQueryNew.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.pmnuSPCopyName.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuSPEditProcedure.Click += new System.EventHandler(this.pmnuSPEditProcedure_Click);
			this.pmnuSPDropProcedure.Click += new System.EventHandler(this.pmnuSPDropProcedure_Click);
			this.pmnuSPCreateProcedure.Click += new System.EventHandler(this.pmnuSPCreateProcedure_Click);
			this.pmnuSPsScriptChildObjects.Click += new System.EventHandler(this.pmnuEntitiesScriptChildObjects_Click);
			this.pmnuSPsCopy.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuSPsRefresh.Click += new System.EventHandler(this.pmnuEntitiesRefresh_Click);
			this.pmnuUDFScriptDDLToClip.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.pmnuUDFScriptDDLToQuery.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.pmnuUDFScriptDDLToQueryNew.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.pmnuUDFCopyName.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuUDFEdit.Click += new System.EventHandler(this.pmnuUDFEdit_Click);
			this.pmnuUDFEditComment.Click += new System.EventHandler(this.pmnuUDFEditComment_Click);
			this.pmnuAggregateScriptDDLToClip.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.pmnuAggregateScriptDDLToQuery.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.pmnuAggregateScriptDDLToQueryNew.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.pmnuAggregateCopyName.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuAggregateEditComment.Click += new System.EventHandler(this.pmnuAggregateEditComment_Click);
			this.pmnuColumnCopyName.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuColumnEditComment.Click += new System.EventHandler(this.pmnuColumnEditComment_Click);
			this.pmnuColumnShowCount.Click += new System.EventHandler(this.pmnuColumnShowCount_Click);
			this.pmnuColumnShowDistinct100.Click += new System.EventHandler(this.pmnuColumnShowDistinct100_Click);
			this.pmnuColumnChartsFreq.Click += new System.EventHandler(this.pmnuColumnChartsFreq_Click);
			this.pmnuColumn.Popup += new System.EventHandler(this.pmnuColumn_Popup);
			this.pmnuViewColumnCopyName.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuViewColumnEditComment.Click += new System.EventHandler(this.pmnuColumnEditComment_Click);
			this.pmnuViewColumn.Popup += new System.EventHandler(this.pmnuViewColumn_Popup);
			this.pmnuCommentEdit.Click += new System.EventHandler(this.pmnuColumnEditComment_Click);
			this.pmnuCommentCopyName.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuDatabaseSetCurrent.Click += new System.EventHandler(this.pmnuDatabaseSetCurrent_Click);
			this.pmnuDatabaseScriptDB.Click += new System.EventHandler(this.pmnuDatabaseScriptDB_Click);
			this.pmnuDatabaseAnalyzeDB.Click += new System.EventHandler(this.pmnuDatabaseAnalyzeDB_Click);
			this.pmnuDatabaseGroom.Click += new System.EventHandler(this.mnuObjectDBGroom_Click);
			this.pmnuDatabaseShowSessions.Click += new System.EventHandler(this.pmnuDatabaseShowSessions_Click);
			this.pmnuDatabaseShowQueryHistory.Click += new System.EventHandler(this.pmnuDatabaseShowQueryHistory_Click);
			this.pmnuDatabaseShowTablesSize.Click += new System.EventHandler(this.pmnuDatabaseShowTablesSize_Click);
			this.pmnuDatabaseCopyName.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuDatabaseRefresh.Click += new System.EventHandler(this.pmnuDatabaseRefresh_Click);
			this.pmnuDatabase.Popup += new System.EventHandler(this.pmnuDatabase_Popup);
			this.pmnuDatabasesRefresh.Click += new System.EventHandler(this.pmnuDatabasesRefresh_Click);
			this.pmnuSequenceScriptDDLToClip.Click += new System.EventHandler(this.pmnuObjectScriptDDLToClip_Click);
			this.pmnuSequenceScriptDDLToQuery.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQuery_Click);
			this.pmnuSequenceScriptDDLToQueryNew.Click += new System.EventHandler(this.pmnuObjectScriptDDLToQueryNew_Click);
			this.pmnuSequenceCopyName.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuSequencesScriptChildObjects.Click += new System.EventHandler(this.pmnuEntitiesScriptChildObjects_Click);
			this.pmnuSequencesRefresh.Click += new System.EventHandler(this.pmnuEntitiesRefresh_Click);
			this.pmnuServerSysMonitor.Click += new System.EventHandler(this.pmnuServerSysMonitor_Click);
			this.pmnuServerRefresh.Click += new System.EventHandler(this.pmnuServerRefresh_Click);
			this.pmnuSecurityRefresh.Click += new System.EventHandler(this.pmnuServerRefresh_Click);
			this.pmnuSchemaScriptChildObjects.Click += new System.EventHandler(this.pmnuSchemaScriptChildObjects_Click);
			this.pmnuSchemaCopyName.Click += new System.EventHandler(this.pmnuEntitiesCopy_Click);
			this.pmnuSchemaRefresh.Click += new System.EventHandler(this.pmnuSchemaRefresh_Click);
			this.btnExecute.ButtonClick += new System.EventHandler(this.btnExecute_ButtonClick);
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			this.btnExplain.Click += new System.EventHandler(this.mnuQueryExplain_Click);
			this.cbxDatabases.SelectedIndexChanged += new System.EventHandler(this.cbxDatabases_SelectedIndexChanged);
			this.cbxDatabases.DropDownClosed += new System.EventHandler(this.cbxDatabases_DropDownClosed);
			this.btnUndo.Click += new System.EventHandler(this.mnuEditUndo_Click);
			this.btnRedo.Click += new System.EventHandler(this.mnuEditRedo_Click);
			this.btnCut.Click += new System.EventHandler(this.mnuEditCut_Click);
			this.btnCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
			this.btnCopyWithHeaders.Click += new System.EventHandler(this.mnuEditCopyWithHeaders_Click);
			this.btnPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
			this.btnFind.Click += new System.EventHandler(this.mnuEditFind_Click);
			this.lblAggregates.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblAggregates_MouseDown);
			this.lblUser.Click += new System.EventHandler(this.lblUser_Click);
			this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
			this.tmrExecTime.Tick += new System.EventHandler(this.tmrExecTime_Tick);
			this.tmrFocus.Tick += new System.EventHandler(this.tmrFocus_Tick);
			this.trvDB.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvDB_BeforeExpand);
			this.trvDB.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvDB_NodeMouseClick);
			this.trvDB.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvDB_NodeMouseDoubleClick);
			this.trvDB.Enter += new System.EventHandler(this.trvDB_Enter);
			this.trvDB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trvDB_MouseDown);
			this.trvDB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.trvDB_MouseMove);
			this.trvDB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trvDB_MouseUp);
			this.trvDB.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvDB_AfterSelect);
			this.ctlQuerySetTree1.FocusEditor += new System.EventHandler(this.ctlQuerySetTree1_FocusEditor);
			this.ctlQuerySetTree1.SelectedItemChanged += this.ctlQuerySetTree1_SelectedItemChanged;
			this.ctlQuerySetTree1.ShowQueryTabHeadersChanged += new System.EventHandler(this.ctlQuerySetTree1_ShowQueryTabHeadersChanged);
			this.tabQueries.CloseButtonClick += this.tabQueries_CloseButtonClick;
			this.tabQueries.DoubleClick += new System.EventHandler(this.tabQueries_DoubleClick);
			this.tabQueries.DragDrop += new System.Windows.Forms.DragEventHandler(this.tabQueries_DragDrop);
			this.tabQueries.DragOver += new System.Windows.Forms.DragEventHandler(this.tabQueries_DragOver);
			this.tabQueries.MouseLeave += new System.EventHandler(this.tabQueries_MouseLeave);
			this.tabQueries.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabQueries_MouseMove);
			this.tabQueries.PageClosed += this.tabQueries_PageClosed;
			this.tabQueries.PageClosing += this.tabQueries_PageClosing;
			this.tabQueries.PageIndexesExchanged += this.tabQueries_PageIndexesExchanged;
			this.tabQueries.SelectedIndexChanged += new System.EventHandler(this.tabQueries_SelectedIndexChanged);
			this.Activated += new System.EventHandler(this.frmQueryAnalyzer_Activated);
			this.Deactivate += new System.EventHandler(this.frmQueryAnalyzer_Deactivate);
			this.Enter += new System.EventHandler(this.frmQueryAnalyzer_Enter);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmQueryAnalyzer_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmQueryAnalyzer_KeyDown);
			this.Load += new System.EventHandler(this.frmQueryAnalyzer_Load);
			// frmQueryAnalyzer
			this.AllowDrop = true;
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.Controls.Add(this.splitContainer2);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.mnuMain);
			this.Controls.Add(this.statusStrip1);
			this.KeyPreview = true;
			this.MainMenuStrip = this.mnuMain;
			this.Name = "frmQueryAnalyzer";
			this.Text = "Query Analyzer";
			this.splitContainer1.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.tabTree.ResumeLayout(false);
			this.pageObjectTree.ResumeLayout(false);
			this.tabQueries.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.mnuMain.ResumeLayout(false);
			this.mnuMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
