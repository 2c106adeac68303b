/*
 * Opens a single-row card view of the active results table, inserts double-clicked cell text into
 * the query editor, and keeps the order of query tabs and query-set tree entries in step. A swap
 * on either side raises an event that the other side's handler would act on. So the shared
 * ignoreQuerySetIndexChanges flag is raised while one side mirrors the other, which stops the echo
 * from swapping them back. The remaining handlers copy tree settings onto the tab control, return
 * focus to the editor and dispose the form's components.
 */
using System;
using System.Data;
using System.Windows.Forms;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Net;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench.QryAnalyzer;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    public partial class frmQueryAnalyzer : Form
    {
        #region GridNavigator Specific Code

        /// <summary>
        /// Opens a card-style view of the active results grid's DataTable in its own tab, or
        /// selects the tab already showing that table. It does nothing when there is no results tab
        /// or grid, or when the grid's source is not a DataTable.
        /// </summary>
        private void pmnuGridShowSingleRowGrid_Click(object sender, EventArgs e)
        {
            MyTabControl resultsTab = ActiveResultsTab;
            Control gv = ActiveResultsGrid;

            if (resultsTab != null && gv != null)
            {
                try
                {
                    object src = gv.GetDatasource();
                    if (src != null && src is DataTable)
                    {
                        DataTable dt = src as DataTable;

                        TabPage existing = GetSingleRowTabForTable(resultsTab, dt);
                        if (existing != null)
                        {
                            resultsTab.SelectedTab = existing;
                        }
                        else
                        {
                            // The title is the parent tab's trimmed text with an asterisk,
                            // followed by ResultTabFillerString; for a parent titled "Result 1 "
                            // it starts "Result 1*".
                            TabPage tabPage = new TabPage(string.Format("{0}*", resultsTab.SelectedTab.Text.Trim()) + ResultTabFillerString);
                            tabPage.ImageIndex = 2;
                            tabPage.Tag = 0; // i't not executing the tab

                            var gridNav = new ctlGridCardNavigator(dt);
                            gridNav.Parent = tabPage;
                            gridNav.Dock = DockStyle.Fill;

                            // The card grid shares the regular results grids' mouse and enter
                            // handlers, but its double clicks go to gvSingleRow_CellDoubleClick
                            // instead.
                            gridNav.Grid.MouseDown += gv_MouseDown;
                            gridNav.Grid.MouseMove += gv_MouseMove;
                            gridNav.Grid.MouseUp += gv_MouseUp;
                            gridNav.Grid.Enter += gv_Enter;
                            gridNav.Grid.CellDoubleClick += gvSingleRow_CellDoubleClick;

                            resultsTab.TabPages.Insert(resultsTab.SelectedIndex + 1, tabPage);  // immediately after the parent query tab
                            resultsTab.SelectedTab = tabPage;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.error(ex);
                    // The error is logged and then rethrown, so the failure still reaches the
                    // caller.
                    throw;
                }
            }
        }

        /// <summary>
        /// Replaces the query editor's selection with text built from the double-clicked cell.
        /// Clicks on header cells (index -1) are ignored, as are clicks while the current tab is
        /// executing. It only acts when the editor is enabled and not read-only.
        /// </summary>
        private void gvSingleRow_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!IsExecutingCurrentTab && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                try
                {
                    Control edit = ActiveQueryEdit;    // find the default
                    if (edit != null && edit.Enabled && !edit.IsReadOnly())
                    {
                        // The sender's parent is cast to ctlGridCardNavigator, which holds because
                        // this handler is only wired to navigator grids above. The server's
                        // lower-case and case-sensitivity flags shape the text.
                        string text = ((sender as Control).Parent as ctlGridCardNavigator).GetGridDoubleClickText(e, IsLowerCaseServer, IsCaseSensitiveServer);
                        if (!string.IsNullOrEmpty(text))
                        {
                            edit.ReplaceSelection(text);
                        }
                        // Focus returns to the editor even when no text was produced.
                        edit.FocusControl();
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the menu handler, this one only logs the error and does not rethrow.
                    Log.error(ex);
                }
            }
        }
        #endregion

        #region Query Selection/Index Handling
        private void ctlQuerySetTree1_SelectedItemChanged(object sender, ctlQuerySetTree.SelectedItemChangedEventArgs e)
        {
            // Brings forward the tab of the selected tree entry; an entry with no tab is ignored.
            TabPage selTabPage = GetTabForQueryTag(e.Entry);
            if (selTabPage != null)
            {
                tabQueries.SelectedTab = selTabPage;
            }
        }

        private void Queries_EntryExchanged(object sender, QuerySet.EntryExchangedEventArgs e)
        {
            if (!ignoreQuerySetIndexChanges)
            {
                // The indexes of the queries in the window changed,
                // move the tabs to the same index as the text fields
                TabPage tab1 = GetTabForQueryTag(e.Entry1);
                TabPage tab2 = GetTabForQueryTag(e.Entry2);

                // Both entries must map to two distinct tabs; a tab is never swapped with itself.
                if (tab1 != null && tab2 != null && !ReferenceEquals(tab1, tab2))
                {
                    // The flag is set before the swap so tabQueries_PageIndexesExchanged does not
                    // exchange the entries back. The finally block clears it even when the swap
                    // throws.
                    ignoreQuerySetIndexChanges = true;
                    try
                    {
                        tabQueries.ExchangePages(tab1, tab2);
                    }
                    finally
                    {
                        ignoreQuerySetIndexChanges = false;
                    }
                }
            }
        }

        private void tabQueries_PageIndexesExchanged(object sender, MyTabControl.PageIndexesExchangedEventArgs e)
        {
            if (!ignoreQuerySetIndexChanges)
            {
                // The index changed, need to change the index of the queries in the query window
                QuerySetEntry entry1 = GetQueryTagForTab(e.Page1);
                QuerySetEntry entry2 = GetQueryTagForTab(e.Page2);

                // This mirrors the handler above in the other direction: a tab swap moves the
                // matching query-set entries.
                if (entry1 != null && entry2 != null)
                {
                    ignoreQuerySetIndexChanges = true;
                    try
                    {
                        ctlQuerySetTree1.Queries.ExchangeEntries(entry1, entry2);
                    }
                    finally
                    {
                        ignoreQuerySetIndexChanges = false;
                    }
                }
            }
        }
        #endregion

        #region Call to have results tabBar Hid(den)
        private void ctlQuerySetTree1_ShowQueryTabHeadersChanged(object sender, EventArgs e)
        {
            // The headers are hidden exactly when the tree turns ShowQueryTabHeaders off.
            tabQueries.HeaderHidden = !ctlQuerySetTree1.ShowQueryTabHeaders;
        }

        private void ctlQuerySetTree1_FocusEditor(object sender, EventArgs e)
        {
            Control edit = ActiveQueryEdit;
            if (edit != null)
            {
                edit.FocusControl();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
