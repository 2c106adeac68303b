/*
 * Provides the editor for an unattended SQL execution command. Each input on the General, SQL
 * Parameters and Tracing tabs writes straight into the UnattendedExec held in handler and then
 * raises CommandLineChanged. Setting Command loads handler into the controls through
 * SetDataToControls, which holds ignoreChanges true so the load itself raises no change event.
 * Script parameters are rebuilt from the SQL file and, when tracing is on, from the four trace
 * scripts, and a name-keyed cache keeps their typed values across rescans. The Final SQL tab shows
 * the file with its parameters merged in, in a read-only editor that is rebuilt whenever the
 * database type changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SqlUtils;
using Nordemex.MPP.UI;
using Nordemex.MPP.UI.Controls;
using Nordemex.MPP.Workbench.ForeignSystemsSupport;
using VALRILIN.Generators.Base;

namespace Nordemex.MPP.Workbench.CommandLine
{
  public partial class ctlExec : UserControl, ICmdLineEditor
  {
    /// <summary>
    /// Wraps a provider type as a drop-down item; value equality lets the DBType setter select an
    /// existing entry by building a new item with the same type.
    /// </summary>
    class DBTypeItem
    {
      public DatabaseUtils.DataProviderType DBType
      {
        get;
        set;
      }

      /// <summary>
      /// Shows None as a padded Unknown label and any other type by its readable provider name.
      /// </summary>
      public override string ToString()
      {
        if (DBType != DatabaseUtils.DataProviderType.None)
          return DatabaseUtils.GetHumanReadableDataProviderType(DBType);
        return " Unknown ";
      }

      /// <summary>
      /// Two items are equal when they wrap the same type, whatever the instance, which is what
      /// lets ComboBox.SelectedItem find the matching entry.
      /// </summary>
      public override bool Equals(object obj)
      {
        return obj != null && obj is DBTypeItem && (obj as DBTypeItem).DBType == this.DBType;
      }

      /// <summary>
      /// Hashes on DBType alone, so it stays consistent with Equals.
      /// </summary>
      public override int GetHashCode()
      {
        return DBType.GetHashCode();
      }
    }

    public event EventHandler CommandLineChanged;

    /// <summary>
    /// Raises CommandLineChanged unless a load is in progress or nobody has subscribed; an
    /// exception from a subscriber is shown as an error message instead of escaping into the
    /// control event that triggered it.
    /// </summary>
    protected void OnCommandLineChanged()
    {
      if (!ignoreChanges && CommandLineChanged != null)
      {
        try
        {
          CommandLineChanged(this, EventArgs.Empty);
        }
        catch (Exception ex)
        {
          Utilities.ShowErrorDefault(ex.Message);
        }
      }
    }

    public ctlExec()
    {
      InitializeComponent();
      #region Populate data provider types drop down
      // Orders every enum value by its name text, so the drop-down follows the names and not the
      // numeric values.
      var dbTypes = from t in Enum.GetValues(typeof(DatabaseUtils.DataProviderType)).OfType<DatabaseUtils.DataProviderType>()
                    orderby t.ToString()
                    select t;
      // None goes in first, so index 0, selected below, means that no type is chosen.
      cbxDBType.Items.Add(new DBTypeItem { DBType = DatabaseUtils.DataProviderType.None });
      foreach (var i in dbTypes)
      {
        switch (i)
        {
          case DatabaseUtils.DataProviderType.None:
            break;
          default:
            // None is offered once, first, above.
              cbxDBType.Items.Add(new DBTypeItem { DBType = i });
            break;
        }
      }
      // ignoreChanges is still true here, so the selection event this fires returns without
      // touching handler.
      cbxDBType.SelectedIndex = 0;
      #endregion

      // An empty list lets RefreshParameters copy ParamsCollection even before any command is
      // loaded.
      ctlSQLParameters.ParamsCollection = new List<ParameterInfo>();
      // Trace edits are written to handler as a fresh TraceParameters snapshot; nothing is written
      // while loading or while no command is set.
      ctlTrace.Modified += delegate(object sender, EventArgs e)
      {
        if (!ignoreChanges && handler != null)
        {
          handler.trace = this.TraceParameters;
          OnCommandLineChanged();
        }
      };
      // Parameter edits replace handler's parameter list with the editor's collection.
      ctlSQLParameters.Modified += delegate(object sender, EventArgs e)
      {
        if (!ignoreChanges && handler != null)
        {
          handler.sqlParameters = ctlSQLParameters.ParamsCollection;
          OnCommandLineChanged();
        }
      };

      // Seeds the SQL, output and error combo boxes from the recently used lists in configuration.
      for (int j = 0; j < Config.Cfg.QAMRUList.Count; j++)
        cbxSQLFile.Items.Add(Config.Cfg.QAMRUList[j]);
      for (int j = 0; j < Config.Cfg.StdOutFilesMRU.Count; j++)
        cbxOutFile.Items.Add(Config.Cfg.StdOutFilesMRU[j]);
      for (int j = 0; j < Config.Cfg.StdErrFilesMRU.Count; j++)
        cbxErrFile.Items.Add(Config.Cfg.StdErrFilesMRU[j]);

      if (!this.DesignMode)
        CreateEditControl();
    }

    public Control Editor
    {
      get { return this; }
    }

    /// <summary>
    /// The command being edited. Most change handlers write into it without a null check, so
    /// Command is expected to be set before the controls are edited.
    /// </summary>
    UnattendedExec handler;

    /// <summary>
    /// Null creates a fresh UnattendedExec(false), and any other command type is rejected with
    /// ApplicationException; after either accepted case the controls are reloaded from handler.
    /// </summary>
    public UnattendedCmdBase Command
    {
      get { return handler; }
      set
      {
        if (value == null)
          handler = new UnattendedExec(false);
        else if (value is UnattendedExec)
          handler = value as UnattendedExec;
        else
          throw new ApplicationException("Invalid command value supplied.");
        SetDataToControls();
      }
    }

    /// <summary>
    /// Records what was used in the configuration MRU lists: the SQL, output and error paths only
    /// when non-blank, and the trace connection only when non-empty. For each of the four trace
    /// slots it records either the file name or the inline script, depending on that slot's mode,
    /// even when tracing is disabled.
    /// </summary>
    public void CommandSaved()
    {
      if (SQLFile.Length > 0)
        Config.Cfg.QAMRUList.Add(SQLFile);
      if (cbxOutFile.Text.Trim().Length > 0)
        Config.Cfg.StdOutFilesMRU.Add(cbxOutFile.Text.Trim());
      if (cbxErrFile.Text.Trim().Length > 0)
        Config.Cfg.StdErrFilesMRU.Add(cbxErrFile.Text.Trim());

      if (ctlTrace.ConnectionString.Length > 0)
        Config.Cfg.QAExecTraceConnectionsMRU.Add(ctlTrace.ConnectionString);
      if (ctlTrace.IsPrologFileName)
        Config.Cfg.QAExecTracePrologFilesMRU.Add(ctlTrace.PrologFileName);
      else
        Config.Cfg.QAExecTracePrologMRU.Add(ctlTrace.PrologScript);
      if (ctlTrace.IsEpilogFileName)
        Config.Cfg.QAExecTraceEpilogFilesMRU.Add(ctlTrace.EpilogFileName);
      else
        Config.Cfg.QAExecTraceEpilogMRU.Add(ctlTrace.EpilogScript);
      if (ctlTrace.IsStatementPrologFileName)
        Config.Cfg.QAExecTraceStmtPrologFilesMRU.Add(ctlTrace.StatementPrologFileName);
      else
        Config.Cfg.QAExecTraceStmtPrologMRU.Add(ctlTrace.StatementPrologScript);
      if (ctlTrace.IsStatementEpilogFileName)
        Config.Cfg.QAExecTraceStmtEpilogFilesMRU.Add(ctlTrace.StatementEpilogFileName);
      else
        Config.Cfg.QAExecTraceStmtEpilogMRU.Add(ctlTrace.StatementEpilogScript);
    }

    /// <summary>
    /// Releases the preview editor once the control's handle has been destroyed.
    /// </summary>
    protected override void DestroyHandle()
    {
      base.DestroyHandle();
      Utilities.SafeDispose(edtSQL, false);
    }
    Control edtSQL;

    /// <summary>
    /// Replaces the read-only preview editor so it is built for the current DB type. None
    /// falls back to the default provider type.
    /// </summary>
    private void CreateEditControl()
    {
      // The old editor is disposed before its replacement is created, so pnlSQL holds one editor
      // at a time.
      if (edtSQL != null)
        Utilities.SafeDispose(edtSQL, false);

      DatabaseUtils.DataProviderType dbType = DBType;
      if (dbType == DatabaseUtils.DataProviderType.None)
        dbType = DatabaseUtils.GetDefaultDataProviderType();

      edtSQL = SQLEditor.CreateSQLEditControl("edtSQL", null, null, null, false, true, null, dbType);

      // The preview is display-only; RefreshSQL fills it through SQLEditor.SetText.
      SQLEditor.SetReadOnly(edtSQL, true);

      // Filling pnlSQL keeps the editor above the Save and Copy bar docked at the bottom of the
      // page.
      edtSQL.Parent = pnlSQL;
      edtSQL.Dock = DockStyle.Fill;
    }

    /// <summary>
    /// Trimmed on both read and write; null is stored as empty.
    /// </summary>
    public string SQLFile
    {
      get { return cbxSQLFile.Text.Trim(); }
      set
      {
        cbxSQLFile.Text = (value == null) ? string.Empty : value.Trim();
      }
    }

    /// <summary>
    /// Starts true so that selection events fired in the constructor are ignored. Only
    /// SetDataToControls clears it, so until a command is loaded OnCommandLineChanged and the
    /// guarded handlers stay silent.
    /// </summary>
    bool ignoreChanges = true;

    /// <summary>
    /// The TextChanged and CheckedChanged handlers still run during this load and write the
    /// displayed values back into handler, trimmed paths for example. OnCommandLineChanged stays
    /// silent until the finally clears ignoreChanges, which it does even if a step throws.
    /// </summary>
    private void SetDataToControls()
    {
      ignoreChanges = true;
      try
      {
        ConnectionString = handler.connectionString;
        // Set while ignoreChanges is true, so lastDBType and the SQL editor are synced directly
        // here.
        DBType = handler.dbType;
        var loadedDBType = DBType == DatabaseUtils.DataProviderType.None ? DatabaseUtils.GetDefaultDataProviderType() : DBType;
        // Example: a command with no type loads as None and resolves to the default type; no
        // rebuild happens when lastDBType already holds that default.
        if (lastDBType != loadedDBType)
        {
          lastDBType = loadedDBType;
          CreateEditControl();
        }
        SQLFile = handler.sqlFile;
        // A negative stored timeout shows as 0, the up-down's lowest value.
        this.edtCommandTimeout.Value = Math.Max(0, handler.commandTimeout);
        chkExecAsBlock.Checked = handler.ExecuteAsBlock;
        cbxOutFile.Text = handler.stdOutFileName;
        cbxErrFile.Text = handler.stdErrFileName;
        chkAppendToStdFiles.Checked = handler.appendToStdFiles;
        // An empty stored separator falls back to '|'; otherwise only the first character of the
        // stored string is shown, and the quote character further down follows the same rule with
        // a double quote as its fallback.
        this.cbxColumnSeparator.Selected = String.IsNullOrEmpty(handler.columnSeparator) ? '|' : handler.columnSeparator[0];
        // Control characters are shown as escape text so they can be typed in a single-line box: a
        // stored carriage return plus line feed appears as the four characters backslash r
        // backslash n, and edtRowSeparator_TextChanged turns them back. An empty value falls back
        // to a newline.
        this.edtRowSeparator.Text = String.IsNullOrEmpty(handler.recordSeparator) ? "\n" : handler.recordSeparator.
                                  Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
        this.cbxQuoteChar.Selected = String.IsNullOrEmpty(handler.quoteChar) ? '"' : handler.quoteChar[0];
        // Tracing counts as enabled exactly when the command carries trace settings; null settings
        // leave the trace control's fields as they were.
        chkEnableTracing.Checked = handler.trace != null;
        TraceParameters = handler.trace;

        // A stored parameter list wins: its values update or extend the cache, and the editor
        // shows that list as it is. Without one, the list is rebuilt from the scripts.
        if (handler.sqlParameters != null && handler.sqlParameters.Count > 0)
        {
          //Enrich handler's parameters with data from cache
          handler.sqlParameters.ForEach(p => 
          {
            // Names are matched case-insensitively, here and in every other cache lookup.
            var existing = cachedParameters.FirstOrDefault(pp => String.Compare(pp.Name, p.Name, true) == 0);
            if (existing == null)
            {
              cachedParameters.Add(p);
            }
            else
            {
              existing.Type        = p.Type;
              existing.Value       = p.Value;
              existing.StringValue = p.StringValue;
            }
          });
          ctlSQLParameters.ParamsCollection = handler.sqlParameters;
        }
        else
          RefreshParameters();
        // The check box shows the inverse of ignoreParams.
        chkEnableParams.Checked = !handler.ignoreParams;
      }
      finally
      {
        ignoreChanges = false;
      }
    }

    /// <summary>
    /// Starts at the default type, which is the same one CreateEditControl uses for None.
    /// Picking the default first therefore does not rebuild the editor.
    /// </summary>
    DatabaseUtils.DataProviderType lastDBType = DatabaseUtils.GetDefaultDataProviderType();

    /// <summary>
    /// Holds the last known Type, Value and StringValue for each parameter name. Entries are added
    /// or updated but never removed, so a value typed for a parameter survives that parameter
    /// leaving the script and coming back.
    /// </summary>
    List<ParameterInfo> cachedParameters = new List<ParameterInfo>();

    #region Event handlers
    /// <summary>
    /// Null or empty becomes empty, and the text is trimmed on both read and write.
    /// </summary>
    public string ConnectionString
    {
      get { return edtConnectionString.Text.Trim(); }
      set
      {
        edtConnectionString.Text = (String.IsNullOrEmpty(value) ? string.Empty : value.Trim());
      }
    }

    /// <summary>
    /// Reads the wrapped type of the selected item. The setter builds a throwaway DBTypeItem and
    /// relies on its Equals to select the matching entry in the list.
    /// </summary>
    public DatabaseUtils.DataProviderType DBType
    {
      get { return ((DBTypeItem)cbxDBType.SelectedItem).DBType; }
      set { cbxDBType.SelectedItem = new DBTypeItem{ DBType = value }; }
    }

    /// <summary>
    /// Auto-detects only while the type is None, so a type the user chose is never overridden.
    /// </summary>
    private void edtConnectionString_Leave(object sender, EventArgs e)
    {
      if (ConnectionString.Length > 0 && this.DBType == DatabaseUtils.DataProviderType.None)
      {
        this.btnDetectDBType.PerformClick();
      }
    }

    private void btnDetectDBType_Click(object sender, EventArgs e)
    {
      // A detected type is applied through the combo box, so cbxDBType_SelectedIndexChanged
      // updates handler and the editor; a failed detection only informs the user.
      DatabaseUtils.DataProviderType newType = GuessDBType();
      if (newType != DatabaseUtils.DataProviderType.None)
      {
        this.DBType = newType;
      }
      else
      {
        MessageBox.Show(this.TopLevelControl, 
                        "Unable to detect the database type from the connection string. Please specify it manually.", 
                        "Unable to detect database type", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Information);
      }
    }

    private void btnTest_Click(object sender, EventArgs e)
    {
      Cursor = Cursors.WaitCursor;
      try
      {
        // Detection is tried first when no type is set. If it fails, its message is the only
        // feedback, and no connection is attempted.
        if (DBType == DatabaseUtils.DataProviderType.None)
          this.btnDetectDBType.PerformClick();

        if (DBType != DatabaseUtils.DataProviderType.None)
        {
          // The provider is disposed after the check, and the open step is skipped if the
          // connection is already open.
          using (var dataProvider = Utilities.CreateDataProvider(this.ConnectionString, Utilities.Log, this.DBType))
          {
            if (dataProvider.Connection.State != System.Data.ConnectionState.Open)
            {
              dataProvider.Connection.Open();
            }

            MessageBox.Show(this.TopLevelControl, 
                            "A connection to the target database established.", 
                            "Success",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
          }
        }
      }
      catch(Exception ex)
      {
        Utilities.ShowErrorDefault(ex.Message);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// None is never written to handler. Picking it keeps the previous handler.dbType. The
    /// editor is rebuilt only when the type really changes.
    /// </summary>
    private void cbxDBType_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!ignoreChanges && DBType != DatabaseUtils.DataProviderType.None)
      {
        if (lastDBType != DBType)
        {
          lastDBType = DBType;
          handler.dbType = lastDBType; 
          CreateEditControl();
          OnCommandLineChanged();
        }
      }
    }

    /// <summary>
    /// Any exception from detection means None.
    /// </summary>
    private DatabaseUtils.DataProviderType GuessDBType()
    {
      try
      {
        return DatabaseUtils.GetDataProviderType(ConnectionString);
      }
      catch
      {
        return DatabaseUtils.DataProviderType.None;
      }
    }

    /// <summary>
    /// Test and Auto Detect can be used only with a non-blank connection string, which
    /// edtConnectionString_Leave also needs for PerformClick to act. The trimmed text is written to
    /// handler on every keystroke.
    /// </summary>
    private void edtConnectionString_TextChanged(object sender, EventArgs e)
    {
      btnDetectDBType.Enabled = ConnectionString.Length > 0;
      btnTest.Enabled = btnDetectDBType.Enabled;
      handler.connectionString = ConnectionString;
      OnCommandLineChanged();
    }

    private void btnSelectConnectionString_Click(object sender, EventArgs e)
    {
      ConnectionInfo info = null;
      // Setting the text first runs edtConnectionString_TextChanged; the type from the chosen
      // connection is then applied if one came back.
      string result = frmMain.GetNewConnectionString(Tools.Workbench, out info);
      if (!String.IsNullOrEmpty(result))
      {
        edtConnectionString.Text = result;
        if (info != null)
        {
          this.DBType = info.ProviderType;
        }
      }
    }

    private void btnBrowseSQL_Click(object sender, EventArgs e)
    {
      if (dlgOpenSQL.ShowDialog(this.TopLevelControl) == DialogResult.OK)
        this.SQLFile = dlgOpenSQL.FileName;
    }

    /// <summary>
    /// The output and error browse buttons share one dialog, which does not require the file to
    /// exist.
    /// </summary>
    private void btnBrowseOutFile_Click(object sender, EventArgs e)
    {
      if (dlgSelectStdFile.ShowDialog(this.TopLevelControl) == DialogResult.OK)
        cbxOutFile.Text = dlgSelectStdFile.FileName;
    }

    private void btnBrowseErrFile_Click(object sender, EventArgs e)
    {
      if (dlgSelectStdFile.ShowDialog(this.TopLevelControl) == DialogResult.OK)
        cbxErrFile.Text = dlgSelectStdFile.FileName;
    }

    private void chkExecAsBlock_CheckedChanged(object sender, EventArgs e)
    {
      handler.ExecuteAsBlock = chkExecAsBlock.Checked;
      OnCommandLineChanged();
    }

    private void edtCommandTimeout_ValueChanged(object sender, EventArgs e)
    {
      // The up-down holds whole seconds from 0 to 15000, so the conversion to int cannot overflow.
      handler.commandTimeout = Convert.ToInt32(edtCommandTimeout.Value);
      this.OnCommandLineChanged();
    }

    /// <summary>
    /// Changing the file clears handler.sql and rescans parameters, so the parameter list follows
    /// the path as it is typed. A path that does not exist yields only parameters from the trace
    /// scripts.
    /// </summary>
    private void cbxSQLFile_TextChanged(object sender, EventArgs e)
    {
      handler.sqlFile = SQLFile;
      handler.sql = string.Empty;
      RefreshParameters();
      OnCommandLineChanged();
    }

    /// <summary>
    /// The output and error paths are stored trimmed.
    /// </summary>
    private void cbxOutFile_TextChanged(object sender, EventArgs e)
    {
      handler.stdOutFileName = cbxOutFile.Text.Trim();
      OnCommandLineChanged();
    }

    private void cbxErrFile_TextChanged(object sender, EventArgs e)
    {
      handler.stdErrFileName = cbxErrFile.Text.Trim();
      OnCommandLineChanged();
    }

    private void chkAppendToStdFiles_CheckedChanged(object sender, EventArgs e)
    {
      handler.appendToStdFiles = chkAppendToStdFiles.Checked;
      OnCommandLineChanged();
    }

    /// <summary>
    /// Only a single character is stored, as a one-character string.
    /// </summary>
    private void cbxColumnSeparator_SelectedIndexChanged(object sender, EventArgs e)
    {
      handler.columnSeparator = this.cbxColumnSeparator.Selected.ToString();
      this.OnCommandLineChanged();
    }

    /// <summary>
    /// Reverses the escaping done on load: typing backslash t stores a tab character.
    /// </summary>
    private void edtRowSeparator_TextChanged(object sender, EventArgs e)
    {
      handler.recordSeparator =
        this.edtRowSeparator.Text.
          Replace("\\r", "\r").Replace("\\n", "\n").Replace("\\t", "\t");

      OnCommandLineChanged();
    }

    private void cbxQuoteChar_SelectedIndexChanged(object sender, EventArgs e)
    {
      handler.quoteChar = this.cbxQuoteChar.Selected.ToString();
      this.OnCommandLineChanged();
    }

    /// <summary>
    /// Builds a snapshot from the trace control. Each of the four slots carries either its file
    /// name or its inline script and leaves the other empty, depending on that slot's file-name
    /// flag.
    /// </summary>
    QueryAnalyzerHelpers.ExecWithTraceParams TraceParameters
    {
      get
      {
        var prolog    = this.ctlTrace.IsPrologFileName;
        var epilog    = this.ctlTrace.IsEpilogFileName;
        var prologSS  = this.ctlTrace.IsStatementPrologFileName;
        var epilogSS  = this.ctlTrace.IsStatementEpilogFileName;

        return new QueryAnalyzerHelpers.ExecWithTraceParams
        {
          ConnectionString      = this.ctlTrace.ConnectionString,
          DBType                = this.ctlTrace.DBType,
          PrologScript          = prolog   ? String.Empty : this.ctlTrace.PrologScript,
          EpilogScript          = epilog   ? String.Empty : this.ctlTrace.EpilogScript,
          StatementPrologScript = prologSS ? String.Empty : this.ctlTrace.StatementPrologScript,
          StatementEpilogScript = epilogSS ? String.Empty : this.ctlTrace.StatementEpilogScript,

          PrologFileName          = prolog   ? this.ctlTrace.PrologFileName          : String.Empty,
          EpilogFileName          = epilog   ? this.ctlTrace.EpilogFileName          : String.Empty,
          StatementPrologFileName = prologSS ? this.ctlTrace.StatementPrologFileName : String.Empty,
          StatementEpilogFileName = epilogSS ? this.ctlTrace.StatementEpilogFileName : String.Empty
        };
      }
      // Null is ignored. For each slot the file flag is set first and then only the field in use
      // is copied, so the unused field keeps whatever the control already held.
      set
      {
        if (value != null)
        {
          this.ctlTrace.ConnectionString = value.ConnectionString;
          this.ctlTrace.DBType           = value.DBType;
          this.ctlTrace.IsPrologFileName = value.IsPrologFile;
          if (value.IsPrologFile)
            this.ctlTrace.PrologFileName = value.PrologFileName;
          else
            this.ctlTrace.PrologScript = value.PrologScript;
          this.ctlTrace.IsEpilogFileName = value.IsEpilogFile;
          if (value.IsEpilogFile)
            this.ctlTrace.EpilogFileName = value.EpilogFileName;
          else
            this.ctlTrace.EpilogScript = value.EpilogScript;
          this.ctlTrace.IsStatementPrologFileName = value.IsStatementPrologFile;
          if (value.IsStatementPrologFile)
            this.ctlTrace.StatementPrologFileName = value.StatementPrologFileName;
          else
            this.ctlTrace.StatementPrologScript = value.StatementPrologScript;

          this.ctlTrace.IsStatementEpilogFileName = value.IsStatementEpilogFile;
          if (value.IsStatementEpilogFile)
            this.ctlTrace.StatementEpilogFileName = value.StatementEpilogFileName;
          else
            this.ctlTrace.StatementEpilogScript = value.StatementEpilogScript;
          // This event is silent during SetDataToControls because ignoreChanges is still set.
          this.OnCommandLineChanged();
        }
      }
    }

    private void chkEnableTracing_CheckedChanged(object sender, EventArgs e)
    {
      // The trace control's enabled state follows the check box even during load. handler.trace
      // changes only on user action, becoming a fresh snapshot or null.
      ctlTrace.Enabled = chkEnableTracing.Checked;
      if (!ignoreChanges)
      {
        if (chkEnableTracing.Checked)
          handler.trace = TraceParameters;
        else
          handler.trace = null;
        OnCommandLineChanged();
      }
    }

    /// <summary>
    /// Entering the parameters tab rescans parameters, and entering Final SQL rebuilds the preview;
    /// errors are logged and shown instead of being thrown out of the tab switch.
    /// </summary>
    private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        if (tabMain.SelectedTab == pageParameters)
          RefreshParameters();
        else if (tabMain.SelectedTab == pageSQL)
          RefreshSQL();
      }
      catch (Exception ex)
      {
        Utilities.Log.error(ex);
        MessageBox.Show(ex.Message);
      }
    }

    private void RefreshSQL()
    {
      // The preview is cleared first, so a missing or unreadable file leaves it empty. The finally
      // then disables Save and Copy whenever no SQL text was produced.
      var sql = string.Empty;
      SQLEditor.SetText(edtSQL, sql);
      try
      {
        //refresh script's params. Cache is usefull right here
        if (SQLFile.Length > 0 && FileUtils.FileExists(SQLFile))
        {
          // Refreshing first stores the editor's current values in the cache and reloads the
          // editor, so the lookup below sees them.
          RefreshParameters();
          sql = System.IO.File.ReadAllText(SQLFile);
          // Only the file text is scanned here, so parameters that appear only in trace scripts
          // are not merged into the preview.
          var scriptParams = SqlUtils.ExtractParams(sql);
          
          if (scriptParams != null && scriptParams.Count >  0)
          {
            //Enrich script params with whatever is in cache
            var existing = ctlSQLParameters.ParamsCollection;
            scriptParams.ForEach(p =>
            {
              var e = existing.FirstOrDefault(pp => String.Compare(pp.Name, p.Name, true) == 0);
              if (e != null)
              {
                p.Type        = e.Type;
                p.Value       = e.Value;
                p.StringValue = e.StringValue;
              }
            });

            // Each file parameter first takes its type and values from the editor's list by
            // case-insensitive name, and MergeParameters then substitutes them into the text.
            sql = SqlUtils.MergeParameters(sql, scriptParams, false);
          }

          SQLEditor.SetText(edtSQL, sql);
        }
      }
      finally
      {
        btnSaveSQL.Enabled = btnCopySQL.Enabled = !string.IsNullOrEmpty(sql);
      }
    }

    /// <summary>
    /// Runs before the switch, while SelectedTab is still the page being left. Leaving any page but
    /// SQL Parameters triggers a rescan; edits made on SQL Parameters are picked up by the next
    /// rescan.
    /// </summary>
    private void tabMain_Selecting(object sender, TabControlCancelEventArgs e)
    {
      try
      {
        if (tabMain.SelectedTab != pageParameters)
          RefreshParameters();
      }
      catch (Exception ex)
      {
        Utilities.Log.error(ex);
        MessageBox.Show(ex.Message);
      }
    }

    private void RefreshParameters()
    {
      // Copies the editor's list, then saves each value currently shown into the cache, adding
      // names the cache has not seen.
      var newParams = new List<ParameterInfo>(ctlSQLParameters.ParamsCollection);

      if (newParams.Count > 0)
      {
        foreach(var p in newParams)
        {
          var cachedP = cachedParameters.FirstOrDefault(pp => string.Compare(pp.Name, p.Name, true) == 0);
          if (cachedP == null) //  Remember any parameters so user won't have to re-type them on every refresh
            cachedParameters.Add(p);
          else
          {
            cachedP.Type        = p.Type;
            cachedP.Value       = p.Value;
            cachedP.StringValue = p.StringValue;
          }
        }
      }

      // Parameters are then extracted from the SQL file text plus, when tracing is enabled, the
      // four inline trace scripts, one per line; a trace property that throws on read is skipped.
      var allsql = new StringBuilder();
      var res = new List<ParameterInfo>();
      if (SQLFile.Length > 0 && FileUtils.FileExists(SQLFile))
        allsql.AppendLine(System.IO.File.ReadAllText(SQLFile));      
      if (chkEnableTracing.Checked)
      {
        try { allsql.AppendLine(ctlTrace.PrologScript); } catch { }
        try { allsql.AppendLine(ctlTrace.EpilogScript); } catch { }
        try { allsql.AppendLine(ctlTrace.StatementPrologScript); } catch { }
        try { allsql.AppendLine(ctlTrace.StatementEpilogScript); } catch { }
      }
      var scriptParams = SqlUtils.ExtractParams(allsql.ToString(), false, true);
      if (scriptParams != null && scriptParams.Count > 0)
      {
        res.AddRange(scriptParams);        
      }

      //  Enrich parameters with data from cache
      res.ForEach(p =>
      {
        // Each extracted parameter takes the cached Type, Value and StringValue for its name. For
        // example, a parameter named Id that the user set to 5 comes back as 5 after the script is
        // edited.
        var existing = cachedParameters.FirstOrDefault(pp => string.Compare(pp.Name, p.Name, true) == 0);
        if (existing != null)
        {
          p.Type        = existing.Type;
          p.Value       = existing.Value;
          p.StringValue = existing.StringValue;
        }
      });

      // The editor gets a new list, so parameters no longer found in the scripts disappear from
      // view but stay in the cache.
      ctlSQLParameters.ParamsCollection = res;
    }

    /// <summary>
    /// Throws ApplicationException and switches to the SQL Parameters tab when the editor reports
    /// invalid parameters; otherwise handler.Validate decides. handler.sql is cleared before and
    /// after validation, so the command keeps no SQL text after the check.
    /// </summary>
    public void ValidateInput()
    {
      RefreshParameters();
      if (!ctlSQLParameters.IsInputValid())
      {
        tabMain.SelectedTab = pageParameters;
        throw new ApplicationException("Please make sure parameter definitions are valid.");
      }
      handler.sql = string.Empty;
      handler.Validate();
      handler.sql = string.Empty;
    }

    private void btnSaveSQL_Click(object sender, EventArgs e)
    {
      try
      {
        if (dlgSaveSQL.ShowDialog(TopLevelControl) == DialogResult.OK)
        {
          // Save and Copy both take their text from the preview editor through GetSelectionOrText;
          // failures are logged and shown as errors.
          var text = SQLEditor.GetSelectionOrText(edtSQL, true);
          System.IO.File.WriteAllText(dlgSaveSQL.FileName, text);
        }
      }
      catch (Exception ex)
      {
        Utilities.Log.error(ex);
        Utilities.ShowErrorDefault(ex.Message);
      }
    }

    private void btnCopySQL_Click(object sender, EventArgs e)
    {
      try
      {
        var text = SQLEditor.GetSelectionOrText(edtSQL, true);
        Clipboard.SetText(text);
      }
      catch (Exception ex)
      {
        Utilities.Log.error(ex);
        Utilities.ShowErrorDefault(ex.Message);
      }
    }

    /// <summary>
    /// Asks the user for a source connection. If the generator supplies a connection-properties
    /// control, frmConnect is used and the type comes from the generator; otherwise
    /// frmEditConnection is used and the type comes from the chosen connection, or stays the
    /// default. A cancelled dialog returns false with the default type and an empty string.
    /// </summary>
    private bool Connect(BaseDDLGenerator generator, out string sourceConnectionString, out DatabaseUtils.DataProviderType sourceDBType)
    {
      sourceDBType = DatabaseUtils.GetDefaultDataProviderType();
      sourceConnectionString = string.Empty;

      // The properties control is only checked for presence, and it is disposed when the block
      // ends.
      using (var connPropsControl = (Control)generator.GetConnectionPropsControl())
      {
        if (connPropsControl != null)
        {
          using (var frm = new frmConnect(generator))
          {
            if (frm.ShowDialog(this.TopLevelControl) == DialogResult.OK)
            {
              sourceConnectionString = frm.ConnectionString;
              sourceDBType = generator.SourceDataProviderType;
              return true;
            }
          }
        }
        else
        {
          using (var frm = new frmEditConnection(Tools.Workbench))
          {
            if (frm.ShowDialog(this.TopLevelControl) == DialogResult.OK)
            {
              sourceConnectionString = frm.ConnectionString;
              if (frm.SelectedConnectionInfo != null)
                sourceDBType = frm.SelectedConnectionInfo.ProviderType;
              return true;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Answers the trace control's request in two steps, a database type pick and then Connect;
    /// cancelling either step leaves the event arguments untouched.
    /// </summary>
    private void ctlTrace_ConnectionRequired(object sender, ctlLoggedExecParams.ConnectionRequiredEventArgs e)
    {
      var defaultType = DatabaseUtils.GetDefaultDataProviderType();
      using (frmSelectDBType frmChooseType = new frmSelectDBType(defaultType, true))
      {
        if (frmChooseType.ShowDialog(this.TopLevelControl) == DialogResult.OK)
        {
          BaseDDLGenerator selectedGenerator = frmChooseType.SelectedGenerator;

          string sourceConnectionString = string.Empty;
          DatabaseUtils.DataProviderType sourceDBType = DatabaseUtils.GetDefaultDataProviderType();
          if (Connect(selectedGenerator, out sourceConnectionString, out sourceDBType))
          {
            e.ConnectionString = sourceConnectionString;
            e.DBType = sourceDBType;
          }
        }
      }
    }

    private void chkEnableParams_CheckedChanged(object sender, EventArgs e)
    {
      // ignoreParams is written even during a load, and the parameter editor is greyed out while
      // parameters are disabled.
      handler.ignoreParams = !chkEnableParams.Checked;
      this.ctlSQLParameters.Enabled = chkEnableParams.Checked;
      OnCommandLineChanged();
    }
    #endregion
  }
}
