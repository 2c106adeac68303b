/*
 * Edits and creates database objects in the form's in-memory schema dataset `ds` from the object
 * tree's context menu. Edit handlers get the selected node's row through `GetObjectRow`. Create
 * handlers first ask for a name through `PromptForNewObjectName`, which checks it with
 * `ValidateSQLName`. Each handler then opens a modal editor and, only when it returns OK, writes
 * the result into `ds`, adds, selects and re-sorts a tree node, and sets `lastModifiedTime`. In
 * the create paths the dataset row is always added before its tree node is built. Cancelling at
 * any step leaves `ds` and the tree as they were.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Workbench
{
    public partial class frmEditDDL : System.Windows.Forms.Form
    {
        /// <summary>
        /// Lets the user change the load options and data file of the selected external table, then
        /// writes back only what changed and rebuilds its DDL. Nothing happens unless the selected
        /// node maps to an `ExtTablesRow`.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "Nordemex.MPP.Common.Utilities.Log.debug((System.Object,System.String,System.Object[])")]
        private void pmnuExtTableEditOptions_Click(object sender, System.EventArgs e)
        {
            // Returns null when the selected node has no backing row (for example a folder node),
            // which ends the handler.
            DataRow objRow = GetObjectRow(trvObjects.SelectedNode);
            if (objRow == null)
                return;
            if (objRow is DBSchemaDataSet.ExtTablesRow)
            {
                // Null columns are replaced by display defaults before the dialog opens. For
                // example, a row whose Delimiter is null shows "|" and one whose SocketBufSize is
                // null shows 8388608. These defaults reach the row only if some option is later
                // changed.
                DBSchemaDataSet.ExtTablesRow extRow = (DBSchemaDataSet.ExtTablesRow)objRow;

                //now create a LoadDataParams type instance out of a row
                LoadDataParams loadParams = new LoadDataParams()
                {
                    MaxErrors       = extRow.IsMaxErrorsNull() ? 1 : extRow.MaxErrors ,
                    Delimiter       = extRow.IsDelimiterNull() ? "|" : extRow.Delimiter,
                    DateStyle       = extRow.IsDateStyleNull() ? "YMD" : extRow.DateStyle,
                    QuotedValue     = extRow.IsQuotedValueNull() ? string.Empty : extRow.QuotedValue,
                    NullValue       = extRow.IsNullValueNull() ? "NULL" : extRow.NullValue,
                    CrInString      = extRow.IsCrInStringNull() ? false : extRow.CrInString,
                    TruncString     = extRow.IsTruncStringNull() ? false : extRow.TruncString,
                    DateDelim       = extRow.IsDateDelimNull() ? "-" : extRow.DateDelim,
                    TimeStyle       = extRow.IsTimeStyleNull() ? "24HOUR" : extRow.TimeStyle,
                    TimeDelim       = extRow.IsTimeDelimNull() ? ":" : extRow.TimeDelim,
                    BoolStyle       = extRow.IsBoolStyleNull() ? "1_0" : extRow.BoolStyle,
                    CtrlChars       = extRow.IsCtrlCharsNull() ? false : extRow.CtrlChars,
                    LogDir          = extRow.IsLogDirNull() ? string.Empty : extRow.LogDir,
                    MaxRows         = extRow.IsMaxRowsNull() ? 0 : extRow.MaxRows,
                    RequireQuotes   = extRow.IsRequireQuotesNull() ? false : extRow.RequireQuotes,
                    IgnoreZero      = extRow.IsIgnoreZeroNull() ? false : extRow.IgnoreZero,
                    TimeExtraZeros  = extRow.IsTimeExtraZerosNull() ? false : extRow.TimeExtraZeros,
                    Y2Base          = extRow.IsY2BaseNull() ? (short)2000 : extRow.Y2Base,
                    Format          = extRow.IsFormatNull() ? "internal" : extRow.Format,
                    Encoding        = extRow.IsEncodingNull() ? "latin9" : extRow.Encoding,
                    SocketBufSize   = extRow.IsSocketBufSizeNull() ? 8388608 : extRow.SocketBufSize,
                    AdjustDistZeroInt = extRow.IsAdjustDistZeroIntNull() ? false : extRow.AdjustDistZeroInt,
                    SkipRows        = extRow.IsSkipRowsNull() ? 0 : extRow.SkipRows
                };
                
                //call the frmEditExtTableOptions with the current data object and options
                using (Nordemex.MPP.Netezza.frmEditExtTableOptions frm = new Nordemex.MPP.Netezza.frmEditExtTableOptions(extRow.DataObject, loadParams))
                    if (frm.ShowDialog(MdiParent) == DialogResult.OK)
                    {
                        //reset the data object if the filename was changed
                        if (String.Compare(extRow.DataObject, frm.FileName) != 0)
                        {
                            // The file name is tracked apart from the options. A changed path
                            // marks the document modified even when every load option stays the
                            // same.
                            extRow.DataObject = frm.FileName;
                            lastModifiedTime = DateTime.Now;
                        }
                        // `loadParams` still holds the values shown at open time, so it serves as
                        // the baseline for the change test below.
                        LoadDataParams paramsOut = frm.LoadParams;  //obtain the output params
                        // Relies on `LoadDataParams.Equals`. When it reports equality the row is
                        // left untouched, so columns that were null stay null rather than taking
                        // the shown defaults.
                        if(!loadParams.Equals(paramsOut))
                        {
                            //only reset DDL if there are actually any changes in external table options
                            extRow.MaxErrors = paramsOut.MaxErrors;
                            // Every option is copied back, not only the edited one. After any
                            // change, all columns that were null now hold the defaults substituted
                            // above.
                            extRow.Delimiter = paramsOut.Delimiter;
                            extRow.DateStyle = paramsOut.DateStyle;
                            extRow.QuotedValue = paramsOut.QuotedValue;
                            extRow.NullValue = paramsOut.NullValue;
                            extRow.CrInString = paramsOut.CrInString;
                            extRow.TruncString = paramsOut.TruncString;
                            extRow.DateDelim = paramsOut.DateDelim;
                            extRow.TimeStyle = paramsOut.TimeStyle;
                            extRow.TimeDelim = paramsOut.TimeDelim;
                            extRow.BoolStyle = paramsOut.BoolStyle;
                            extRow.CtrlChars = paramsOut.CtrlChars;
                            extRow.LogDir = paramsOut.LogDir;
                            extRow.MaxRows = paramsOut.MaxRows;
                            extRow.RequireQuotes = paramsOut.RequireQuotes;
                            extRow.IgnoreZero = paramsOut.IgnoreZero;
                            extRow.TimeExtraZeros = paramsOut.TimeExtraZeros;
                            extRow.Y2Base = paramsOut.Y2Base;
                            extRow.Format = paramsOut.Format;
                            extRow.Encoding = paramsOut.Encoding;
                            extRow.SocketBufSize = paramsOut.SocketBufSize;
                            extRow.AdjustDistZeroInt = paramsOut.AdjustDistZeroInt;
                            extRow.SkipRows = paramsOut.SkipRows;
                            // Set only inside the change branch, so an OK with no changes to the
                            // options or the file name does not mark the document modified.
                            lastModifiedTime = System.DateTime.Now;
                        }
                        // Runs on every OK, even with no changes, and rebuilds the DDL for the
                        // parent of the selected node, found from the node's parent kind.
                        RefreshDDL(GetParentNode(trvObjects.SelectedNode,GetParentKind(trvObjects.SelectedNode)), objRow);
                    }
            }
        }

        /// <summary>
        /// Opens the sequence editor for the selected sequence and copies the six definition fields
        /// back when any of them differ. Errors are logged and shown instead of propagating.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "Nordemex.MPP.Common.Utilities.Log.debug((System.Object,System.String,System.Object[])")]
        private void pmnuSequenceEdit_Click(object sender, System.EventArgs e)
        {
            DataRow objRow = GetObjectRow(trvObjects.SelectedNode);
            if (objRow == null)
                return;

            // A `SequencesRow` check, so any other selected object kind is ignored.
            if (objRow is DBSchemaDataSet.SequencesRow)
            {
                DBSchemaDataSet.SequencesRow rowSeq = (DBSchemaDataSet.SequencesRow)objRow;
                // The editor works on a `SequenceInfo` copy, so the row stays unchanged until the
                // comparison below finds a difference.
                SequenceInfo seqObj = new SequenceInfo(rowSeq.ID, rowSeq.Owner, rowSeq.Schema, rowSeq.Name, rowSeq.Description);
                seqObj.DataTypeName = rowSeq.DataTypeName;
                seqObj.StartWith = rowSeq.StartWith;
                seqObj.IncrementBy = rowSeq.IncrementBy;
                seqObj.MinValue = rowSeq.MinValue;
                seqObj.MaxValue = rowSeq.MaxValue;
                seqObj.Cycle = rowSeq.Cycle;

                // Catches failures both from the dialog and from writing the edited values into
                // the row.
                try
                {
                    using (frmEditSequence frm = new frmEditSequence(seqObj))
                        if (frm.ShowDialog(MdiParent) == DialogResult.OK)
                        {
                            // `seqObj` keeps the values from before editing and is compared field
                            // by field with what the dialog returns.
                            SequenceInfo seqObj2 = frm.Sequence;
                            // Only the data type, start, increment, min, max and cycle flag are
                            // compared and copied. Any change to name, owner, schema or
                            // description in the dialog is not written back.
                            if (seqObj2.DataTypeName != seqObj.DataTypeName
                                || seqObj2.StartWith != seqObj.StartWith
                                || seqObj2.IncrementBy != seqObj.IncrementBy
                                || seqObj2.MinValue != seqObj.MinValue
                                || seqObj2.MaxValue != seqObj.MaxValue
                                || seqObj2.Cycle != seqObj.Cycle)
                            {
                                rowSeq.DataTypeName = seqObj2.DataTypeName;
                                rowSeq.StartWith = seqObj2.StartWith;
                                rowSeq.IncrementBy = seqObj2.IncrementBy;
                                rowSeq.MinValue = seqObj2.MinValue;
                                rowSeq.MaxValue = seqObj2.MaxValue;
                                rowSeq.Cycle = seqObj2.Cycle;
                                // The DDL is refreshed only when a compared field changed, unlike
                                // the external table editor, which refreshes on every OK.
                                RefreshDDL(GetParentNode(trvObjects.SelectedNode,GetParentKind(trvObjects.SelectedNode)), objRow);
                                lastModifiedTime = System.DateTime.Now;
                            }
                        }
                }
                catch (Exception ex)
                {
                    // Logs the full exception, while the message box below shows only its message.
                    Nordemex.MPP.Common.Utilities.Log.error(ex);
                    MessageBox.Show(MdiParent, ex.Message, "Error Editing Sequence", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region Create New Objects

        /// <summary>
        /// Shows a name prompt for a new object and returns the bare object name. It returns an
        /// empty string on cancel, which every create handler treats as "stop". The schema part of
        /// the input becomes `ownerName`.
        /// </summary>
        private string PromptForNewObjectName(string caption, string prompt, Nordemex.MPP.Common.NodeKind objectKind, out string ownerName)
        {
            string objName = string.Empty;
            ownerName = string.Empty;

            using (Common.frmQueryValue frm = new Common.frmQueryValue(caption, prompt, string.Empty, false, null))
            {
                // The object kind is stored in `Tag` so `ValidateSQLName`, which only receives the
                // dialog as sender, can decide whether to run the uniqueness check.
                frm.Tag = objectKind;
                // Validation runs inside the dialog, so the value read after OK has already passed
                // `ValidateSQLName`.
                frm.ValidateInput += new frmQueryValue.ValidateInputDelegate(ValidateSQLName);

                if (frm.ShowDialog(MdiParent) == DialogResult.OK)
                {
                    //check if the name has a dot to it
                    string catalogName      = string.Empty;
                    string schemaName       = string.Empty;
                    string identifierName   = string.Empty;
                    // The catalog part is split off but not used. The validator rejects input that
                    // has one, so it is empty here.
                    SqlUtils.SplitIdentifier(frm.Value, out catalogName, out schemaName, out identifierName);
                    // When the input has no schema part, such as a bare name, the owner defaults
                    // to ADMIN. Otherwise the schema part becomes the owner.
                    ownerName = string.IsNullOrEmpty(schemaName) ? "ADMIN" : schemaName;
                    objName = identifierName;
                }
            }
            // Stays empty if the dialog was cancelled, which callers check with `IsNullOrEmpty`.
            return objName;
        }

        /// <summary>
        /// Validator for the name prompt: sets `e.IsValid` and, for syntax errors,
        /// `e.ErrorMessage`. Only trailing whitespace is trimmed, so leading spaces reach the
        /// identifier checks.
        /// </summary>
        private void ValidateSQLName(object sender, Common.frmQueryValue.ValidateInputEventArgs e)
        {
            //determine whether this is a simple or fully-qualified identifier
            string s = e.Value.TrimEnd();
            // An empty or all-whitespace value fails at once and falls through to the "cannot be
            // blank" message at the end.
            e.IsValid = s.Length > 0;
            if (e.IsValid)
            {
                string identifier = string.Empty;
                // Only a dot after the first character counts as multi-part. A value such as ".x"
                // is treated as a bare name and checked whole, dot included.
                if (s.IndexOf('.') > 0)
                {
                    //multi-part identifier? make sure there are 2.
                    string catalogName      = string.Empty;
                    string schemaName       = string.Empty;
                    // The schema may be empty after splitting, and that passes `validSchema`. The
                    // object part must always be a valid identifier.
                    Nordemex.MPP.Common.SqlUtils.SplitIdentifier(s, out catalogName, out schemaName, out identifier);
                    bool hasCatalog     = !string.IsNullOrEmpty(catalogName);
                    bool validSchema    = string.IsNullOrEmpty(schemaName) || Nordemex.MPP.Common.SqlUtils.IsValidIdentifier(schemaName);
                    bool validObject    = Nordemex.MPP.Common.SqlUtils.IsValidIdentifier(identifier);
                    // Any catalog part is rejected, so at most two parts, schema.name, are
                    // accepted.
                    e.IsValid = !hasCatalog && validSchema && validObject;
                    //no catalog name is allowed, schema (if any) and object must be valid identifiers
                    if (!e.IsValid)
                    {   //determine the reason for error
                        // Reasons are checked in order catalog, schema, object, so only the first
                        // failure is reported.
                        if (hasCatalog)
                        {
                            e.ErrorMessage = "Database name cannot be specified here. Please specify either a bare object name or an owner.name combination.";
                        }
                        else if (!validSchema)
                        {
                            e.ErrorMessage = string.Format("`{0}` is not a valid schema name.", schemaName);
                        }
                        else
                        {
                            e.ErrorMessage = string.Format("`{0}` is not a valid SQL object name.", identifier);
                        }
                    }
                }
                else
                {
                    // `identifier` is also used below by the uniqueness check, so the bare branch
                    // must set it too.
                    identifier = s;
                    e.IsValid = Nordemex.MPP.Common.SqlUtils.IsValidIdentifier(s);
                    if (!e.IsValid)
                    {
                        e.ErrorMessage = string.Format("`{0}` is not a valid SQL object name.", s);
                    }
                }

                //check if the name already exists, unless the object kind is ambiguous
                if(e.IsValid && (sender as frmQueryValue).Tag is Nordemex.MPP.Common.NodeKind &&
                    (Nordemex.MPP.Common.NodeKind)(sender as frmQueryValue).Tag != NodeKind.AmbCompositeType &&
                    (GetNamedObjectCount(ds._Tables, identifier, int.MinValue) > 0
                    || GetNamedObjectCount(ds.Views, identifier, int.MinValue) > 0
                    || GetNamedObjectCount(ds.MaterializedViews, identifier, int.MinValue) > 0
                    || GetNamedObjectCount(ds.ExtTables, identifier, int.MinValue) > 0
                    || GetNamedObjectCount(ds.Sequences, identifier, int.MinValue) > 0
                    || GetNamedObjectCount(ds.Synonyms, identifier, int.MinValue) > 0))
                {
                    // A name clash is reported through a message box instead of `ErrorMessage`.
                    // The clash is matched on the object name alone across tables, views,
                    // materialized views, external tables, sequences and synonyms, whatever schema
                    // was typed, and the check is skipped when the prompt's kind is
                    // `AmbCompositeType`.
                    e.IsValid = false;
                    // Shows the raw input `e.Value`, which may include the schema prefix, not just
                    // the identifier that clashed.
                    MessageBox.Show(MdiParent, string.Format("There is another object `{0}` in this database.", e.Value),
                        "Name Not Unique", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
                e.ErrorMessage = "The object name cannot be blank.";
        }

        /// <summary>
        /// Creates a table in two modal steps, a name and then the columns. The table is added only
        /// if the column editor returns OK and reports changes.
        /// </summary>
        private void pmnuTableCreate_Click(object sender, System.EventArgs e)
        {
            string ownerName = string.Empty;
            string tableName = PromptForNewObjectName("Create New Table", "New Table Name (either bare name or schema.name)", NodeKind.UserTable, out ownerName);
            if (string.IsNullOrEmpty(tableName))
                return;

            // A blank column set with the provider's data types, used by the column editor below.
            ColumnsDataSet dsCols = ColumnsDataSet.CreateWithDataTypes(providerType);

            //call column editor with blank dataset
            using (frmEditColumns frm = new frmEditColumns(dsCols))
                if (frm.ShowDialog(MdiParent) == DialogResult.OK && frm.IsModified)
                {
                    //reformat the column metadata from Columns data set into compatible Table Column format
                    long maxID = ds.GetMaxID(ds._Tables);
                    // The new ID is one more than the current maximum in `ds._Tables`. The table
                    // belongs to the first database row, and `ownerName` is passed in two
                    // positions.
                    DBSchemaDataSet.TablesRow rowTable = ds._Tables.AddTablesRow(maxID + 1, ds.Databases[0], ownerName, tableName, string.Empty, 
                        string.Empty, string.Empty, string.Empty, ownerName, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false);
                    // Deleted rows stay in the table with `RowState` Deleted, so they are skipped
                    // here to keep columns removed in the editor out of the table.
                    foreach (ColumnsDataSet.ColumnsRow rowCol in dsCols.Columns.Rows)
                        if (rowCol.RowState != DataRowState.Deleted)
                        {
                            // Null precision or scale is passed as -1 to `FormatDataType`.
                            string s = Nordemex.MPP.Common.DataTypesHelper.FormatDataType(rowCol.DataTypeID, rowCol.IsPrecisionNull() ? -1 : rowCol.Precision,
                                rowCol.IsScaleNull() ? -1 : rowCol.Scale, false, providerType);

                            // A null nullability flag counts as nullable, so the column is written
                            // without NOT NULL unless it is explicitly false.
                            bool isNullable = rowCol.IsIsNullableNull() || rowCol.IsNullable;
                            // Unlike nullability, a null PK flag counts as "not a key". A key
                            // column is written with 1 in the PK slot and any other column with
                            // -1.
                            bool isPK = !rowCol.IsIsPKNull() && rowCol.IsPK;
                            ds.TableColumns.AddTableColumnsRow(rowTable, rowCol.Sequence, rowCol.Name, s, //seq, name, data type
                                !isNullable, rowCol.IsDefaultValueNull() ? string.Empty : rowCol.DefaultValue, //not null, default
                                rowCol.IsCommentNull() ? string.Empty : rowCol.Comment, -1, isPK ? 1 : -1, -1, //comment, pk
                                false, -1, -1,
                                string.Empty);
                            // The primary key name is set once, from the first key column met. For
                            // example, table ORDERS gets PK_ORDERS.
                            if (isPK && String.IsNullOrEmpty(rowTable.PkName))
                                rowTable.PkName = string.Format("PK_{0}", rowTable.Name);
                        }

                    TreeNode nodeTables = GetEntitiesNode(NodeKind.Tables);
                    // The schema helper is needed only to build the table node and is disposed
                    // right after.
                    using (ISchemaHelper helper = Utilities.CreateSchemaHelper(providerType))
                    {
                        TreeNode nodeTable = AddTableNode(nodeTables, rowTable, helper);
                        trvObjects.SelectedNode = nodeTable;
                        // Selection is set before the sort, so the new node stays selected
                        // wherever the sort moves it.
                        Utilities.Tree_SortChildren(trvObjects.Handle, nodeTables.Handle, false);
                    }
                    lastModifiedTime = DateTime.Now;
                }

            // Runs after both OK and cancel of the column editor, but not after the early return
            // on an empty name.
            CheckControls();
        }

        /// <summary>
        /// Creates a view: asks for a name, fills a detached row, and adds it to `ds.Views` only
        /// after the body editor returns OK.
        /// </summary>
        private void pmnuViewCreate_Click(object sender, System.EventArgs e)
        {
            string ownerName = string.Empty;
            string viewName = PromptForNewObjectName("Create New View", "New View Name (either bare name or schema.name)", NodeKind.View, out ownerName);
            if (string.IsNullOrEmpty(viewName))
                return;

            // `NewRow` creates a row that is not yet in the table, so cancelling the editor simply
            // discards it.
            DBSchemaDataSet.ViewsRow rowView = ds.Views.NewRow() as DBSchemaDataSet.ViewsRow;
            // The ID is the current maximum in `ds.Views` plus one, and the parent is the first
            // database row.
            rowView.ID = ds.GetMaxID(ds.Views) + 1;
            rowView.ParentID = ds.Databases[0].ID;
            rowView.Owner = ownerName;
            rowView.Name = viewName;
            rowView.Description = string.Empty;

            // The editor receives the detached row and fills its body. The schema display, quoting
            // and case settings shape how the editor handles identifiers.
            using (frmEditEntityBody frm = new frmEditEntityBody(rowView, ShowSchema, UseQuotedIdentifiers, providerType, ds.IsLowerCaseSystem, ds.IsCaseSensitiveSystem))
            {
                if (frm.ShowDialog(MdiParent) == DialogResult.OK)
                {
                    // Added only after the editor succeeds, so the tree node built next always has
                    // a row in the dataset.
                    ds.Views.AddViewsRow(rowView);
                    //insert into tree view
                    TreeNode nodeViews = GetEntitiesNode(NodeKind.Views);
                    TreeNode nodeView = AddViewNode(nodeViews, rowView);
                    trvObjects.SelectedNode = nodeView;
                    Utilities.Tree_SortChildren(trvObjects.Handle, nodeViews.Handle, false);

                    lastModifiedTime = DateTime.Now;
                }
            }

            CheckControls();
        }

        /// <summary>
        /// Creates a materialized view in the same way as a view, against `ds.MaterializedViews`
        /// and the MatViews tree folder.
        /// </summary>
        private void pmnuMatViewCreate_Click(object sender, System.EventArgs e)
        {
            string ownerName = string.Empty;
            string mvName = PromptForNewObjectName("Create New Materialized View", "New Mat. View Name (either bare name or schema.name)", NodeKind.MatView, out ownerName);
            if (string.IsNullOrEmpty(mvName))
                return;

            // Detached until OK, so a cancelled edit leaves no row behind.
            DBSchemaDataSet.MaterializedViewsRow rowMV = ds.MaterializedViews.NewRow() as DBSchemaDataSet.MaterializedViewsRow;
            rowMV.ID = ds.GetMaxID(ds.MaterializedViews) + 1;
            rowMV.ParentID = ds.Databases[0].ID;
            rowMV.Owner = ownerName;
            rowMV.Name = mvName;
            rowMV.Description = string.Empty;
            
            using (frmEditEntityBody frm = new frmEditEntityBody(rowMV, ShowSchema, UseQuotedIdentifiers, providerType, ds.IsLowerCaseSystem,ds.IsCaseSensitiveSystem))
            {
                if (frm.ShowDialog(MdiParent) == DialogResult.OK)
                {
                    // The row joins the dataset before its tree node is built and selected.
                    ds.MaterializedViews.AddMaterializedViewsRow(rowMV);
                    //insert into tree view
                    TreeNode nodeMV = GetEntitiesNode(NodeKind.MatViews);
                    TreeNode nodeView = AddMatViewNode(nodeMV, rowMV);
                    trvObjects.SelectedNode = nodeView;
                    Utilities.Tree_SortChildren(trvObjects.Handle, nodeMV.Handle, false);

                    lastModifiedTime = DateTime.Now;
                }
            }

            CheckControls();
        }

        /// <summary>
        /// Creates an external table in three modal steps: name, columns and load options. Nothing
        /// is added unless all three end with OK and the column editor reports changes.
        /// </summary>
        private void pmnuExtTableCreate_Click(object sender, System.EventArgs e)
        {
            string ownerName = string.Empty;
            string tableName = PromptForNewObjectName("Create New External Table", "New External Table Name (either bare name or schema.name)", NodeKind.ExtTable, out ownerName);
            if (string.IsNullOrEmpty(tableName))
                return;

            // The same blank, provider-typed column set that table creation uses.
            ColumnsDataSet dsCols = ColumnsDataSet.CreateWithDataTypes(providerType);

            //call column editor with blank dataset
            using (frmEditColumns frmColumns = new frmEditColumns(dsCols))
                if (frmColumns.ShowDialog(MdiParent) == DialogResult.OK && frmColumns.IsModified)
                {
                    //we've got a columns dataset, now use a dummy sample file name here as required for external table options
                    LoadDataParams loadParams = new LoadDataParams();
                    // A sample path is built from the name because the options dialog needs a file
                    // name. For example, SALES_EXT gives /tmp/SALES_EXT.txt, and whatever
                    // `FileName` the dialog ends with is stored.
                    using(Nordemex.MPP.Netezza.frmEditExtTableOptions frmExtTblOpt = new Nordemex.MPP.Netezza.frmEditExtTableOptions(string.Format("/tmp/{0}.txt", tableName), loadParams))
                        if (frmExtTblOpt.ShowDialog(MdiParent) == DialogResult.OK)
                        {
                            //reformat the column metadata from Columns data set into compatible Table Column format
                            long maxID = ds.GetMaxID(ds.ExtTables);
                            // Replaces the default-constructed parameters with the ones edited in
                            // the dialog, and every option column below is taken from them.
                            loadParams = frmExtTblOpt.LoadParams;
                            // The escape character is fixed to a double quote instead of coming
                            // from the dialog. `ownerName` fills both the owner column and a later
                            // position, and the locations list is flattened with
                            // `StringUtils.ListToString`.
                            DBSchemaDataSet.ExtTablesRow rowExtTable = ds.ExtTables.AddExtTablesRow(maxID + 1, ds.Databases[0], ownerName, tableName, string.Empty,
                                frmExtTblOpt.FileName, /*maxErrors=*/loadParams.MaxErrors, /*delim=*/loadParams.Delimiter, string.Empty, /*dateStyle=*/loadParams.DateStyle, string.Empty,
                                /*qv=*/loadParams.QuotedValue, /*null=*/loadParams.NullValue, /*escChar=*/"\"", /*crInString=*/loadParams.CrInString, /*truncstr=*/loadParams.TruncString, /*dateDelim=*/loadParams.DateDelim, /*timeStyle=*/loadParams.TimeStyle,
                                /*timeDelim=*/loadParams.TimeDelim, /*bool=*/loadParams.BoolStyle, /*ctrlChars=*/loadParams.CtrlChars, /*logdir=*/loadParams.LogDir, /*maxrows=*/loadParams.MaxRows,
                                loadParams.RequireQuotes, loadParams.IgnoreZero, loadParams.TimeExtraZeros, loadParams.Y2Base, false, loadParams.Format, false, loadParams.Encoding, string.Empty, loadParams.SocketBufSize,
                                loadParams.AdjustDistZeroInt, loadParams.SkipRows,
                                ownerName, Nordemex.MPP.Common.StringUtils.ListToString(loadParams.Locations), loadParams.FormatOptions,
                                loadParams.Command, loadParams.RejectLimit, loadParams.RejectLimitInRows, loadParams.ErrTableSchema, loadParams.ErrTableName, loadParams.IsWritable, loadParams.CharEncoding);
                            // Each live column is copied with sequence, name, formatted type, NOT
                            // NULL flag and default. Comments and key flags are not carried over
                            // for external tables.
                            foreach (ColumnsDataSet.ColumnsRow rowCol in dsCols.Columns.Rows)
                            {
                                // Skips rows deleted in the column editor, as in table creation.
                                if (rowCol.RowState != DataRowState.Deleted)
                                {
                                    string s = Nordemex.MPP.Common.DataTypesHelper.FormatDataType(rowCol.DataTypeID, rowCol.IsPrecisionNull() ? -1 : rowCol.Precision,
                                        rowCol.IsScaleNull() ? -1 : rowCol.Scale, false, providerType);
                                    // A null nullability flag means nullable, so NOT NULL is
                                    // written only when the flag is explicitly false.
                                    bool isNullable = rowCol.IsIsNullableNull() || rowCol.IsNullable;
                                    ds.ExtTableColumns.AddExtTableColumnsRow(rowExtTable, rowCol.Sequence, rowCol.Name, s, !isNullable,
                                        rowCol.IsDefaultValueNull() ? String.Empty : rowCol.DefaultValue);
                                }
                            }

                            // The node is added under the ExtTables folder, selected and then
                            // sorted into place.
                            TreeNode nodeExtTables = GetEntitiesNode(NodeKind.ExtTables);
                            TreeNode nodeTable = AddExtTableNode(nodeExtTables, rowExtTable);
                            trvObjects.SelectedNode = nodeTable;
                            Utilities.Tree_SortChildren(trvObjects.Handle, nodeExtTables.Handle, false);
                            lastModifiedTime = DateTime.Now;
                        }
                }

            CheckControls();
        }

        /// <summary>
        /// Creates a sequence from a name and the sequence editor, with BIGINT preset as its data
        /// type.
        /// </summary>
        private void pmnuSequenceCreate_Click(object sender, System.EventArgs e)
        {
            string ownerName = string.Empty;
            string seqName = PromptForNewObjectName("Create New Sequence", "New Sequence Name (either bare name or schema.name)", NodeKind.Sequence, out ownerName);
            if (string.IsNullOrEmpty(seqName))
                return;

            // ID is the current maximum plus one. `ownerName` is used as both owner and schema,
            // and the description starts empty.
            SequenceInfo newItem = new SequenceInfo(ds.GetMaxID(ds.Sequences) + 1, ownerName, ownerName, seqName, string.Empty);
            newItem.DataTypeName = "BIGINT";

            using (frmEditSequence frm = new frmEditSequence(newItem))
            {
                if (frm.ShowDialog(MdiParent) == DialogResult.OK)
                {
                    // The sequence returned by the editor replaces the local one, so all values
                    // stored below, ID included, come from the dialog.
                    newItem = frm.Sequence;
                    // The row is attached to the first database row and its values are copied in
                    // order from the edited sequence.
                    DBSchemaDataSet.SequencesRow rowSeq = ds.Sequences.AddSequencesRow(newItem.ID, ds.Databases[0], newItem.Owner, newItem.Name, newItem.Description,
                        newItem.StartWith, newItem.IncrementBy, newItem.MinValue, newItem.MaxValue, newItem.Cycle, newItem.DataTypeName, newItem.Schema, 1, 
                        string.Empty, string.Empty, string.Empty);
                    TreeNode nodeSeqs = GetEntitiesNode(NodeKind.Sequences);
                    TreeNode nodeSeq = AddSequenceNode(nodeSeqs, rowSeq);
                    trvObjects.SelectedNode = nodeSeq;
                    Utilities.Tree_SortChildren(trvObjects.Handle, nodeSeqs.Handle, false);
                    lastModifiedTime = DateTime.Now;
                }
            }

            CheckControls();
        }

        /// <summary>
        /// Creates a stored procedure in two modal steps, the properties and then the body. The
        /// signature and a skeleton body are derived from the properties, and the row is added only
        /// if the body editor returns OK.
        /// </summary>
        private void pmnuSPCreate_Click(object sender, System.EventArgs e)
        {
            // A scratch procedure dataset holding the definition and argument rows that the
            // properties dialog edits in place.
            SPDataSet dsSP = SPDataSet.CreateWithDataTypes(providerType);

            // Starts with the placeholder name SP_NEW_PROCEDURE, which the properties dialog can
            // change. `rowSP` is read after OK.
            SPDataSet.DefinitionRow rowSP = dsSP.Definition.AddDefinitionRow("SP_NEW_PROCEDURE",
                32, 0, 0, string.Empty, string.Empty, false, string.Empty, true);

            using (Nordemex.MPP.Netezza.frmSPProperties frm = new Nordemex.MPP.Netezza.frmSPProperties(dsSP, rowSP, true))
            {
                // Unlike the other dialogs here, this one is shown without the MDI parent as
                // owner.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Detached row, added to `ds.SPs` only after the body editor's OK.
                    Nordemex.MPP.Data.DBSchemaDataSet.SPsRow newRow = (Nordemex.MPP.Data.DBSchemaDataSet.SPsRow)ds.SPs.NewRow();
                    
                    newRow.ID = ds.GetMaxID(ds.SPs) + 1;
                    newRow.ParentID = ds.Databases[0].ID;
                    // The owner is left empty instead of taking a schema from the user.
                    newRow.Owner = string.Empty;
                    newRow.Name = rowSP.Name;
                    newRow.Description = string.Empty;
                    //fill in the procedure arguments signature
                    int prec = 0;
                    // Null return precision and scale become 0 here, whereas the column paths use
                    // -1.
                    if (!rowSP.IsReturnPrecisionNull())
                        prec = rowSP.ReturnPrecision;
                    int scale = 0;
                    if (!rowSP.IsReturnScaleNull())
                        scale = rowSP.ReturnScale;
                    string rtype = string.Empty;
                    if (!rowSP.IsReturnRefTableNameNull())
                        rtype = rowSP.ReturnRefTableName;
                    // The return type is built from the return data type, precision, scale and
                    // optional reference table name.
                    newRow.Result = Nordemex.MPP.Common.DataTypesHelper.FormatDataType(rowSP.ReturnDataTypeID, prec, scale, true, rtype, providerType);
                    // Current rows only, ordered by Sequence, so deleted arguments are dropped and
                    // the order is the argument order.
                    DataRow[] args = dsSP.Args.Select(string.Empty, "Sequence", DataViewRowState.CurrentRows);
                    newRow.NumArgs = args.Length;
                    // `i` counts down from the argument count, so a separator follows each type
                    // except the last. With three arguments `i` runs 3, 2, 1 and gives "(A, B,
                    // C)".
                    int i = args.Length;
                    StringBuilder sigArgs = new StringBuilder();
                    sigArgs.Append("(");
                    foreach (DataRow arg in args)
                    {
                        Nordemex.MPP.Data.SPDataSet.ArgsRow argsItem = (Nordemex.MPP.Data.SPDataSet.ArgsRow)arg;
                        prec = 0;
                        if (!argsItem.IsPrecisionNull())
                            prec = argsItem.Precision;
                        scale = 0;
                        if (!argsItem.IsScaleNull())
                            scale = argsItem.Scale;
                        string argType = Nordemex.MPP.Common.DataTypesHelper.FormatDataType(argsItem.DataTypeID, prec, scale, true, providerType);
                        // `i > 1` means at least one more argument follows.
                        sigArgs.AppendFormat("{0}{1}", argType, (i > 1 ? ", " : string.Empty));
                        i--;
                    }
                    sigArgs.Append(")");
                    newRow.Arguments = sigArgs.ToString();
                    // The signature is the procedure name followed directly by the parenthesised
                    // type list.
                    newRow.Signature = string.Format("{0}{1}", newRow.Name, newRow.Arguments);
                    //Calculate and launch procedure body options
                    sigArgs = new StringBuilder();
                    {
                        // Stays null when there are no arguments, and then no DECLARE section is
                        // written.
                        List<string> aliases = null;
                        if(args.Length > 0)
                        {
                            //regenerate the aliases
                            aliases = Nordemex.MPP.Netezza.SPTemplateGenerator.GetUniqueAliases(args);
                            // The builder is reused here for the body text, not the signature.
                            sigArgs.Append("DECLARE").AppendLine();
                            // Alias positions start at 1, so for two aliases A and B the body gets
                            // "A ALIAS FOR $1;" and "B ALIAS FOR $2;", in the order
                            // `GetUniqueAliases` returns them.
                            i = 1;
                            foreach (string alias in aliases)
                            {
                                //declare an alias for each procedure argument
                                sigArgs.AppendFormat("\t{0} ALIAS FOR ${1};", alias, i).AppendLine();
                                i++;
                            }
                        }
                        // Every skeleton ends with an empty BEGIN / END; block for the user to
                        // fill in the body editor.
                        sigArgs.Append("BEGIN").AppendLine();
                        sigArgs.AppendLine();
                        sigArgs.Append("END;").AppendLine();

                        // The generated text seeds the body editor, and `ExecAsOwner` is copied
                        // from the properties dialog.
                        newRow.Body = sigArgs.ToString();
                        newRow.ExecAsOwner = rowSP.ExecuteAsOwner;

                        using(frmEditEntityBody frmSPBodyEditor = new frmEditEntityBody(newRow, ShowSchema, UseQuotedIdentifiers, providerType, ds.IsLowerCaseSystem,ds.IsCaseSensitiveSystem))
                            if (frmSPBodyEditor.ShowDialog(MdiParent) == DialogResult.OK)
                            {
                                // Only now does the procedure join the dataset. Cancelling the
                                // body editor discards the row and everything derived for it.
                                ds.SPs.AddSPsRow(newRow);
                                TreeNode nodeSPs = GetEntitiesNode(NodeKind.SPs);
                                TreeNode nodeSP = AddSPNode(nodeSPs, newRow);
                                trvObjects.SelectedNode = nodeSP;
                                Utilities.Tree_SortChildren(trvObjects.Handle, nodeSPs.Handle, false);

                                lastModifiedTime = DateTime.Now;
                            }
                    }
                }
            }

            // Runs whether or not a procedure was created.
            CheckControls();
        }

        #endregion

        #region RMB menu items

        /// <summary>
        /// On a right click, moves the selection to the node under the pointer so context-menu
        /// commands act on that node. A click on empty space keeps the current selection.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "Nordemex.MPP.Common.Utilities.Log.debug((System.Object,System.String,System.Object[])")]
        private void trvObjects_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //correctly select the right item to the mouse position
            if (e.Button == MouseButtons.Right)
            {
                // The hit test uses the event's sender, and the result is applied to `trvObjects`.
                TreeViewHitTestInfo info = (sender as TreeView).HitTest(e.Location);
                if (info.Node != null)
                    trvObjects.SelectedNode = info.Node;
            }
        }

        /// <summary>
        /// Edits the selected dictionary, whose content is stored as XML text in the row. The
        /// edited data is written back only when the editor returns OK and the data set has
        /// changes.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "Nordemex.MPP.Common.Utilities.Log.debug((System.Object,System.String,System.Object[])")]
        private void pmnuDictionaryEdit_Click(object sender, System.EventArgs e)
        {
            DataRow objRow = GetObjectRow(trvObjects.SelectedNode);
            // An `is` test is false for null, so no separate null check is needed.
            if (objRow is DBSchemaDataSet.DictionariesRow)
            {
                DBSchemaDataSet.DictionariesRow rowDict = (DBSchemaDataSet.DictionariesRow)objRow;
                // The data set is rebuilt from the stored XML each time the command runs.
                DataSet dsDict = new DataSet();
                using (TextReader rd = new StringReader(rowDict.Data))
                    dsDict.ReadXml(rd);
                using (frmEditDictionary frm = new frmEditDictionary(dsDict))
                    if (frm.ShowDialog(MdiParent) == DialogResult.OK && dsDict.HasChanges())
                    {
                        // `HasChanges` is tested before this call because `AcceptChanges` clears
                        // that state.
                        dsDict.AcceptChanges();
                        using (TextWriter wr = new StringWriter())
                        {
                            // Writes the schema along with the data so the next `ReadXml` can
                            // rebuild the same tables and types.
                            dsDict.WriteXml(wr, XmlWriteMode.WriteSchema);
                            rowDict.Data = wr.ToString();
                        }
                        // The DDL is refreshed for the selected node itself, not its parent as in
                        // the other edit handlers.
                        RefreshDDL(trvObjects.SelectedNode, objRow);
                        lastModifiedTime = DateTime.Now;
                    }
            }
        }

        #endregion
    }
}
