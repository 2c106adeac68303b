/*
 * Handles the query analyzer form's commands and mouse events. These commands create stored
 * procedure and view templates, open view DDL for editing, drop procedures and functions, start
 * the schema and data analysis wizards, open storage, system monitor and system info windows, and
 * print or email the active script. The tree and grid drag handlers share three fields:
 * nodeToDrag, gridContentToDrag and dragBoxFromMouseDown. A mouse-down records what to drag and a
 * small box around the pointer. A left-button move outside that box starts the drag, and a
 * mouse-up clears the state. Database work goes through an ISchemaHelper that each handler creates
 * and disposes itself, usually with the connection string of the database node above the selected
 * tree node.
 */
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
using Nordemex.MPP.Workbench.Analyzers;
using Nordemex.MPP.Workbench.Monitoring;

namespace Nordemex.MPP.Workbench
{
  // Query Analyzer main form

  /// <summary>
  /// The query analyzer main user interface form.
  /// </summary>
  public partial class frmQueryAnalyzer : Form
  {
    #region Private Event Handlers

    #region pmnuSPCreateProcedure_Click
    private void pmnuSPCreateProcedure_Click(object sender, EventArgs e)
    {
      // A one-row procedure dataset is built for the current provider, so ds.Definition[0] is the
      // only definition row that the properties dialog, the tab name and the template generator
      // all use.
      SPDataSet ds = SPDataSet.CreateWithDataTypes(providerType);
      ds.Definition.AddDefinitionRow("SP_NEW_PROCEDURE", ProcedureTags.None, 0, 0, string.Empty, string.Empty, false, string.Empty, true);
      // ReSharper disable once UseUsingStatement
      using (ISchemaHelper sh = Utilities.CreateSchemaHelper(connectionString))
      {
        // The properties form is asked for the row created above; a null form means the provider
        // offers no procedure editor, which is reported instead.
        System.Windows.Forms.Form frmProperties = sh.GetSPPropertiesForm(ds, ds.Definition[0], true);
        if (frmProperties != null)
        {
          // The procedure dialog edits the row in place, so after OK the row's Name and other
          // fields hold the user's choices that the template is generated from.
          if (frmProperties.ShowDialog() == DialogResult.OK)
          {
            UsageReporting.RecordFeature("QA", "SPWizard");
            // AddNewTab runs before ActiveQueryTag and ActiveQueryEdit are read, and the procedure
            // row is kept on that tag as spRow next to the generated text.
            AddNewTab(ds.Definition[0].Name, GetTabImageIndex(true, false), true, false);
            ActiveQueryTag.spRow = ds.Definition[0];
            SQLEditor.ReplaceSelection(ActiveQueryEdit, Nordemex.MPP.Netezza.SPTemplateGenerator.GenerateSP(ds, ds.Definition[0], IsLowerCaseServer, IsCaseSensitiveServer));
            // Start 0 and length 0 leave the caret at the top of the inserted text with nothing
            // selected; the same two calls follow every template insert in this form.
            SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
            SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);
          }
        }
        else
        {
          NotImplementedOrSupported();
        }
      }
    }
    #endregion

