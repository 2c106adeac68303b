using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Deployment.Application;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VALRILIN.Generators.Base;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Licensing;
using static Nordemex.MPP.Common.SchemaEntities;
using VALRILIN.Generators.DB2;
using Nordemex.MPP.Data;
using VALRILIN.Generators.MySql;
using VALRILIN.Generators.Oracle;
using VALRILIN.Generators.Teradata;
using Infragistics.Win.UltraWinTree;
using Nordemex.MPP.Netezza;
using Nordemex.MPP.UI;
using Nordemex.MPP.UI.Charting;
using Nordemex.MPP.Workbench.Monitoring;

namespace Nordemex.MPP.Workbench
{
  // The analyzer handlers that need the schema and data analyzers (Analyzers/) and the system
  // monitor (Monitoring/): out of the build until those classes are in; their menu items are
  // wired here, in WireToolHandlers, which the Load handler calls.
  public partial class frmQueryAnalyzer : Form
  {
    partial void WireToolHandlers()
    {
            this.mnuObjectTablesItem7.Click += new System.EventHandler(this.pmnuTableAnalyzeTable_Click);
            this.mnuObjectDBAnalyzeDB.Click += new System.EventHandler(this.mnuObjectDBAnalyzeDB_Click);
            this.mnuObjectDBAnalyzeDBData.Click += new System.EventHandler(this.pmnuTableAnalyzeTable_Click);
            this.pmnuTableAnalyzeTable.Click += new System.EventHandler(this.pmnuTableAnalyzeTable_Click);
            this.pmnuDatabaseAnalyzeDB.Click += new System.EventHandler(this.pmnuDatabaseAnalyzeDB_Click);
            this.pmnuServerSysMonitor.Click += new System.EventHandler(this.pmnuServerSysMonitor_Click);
    }

    #region pmnuDatabaseAnalyzeDB_Click
    private void pmnuDatabaseAnalyzeDB_Click(object sender, EventArgs e)
    {
      string connStr = ConnectionString;
      DBNodeTag tag = null;
      if (trvDB.SelectedNode != null)
      {
        // The connection string is switched to the database owning the selected node, so the
        // analysis runs against that database and not the window's default one.
        TreeNode dbNode = GetDbNode(trvDB.SelectedNode);
        if (dbNode != null)
        {
          tag = (DBNodeTag)dbNode.Tag;
          if (tag != null)
            connStr = GetConnectionString(tag.Name);
        }
      }

      AnalyzeDBSchema(this, MdiParent, connStr, ShowSchema, Version);
    }

    public static void AnalyzeDBSchema(System.Windows.Forms.Form parent, System.Windows.Forms.Form mdiParent, string connStr, bool showSchema, VersionInfo version)
    {
      string dbName = DatabaseUtils.GetConnectionStringDBName(connStr);

      // Only an explicit Yes proceeds; No, Cancel and closing the box all skip the analysis.
      if (MessageBox.Show(parent,
                          "The database analyzing functionality performs various data checks including:" +
                          "\r\n- uniqueness of data" +
                          "\r\n- referential integrity " +
                          "\r\n- bad table distribution" +
                          string.Format("\r\n\r\nDepending on the {0} database size, this can be a time consuming operation " +
                          "that can introduce a significant load on the database server." +
                          "\r\nPlease do not use this functionality during production hours when the system serves real users.", dbName) +
                          "\r\n\r\nAre you sure want to analyze the database now?",
                          "Confirmation",
                          MessageBoxButtons.YesNoCancel,
                          MessageBoxIcon.Question) == DialogResult.Yes)
      {
        try
        {
          // ReSharper disable once UseUsingStatement
          using (ISchemaHelper sh = Utilities.CreateSchemaHelper(connStr))
          {
            // Every table in the database is fetched up front; the wizard then lets the user
            // narrow the set that is analysed.
            List<DBObjectInfo> tables = sh.GetTables(-777, string.Empty, string.Empty, version);
            AnalyzerOptions options = new AnalyzerOptions(true, tables);
            // ReSharper disable once UseUsingStatement
            using (frmAnalyzeOptionsWizard frmOptions = new frmAnalyzeOptionsWizard(tables,
                                                                                    -1,
                                                                                    showSchema,
                                                                                    connStr,
                                                                                    options,
                                                                                    0,
                                                                                    AnalyzerCheckKind.SchemaAnalysis,
                                                                                    sh.IsLowerCaseServer(),
                                                                                    sh.IsCaseSensitiveServer()))
            {
              if (frmOptions.ShowDialog(parent) == DialogResult.OK)
              {
                // The analysis form is modeless and parented to the MDI window, so it outlives
                // this handler and is not disposed here.
                frmAnalyzeDB frm = new frmAnalyzeDB(connStr, tables, options, showSchema, DatabaseUtils.GetDataProviderType(connStr));
                frm.MdiParent = mdiParent;
                frm.Show();
                UsageReporting.RecordFeature("AnalyzeSchema", "AnalyzeSchemaForm");
              }
            }
          }
        }
        catch (Exception ex) 
        {
          Utilities.Log.error(ex);
          MessageBox.Show( parent
                         , ex.Message
                         , "Error Analyzing DB"
                         , MessageBoxButtons.OK
                         , MessageBoxIcon.Error);
        }
      }
    }

