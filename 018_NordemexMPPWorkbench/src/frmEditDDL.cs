/*
 * Sets up a form that loads a database schema data set and shows its object kinds as root nodes of
 * a tree beside a SQL script pane. Each constructor gets a DBSchemaDataSet from an XML file, an
 * existing data set, recovery data or a dropped mail attachment, then calls Setup, and only then
 * assigns FileName. Setup builds the controls and asks a schema helper for the provider's tools
 * and server features. Those answers decide read-only mode, the compare button and which tree
 * branches stay, before the data set is stored in the ds field and Bind is called. The FileName
 * setter keeps the status label, window title, save dialog and recent-files list in step with the
 * current file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.DatabaseUtils;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;
using Nordemex.MPP.UI;
using VALRILIN.Generators.Base;

using Timer = System.Windows.Forms.Timer;

namespace Nordemex.MPP.Workbench {
    public partial class frmEditDDL : Form {
      
		
		#region Fields
		/// <summary>
		/// Current file path; empty means the schema has no file yet, which the window title shows
		/// as NoName.
		/// </summary>
		string fileName = string.Empty;
		/// <summary>
		/// Data set being edited; ReadFromOutlookFile writes it directly, the other constructors
		/// get it stored by Setup.
		/// </summary>
		DBSchemaDataSet ds;
		/// <summary>
		/// The script editor is built at runtime by SQLEditor rather than by the designer, so it is
		/// held as a plain Control and changed only through SQLEditor helpers.
		/// </summary>
		Control edtScript;

		/// <summary>
		/// One list of top-level objects for each of the thirteen object kinds that Setup tags on
		/// the tree's root nodes.
		/// </summary>
		readonly List<DBObjectInfo>          tables        = new List<DBObjectInfo>();
		readonly List<DBObjectInfo>          views         = new List<DBObjectInfo>();
		readonly List<DBObjectInfo>          matViews      = new List<DBObjectInfo>();
		readonly List<DBObjectInfo>          extTables     = new List<DBObjectInfo>();
		readonly List<SequenceInfo>          sequences     = new List<SequenceInfo>();
		readonly List<ProcedureInfo>         sps           = new List<ProcedureInfo>();
		readonly List<ProcedureInfo>         scalarFunctions = new List<ProcedureInfo>();
		readonly List<ProcedureInfo>         tableFunctions = new List<ProcedureInfo>();
		readonly List<UDFInfo>               udfs      = new List<UDFInfo>();
		readonly List<AggregateInfo> udas = new List<AggregateInfo>();
        readonly List<UDFInfo>   windowFunctions = new List<UDFInfo>();
		readonly List<DictionaryInfo>        dictionaries  = new List<DictionaryInfo>();
		readonly List<SynonymInfo>           synonyms      = new List<SynonymInfo>();
		
		/// <summary>
		/// Per-object details keyed by a long value: child lists such as columns, keys, indexes,
		/// checks and triggers, or one definition record for views, external tables and routines.
		/// </summary>
		readonly Dictionary<long, List<ColumnInfo>>      columns      = new Dictionary<long, List<ColumnInfo>>();
		readonly Dictionary<long, List<PKColumnInfo>>    pKeys        = new Dictionary<long, List<PKColumnInfo>>();
		readonly Dictionary<long, List<FKInfo>>          fKeys        = new Dictionary<long, List<FKInfo>>();
		readonly Dictionary<long, List<UKColumnsInfo>>   uKeys        = new Dictionary<long, List<UKColumnsInfo>>();
		readonly Dictionary<long, List<IndexInfo>>       indexes      = new Dictionary<long, List<IndexInfo>>();
		readonly Dictionary<long, List<IndexInfo>>       viewIndexes  = new Dictionary<long, List<IndexInfo>>();
		readonly Dictionary<long, List<CheckConstraintInfo>> checks        = new Dictionary<long, List<CheckConstraintInfo>>();
		readonly Dictionary<long, List<TriggerInfo>>     triggers     = new Dictionary<long, List<TriggerInfo>>();
		readonly Dictionary<long, List<TriggerInfo>>     viewTriggers = new Dictionary<long, List<TriggerInfo>>();
		readonly Dictionary<long, ViewInfo>              viewDefinitions = new Dictionary<long, ViewInfo>();
		readonly Dictionary<long, ViewInfo>              matViewDefinitions = new Dictionary<long, ViewInfo>();
		readonly Dictionary<long, ExtTableInfo>          extTableOptions = new Dictionary<long, ExtTableInfo>();
		readonly Dictionary<long, ProcedureInfo>         spsDefinitions = new Dictionary<long, ProcedureInfo>();
		readonly Dictionary<long, ProcedureInfo>         scalarFunctionDefinitions = new Dictionary<long, ProcedureInfo>();
		readonly Dictionary<long, ProcedureInfo>         tableFunctionDefinitions = new Dictionary<long, ProcedureInfo>();
		readonly Dictionary<long, UDFInfo>               udfDefinitions = new Dictionary<long, UDFInfo>();
		readonly Dictionary<long, AggregateInfo> udaDefinitions = new Dictionary<long, AggregateInfo>();
        readonly Dictionary<long, UDFInfo>              windowFunctionDefinitions = new Dictionary<long, UDFInfo>();


		/// <summary>
		/// Provider of the loaded data set; the five constructors copy it from the data set, and
		/// Setup passes it to the SQL editor factory.
		/// </summary>
		Nordemex.MPP.Common.DatabaseUtils.DataProviderType providerType;
		/// <summary>
		/// Set in Setup when the provider's helper does not support the SQL editor tool; in that
		/// mode the root nodes get no create-entry menu.
		/// </summary>
		bool                             readOnlyMode;
		/// <summary>
		/// Starts at DateTime.MinValue, earlier than any real save time.
		/// </summary>
		DateTime lastRecoverySaveTime = DateTime.MinValue;
		/// <summary>
		/// Starts at the moment the form is constructed.
		/// </summary>
		DateTime lastModifiedTime = DateTime.Now;
	    /// <summary>
	    /// Only the constructor that takes foreign entities assigns this; the others leave it null.
	    /// </summary>
	    Dictionary<TargetObjectType, ScriptableEntityList> foreignEntities;
        /// <summary>
        /// Copied from the schema helper inside Setup's using block, before the helper is disposed.
        /// </summary>
        private Nordemex.MPP.Common.ServerFeatures supportedFeatures;

        private IContainer components;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblStatus;
        private ToolStripStatusLabel lblFileName;
        private ToolStrip toolStrip1;
        private ImageList imlTree;
        private SaveFileDialog dlgSaveSQL;
        private MenuStrip mnuMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem mnuSaveAs;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem mnuFileSend;
        private ToolStripMenuItem mnuFileSendEmail;
        private ToolStripMenuItem mnuFileCompressAndSendEmail;
        private ToolStripMenuItem mnuGenerateSQL;
        private SaveFileDialog dlgSave;
        private SplitContainer splitContainer1;
        private GroupBox groupBox1;
        private TreeView trvObjects;
        private GroupBox gbxScript;
        private ToolStripDropDownButton btnTable;
        private ToolStripMenuItem pmnuTableEdit;
        private ToolStripMenuItem pmnuTableDistribution;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem pmnuTableDelete;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem pmnuViewQuotedIdentifiers;
        private ToolStripMenuItem pmnuViewEntitySchema;
        private ToolStripMenuItem mnuFileGenerateAndSend;
        private ToolStripMenuItem mnuFileGenerateAndSendCompressed;
        private ToolStripMenuItem pmnuTableOrganizeOn;
        private ToolStripDropDownButton btnView;
        private ToolStripMenuItem pmnuViewEdit;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem pmnuViewDelete;
        private ToolStripDropDownButton btnMatView;
        private ToolStripMenuItem pmnuMatViewEdit;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem pmnuMatViewDelete;
        private ToolStripDropDownButton btnExtTable;
        private ToolStripMenuItem pmnuExtTableEditColumns;
        private ToolStripMenuItem pmnuExtTableEditOptions;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripDropDownButton btnSequence;
        private ToolStripMenuItem pmnuSequenceEdit;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem pmnuSequenceDelete;
        private ToolStripDropDownButton btnSP;
        private ToolStripMenuItem pmnuSPEdit;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem pmnuSPDelete;
        private ToolStripMenuItem pmnuTableEditDescription;
        private ToolStripMenuItem pmnuViewEditDescription;
        private ToolStripMenuItem pmnuMatViewEditDescription;
        private ToolStripMenuItem pmnuSequenceEditDescription;
        private ToolStripMenuItem pmnuSPEditDescription;
        private ToolStripStatusLabel lblFileModified;
        private ToolStripMenuItem pmnuTableCreate;
        private ToolStripMenuItem pmnuExtTableDelete;
        private ToolStripMenuItem pmnuViewCreate;
        private ToolStripMenuItem pmnuMatViewCreate;
        private ToolStripMenuItem pmnuExtTableCreate;
        private ToolStripMenuItem pmnuSequenceCreate;
        private ToolStripMenuItem pmnuSPCreate;
        private ContextMenuStrip pmnuTable;
        private ToolStripMenuItem pmnuTableCreate1;
        private ToolStripMenuItem pmnuTableEdit1;
        private ToolStripMenuItem pmnuTableDistrib1;
        private ToolStripMenuItem pmnuTableOrganize1;
        private ToolStripMenuItem pmnuTableDescription1;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem pmnuTableDelete1;
        private ContextMenuStrip pmnuView;
        private ToolStripMenuItem pmnuViewCreate1;
        private ToolStripMenuItem pmnuViewEdit1;
        private ToolStripMenuItem pmnuViewDescription1;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem pmnuViewDelete1;
        private ContextMenuStrip pmnuMatView;
        private ToolStripMenuItem pmnuMatViewCreate1;
        private ToolStripMenuItem pmnuMatViewEdit1;
        private ToolStripMenuItem pmnuTableEditDescription1;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem pmnuMatViewDelete1;
        private ContextMenuStrip pmnuExtTable;
        private ToolStripMenuItem pmnuExtTableCreate1;
        private ToolStripMenuItem pmnuExtTableEditColumns1;
        private ToolStripMenuItem pmnuExtTableEditOptions1;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem pmnuExtTableDelete1;
        private ContextMenuStrip pmnuSequence;
        private ToolStripMenuItem pmnuSequenceCreate1;
        private ToolStripMenuItem pmnuSequenceEdit1;
        private ToolStripMenuItem pmnuSequenceEditDescription1;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem pmnuSequenceDelete1;
        private ContextMenuStrip pmnuSP;
        private ToolStripMenuItem pmnuSPCreate1;
        private ToolStripMenuItem pmnuSPEdit1;
        private ToolStripMenuItem pmnuSPEditDescription1;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem pmnuSPDelete1;
        private ToolStripDropDownButton btnDictionary;
        private ToolStripMenuItem pmnuDictionaryEdit;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem pmnuDictionaryDelete;
        private ContextMenuStrip pmnuDictionary;
        private ToolStripMenuItem pmnuDictionaryEdit1;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem pmnuDictionaryDelete1;
        private ToolStripMenuItem pmnuDictionaryCreate;
        private ToolStripMenuItem pmnuDictionaryCreate1;
        private ContextMenuStrip pmnuNewEntry;
        private ToolStripMenuItem pmnuNewEntryCreate;
        private ToolStripDropDownButton btnFK;
        private ToolStripMenuItem pmnuFKCreate;
        private ToolStripMenuItem pmnuFKEdit;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem pmnuFKDelete;
        private ToolStripDropDownButton btnUK;
        private ToolStripMenuItem pmnuUKCreate;
        private ToolStripMenuItem pmnuUKEdit;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem pmnuUKDelete;
        private ContextMenuStrip pmnuFK;
        private ToolStripMenuItem pmnuFKCreate1;
        private ToolStripMenuItem pmnuFKEdit1;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem pmnuFKDelete1;
        private ContextMenuStrip pmnuUK;
        private ToolStripMenuItem pmnuUKCreate1;
        private ToolStripMenuItem pmnuUKEdit1;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem pmnuUKDelete1;
        private ToolStripDropDownButton btnCompare;
        private ToolStripMenuItem pmnuCompareWithDB;
        private ToolStripMenuItem pmnuCompareWithNHS;
        private OpenFileDialog dlgOpenDDL;
        private ToolStripDropDownButton btnSynonym;
        private ToolStripMenuItem pmnuSynonymCreate;
        private ToolStripMenuItem pmnuSynonymEdit;
        private ToolStripMenuItem pmnuSynonymEditDescription;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem pmnuSynonymDelete;
        private ContextMenuStrip pmnuSynonym;
        private ToolStripMenuItem pmnuSynonymCreate1;
        private ToolStripMenuItem pmnuSynonymEdit1;
        private ToolStripMenuItem pmnuSynonymEditDescription1;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem pmnuSynonymDelete1;
        private ToolStripDropDownButton btnSave;
        private ToolStripMenuItem pmnuSave;
        private ToolStripMenuItem pmnuSaveAs;
        private ToolStripMenuItem pmnuGenerateSQL;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem pmnuCopyDDLToClipboard;
        private ToolStripMenuItem mnuGeneretaToQueryAnalyzer;
		#endregion

        #region Initialization

        /// <summary>
        /// Opens a saved schema file; FileName is set last because its setter writes to controls
        /// that InitializeComponent creates inside Setup.
        /// </summary>
        public frmEditDDL(string fileName) {
			DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance(providerType);
            ds.ReadXml(fileName);
			// Accepting changes straight after reading makes the loaded content the starting state
			// instead of pending edits.
			ds.AcceptChanges();
            providerType = ds.ProviderType;
			Setup(ds);
			FileName = fileName;
		}

		/// <summary>
		/// Wraps an in-memory data set with no file, so the title reads NoName.
		/// </summary>
		public frmEditDDL(DBSchemaDataSet ds) {
			providerType = ds.ProviderType;
			Setup(ds);
			FileName = string.Empty;
		}

        public frmEditDDL(DBSchemaDataSet ds, Dictionary<TargetObjectType, ScriptableEntityList> foreignEntities) {
            providerType = ds.ProviderType;
            Setup(ds);
            FileName = string.Empty;
            // Assigned after Setup, so foreignEntities is still null while Setup runs Bind.
            this.foreignEntities = foreignEntities;
        }

		/// <summary>
		/// Rebuilds the form from recovery data, reusing the data set and the file name stored in
		/// it.
		/// </summary>
		public frmEditDDL(RecoveryData recovery) {
			DBSchemaDataSet ds = recovery.DS;
			providerType = ds.ProviderType;
			Setup(ds);
			FileName = recovery.FileName;
		}
		/// <summary>
		/// ReadFromOutlookFile fills the ds field itself, and Setup then receives that field.
		/// Reading errors are reported inside ReadFromOutlookFile and then rethrown from there.
		/// </summary>
		public frmEditDDL(DragAndDrop.OutlookFile file) {
			ReadFromOutlookFile(file);
			providerType = ds.ProviderType;
			Setup(ds);
			// The attachment's name becomes FileName; the setter adds it to the recent list only
			// if a file with that name exists.
			FileName = file.descriptor.Name;
		}
        void Setup(DBSchemaDataSet ds) {
            // Must run first: every later step in Setup touches designer-created controls such as
            // trvObjects, btnCompare and gbxScript.
            InitializeComponent();

            // A data set without any database row is rejected before the tree or editor is filled.
            if (ds.Databases.Count == 0)
                throw new ApplicationException("The data file does not contain a database definition.");

            // The helper is disposed at the end of this block, so the read-only flag, compare
            // button visibility and feature set are all read from it here.
            using (ISchemaHelper helper = Utilities.CreateSchemaHelper(ds.ProviderType)) {
                readOnlyMode = !ToolEvaluator.Supports(helper, Tools.SQLEditor);
                btnCompare.Visible = ToolEvaluator.Supports(helper, Tools.Synchronize);
                supportedFeatures = helper.Features;

                // The editor gets enter and leave handlers and the current provider type, then is
                // docked to fill the script group box.
                edtScript = SQLEditor.CreateSQLEditControl("edtScript",

                                                                    null, edtQuery_Enter,
                                                                        null, true, true, edtQuery_Leave, providerType);
                edtScript.Parent = gbxScript;
                edtScript.Dock = DockStyle.Fill;

                // The script pane is made read-only whatever readOnlyMode is.
                SQLEditor.SetReadOnly(edtScript, true);

                edtScript.MouseDown += edtScript_MouseDown;

                // Tags are set by position before any node is removed; each removal shifts the
                // indexes of later nodes, and the removals below find branches by kind.
                trvObjects.Nodes[0].Tag = NodeKind.Tables;
                trvObjects.Nodes[1].Tag = NodeKind.Views;
                trvObjects.Nodes[2].Tag = NodeKind.MatViews;
                trvObjects.Nodes[3].Tag = NodeKind.ExtTables;
                trvObjects.Nodes[4].Tag = NodeKind.Sequences;
                trvObjects.Nodes[5].Tag = NodeKind.Procedures;
                trvObjects.Nodes[8].Tag = NodeKind.ScalarFunctions;
                trvObjects.Nodes[9].Tag = NodeKind.TableFunctions;
                trvObjects.Nodes[10].Tag = NodeKind.UDFs;
                trvObjects.Nodes[11].Tag = NodeKind.UDAs;
				trvObjects.Nodes[12].Tag = NodeKind.WindowFunctions;
				// In the designer tree Dictionaries and Synonyms sit at positions 6 and 7, between
				// procedures and scalar functions, so tag order differs from position order.
				trvObjects.Nodes[6].Tag = NodeKind.Dictionaries;
				trvObjects.Nodes[7].Tag = NodeKind.Synonyms;

                // Each unsupported feature drops its whole branch; scalar functions have no check
                // here, so that branch is kept for every provider.
                if (!ServerFeatureEvaluator.Supports(helper, ServerFeatures.Tables)) {
                    RemoveObjectsNode(NodeKind.Tables);
                }
                if (!ServerFeatureEvaluator.Supports(helper, ServerFeatures.Views))
                {
                    RemoveObjectsNode(NodeKind.Views);
                }
                if (!ServerFeatureEvaluator.Supports(helper, ServerFeatures.MatViews))
                {
                    RemoveObjectsNode(NodeKind.MatViews);
                }
                if (!ServerFeatureEvaluator.Supports(helper, ServerFeatures.ExtTables)) {
                    RemoveObjectsNode(NodeKind.ExtTables);
                }
                if (!ServerFeatureEvaluator.Supports(helper, ServerFeatures.Sequences)) {
                    RemoveObjectsNode(NodeKind.Sequences);
                }
                if (!ServerFeatureEvaluator.Supports(helper, ServerFeatures.Procedures)) {
                    RemoveObjectsNode(NodeKind.Procedures);
                }
                if (!ServerFeatureEvaluator.Supports(helper, ServerFeatures.TableFunctions))
                {
                    RemoveObjectsNode(NodeKind.TableFunctions);
                }
                if (!ServerFeatureEvaluator.Supports(helper, ServerFeatures.UDFs)) {
                    RemoveObjectsNode(NodeKind.UDFs);
                }
                if (!ServerFeatureEvaluator.Supports(helper, ServerFeatures.UDAs)) {
                    RemoveObjectsNode(NodeKind.UDAs);
                }
                if (!ServerFeatureEvaluator.Supports(helper, ServerFeatures.WindowFunctions))
                {
                    RemoveObjectsNode(NodeKind.WindowFunctions);
                }
                if (!ServerFeatureEvaluator.Supports(helper, ServerFeatures.Dictionaries))
                {
                    RemoveObjectsNode(NodeKind.Dictionaries);
                }
                if (!ServerFeatureEvaluator.Supports(helper, ServerFeatures.Synonyms))
                {
                    RemoveObjectsNode(NodeKind.Synonyms);
                }
            }

            // Runs after the removals, so only surviving root nodes get the create-entry menu, and
            // only in edit mode.
            if (!readOnlyMode) {
                foreach (TreeNode subNode in trvObjects.Nodes) {
                    subNode.ContextMenuStrip = pmnuNewEntry;
                }
            }
			// Menu check marks start from the saved configuration values.
			pmnuViewEntitySchema.Checked = Config.Cfg.QAShowSchema;
			pmnuViewQuotedIdentifiers.Checked = Config.Cfg.QAUseQuotedIDs;

            WindowManager.AddWindow(this);
            if (ds == null) {
                this.ds = DBSchemaDataSet.CreateInstance(providerType);
            } else {
                this.ds = ds;
            }
			// Adds a default database row when the stored data set has none.
			if (this.ds.Databases.Count == 0) {
				this.ds.Databases.AddDatabasesRow(1, "ADMIN", "NEW", string.Empty, string.Empty, string.Empty, (int)providerType, ds.IsLowerCaseSystem, ds.IsCaseSensitiveSystem);
			}

			// Bind runs only once this.ds holds the data set and the tree branches are final.
			Bind();

			// Subscribed last, after edtScript exists, because the handler recolours it.
			Config.Cfg.ConfigChanged += Cfg_ConfigChanged;

        }

        /// <summary>
        /// Does nothing when no node of that kind is found, so a kind already removed can be passed
        /// again.
        /// </summary>
        private void RemoveObjectsNode(NodeKind kind)
        {
            TreeNode parent = FindParentNode(kind);
            if (parent != null)
            {
                trvObjects.Nodes.Remove(parent);
            }
        }

        private void edtScript_MouseDown(object sender, MouseEventArgs e) {
            
        }
        /// <summary>
        /// Loads the schema from a dropped attachment stream into the ds field. Any failure,
        /// including a directory being dropped, is logged and shown in a message box, then
        /// rethrown to the caller.
        /// </summary>
        void ReadFromOutlookFile(DragAndDrop.OutlookFile file) {
			try {
				// The directory check throws inside the try so it takes the same log-and-message
				// path as a read failure.
				if (file.descriptor.IsDirectory)
					throw new ApplicationException(string.Format("{0} is a directory.", file.descriptor.Name));
				ds = DBSchemaDataSet.CreateInstance();
				ds.ReadXml(file.stream);
				ds.AcceptChanges();
			}
			catch (Exception ex) {
				Utilities.Log.error(ex);
				MessageBox.Show(this.MdiParent, string.Format("Error loading the data from file `{0}`.\r\n\r\nError message: {1}", file.descriptor.Name, ex.Message), "Error Reading Data File", MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				// A bare throw keeps the original stack trace, and the exception leaves the
				// constructor before Setup runs.
				throw;
			}
		}
		/// <summary>
		/// Only highlight-colour changes are applied here; other configuration changes leave the
		/// editor as it is.
		/// </summary>
		private void Cfg_ConfigChanged(object sender, EventArgs e) {
			if (Config.Cfg.HiliteSettingsChanged) {
				SQLEditor.SetColors(edtScript, Config.Cfg.HiliteSettings);
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Path of the file behind this form; only the form itself can set it.
		/// </summary>
		public string FileName {
			get {
				return fileName;
			}
			private set {
				fileName = value;
				lblFileName.Text = fileName;
				// The title uses the name without folder or extension: C:\work\sales.xml gives
				// "Edit DDL Script - sales", and an empty name gives "Edit DDL Script - NoName".
				Text = string.Format("Edit DDL Script - {0}", string.IsNullOrEmpty(fileName) ? "NoName" : Path.GetFileNameWithoutExtension(fileName));
				
				// CheckControls runs on every assignment, empty names included.
				CheckControls();
				// An empty name leaves the save dialog as it was; a non-empty one pre-fills it,
				// and is added to the recent-files list only when the file exists on disk.
				if (!string.IsNullOrEmpty(fileName)) {
					dlgSave.FileName = fileName;
					if (FileUtils.FileExists(fileName))
						Config.Cfg.DDLMRUList.Add(fileName);
				}
			}
		}
		#endregion
	}
}