    #region trvDB_MouseDown
    private void trvDB_MouseDown(object sender, MouseEventArgs e)
    {
      // GetNodeAt returns null over empty tree space; the null then clears the drag box below so
      // no drag can start.
      this.nodeToDrag = this.trvDB.GetNodeAt(e.X, e.Y);
      // A right-click selects its node before the node's menu opens (Mono opens it before NodeMouseClick)
      if (e.Button == MouseButtons.Right && this.nodeToDrag != null)
        this.trvDB.SelectedNode = this.nodeToDrag;

      if (this.nodeToDrag != null)
      {
        Size dragSize = SystemInformation.DragSize;
        // The box is centred on the click point; with a 4x4 DragSize and a click at (100,50) it
        // spans (98,48) to (102,52), and a drag starts only once the pointer leaves it.
        dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2),
                                                       e.Y - (dragSize.Height / 2)), dragSize);
      }
      else
        dragBoxFromMouseDown = Rectangle.Empty;

    }
    #endregion

    #region trvDB_MouseUp
    private void trvDB_MouseUp(object sender, MouseEventArgs e)
    {
      // Clearing the box means a later move with the button held cannot start a drag until a new
      // mouse-down.
      dragBoxFromMouseDown = Rectangle.Empty;
    }
    #endregion

    #region trvDB_MouseMove
    private void trvDB_MouseMove(object sender, MouseEventArgs e)
    {
      if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
      {
        // Rectangle.Empty marks "no drag pending", so the drag starts only after a mouse-down that
        // hit a node and a move beyond the drag threshold.
        if (dragBoxFromMouseDown != Rectangle.Empty &&
            !dragBoxFromMouseDown.Contains(e.X, e.Y))
        {
          // Only nodes that yield non-empty text can be dragged; the text is offered as a copy for
          // dropping into an editor or other target.
          string text = GetTextFromNode(nodeToDrag);
          if (!String.IsNullOrEmpty(text))
            trvDB.DoDragDrop(text, DragDropEffects.Copy);
        }
      }
    }
    #endregion

    #region gv_MouseDown
    private void gv_MouseDown(object sender, MouseEventArgs e)
    {
      // Grids hosted inside a ctlGridCardNavigator supply their drag content through the
      // navigator, while plain grids are hit-tested at the mouse position.
      bool inCardNav = sender != null && sender is Control &&
        (sender as Control).Parent != null &&
        (sender as Control).Parent is ctlGridCardNavigator;

      this.gridContentToDrag = inCardNav ? ((sender as Control).Parent as ctlGridCardNavigator).GetContentToDrag() :
        Nordemex.MPP.UI.GridUtils.GetGridContentToDrag(sender as Control, e);

      // The same dragBoxFromMouseDown field is shared with the tree handlers, so whichever control
      // was pressed last owns it.
      if (gridContentToDrag != null)
      {
        Size dragSize = SystemInformation.DragSize;
        dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2),
                                                       e.Y - (dragSize.Height / 2)),
                                                       dragSize);
      }
      else
        dragBoxFromMouseDown = Rectangle.Empty;
    }
    #endregion

    #region gv_MouseUp
    private void gv_MouseUp(object sender, MouseEventArgs e)
    {
      dragBoxFromMouseDown = Rectangle.Empty;
      gridContentToDrag = null;
    }
    #endregion

    #region gv_MouseMove
    private void gv_MouseMove(object sender, MouseEventArgs e)
    {
      if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
      {
        // A grid drag also needs non-null content, since a mouse-up may already have cleared
        // gridContentToDrag while the box remained.
        if (dragBoxFromMouseDown != Rectangle.Empty &&                
            !dragBoxFromMouseDown.Contains(e.X, e.Y) &&
            gridContentToDrag != null)
              Nordemex.MPP.UI.GridUtils.DoDragDrop(sender as Control, gridContentToDrag, DragDropEffects.Copy);
      }
      else
      {
        // Any move without the left button resets the drag state, which covers a mouse-up that was
        // delivered elsewhere.
        dragBoxFromMouseDown = Rectangle.Empty;
        gridContentToDrag = null;
      }
    }
    #endregion

    #region pmnuViewsNew_Click
    private void pmnuViewsNew_Click(object sender, EventArgs e)
    {
      // ReSharper disable once UseUsingStatement
      using (ISchemaHelper sh = Utilities.CreateSchemaHelper(connectionString))
      {
        // On lower-case servers the suggested name becomes "new_view" so it matches how the server
        // stores identifiers.
        string defaultViewName = "NEW_VIEW";
        if (sh.IsLowerCaseServer())
          defaultViewName = defaultViewName.ToLower();

        // ReSharper disable once UseUsingStatement
        using (frmQueryValue frm = new frmQueryValue("Create New View",
                                                      "Please specify the view name",
                                                      defaultViewName,
                                                      false, (List<string>)null))
        {
          // With this handler attached, the dialog checks the name before it can return OK.
          frm.ValidateInput += new frmQueryValue.ValidateInputDelegate(NewView_ValidateInput);

          if (frm.ShowDialog(this) == DialogResult.OK)
          {
            AddNewTab(frm.Value, GetTabImageIndex(false, true), false, true);
            // The id -1 and empty owner and schema describe a view that does not exist yet; the
            // body is a placeholder SELECT for the user to complete.
            DBObjectInfo viewObject = new DBObjectInfo(-1, string.Empty, string.Empty, frm.Value, string.Empty);
            ViewInfo viewInfo = new ViewInfo(-1, string.Empty, string.Empty, frm.Value, "\r\nSELECT * \r\n  FROM <table_name>;");
            // The view's CREATE text comes from the schema helper, so its syntax follows the
            // connected provider and server case rules.
            string viewDDL = sh.GetViewDDL(viewObject, viewInfo, null, null, false, false, false, IsLowerCaseServer, IsCaseSensitiveServer);
            SQLEditor.ReplaceSelection(ActiveQueryEdit, viewDDL);
            SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
            SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);
          }
        }
      }
    }
    #endregion

    private void NewView_ValidateInput(object sender, frmQueryValue.ValidateInputEventArgs e)
    {
      // The result is reported back to frmQueryValue through the event args; ErrorMessage is
      // filled only when the name fails the identifier check.
      e.IsValid = SqlUtils.IsValidIdentifier(e.Value);
      if (!e.IsValid)
        e.ErrorMessage = "The input name is either empty or contains invalid characters." +
                       "\r\n\r\nThe identifier must begin with a letter or underscore " +
                       "and contain letters, digits, underscore or space only.";
    }

    #region pmnuViewEdit_Click
    private void pmnuViewEdit_Click(object sender, EventArgs e)
    {
      // An empty or null DDL result leaves the editor unchanged; otherwise the tab is named after
      // the selected tree node's text.
      string viewDDL = GetDDL(false);
      if (!string.IsNullOrEmpty(viewDDL))
      {
        AddNewTab(trvDB.SelectedNode.Text, GetTabImageIndex(false, true), false, true);
        SQLEditor.ReplaceSelection(ActiveQueryEdit, viewDDL);
        SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
        SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);
        // The loaded DDL is marked unmodified so that closing the tab without edits does not count
        // as losing changes.
        SQLEditor.SetModified(ActiveQueryEdit, false);
      }
    }
    #endregion

    #region mnuFilePrint_Click
    // Tools Menu - Print
    private void mnuFilePrint_Click(object sender, EventArgs e)
    {
      Control curr = ActiveQueryEdit;
      if (curr != null)
      {
        try
        {
          // The "Selection" print range is offered only when the editor has selected text.
          printDialog.AllowSelection = SQLEditor.GetSelectionLength(curr) > 0;
          if (printDialog.ShowDialog(this) == DialogResult.OK)
          {
            QueryAnalyzerHelpers.QueryEditTag tag = ActiveQueryTag;
            // The print job gets the script's bare file name, or an empty string for an unsaved
            // tab.
            SQLEditor.Print(curr, printDialog.PrinterSettings, (tag == null || string.IsNullOrEmpty(tag.FileName) ? string.Empty : Path.GetFileName(tag.FileName)));
          }
        }
        catch (Exception ex)
        {
          // Print failures are shown to the user and not rethrown.
          MessageBox.Show(MdiParent.TopLevelControl, String.Format("There was an error while trying to print the document.\r\n\r\nMessage: {0}",
          ex.Message), "Unable to Print", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }
    #endregion

    #region pmnuDatabaseAnalyzeDB_Click
    private void pmnuDatabaseAnalyzeDB_Click(object sender, EventArgs e)
    {
      // The form's own connection string is the fallback; it is replaced by the selected database
      // node's connection string when the tree has such a node with a tag.
      string connStr = ConnectionString;
      DBNodeTag tag = null;
      if (trvDB.SelectedNode != null)
      {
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
      // The database name appears only in the warning text of the confirmation.
      string dbName = DatabaseUtils.GetConnectionStringDBName(connStr);

      // Only Yes proceeds; No and Cancel both leave without doing anything.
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
            // The full table list is fetched with the same arguments as in AnalyzeDBData and is
            // handed to both the options wizard and the analysis form.
            List<DBObjectInfo> tables = sh.GetTables(-777, string.Empty, string.Empty, version);
            // The options object is shared: the wizard edits it and frmAnalyzeDB later receives
            // the same instance, so the user's choices reach the analysis.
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
              // The analysis form is shown as a non-modal MDI child and stays open after the
              // schema helper here is disposed.
              if (frmOptions.ShowDialog(parent) == DialogResult.OK)
              {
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
          // Errors from fetching tables or opening the forms are logged and shown, and the method
          // returns normally.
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

    #region pmnuSPDropProcedure_Click
    private void pmnuSPDropProcedure_Click(object sender, EventArgs e)
    {
      // GetParentObjectNode maps the selection to its owning object node; a null result means the
      // click did nothing.
      TreeNode spNode = GetParentObjectNode(trvDB.SelectedNode);
      try
      {
        if (spNode != null)
        {
          TreeNode dbNode = GetDbNode(spNode);
          DBNodeTag dbNodeTag = dbNode.Tag as DBNodeTag;
          bool isStoredProcedure =
            (spNode.Tag as NodeTag).kind == NodeKind.StoredProcedure;
          bool isScalarFunction =
            (spNode.Tag as NodeTag).kind == NodeKind.ScalarFunction;
          bool isTableFunction =
            (spNode.Tag as NodeTag).kind == NodeKind.TableFunction;
          // Aggregate, system and built-in functions and any node flagged isSystem count as system
          // objects and are never dropped.
          bool isSystemObject =
            (spNode.Tag as NodeTag).kind == NodeKind.AggregateFunction ||
            (spNode.Tag as NodeTag).kind == NodeKind.SystemFunction ||
            (spNode.Tag as NodeTag).kind == NodeKind.BuiltInFunction ||
            (spNode.Tag as NodeTag).isSystem;
          // Only stored procedures, scalar functions and table functions reach the confirmation,
          // and other kinds are ignored. Parentheses are added when the arguments lack them: name
          // "P" with arguments "INT" shows "P(INT)", and arguments "(INT)" also show "P(INT)".
          if (isSystemObject)
            Utilities.ShowError("Cannot delete this object", "Dropping system objects is not permitted.");
          else
            if (
              isStoredProcedure || isScalarFunction || isTableFunction)
              if (MessageBox.Show(MdiParent,
                                  String.Format("Are you sure want to drop \r\n{0}{3}{1}{4} from the {2} database?", 
                                                (spNode.Tag as SPNodeTag).Name, 
                                                (spNode.Tag as SPNodeTag).arguments, 
                                                dbNodeTag.Name,
                                                (spNode.Tag as SPNodeTag).arguments.StartsWith("(") ? string.Empty : "(",
                                                (spNode.Tag as SPNodeTag).arguments.StartsWith("(") ? string.Empty : ")"),
                                  
                                  "Confirm Dropping Object",
                                  MessageBoxButtons.YesNoCancel,
                                  MessageBoxIcon.Question) == DialogResult.Yes)
              {
                // The drop runs against the database that owns the node, not the form's current
                // connection.
                string connStr = GetConnectionString(dbNodeTag.GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
                // The procedure descriptor is rebuilt from the tree tag's id, owner, schema, name,
                // result, argument count, arguments and signature so the drop DDL can name the
                // exact overload.
                ProcedureInfo spObject = new ProcedureInfo((spNode.Tag as SPNodeTag).id,
                                                           (spNode.Tag as SPNodeTag).Owner,
                                                           (spNode.Tag as SPNodeTag).Schema,
                                                           (spNode.Tag as SPNodeTag).Name,
                                                           string.Empty,
                                                           (spNode.Tag as SPNodeTag).result,
                                                           (spNode.Tag as SPNodeTag).numArgs,
                                                           (spNode.Tag as SPNodeTag).arguments,
                                                           (spNode.Tag as SPNodeTag).signature,
                                                           string.Empty,
                                                           false,
                                                           true);
                // ReSharper disable once UseUsingStatement
                using (ISchemaHelper sh = Utilities.CreateSchemaHelper(connStr))
                {
                  // The node kind picks the generator: scalar functions, then table functions, and
                  // stored procedures by default.
                  string spDDL = isScalarFunction ? sh.GetDropScalarFunctionDDL(spObject, false, IsLowerCaseServer, IsCaseSensitiveServer) :
                                   isTableFunction ? sh.GetDropTableFunctionDDL(spObject, false, IsLowerCaseServer, IsCaseSensitiveServer) :
                                   sh.GetDropSPDDL(spObject, false, IsLowerCaseServer, IsCaseSensitiveServer);
                  // An empty statement means the provider cannot drop this kind of object, and the
                  // user is told so and nothing is executed.
                  if (!string.IsNullOrEmpty(spDDL))
                  {
                    sh.DataProvider.ExecuteNonQuery(spDDL,
                      System.Data.CommandType.Text,
                      null);
                    // The parent folder node is repopulated so the dropped object disappears from
                    // the tree.
                    PopulateSPs(spNode.Parent, dbNode, false);
                  }
                  else
                    NotImplementedOrSupported();
                }
              }
        }
      }
      catch (Exception ex)
      {
        // Failures in building or running the drop statement are logged and shown, and the tree is
        // left unchanged.
        Utilities.Log.error(ex);
        MessageBox.Show(MdiParent,
                        ex.Message,
                        "Unable To Drop Object",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    #endregion

    #region mnuFileSendEmail_Click
    //Tools Menu - Send Email
    private void mnuFileSendEmail_Click(object sender, EventArgs e)
    {
      EmailScript(false);
    }

    //Tools Menu - Compress and Send Email
    private void mnuFileCompressAndSendEmail_Click(object sender, EventArgs e)
    {
      EmailScript(true);
    }

    /// <summary>
    /// Both email menu items share this method; compress only changes how EmailFile packages the
    /// attachment.
    /// </summary>
    private void EmailScript(bool compress)
    {
      Control curr = ActiveQueryEdit;
      QueryAnalyzerHelpers.QueryEditTag tag = ActiveQueryTag;
      if (curr != null && tag != null)
      {
        // The editor text is written to a temporary file, which the finally block deletes whether
        // sending succeeds or fails.
        string sqlTempScript = Path.GetTempFileName();
        try
        {
          // The attachment keeps the tab's file name, or "Noname.sql" for an unsaved script, even
          // though the content comes from the temp file.
          string fileName = tag.FileName;
          if (string.IsNullOrEmpty(fileName))
            fileName = "Noname.sql";
          SQLEditor.SaveText(curr, sqlTempScript);
          // The email step receives this form as its owner, the temp file path, the name to show
          // and the compress flag.
          Nordemex.MPP.Common.SimpleMAPI.EmailFile(this, sqlTempScript, fileName, compress);
        }
        catch (Exception ex)
        {
          Utilities.Log.error(ex);
          MessageBox.Show(MdiParent,
                          String.Format("Unable to send an email.\r\n\r\nError message: {0}",
                          ex.Message),
                          "Error sending an email",
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Error);
        }
        finally
        {
          FileUtils.DeleteFileSilent(sqlTempScript);
        }
      }
      // restore correct tool states back
      if (this.MdiParent.ActiveMdiChild == this)
      {
        try
        {
          ToolStripManager.Merge(toolStrip1, "toolStripApplicationMain");
        }
        catch { }
      }
    }
    #endregion

    #region AnalyzeDBData / AnalyzeDBSchema

    /// <summary>
    /// selectedTableID -1 means no table is preselected; a table id also makes the wizard start
    /// with the argument 1 where schema analysis passes 0.
    /// </summary>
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
            // The table list comes from the same GetTables call as schema analysis; the false in
            // AnalyzerOptions is where the two analyses' options differ.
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
                // As in AnalyzeDBSchema, the resulting form is a non-modal MDI child that shares
                // the options instance edited by the wizard.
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
          // Errors are logged and shown with the caption "Error Analyzing Schema", and the method
          // returns normally.
          Utilities.Log.error(ex);
          MessageBox.Show(parent,
                          ex.Message,
                          "Error Analyzing Schema",
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Error);
        }
      }
    }

    /// <summary>
    /// This handler also serves mnuObjectDBAnalyzeDBData; from that item no table is preselected
    /// even when a table node is selected.
    /// </summary>
    private void pmnuTableAnalyzeTable_Click(object sender, EventArgs e)
    {
      string connStr = string.Empty;

      // Without a database node above the selection, or without a tag on it, nothing happens.
      TreeNode dbNode = GetDbNode(trvDB.SelectedNode);
      if(dbNode!= null)
      {
        DBNodeTag dbNodeTag = dbNode.Tag as DBNodeTag;
        if (dbNodeTag != null)
        {
          connStr = GetConnectionString(dbNodeTag.Name);
          long tableID = -1;
          TreeNode tableNode = sender == mnuObjectDBAnalyzeDBData ? null : GetParentObjectNode(trvDB.SelectedNode);
          NodeTag tableNodeTag = tableNode != null ? tableNode.Tag as NodeTag : null;
          // Only a Table node supplies its id, and for any other kind tableID stays -1 and the
          // wizard starts with no table chosen.
          if (tableNodeTag != null && tableNodeTag.kind == NodeKind.Table)
            tableID = (tableNodeTag as TableNodeTag).id;
          AnalyzeDBData(this, MdiParent, connStr, ShowSchema, tableID, Version);
        }
      }
    }
    #endregion

    private void pmnuServerRefresh_Click(object sender, EventArgs e)
    {
      // The server node's children are replaced by a single ObtainingInfoCaption entry before it
      // is expanded again, so old entries are no longer shown.
      ServerNode.Collapse();
      ServerNode.Nodes.Clear();
      ServerNode.Nodes.Add(ObtainingInfoCaption);
      ServerNode.Expand();
    }

    /// <summary>
    /// Creates a new system monitor form and initiates the connection
    /// </summary>
    private void pmnuServerSysMonitor_Click(object sender, EventArgs e)
    {
      // The monitor always uses the form's connection string, whatever node is selected.
      frmSystemMonitor frm = new frmSystemMonitor(ConnectionString, this.Version);
      frm.MdiParent = this.MdiParent;
      frm.Show();
    }

    #region pmnuTableShowStorage_Click

    private void pmnuTableShowStorage_Click(object sender, EventArgs e)
    {
      if (trvDB.SelectedNode != null)
      {
        // Only a node whose own tag is a TableNodeTag qualifies; unlike the drop handler, child
        // nodes of a table are not mapped to their table.
        TreeNode tableNode = trvDB.SelectedNode.Tag is TableNodeTag ? trvDB.SelectedNode : null;
        TreeNode dbNode = tableNode != null ? GetDbNode(tableNode) : null;
        DBNodeTag dbNodeTag = null;
        TableNodeTag tableNodeTag = null;
        if (tableNode != null && dbNode != null)
        {
          dbNodeTag = dbNode.Tag as DBNodeTag;
          tableNodeTag = tableNode.Tag as TableNodeTag;
        }
        if (dbNodeTag != null && tableNodeTag != null)
        {
          string connStr = GetConnectionString(dbNodeTag.Name);
          // ReSharper disable once UseUsingStatement
          using (ISchemaHelper sh = Utilities.CreateSchemaHelper(connStr))
          {
            // A null form means the provider has no storage view and nothing opens;
            // ChartTableInfoDelegate is passed so the chart can call back into this form.
            Form frm = sh.CreateTableStorageForm(connStr, tableNodeTag.id, this.Version, IsLowerCaseServer, IsCaseSensitiveServer, new ctlTreeChart.ChartTableInfoDelegate(ChartTableInfoDelegate), dbNodeTag.Name);
            if (frm != null)
            {
              frm.MdiParent = MdiParent;
              frm.Show();
            }
          }
        }
      }
    }
    #endregion

    #region mnuHelpSysInfo_Click

    private void mnuHelpSysInfo_Click(object sender, EventArgs e)
    {
      // Any failure when reading the provider is swallowed, and the info dialog then opens with a
      // null provider.
      BaseDataProvider mainProvider = null;
      if (internalSchemaHelper != null)
        try { mainProvider = internalSchemaHelper.DataProvider; }
        catch { }
      using (frmSystemInfo frm = new frmSystemInfo(Version, connectionString, mainProvider))
        frm.ShowDialog(MdiParent);
    }
    #endregion

    #region pmnuTableReorder_Click
    private void pmnuTableReorder_Click(object sender, EventArgs e)
    {
      DBNodeTag dbNodeTag;
      TableNodeTag tableNodeTag;
      // The selected table and its database tags come back through out parameters and are used
      // without further checks.
      GetTableTagFromTag(out tableNodeTag, out dbNodeTag);
      // The wait cursor covers only the column fetch; it is reset before the column dialog and
      // again in finally, so an exception cannot leave it on.
      this.Cursor = Cursors.WaitCursor;
      try
      {
        string connStr = GetConnectionString(((OwnedNamedObject)dbNodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
        // ReSharper disable once UseUsingStatement
        using (ISchemaHelper sh = Utilities.CreateSchemaHelper(connStr))
        {
          // The table id is passed by ref, so any value the helper writes back is the one the
          // table descriptor below uses.
          List<ColumnInfo> columns = sh.GetColumnsSingleTable(ref tableNodeTag.id, tableNodeTag.Schema, tableNodeTag.Name, Version, tableNodeTag.kind);
          this.Cursor = Cursors.Default;
          if (columns != null)
          {
            List<ColumnInfo> selectedColumns = null;
            using (frmSelectColumns frm = new frmSelectColumns("Order By Columns", columns, null, false))
            {
              frm.Text = "Select Columns to Order By";
              if (frm.ShowDialog(MdiParent) == DialogResult.OK)
              {
                selectedColumns = frm.SelectedColumns;
              }
            }
            // A cancelled dialog leaves selectedColumns null and an empty choice has Count 0;
            // neither generates a script.
            if (selectedColumns != null && selectedColumns.Count > 0)
            {
              DBObjectInfo tableObject = new DBObjectInfo(tableNodeTag.id, tableNodeTag.Owner, tableNodeTag.Schema, tableNodeTag.Name, tableNodeTag.description);
              // The script is only inserted into a new unmodified tab and not executed; the
              // message then tells the user how to review and run it.
              string queryDDL = DoGetRepopulateTableScript(dbNodeTag, tableNodeTag, tableObject, sh, columns, selectedColumns, false);

              AddNewTab();
              SQLEditor.ReplaceSelection(ActiveQueryEdit, queryDDL);
              SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
              SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);
              SQLEditor.SetModified(ActiveQueryEdit, false);
              MessageBox.Show(MdiParent,
                              String.Format("SQL statemets for re-ordering {0} table data added to " +
                                            "a new SQL window successfully." +
                                            "\r\n\r\nWARNING: this is a potentially dangerous operation that requires the target table to be dropped and created anew. " +
                                            "\r\nPlease review the generated query carefully." +
                                            "\r\nOnce you make sure the script does what it is supposed to do, please do the following:" +
                                            "\r\n\r\n- make sure {1} database is selected in the drop-down selector above;" +
                                            "\r\n- hit Shift+F5 or use Query / Execute All menu to execute the script.",
                              ((OwnedNamedObject)tableObject).GetQualifiedName(UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer),
                              ((OwnedNamedObject)dbNodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer)),
                              "Re-order Query Generated Successfully",
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Warning);
            }
          }
          else
          {
            this.Cursor = Cursors.Default;
            ShowUnableToGetColumnsMessage(tableNodeTag);
          }
        }
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }
    #endregion

    #region Editing: Comment, Uncomment, Tabify and Untabify selections

    /// <summary>
    /// Comment out the selected text.
    /// </summary>
    private void mnuEditCommentSelection_Click( object sender, EventArgs e )
    {
      // ActiveQueryEdit is null when no editor tab is open, so these four editing commands do
      // nothing then.
      Control query = this.ActiveQueryEdit;
      if( query != null )
      {
        SQLEditor.CommentSelection( query );
      }
    }

    private void mnuEditUncommentSelection_Click( object sender, EventArgs e )
    {
      Control query = this.ActiveQueryEdit;
      if( query != null )
      {
        SQLEditor.UncommentSelection( query );
      }
    }

    /// <summary>
    /// Convert spaces to tabs in the selected text.
    /// </summary>
    private void mnuEditTabifySelection_Click( object sender, EventArgs e )
    {
      Control query = this.ActiveQueryEdit;
      if( query != null )
      {
        SQLEditor.TabifySelection( query );
      }
    }

    private void mnuEditUntabifySelection_Click( object sender, EventArgs e )
    {
      Control query = this.ActiveQueryEdit;
      if( query != null )
      {
        SQLEditor.UntabifySelection( query );
      }
    }
    #endregion
    #endregion

    #region Script saves / etc

    /// <summary>
    /// Message boxes are owned by the MDI parent so they appear over the main window.
    /// </summary>
    private DialogResult Prompt(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icons)
    {
      return MessageBox.Show(MdiParent, message, caption, buttons, icons);
    }

    /// <summary>
    /// Request a filename with FileDialog
    /// </summary>
    /// <returns>the filename of the file</returns>
    private string GetNewQuerySetFileName()
    {
      // Cancelling returns an empty string here, whereas GetFileName below returns null on cancel,
      // so callers must test each case accordingly.
      if (dlgSaveQuerySet.ShowDialog() == DialogResult.OK)
        return dlgSaveQuerySet.FileName;
      return string.Empty;
    }

    //Give the user a chance to put a new name on the file they are reloading as.
    private string GetFileName()
    {
      // Null stays the result unless the save dialog returns OK.
      string fileName = null;
      if (dlgSave.ShowDialog() == DialogResult.OK)
        fileName = dlgSave.FileName;
      return fileName;
    }
    #endregion
  }
}