    private void mnuObjectDBAnalyzeDB_Click(object sender, EventArgs e)
    {
      AnalyzeDBSchema(this, MdiParent, ConnectionString, ShowSchema, Version);
    }
    #endregion

    #region AnalyzeDBData / AnalyzeDBSchema

    public static void AnalyzeDBData(System.Windows.Forms.Form parent, System.Windows.Forms.Form mdiParent, string connStr, bool showSchema, long selectedTableID, VersionInfo version)
    {
      string dbName = DatabaseUtils.GetConnectionStringDBName(connStr);

      if (MessageBox.Show(parent,
                          "This functionality performs analysis of the data table content in order to " +
                          "suggest improvements to the:" +
                          "\r\n- nullability of fields that allow nulls" +
                          "\r\n- minimizing the row size by using minimum precision for columns" +
                          "\r\n- minimizing the size of character columns" +
                          "\r\n\r\nDepending on the table size, this can be a time consuming operation that can " +
                          "introduce a significant load on the database server." +
                          "\r\nPlease do not use this functionality during production hours when the system serves real users." +
                          "\r\n\r\nAre you sure want to analyze the table now?",
                          "Confirmation",
                          MessageBoxButtons.YesNoCancel,
                          MessageBoxIcon.Question) == DialogResult.Yes)
      {
        try
        {
          // ReSharper disable once UseUsingStatement
          using (ISchemaHelper sh = Utilities.CreateSchemaHelper(connStr))
          {
            List<DBObjectInfo> tables = sh.GetTables(-777, string.Empty, string.Empty, version);
            AnalyzerOptions options = new AnalyzerOptions(false, tables);
            // ReSharper disable once UseUsingStatement
            using (frmAnalyzeOptionsWizard frmOptions = new frmAnalyzeOptionsWizard(tables,
                                                                                    selectedTableID,
                                                                                    showSchema,
                                                                                    connStr,
                                                                                    options,
                                                                                    selectedTableID > -1 ? 1 : 0,
                                                                                    AnalyzerCheckKind.DataAnalysis,
                                                                                    sh.IsLowerCaseServer(),
                                                                                    sh.IsCaseSensitiveServer()))
            {
              if (frmOptions.ShowDialog(parent) == DialogResult.OK)
              {
                frmAnalyzeSchema frm = new frmAnalyzeSchema(connStr, tables, options, showSchema);
                frm.MdiParent = mdiParent;
                frm.Show();
                UsageReporting.RecordFeature("AnalyzeData", "AnalyzeDataForm");
              }
            }
          }
        }
        catch (Exception ex)
        {
          Utilities.Log.error(ex);
          MessageBox.Show(parent,
                          ex.Message,
                          "Error Analyzing Schema",
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Error);
        }
      }
    }

    private void pmnuTableAnalyzeTable_Click(object sender, EventArgs e)
    {
      string connStr = string.Empty;

      TreeNode dbNode = GetDbNode(trvDB.SelectedNode);
      if(dbNode!= null)
      {
        DBNodeTag dbNodeTag = dbNode.Tag as DBNodeTag;
        if (dbNodeTag != null)
        {
          connStr = GetConnectionString(dbNodeTag.Name);
          long tableID = -1;
          // The Analyze DB Data menu item always analyses the whole database, so any selected
          // table is ignored for it.
          TreeNode tableNode = sender == mnuObjectDBAnalyzeDBData ? null : GetParentObjectNode(trvDB.SelectedNode);
          NodeTag tableNodeTag = tableNode != null ? tableNode.Tag as NodeTag : null;
          // Only table nodes supply an id; any other selection keeps -1, meaning no particular
          // table.
          if (tableNodeTag != null && tableNodeTag.kind == NodeKind.Table)
            tableID = (tableNodeTag as TableNodeTag).id;
          AnalyzeDBData(this, MdiParent, connStr, ShowSchema, tableID, Version);
        }
      }
    }
    #endregion

    private void pmnuServerSysMonitor_Click(object sender, EventArgs e)
    {
      frmSystemMonitor frm = new frmSystemMonitor(ConnectionString, this.Version);
      frm.MdiParent = this.MdiParent;
      frm.Show();
    }
  }
}
