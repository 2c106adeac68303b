/*
 * Collects CSV/text files for a bulk import, sets import options globally or per file, and turns
 * each file into a target table. Files are added through dialogs or a folder scan; AddEntry reads
 * each file's delimiter and encoding and gives an entry its own options when they differ from the
 * form-wide ones. The shared globalOptions object is fed by the top controls, and
 * FileEntry.Options, when non-null, marks a per-file override edited through the override group.
 * CheckControls and UpdateSelectionInfo keep the controls in step with the current list selection,
 * with isManualChange stopping their programmatic writes from being treated as user edits. On OK,
 * names are checked against the chosen database, then every entry gets complete options for the
 * caller to read through Entries.
 */
using System;
using System.Collections.Generic;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Import;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Workbench.ImportWizard
{
    #region Using Directives

    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    #endregion

    public partial class frmImportMany : Form
    {
        /// <summary>
        /// Form-wide options that feed every file without an override; the top controls write into
        /// it as they change.
        /// </summary>
        private readonly ImpOptions globalOptions = new ImpOptions();

        /// <summary>
        /// Empty when the form is opened without a database; that hides the target-database panel
        /// and skips the name checks on OK.
        /// </summary>
        private string connectionString = string.Empty;

        /// <summary>
        /// Makes the autodetect-length warning appear at most once for each form instance.
        /// </summary>
        private bool autodetectWarningShown = false;

        public frmImportMany(string connectionString)
        {
            InitializeComponent();
            this.connectionString = connectionString;

            // Both delimiter combos start on comma, matching the ImpOptions default.
            this.cbxDelimiter.Selected = this.cbxOverrideDelimiter.Selected = ',';
            this.chkAutoDetectLength.Checked = chkOverrideAutodetect.Checked = this.globalOptions.AutoDetectLength;

            this.chkFirstRowHeaders.Checked = chkOverrideContainsHeaders.Checked = this.globalOptions.FirstRowIsHeader;

            this.lblFileName.Text = this.lblFileSize.Text = this.lblTable.Text = string.Empty;

            // Setting the suffix raises EdtSuffixTextChanged, which is how this default date
            // suffix reaches globalOptions.TableSuffix.
            this.edtSuffix.Text = DateTime.Today.ToString("yyyyMMdd");

            this.pnlDestinationDB.Visible = !string.IsNullOrEmpty(this.connectionString);

            if (!string.IsNullOrEmpty(this.connectionString))
            {
                var portString = string.Empty;
                var port = DatabaseUtils.GetConnectionStringPort(this.connectionString);
                // The port is shown only when one is present in the connection string, e.g. port
                // 5432 gives "on host:5432" and no port gives "on host".
                if (port > 0) portString = ":" + port;
                this.lblTargetDB.Text = string.Format("on {0}{1}",
                                                       DatabaseUtils.GetConnectionStringHost(connectionString),
                                                       StringUtils.Coalesce(portString, string.Empty));

                // The cache supplies the database list for the combo and is released once the list
                // is filled.
                var cache = ObjectCacheManager.GetObjectCache(this.connectionString);
                foreach (var dbInfo in cache.GetDatabases(this.connectionString))
                    this.cbxDB.Items.Add(dbInfo.Name);
                // Preselects the database named in the connection string; the user can pick
                // another, which BtnOKClick then uses.
                this.cbxDB.Text = DatabaseUtils.GetConnectionStringDBName(connectionString);

                cache.Release(); 
            }

            // Sets the initial enabled state of the buttons and override group before any file is
            // listed.
            CheckControls();
        }

        /// <summary>
        /// Derives the enabled and check states of the controls from the current selection, merging
        /// the override options of all selected entries into shared or mixed values.
        /// </summary>
        private void CheckControls()
        {
            var count = lbxFiles.SelectedItems.Count;
            btnRemove.Enabled = count > 0;
            edtColumnLength.Enabled = !chkAutoDetectLength.Checked;

            // The override group is usable only when at least one file is selected.
            this.gbxOverride.Enabled = count > 0;
            var hasOverride = false;
            var allHasOverride = true;

            // The null character and null encoding mean "no overridden entry seen yet"; the first
            // overridden entry sets the value and later ones only clear the same-value flag.
            char delim = '\0';
            var sameDelim = true;

            string encoding = null;
            var sameEncoding = true;

            var autodetectSame = true;
            var autodetectTrue = false;

            var firstLineSame = true;
            var firstLineTrue = false;

            foreach (FileEntry entry in lbxFiles.SelectedItems)
            {
                if (entry.HasOverride)
                {
                    hasOverride = true;

                    if (delim == '\0') 
                        delim = entry.Options.Delimiter;
                    else
// ReSharper disable ConditionIsAlwaysTrueOrFalse
                        if (delim != entry.Options.Delimiter)
// ReSharper restore ConditionIsAlwaysTrueOrFalse
                        sameDelim = false;

                    if (encoding == null)
                        encoding = entry.Options.Encoding;
                    else
// ReSharper disable ConditionIsAlwaysTrueOrFalse
                        if (encoding != entry.Options.Encoding)
// ReSharper restore ConditionIsAlwaysTrueOrFalse
                        sameEncoding = false;

                    // True-flag means at least one overridden entry has the option on, same-flag
                    // stays true only while none has it off; together they give three states.
                    if (entry.Options.AutoDetectLength)
                        autodetectTrue = true;
                    else
                        autodetectSame = false;

                    if (entry.Options.FirstRowIsHeader) 
                        firstLineTrue = true;
                    else
                        firstLineSame = false;
                }
                else
                    allHasOverride = false;
            }

            // No selected entry with an override gives Unchecked, all of them gives Checked, a mix
            // gives Indeterminate.
            if (!hasOverride)
                chkOverride.CheckState = CheckState.Unchecked;
            else if (allHasOverride)
                chkOverride.CheckState = CheckState.Checked;
            else
                chkOverride.CheckState = CheckState.Indeterminate;

            // Override fields are editable only when every selected entry has an override, which
            // keeps entry.Options non-null in the override handlers.
            pnlOverride.Enabled = chkOverride.CheckState == CheckState.Checked;
            if (pnlOverride.Enabled)
            {
                // A single table name can only belong to one file, so the name box works only with
                // exactly one selection.
                edtOverrideTableName.Enabled = count == 1;

                // Delimiter and encoding are editable only when all selected overrides agree, so
                // one edit cannot silently merge differing values.
                cbxOverrideDelimiter.Enabled = sameDelim;
                cbxOverrideEncoding.Enabled = sameEncoding;

                // E.g. two overridden entries, one with autodetect on and one off: true-flag set,
                // same-flag cleared, so Indeterminate; both off gives Unchecked.
                chkOverrideAutodetect.CheckState =
                    !autodetectTrue ? CheckState.Unchecked : autodetectSame ? CheckState.Checked : CheckState.Indeterminate;

                chkOverrideContainsHeaders.CheckState =
                    !firstLineTrue ? CheckState.Unchecked : firstLineSame ? CheckState.Checked : CheckState.Indeterminate;
            }
        }

        private void LbxFilesSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSelectionInfo();
        }

        /// <summary>
        /// Refreshes the file name, size and table labels and loads the override fields from the
        /// first selected entry.
        /// </summary>
        private void UpdateSelectionInfo()
        {
            // Raised for the whole refresh so that the values written into override controls below
            // do not flow back into entries through their change handlers.
            isManualChange = true;

            try
            {
                var totalSize = (long)0;

                CheckControls();

                // For several files the size is the sum of their lengths and the table label shows
                // a placeholder.
                if (lbxFiles.SelectedItems.Count > 1)
                {
                    this.lblFileName.Text = string.Format("< {0} files selected >", lbxFiles.SelectedItems.Count);
                    this.lblTable.Text = "< multiple >";

                    foreach (FileEntry entry in lbxFiles.SelectedItems)
                        totalSize += entry.File.Length;

                    edtOverrideTableName.Text = string.Empty;
                }
                else if (lbxFiles.SelectedItems.Count == 0)
                {
                    this.lblFileName.Text = this.lblFileSize.Text = this.lblTable.Text = string.Empty;
                    edtOverrideTableName.Text = string.Empty;
                }
                else
                {
                    this.lblFileName.Text = ((FileEntry)lbxFiles.SelectedItems[0]).File.FullName;
                    this.lblTable.Text = GenerateTableName((FileEntry)lbxFiles.SelectedItems[0]);
                    totalSize = ((FileEntry)lbxFiles.SelectedItems[0]).File.Length;

                    if (((FileEntry)lbxFiles.SelectedItems[0]).HasOverride)
                    {
                        // The name box is rewritten only when it differs ignoring case, so a name
                        // that differs from the label only in letter case is left as typed.
                        if (string.Compare(this.lblTable.Text, edtOverrideTableName.Text, true) != 0)
                            edtOverrideTableName.Text = this.lblTable.Text;
                    }
                    else
                        edtOverrideTableName.Text = string.Empty;
                }


                // N0 groups thousands in the current culture, e.g. 1234567 becomes "1,234,567
                // bytes" plus the human-readable form.
                if (totalSize > 0)
                    this.lblFileSize.Text = string.Format("{0} bytes ({1})", totalSize.ToString("N0"),
                                                          StringUtils.GetHumanReadableSize(totalSize));


                toolTip1.SetToolTip(this.lblFileName, this.lblFileName.Text);
                toolTip1.SetToolTip(this.lblTable, this.lblTable.Text);

                // These fields follow the first selected entry, which is enough because
                // CheckControls enables them only when all selected entries agree.
                if (cbxOverrideDelimiter.Enabled)
                    cbxOverrideDelimiter.Selected = ((FileEntry)lbxFiles.SelectedItems[0]).Options.Delimiter;

                if (cbxOverrideEncoding.Enabled)
                    cbxOverrideEncoding.Selected = ((FileEntry)lbxFiles.SelectedItems[0]).Options.Encoding;

                if (edtOverrideLength.Enabled)
                    edtOverrideLength.Value = ((FileEntry)lbxFiles.SelectedItems[0]).Options.ColumnLength;
            }
            finally
            {
                isManualChange = false;
            }
        }

        /// <summary>
        /// A non-blank override table name wins; otherwise the name is built from the global
        /// prefix, the cleaned file name and the global suffix.
        /// </summary>
        internal string GenerateTableName(FileEntry entry)
        {
            // TrimEnd with an empty array trims whitespace, so a name of only spaces counts as
            // blank.
            if (entry.HasOverride && !string.IsNullOrEmpty(entry.Options.TargetTable.TrimEnd(new char[0])))
                return entry.Options.TargetTable;

            var name = SqlUtils.RemoveNonIdentifierChars(Path.GetFileNameWithoutExtension(entry.File.Name));
            // Placeholders 3 and 4 add an underscore only beside a non-empty prefix or suffix,
            // e.g. prefix "IMP", suffix "X" and file "orders.csv" give "IMP_orders_X", and with no
            // prefix "orders_X"; leading underscores of the file part are dropped.
            return string.Format("{0}{3}{1}{4}{2}",
                                 this.globalOptions.TablePrefix,
                                 name.TrimStart(new char[] { '_' }),
                                 this.globalOptions.TableSuffix,
                                 this.globalOptions.TablePrefix.Length > 0 ? "_" : string.Empty,
                                 this.globalOptions.TableSuffix.Length > 0 ? "_" : string.Empty
                                );
        }

        /// <summary>
        /// Finds a listed file by full path ignoring case, returning -1 when it is absent.
        /// </summary>
        private int EntryIndex(FileInfo info)
        {
            for (int i = 0; i < lbxFiles.Items.Count; i++)
            {
                var entry = (FileEntry)lbxFiles.Items[i];
                if (string.Compare(entry.File.FullName, info.FullName, true) == 0)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Adds a file unless its path is already listed, returning whether it was added.
        /// </summary>
        private bool AddEntry(FileInfo info)
        {
            if (EntryIndex(info) < 0)
            {
                var entry = new FileEntry(info);
                // The entry is listed before the file is read, so a file that cannot be opened
                // stays in the list with the global options.
                lbxFiles.Items.Add(entry);

                try
                {
                    using (var helper = ImportHelperBase.OpenDocument(entry.File.FullName, ImportHelperBase.FileKind.CSV))
                    {
                        // The first listed file sets the global delimiter and encoding; an empty
                        // detected encoding keeps the current one.
                        if (lbxFiles.Items.Count == 1)
                        {
                            this.cbxDelimiter.Selected = helper.FieldDelimiter;
                            if (!string.IsNullOrEmpty(helper.FileEncoding))
                                this.cbxEncoding.Selected = helper.FileEncoding;
                        }
                        else if ((helper.FieldDelimiter != this.cbxDelimiter.Selected)
                                 ||
                                 (!string.IsNullOrEmpty(helper.FileEncoding) &&
                                  string.Compare(helper.FileEncoding, this.cbxEncoding.Selected, true) != 0))
                        {
                            // A later file whose detected delimiter or encoding differs from the
                            // global ones gets its own override holding the detected values, with
                            // other options at ImpOptions defaults.
                            entry.Options = new ImpOptions();
                            entry.Options.Delimiter = helper.FieldDelimiter;
                            if (!string.IsNullOrEmpty(helper.FileEncoding))
                                entry.Options.Encoding = helper.FileEncoding;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Read errors are only logged; the method still reports the file as added.
                    Common.Utilities.Log.error(e);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// FileOk fires while the dialog is still open, so files are added here and the ShowDialog
        /// result in BtnAddFilesClick is not needed.
        /// </summary>
        private void OpenFileDialog1FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (var fn in openFileDialog1.FileNames)
                AddEntry(new FileInfo(fn));
        }

        private void BtnAddFilesClick(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog(this);
        }

        private void BtnAddFolderClick(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Only files directly in the chosen folder are scanned, and only .txt and .csv
                // extensions, ignoring case, are taken, as in the open-file filter.
                foreach (var fn in Directory.GetFiles(folderBrowserDialog1.SelectedPath))
                {
                    var info = new FileInfo(fn);
                    if (string.Compare(info.Extension, ".txt", true) == 0 ||
                        string.Compare(info.Extension, ".csv", true) == 0)
                    {
                        AddEntry(info);
                    }
                }
            }
        }

        private void BtnRemoveClick(object sender, EventArgs e)
        {
            var count = lbxFiles.SelectedIndices.Count;
            if (count > 0)
            {
                // Only Yes removes; No and Cancel both leave the list unchanged.
                if (MessageBox.Show(
                    this, 
                    string.Format("Are you sure want to remove {0} files?",count),
                    "Confirm Remove", 
                    MessageBoxButtons.YesNoCancel, 
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Indices are copied first because the selection changes as items are removed.
                    var indices = new int[count];
                    lbxFiles.SelectedIndices.CopyTo(indices, 0);

                    // Removing from the highest index down keeps the pending indices valid, e.g.
                    // selected 1 and 3 removes 3 first, then 1.
                    var orderedIndexes = from ind in indices orderby ind descending select ind;
                    foreach (var i in orderedIndexes)
                    {
                        lbxFiles.Items.RemoveAt(i);
                    }
                }
            }
        }

        private void LbxFilesKeyDown(object sender, KeyEventArgs e)
        {
            // Delete and Insert without Ctrl or Alt act like the Remove and Add files buttons;
            // BtnRemoveClick itself ignores an empty selection.
            if (!e.Control && !e.Alt)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    this.btnRemove.PerformClick(); return;
                }

                if (e.KeyCode == Keys.Insert)
                {
                    this.btnAddFiles.PerformClick(); return;
                }
            }
        }


        private void ChkAutoDetectLengthCheckedChanged(object sender, EventArgs e)
        {
            if (this.chkAutoDetectLength.Checked && !autodetectWarningShown)
            {
                autodetectWarningShown = true;
                // Shown only when the option is turned on for the first time on this form.
                MessageBox.Show(this, "Enabling this option will cause Workbench to parse the whole file before loading it. This will increase the total loading time.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            this.globalOptions.AutoDetectLength = this.chkAutoDetectLength.Checked;
            CheckControls();
        }

        private void CbxDelimiterSelectedIndexChanged(object sender, EventArgs e)
        {
                // The combo value is stored straight into the global options; entries with
                // overrides keep their own delimiter.
                this.globalOptions.Delimiter = this.cbxDelimiter.Selected;
        }

        private void CbxEncodingSelectedIndexChanged(object sender, EventArgs e)
        {
                this.globalOptions.Encoding = this.cbxEncoding.Selected;
        }

        
        private void EdtPrefixTextChanged(object sender, EventArgs e)
        {
                // Prefix and suffix are trimmed before use, and the selection is refreshed so the
                // table label shows the new generated name.
                this.globalOptions.TablePrefix = edtPrefix.Text.Trim();
                UpdateSelectionInfo();
        }

        private void EdtSuffixTextChanged(object sender, EventArgs e)
        {
                this.globalOptions.TableSuffix = edtSuffix.Text.Trim();
                UpdateSelectionInfo();
        }

        private void EdtColumnLengthValueChanged(object sender, EventArgs e)
        {
            this.globalOptions.ColumnLength = Convert.ToInt32(this.edtColumnLength.Value);    
        }

        /// <summary>
        /// Guard flag set by UpdateSelectionInfo; while true, the override handlers skip writing
        /// control values into entries.
        /// </summary>
        bool isManualChange = false;
        /// <summary>
        /// Checking gives each selected entry an override filled from the global values; unchecking
        /// drops the overrides so those files fall back to the global options.
        /// </summary>
        private void ChkOverrideCheckedChanged(object sender, EventArgs e)
        {
            if (!isManualChange)
            {
                var checked_ = chkOverride.Checked;
                foreach (FileEntry entry in lbxFiles.SelectedItems)
                {
                    if (checked_)
                    {
                        if (!entry.HasOverride)
                            entry.Options = new ImpOptions();

                        // This also runs for entries that already had an override, replacing their
                        // values with the global ones.
                        AssignOptions(entry, globalOptions);
                        UpdateSelectionInfo();
                    }
                    else
                        if (entry.HasOverride) entry.Options = null;
                }

                CheckControls();

            }
        }

        /// <summary>
        /// Copies the source options into an entry that must already have Options set.
        /// </summary>
        private void AssignOptions(FileEntry entry, ImpOptions source)
        {
            entry.Options.Delimiter = source.Delimiter;
            entry.Options.Encoding = source.Encoding;
            entry.Options.TablePrefix = source.TablePrefix;
            entry.Options.TableSuffix = source.TableSuffix;
            entry.Options.ColumnLength = source.ColumnLength;
            entry.Options.AutoDetectLength = source.AutoDetectLength;

            // The prefix and suffix are copied before this line; GenerateTableName keeps a
            // non-blank existing target name and otherwise builds one from globalOptions.
            entry.Options.TargetTable = GenerateTableName(entry);
            entry.Options.FirstRowIsHeader = source.FirstRowIsHeader;
            entry.Options.OutputIgnoreEmptyLines = source.OutputIgnoreEmptyLines;
        }

        /// <summary>
        /// Returns a fresh list of the selected entries so the handlers can loop over a snapshot.
        /// </summary>
        private List<FileEntry> SelectedEntries
        {
            get
            {
                var result = new List<FileEntry>();
                foreach (FileEntry entry in lbxFiles.SelectedItems)
                    result.Add(entry);
                return result;
            }
        }

        private void CbxOverrideDelimiterSelectedIndexChanged(object sender, EventArgs e)
        {
            // Entries are updated only for user changes; with the override panel enabled, every
            // selected entry has non-null Options.
            if (!isManualChange)
            {
                foreach (FileEntry entry in this.SelectedEntries)
                    entry.Options.Delimiter = cbxOverrideDelimiter.Selected;

                CheckControls();
            }
        }

        private void CbxOverrideEncodingSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isManualChange)
            {
                foreach (FileEntry entry in this.SelectedEntries)
                    entry.Options.Encoding = cbxOverrideEncoding.Selected;

                CheckControls();
            }
        }

        /// <summary>
        /// The name box is enabled only for a single selection, so this sets one entry's table
        /// name; the refresh then shows it in the table label.
        /// </summary>
        private void EdtOverrideTableNameTextChanged(object sender, EventArgs e)
        {
            if (!isManualChange)
            {
                foreach (FileEntry entry in this.SelectedEntries)
                    entry.Options.TargetTable = edtOverrideTableName.Text.Trim();

                UpdateSelectionInfo();
            }
        }

        private void EdtOverrideLengthValueChanged(object sender, EventArgs e)
        {
            if (!isManualChange)
            {
                foreach (FileEntry entry in this.SelectedEntries)
                    entry.Options.ColumnLength = Convert.ToInt32(edtOverrideLength.Value);

                CheckControls();
            }
        }

        private void ChkOverrideAutodetectCheckedChanged(object sender, EventArgs e)
        {
            if (!isManualChange)
            {
                // An Indeterminate state counts as off, so a mixed box clicked into that state
                // turns autodetect off for all selected entries.
                foreach (FileEntry entry in this.SelectedEntries)
                    entry.Options.AutoDetectLength = chkOverrideAutodetect.CheckState == CheckState.Checked;

                CheckControls();
            }
        }

        private void ChkOverrideContainsHeadersCheckedChanged(object sender, EventArgs e)
        {
            if (!isManualChange)
            {
                foreach (FileEntry entry in this.SelectedEntries)
                    entry.Options.FirstRowIsHeader = chkOverrideContainsHeaders.CheckState == CheckState.Checked;

                CheckControls();

            }
        }

        /// <summary>
        /// Snapshot of all listed entries in list order, which the caller reads after OK to run the
        /// import.
        /// </summary>
        internal List<FileEntry> Entries
        {
            get
            {
                var result = new List<FileEntry>();
                foreach (FileEntry entry in this.lbxFiles.Items)
                    result.Add(entry);
                return result;
            }
        }

        /// <summary>
        /// Validates target table names against the chosen database, then completes the options of
        /// every entry and closes the form with OK.
        /// </summary>
        private void BtnOKClick(object sender, EventArgs e)
        {
            if (this.lbxFiles.Items.Count > 0)
            {
                if (!string.IsNullOrEmpty(connectionString))
                {
                    // The chosen database replaces the one in the original connection string, so
                    // the checks and the cache use that database.
                    var cs = DatabaseUtils.ReplaceConnectionStringDB(connectionString, this.cbxDB.Text);
                    var cache = ObjectCacheManager.GetObjectCache(cs);

                    var supportsSynonyms = false;
                    // Synonyms are loaded only when the server reports support for them.
                    using (var helper = Utilities.CreateSchemaHelper(cs))
                        supportsSynonyms = ServerFeatureEvaluator.SupportsFeature(helper,ServerFeatures.Synonym);

               
                    // Matching the database name is case-sensitive; if no cached database matches,
                    // the name checks are skipped and the import goes ahead.
                    var db = cache.Databases.FirstOrDefault(d => string.Compare(d.Name, this.cbxDB.Text) == 0);
                    if (db != null)
                    {
                        // Tables, views and synonyms are loaded into the cache so FindDBObject can
                        // see a clash with any of them.
                        cache.GetDBObjects(db.ID, NodeKind.Tables, NodeKind.Table, cs);
                        cache.GetDBObjects(db.ID, NodeKind.Views, NodeKind.View, cs);
                        if (supportsSynonyms)
                            cache.GetSynonyms(db.ID, NodeKind.Synonym, cs);

                        // Collects every problem, invalid identifiers and names already in use, so
                        // all of them are reported together and the form stays open.
                        var duplicates = new List<string>();
                        foreach (FileEntry entry in this.lbxFiles.Items)
                        {
                            var table = GenerateTableName(entry);
                            if (!SqlUtils.IsValidIdentifier(table))
                                duplicates.Add(string.Format("Table name `{0}` is not a valid SQL identifier.", table));
                            else
                            {
                                var obj = cache.FindDBObject(db.ID, string.Empty, string.Empty, table);
                                if (obj != null)
                                    duplicates.Add(string.Format("Table `{0}` exists in target database.", table));
                            }
                        }

                        if (duplicates.Count > 0)
                        {
                            var msg = string.Join(Environment.NewLine, duplicates.ToArray());
                            MessageBox.Show(this, 
                                            string.Format("There were one or more validation errors:\r\n\r\n{0}",msg),
                                            "Validation Error",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                            return;
                        }
                    }
                }


                foreach (FileEntry entry in this.lbxFiles.Items)
                {
                    if (entry.HasOverride)
                    {
                        // Overridden entries keep their own options but take the
                        // ignore-empty-lines setting from the form-wide checkbox, which the
                        // override group has no control for.
                        entry.Options.TargetTable = this.GenerateTableName(entry);
                        entry.Options.OutputIgnoreEmptyLines = chkOutputIgnoreEmpty.Checked;
                    }
                    else
                    {
                        // Entries without an override get a full copy of the global options, so
                        // every entry has non-null Options after OK.
                        entry.Options = new ImpOptions();
                        AssignOptions(entry, this.globalOptions);
                    }
                    // The job loads into the database picked in the list.
                    entry.Options.TargetDB = this.cbxDB.Text;
                }
                // Setting DialogResult closes the modal form with OK.
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, "There are no files specified for the import.", "Nothing to do",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ChkFirstRowHeadersCheckedChanged(object sender, EventArgs e)
        {
            this.globalOptions.FirstRowIsHeader = chkFirstRowHeaders.Checked;

        }

        /// <summary>
        /// Adds the settings this form edits to the shared ImportOptions; the constructor defaults
        /// match the designer's initial control values.
        /// </summary>
        internal class ImpOptions : ImportOptions
        {
            public string TablePrefix { get; set; }
            public string TableSuffix { get; set; }
            public int ColumnLength { get; set; }
            public bool AutoDetectLength { get; set; }
            public char Delimiter { get; set; }
            public string Encoding { get; set; }

            public ImpOptions()
            : base(DatabaseUtils.GetDefaultDataProviderType())
            {
                FirstRowIsHeader = false;
                TablePrefix = string.Empty;
                TableSuffix = string.Empty;
                ColumnLength = 100;
                AutoDetectLength = false;
                Encoding = "utf-8";
                Delimiter = ',';
            }
        }

        /// <summary>
        /// One listed file: Options stays null until the file gets its own override, and ToString
        /// supplies the name the list box shows.
        /// </summary>
        internal class FileEntry
        {
            public FileInfo File { get; private set; }
            public ImpOptions Options { get; set; }

            internal FileEntry(FileInfo file)
            {
                File = file;
                Options = null;
            }

            /// <summary>
            /// Two entries are equal when both have files with the same full path ignoring case.
            /// </summary>
            public override bool Equals(object obj)
            {
                return obj is FileEntry
                    && (obj as FileEntry).File != null
                    && this.File != null
                    && string.Compare((obj as FileEntry).File.FullName, File.FullName, true) == 0;
            }

            public bool HasOverride
            {
                get
                {
                    return Options != null;
                }
            }

            public override string ToString()
            {
                if (File != null)
                    return File.Name;
                else
                    return base.ToString();
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        private void ChkOutputIgnoreEmptyCheckedChanged(object sender, EventArgs e)
        {
            // Kept only in the global options; BtnOKClick also applies it to overridden entries.
            globalOptions.OutputIgnoreEmptyLines = chkOutputIgnoreEmpty.Checked;
        }
    }
}
