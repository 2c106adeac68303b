/*
 * Lets the user enable, disable and configure plug-ins in the options dialog by editing a clone of
 * an ExtensionList instead of the list itself. Setting Extensions calls RejectChanges, which
 * clones the list and creates a live plug-in instance for each entry through ListItem. It then
 * fills the checked list. Check marks and toolbar edits change only the clone, and AcceptChanges
 * copies the clone back entry by entry and shows a restart notice once. IsGenericExtensionList
 * picks which kind of instance ListItem creates, so it must be set before Extensions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Config;
using Nordemex.MPP.Common.Extensibility;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench.OptionsForm
{
    public partial class ctlPlugins : UserControl, IOptionsControl
    {
        /// <summary>
        /// Limits the restart notice in AcceptChanges to the first accepted change for the life of
        /// this control.
        /// </summary>
        private bool warningShown = false;
        /// <summary>
        /// Working copy built by RejectChanges. List items wrap its entries, so check marks and
        /// toolbar edits land here until AcceptChanges copies them back.
        /// </summary>
        private ExtensionList cloned;
        /// <summary>
        /// Holds the result of the most recent toolbar editor dialog. Each dialog overwrites it,
        /// and AcceptChanges passes it to Config only when the list is modified.
        /// </summary>
        private bool toolbarChanged = false;
        private ExtensionList extensions;

        /// <summary>
        /// Read by RejectChanges as it creates each ListItem: true builds IGenericExtension
        /// instances, false builds IQAExtension ones.
        /// </summary>
        internal bool IsGenericExtensionList { get; set; }

        public ctlPlugins()
        {
            InitializeComponent();
            IsGenericExtensionList = false;
        }

        internal ExtensionList Extensions
        {
            get { return extensions; }
            // Assigning a non-null list rebuilds the clone and the displayed items at once.
            // Assigning null leaves the previous clone and items in place.
            set
            {
                extensions = value;
                if (extensions != null)
                {
                    RejectChanges();
                }
            }
        }

        internal string Title
        {
            set { gbxMain.Text = value; }
        }

        #region IOptionsControl

        /// <summary>
        /// Pairs cloned[i] with Extensions[i] by position, so it relies on Clone keeping the same
        /// order and count. It returns true in every case, so it never blocks closing the dialog.
        /// </summary>
        public bool AcceptChanges()
        {
            if (IsModified && cloned != null && Extensions != null)
            {
                for (int i = 0; i < Extensions.Count; i++)
                {
                    ExtensionInfo sourceE = cloned[i];
                    ExtensionInfo destE = Extensions[i];
                    sourceE.AssignTo(destE);
                }
                Config.Cfg.ExtensionToolbarsChanged = toolbarChanged;

                if (!warningShown)
                {
                    warningShown = true;
                    MessageBox.Show(BaseConfig.Cfg.MainForm,
                                    "Plug-in configuration changes will take effect after the application is restarted.",
                                    "Plug-in Configuration Changed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            return true;
        }

        /// <summary>
        /// Discards edits by re-cloning Extensions and rebuilding the list. ClearList first
        /// disposes the plug-in instances behind the old items.
        /// </summary>
        public void RejectChanges()
        {
            if (Extensions != null)
            {
                cloned = Extensions.Clone() as ExtensionList;
                ClearList();

                foreach (ExtensionInfo extension in cloned)
                {
                    var item = new ListItem(IsGenericExtensionList, extension);
                    // An entry whose instance could not be created gets neither kind and is left
                    // out, so every listed item has at least one instance.
                    if (item.qaInstance != null || item.genericInstance != null)
                    {
                        bool visibleInOptions = true;

                        // A plug-in that supports the options-dialog feature can hide itself
                        // through VisibleInOptions. If reading that property throws, the plug-in
                        // stays visible.
                        if (item.qaInstance != null && ExtensionManager.Supports(item.qaInstance, QAExtensionFeatures.OptionsDialog))
                        {
                            try
                            {
                                visibleInOptions = (item.qaInstance as IQAExtension3).VisibleInOptions;
                            }
                            catch
                            {
                            }
                        }

                        if (visibleInOptions)
                        {
                            // The list is sorted by ListItem.ToString, so Add returns the sorted
                            // position, which is the index SetItemChecked needs. SetItemChecked
                            // raises ItemCheck, which writes the same Enabled value back to the
                            // entry and so leaves it unchanged.
                            int index = lbxPlugins.Items.Add(item);
                            lbxPlugins.SetItemChecked(index, extension.Enabled);
                        }
                    }
                }

                if (lbxPlugins.Items.Count > 0)
                {
                    lbxPlugins.SelectedIndex = 0;
                }
            }
        }

        public bool IsModified
        {
            // Any difference between the source list and the clone, as reported by CompareTo,
            // counts as a change.
            get { return Extensions.CompareTo(cloned) != 0; }
        }

        public bool IsValid
        {
            get { return true; }
        }

        public void ShowValidationError()
        {
        }

        #endregion

        /// <summary>
        /// Disposes the plug-in instances created for display before dropping the items. Called
        /// before each rebuild and on Dispose.
        /// </summary>
        private void ClearList()
        {
            foreach (ListItem item in lbxPlugins.Items)
            {
                Utilities.SafeDispose(item.qaInstance, false);
                Utilities.SafeDispose(item.genericInstance, false);
            }
            lbxPlugins.Items.Clear();
        }

        #region IDisposable
        public new void Dispose()
        {
            ClearList();
            base.Dispose();
        }

        #endregion

        #region Event handlers

        private ListItem Selected
        {
            // Null when nothing is selected, that is, when SelectedIndex is -1.
            get { return lbxPlugins.SelectedIndex > -1 ? lbxPlugins.Items[lbxPlugins.SelectedIndex] as ListItem : null; }
        }

        private void lbxPlugins_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Disabled first so it stays off when nothing is selected.
            btnSettings.Enabled = false;

            ListItem item = Selected;
            if (item != null)
            {
                edtDescription.Text = item.Description;
                edtCopyright.Text = item.Copyright;
                edtFileName.Text = item.info == null ? string.Empty : item.info.FileName;
                // Toolbar customization is offered only when the plug-in returned toolbar items.
                btnToolbar.Enabled = item.toolbarItems != null;

                if (item.qaInstance != null)
                {
                    // Settings is available only for a checked plug-in that supports the
                    // options-dialog feature and reports having a dialog. CheckedIndices.IndexOf
                    // returns -1 when the selected index is not checked.
                    btnSettings.Enabled = lbxPlugins.CheckedIndices.IndexOf(lbxPlugins.SelectedIndex) > -1
                                          &&
                                          ExtensionManager.Supports(item.qaInstance,
                                                                    QAExtensionFeatures.OptionsDialog)
                                          && (item.qaInstance as IQAExtension2).HasOptionsDialog;
                }
                else
                {
                    // genericInstance is non-null here because RejectChanges adds only items that
                    // have at least one instance.
                    btnSettings.Enabled = lbxPlugins.CheckedIndices.IndexOf(lbxPlugins.SelectedIndex) > -1
                                          && item.genericInstance.HasOptionsDialog;
                }
            }
            btnInfo.Enabled = item != null;
        }

        /// <summary>
        /// Writes the new check state straight to the cloned entry. NewValue is used because the
        /// list's own checked state is not updated until after this event.
        /// </summary>
        private void lbxPlugins_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ((ListItem)lbxPlugins.Items[e.Index]).info.Enabled = e.NewValue == CheckState.Checked;
        }


        private void btnInfo_Click(object sender, EventArgs e)
        {
            ListItem item = Selected;
            if (item != null)
            {
                item.ShowInfo();
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            ListItem item = Selected;
            if (item != null)
            {
                item.ShowSettings();
            }
        }

        private class ListItem
        {
            public ExtensionInfo info;
            public IQAExtension qaInstance;
            public IGenericExtension genericInstance;
            public List<ToolStripItem> toolbarItems;
            public string version = string.Empty;

            public ListItem(bool isGenericExtension, ExtensionInfo info)
            {
                this.info = info;
                Type type = null;

                if (isGenericExtension)
                {
                    // Creation may yield null, in which case the item is built but RejectChanges
                    // does not add it.
                    genericInstance = ExtensionManager.CreateGeneric(info, true, null);
                    if (genericInstance != null)
                    {
                        type = genericInstance.GetType();
                        // Toolbar items are requested for the default data provider type, and the
                        // saved layout from the entry's ToolbarConfig is then applied to them.
                        toolbarItems = genericInstance.GetToolbarItems(DatabaseUtils.GetDefaultDataProviderType());
                        ToolStripUtils.AssignDefaults(toolbarItems, info.ToolbarConfig);
                    }
                }
                else
                {
                    qaInstance = ExtensionManager.Create(info, true, null, null);
                    if (qaInstance != null)
                    {
                        type = qaInstance.GetType();

                        // A QA plug-in provides toolbar items only when it supports that feature.
                        // Otherwise toolbarItems stays null and the Toolbar button stays disabled.
                        if (ExtensionManager.Supports(qaInstance, QAExtensionFeatures.ToolbarItems))
                        {
                            toolbarItems = (qaInstance as IQAExtension2).GetToolbarItems(DatabaseUtils.GetDefaultDataProviderType());
                            ToolStripUtils.AssignDefaults(toolbarItems, info.ToolbarConfig);
                        }
                    }
                }

                if (type != null)
                {
                    try
                    {
                        version = type.Assembly.GetName().Version.ToString(4);
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                    }
                }
            }

            public override string ToString()
            {
                if (qaInstance == null && genericInstance == null)
                {
                    return base.ToString();
                }
                if (String.IsNullOrEmpty(version))
                {
                    return qaInstance != null ? qaInstance.Title : genericInstance.Title;
                }
                return String.Format("{0} (v. {1})", qaInstance == null ? genericInstance.Title : qaInstance.Title, version);
            }

            public string Description
            {
                get
                {
                    if (qaInstance != null)
                    {
                        return qaInstance.Description;
                    }
                    return genericInstance != null ? genericInstance.Description : string.Empty;
                }
            }

            public string Copyright
            {
                get
                {
                    if (qaInstance != null)
                    {
                        return qaInstance.Copyright;
                    }
                    return genericInstance != null ? genericInstance.Copyright : string.Empty;
                }
            }

            /// <summary>
            /// Tries the QA instance first. If its ShowInfo throws, the error is logged and the
            /// generic instance, if any, is tried next.
            /// </summary>
            public void ShowInfo()
            {
                if (qaInstance != null)
                {
                    try
                    {
                        qaInstance.ShowInfo(BaseConfig.Cfg.MainForm);
                        return;
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                    }
                }
                if (genericInstance != null)
                {
                    try
                    {
                        genericInstance.ShowInfo(BaseConfig.Cfg.MainForm);
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                    }
                }
            }

            /// <summary>
            /// Uses the same fall-through as ShowInfo and repeats the checks that enable the
            /// Settings button.
            /// </summary>
            public void ShowSettings()
            {
                if (qaInstance != null && ExtensionManager.Supports(qaInstance, QAExtensionFeatures.OptionsDialog) &&
                    (qaInstance as IQAExtension2).HasOptionsDialog)
                {
                    try
                    {
                        (qaInstance as IQAExtension2).ShowOptionsDialog(BaseConfig.Cfg.MainForm);
                        return;
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                    }
                }
                if (genericInstance != null && genericInstance.HasOptionsDialog)
                {
                    try
                    {
                        genericInstance.ShowOptionsDialog(BaseConfig.Cfg.MainForm);
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// The editor works on a ToolStrip, so a temporary one is built from the plug-in's own
        /// items and edited against the entry's ToolbarConfig in the clone.
        /// </summary>
        private void btnToolbar_Click(object sender, EventArgs e)
        {
            if (this.Selected != null && this.Selected.toolbarItems != null)
            {
                try
                {
                    var testToolbar = new ToolStrip(this.Selected.toolbarItems.ToArray());
                    using (var pluginToolbarForm = new frmToolbarEditor(testToolbar, this.Selected.info.ToolbarConfig))
                    {
                        // The dialog is owned by the form that contains this control.
                        toolbarChanged = (pluginToolbarForm.ShowDialog(this.TopLevelControl) == DialogResult.OK);
                        // Removes the plug-in's items from the temporary strip after the dialog
                        // closes, so the strip no longer holds them.
                        testToolbar.Items.Clear();
                    }
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                }
            }
        }
        #endregion
    }
}
