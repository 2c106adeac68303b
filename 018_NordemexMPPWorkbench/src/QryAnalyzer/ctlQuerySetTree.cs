using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench.Properties;

namespace Nordemex.MPP.Workbench.QryAnalyzer
{
	#region Class ctlQuerySetTree

	/// <summary>
	/// Displays the entries of a query set as a list of query tabs.
	/// </summary>
	public partial class ctlQuerySetTree : System.Windows.Forms.UserControl
	{
		#region SelectedItemChangedEventArgs

		/// <summary>
		/// Event args class for SelectedItemChanged event.
		/// </summary>
		public class SelectedItemChangedEventArgs : EventArgs
		{
			/// <summary>
			/// Returns the selected entry
			/// </summary>
			public QuerySetEntry Entry
			{
				get; private set; 
			}
 
			/// <summary>
			/// Creates event args instance.
			/// </summary>
			/// <param name="entry">Selected item</param>
			public SelectedItemChangedEventArgs(QuerySetEntry entry)
			{
				Entry = entry;
			}
		}

		#endregion

		#region SelectedItemChangedEventHandler

		/// <summary>
		/// Event delegate for SelectedItemChnaged event
		/// </summary>
		public delegate void SelectedItemChangedEventHandler(object sender, SelectedItemChangedEventArgs e);

		#endregion

        #region NodeSorter
        /// <summary>
        /// Sorts tree by name, Ascending or Descending
        /// </summary>
        public class NodeSorter: IComparer
        {
            private bool descending; 
            
            public NodeSorter (bool descending)
            {
                this.descending = descending;
            }

            // This method is inherited from the IComparer interface.
            // It compares the two objects passed by their node text.
            //
            // Param:    x, the first object to be compared
            //           y, the second object to be compared
            //
            // Return:   0 if the objects are equal,
            //           < 0 if x is less than y,
            //           > 0 if x is greater than y
            public int Compare(Object x, Object y)
            {
                TreeNode tx = x as TreeNode;
                TreeNode ty = y as TreeNode;
                // Both arguments must be TreeNodes, because anything else becomes null and throws
                // on Text. Descending order negates the culture-sensitive comparison result.
                return string.Compare(tx.Text,ty.Text)*(descending ? -1 : 1);
            }
        }
        #endregion

		#region Events

		/// <summary>
		/// Event notifies that current selection has changed
		/// </summary>
		public event SelectedItemChangedEventHandler SelectedItemChanged;

		/// <summary>
		/// Event notifies that query set has changed
		/// </summary>
		public event EventHandler QuerySetChanged;

		/// <summary>
		/// Notifies about Show Tabs settings change
		/// </summary>
		public event EventHandler ShowQueryTabHeadersChanged;

		/// <summary>
		/// Notifies query set tree that in-place editing must stop and focus should be set at text editor
		/// </summary>
		public event EventHandler FocusEditor;

		/// <summary>
		/// a new tab should be created
		/// </summary>
		public event EventHandler NewTabRequired;

		/// <summary>
		/// remove a tab
		/// </summary>
		public event EventHandler RemoveTabRequired;

		/// <summary>
		/// remove all tabs
		/// </summary>
		public event EventHandler CloseAllTabsRequired;

		/// <summary>
		/// remove all tabs but the one they are on
		/// </summary>
		public event EventHandler CloseAllTabsButCurrentRequired;

		/// <summary>
		/// event to request a tab be renamed
		/// </summary>
		public event EventHandler RenameTabRequired;

		/// <summary>
		/// event to request a save of a tabs sql
		/// </summary>
		public event EventHandler SaveTabRequired;

		#endregion

		#region Global variables

		/// <summary>
		/// Query set.
		/// </summary>
		private QuerySet querySet;

		/// <summary>
		/// While set, AfterSelect raises no SelectedItemChanged, querySet_EntryExchanged leaves the
		/// nodes alone, and the move buttons do nothing.
		/// </summary>
		private bool             ignoreChanges;
		private static Font boldFont;

		#endregion

		/// <summary>
		/// Creates control instance.
		/// </summary>
		public ctlQuerySetTree()
		{
			InitializeComponent();
			Queries = new QuerySet();
		}

		#region Public Properties

		/// <summary>
		/// Return control that displays set tree. 
		/// </summary>
		public TreeView Tree { get { return trvMain; } }

		/// <summary>
		/// Query set to use
		/// </summary>
		public QuerySet Queries
		{
            get
			{
				return querySet;
			}
			set
			{
				// Null is ignored, so Queries is never null once the constructor has assigned an
				// empty set.
				if (value != null)
				{
					querySet = value;
					// The tree is rebuilt before QuerySetChanged is raised, so listeners see the
					// nodes of the new set.
					UpdateTree();
					if (QuerySetChanged != null)
						QuerySetChanged(this, EventArgs.Empty);
					if (querySet != null)
					{
						querySet.EntryAdded   += querySet_EntryAdded;
						querySet.EntryRemoved += querySet_EntryRemoved;
						querySet.EntryExchanged += querySet_EntryExchanged;
					}
				}
			}
		}

		#endregion

		#region Helper functions

		private void UpdateTree()
		{
			trvMain.Nodes.Clear();
			if (Queries != null)
			{
				for (int loop = 0; loop < Queries.EntryCount; loop++)
				{
					QuerySetEntry entry = Queries.GetEntry(loop);
					AddEntryNode(entry);
				}
			}
		}

		private void CheckControls()
		{
			bool nodeselected = SelectedQuery != null;
			btnUp.Enabled     = nodeselected && trvMain.SelectedNode.Index > 0;
			btnDown.Enabled   = nodeselected && trvMain.SelectedNode.Index < trvMain.Nodes.Count - 1;
			// The last remaining tab cannot be closed from the toolbar. The context menu applies
			// the same rule in pmnuQueryTabs_Opening.
			btnRemove.Enabled = nodeselected && Queries.EntryCount > 1;
            // Sorting needs at least two nodes to change anything.
            bthSort.Enabled = btnSortReverse.Enabled = trvMain.Nodes.Count > 1;
		}

		private TreeNode FindEntryNode(QuerySetEntry entry)
		{
			foreach (TreeNode node in trvMain.Nodes)
				if (node.Tag == entry)
					return node;
			return null;
		}

		#endregion
		#region Context Helpers

		private void querySet_EntryAdded(object sender, EventArgs e)
		{
			// The sender is the entry, not the set. An entry that already has a node is not added
			// twice.
			TreeNode node = FindEntryNode(sender as QuerySetEntry);
			if (node == null)
			{
				ignoreChanges = true;
				try
				{
					AddEntryNode(sender as QuerySetEntry);
				}
				finally
				{
					ignoreChanges = false;
				}
			}
		}

		private void querySet_EntryRemoved(object sender, EventArgs e)
		{
			TreeNode node = FindEntryNode(sender as QuerySetEntry);
			if (node != null)
			{
				ignoreChanges = true;
				try
				{
					(sender as QuerySetEntry).TabRenamed -= entry_TabRenamed;
					(sender as QuerySetEntry).FileNameChanged -= entry_FileNameChanged;
					node.Remove();
					CheckControls();
				}
				finally
				{
					ignoreChanges = false;
				}
			}
		}

		private void querySet_EntryExchanged(object sender, QuerySet.EntryExchangedEventArgs e)
		{
			if (!ignoreChanges)
			{
				TreeNode node1 = FindEntryNode(e.Entry1);
				TreeNode node2 = FindEntryNode(e.Entry2);
				ignoreChanges = true;
				try
				{
					ExchangeNodes(node1, node2);
				}
				finally
				{
					ignoreChanges = false;
				}
			}
		}

		private void ExchangeNodes(TreeNode node1, TreeNode node2)
		{
			if ((node1 != null) && (node2 != null) && (node1 != node2))
			{
				int index1 = node1.Index;
				int index2 = node2.Index;
				TreeNode selnode = trvMain.SelectedNode;
				node1.Remove();
				// Indexes are clamped because each Remove shortens the collection by one. Swapping
				// A and C in [A,B,C]: removing A gives [B,C], and inserting at 2 gives [B,C,A].
				// Removing C gives [B,A], and inserting at 0 gives [C,B,A].
				trvMain.Nodes.Insert(Math.Min(index2, trvMain.Nodes.Count), node1);
				node2.Remove();
				trvMain.Nodes.Insert(Math.Min(index1, trvMain.Nodes.Count), node2);
				// Removing a node can drop or move the selection, so the node selected before the
				// swap is selected again.
				trvMain.SelectedNode = selnode;
				CheckControls();
			}
		}

        #endregion
		#region NodeHelpers

        private void AddEntryNode(QuerySetEntry entry)
        {
            var index = Queries.GetEntryIndex(entry);
            // A negative index means the set does not hold the entry, so the node is appended.
            // Otherwise it is inserted at the set's position so both orders match.
            var node = index < 0
                            ? trvMain.Nodes.Add(entry.TabCaption)
                            : trvMain.Nodes.Insert(index, entry.TabCaption);
            node.Tag = entry;
            node.ToolTipText = entry.FileName; // represent filename as tooltip
            // These subscriptions are removed in querySet_EntryRemoved.
            entry.TabRenamed += entry_TabRenamed;
            entry.FileNameChanged += entry_FileNameChanged;
        }

        private void entry_FileNameChanged(object sender, EventArgs e)
        {
            var node = FindEntryNode(sender as QuerySetEntry);
            if (node != null) node.ToolTipText = (sender as QuerySetEntry).FileName;
        }

		private void entry_TabRenamed(object sender, EventArgs e)
		{
			TreeNode node = FindEntryNode(sender as QuerySetEntry);
			if (node != null)
				node.Text = (sender as QuerySetEntry).TabCaption;
		}

		#endregion

		#region Public API

		/// <summary>
		/// Selects the specified entry.
		/// <note>This method should be used instead of setting currrent
		/// entry in query set. It updates corresponding tree control item but
		/// do not activate an item being selected (do not raise SelectedItemChanged
		/// event).
		/// </note>
		/// </summary>
		/// <param name="entry">Entry to select.</param>
		public void SelectEntry(QuerySetEntry entry)
		{
			if (entry != SelectedQuery)
			{
				TreeNode node = FindEntryNode(entry);
				if (node != null)
				{
					// The previous value is restored rather than cleared, so a caller already
					// inside an ignoreChanges block keeps it set.
					bool oldignore = ignoreChanges;
					ignoreChanges = true;
					try
					{
						// With ignoreChanges set, AfterSelect skips SelectedItemChanged, so the
						// entry is selected without being activated.
						trvMain.SelectedNode = node;
						CheckControls();
					}
					finally
					{
						ignoreChanges = oldignore;
					}
				}
			}
		}

		#endregion

		#region Event processing

		private void trvMain_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if ((!ignoreChanges) && (SelectedItemChanged != null))
			{
				// Read before raising the event, because handlers may move focus. Keyboard
				// selection returns focus to the tree only if the tree had it, and mouse selection
				// hands focus to the editor.
				bool focused = trvMain.Focused;
				SelectedItemChanged(this, new SelectedItemChangedEventArgs(trvMain.SelectedNode.Tag as QuerySetEntry));
				if (e.Action == TreeViewAction.ByKeyboard)
				{
					if (focused)
						Utilities.FocusControl(trvMain);
				} else if ((e.Action == TreeViewAction.ByMouse) && (FocusEditor != null))
					FocusEditor(this, EventArgs.Empty);
			}
			// Runs even when changes are ignored, so the buttons always match the current
			// selection.
			CheckControls();
		}

		private void trvMain_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
			{
				// Static and created once from the first control's font, then shared by all
				// instances.
				if (boldFont == null)
				{
					boldFont = new Font(trvMain.Font, FontStyle.Bold);
				}
				e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
				e.Graphics.DrawString(e.Node.Text, boldFont, SystemBrushes.HighlightText, e.Bounds.Location);
				// Only the selected node is painted here, in highlight colours and bold. All other
				// nodes use default drawing.
				e.DrawDefault = false;
			} else   
				e.DrawDefault = true;
		}

		#endregion

		#region UI Event handlers

		private void btnUp_Click(object sender, EventArgs e)
		{
			if (!ignoreChanges)
			{
				if ((trvMain.SelectedNode != null) && (trvMain.SelectedNode.Index > 0))
				{
					// The nodes are swapped directly here, so the EntryExchanged handler must not
					// swap them back when ExchangeEntries raises it.
					ignoreChanges = true;
					try
					{
						// Both entries are read before the swap, because afterwards
						// SelectedNode.Index - 1 points at a different node.
						QuerySetEntry entry1 = trvMain.SelectedNode.Tag as QuerySetEntry;
						QuerySetEntry entry2 = trvMain.Nodes[trvMain.SelectedNode.Index - 1].Tag as QuerySetEntry;
						ExchangeNodes(trvMain.SelectedNode, trvMain.Nodes[trvMain.SelectedNode.Index - 1]);
						Queries.ExchangeEntries(entry1, entry2);
					}
					finally
					{
						ignoreChanges = false;
					}
				}
				CheckControls();
			}
		}

		private void btnDown_Click(object sender, EventArgs e)
		{
			if (!ignoreChanges)
			{
				if ((trvMain.SelectedNode != null) && (trvMain.SelectedNode.Index < trvMain.Nodes.Count - 1))
				{
					ignoreChanges = true;
					try
					{
						QuerySetEntry entry1 = trvMain.SelectedNode.Tag as QuerySetEntry;
						QuerySetEntry entry2 = trvMain.Nodes[trvMain.SelectedNode.Index + 1].Tag as QuerySetEntry;
						ExchangeNodes(trvMain.SelectedNode, trvMain.Nodes[trvMain.SelectedNode.Index + 1]);
						Queries.ExchangeEntries(entry1, entry2);
					}
					finally
					{
						ignoreChanges = false;
					}
				}
				CheckControls();
			}
		}

		#region Show tabs operations
		/// <summary>
		/// Should tab headers be shwed in the query window.
		/// </summary>
		public bool ShowQueryTabHeaders
		{
			get
			{
				return chkShowTabs.Checked;
			}
			set
			{
				chkShowTabs.Checked = value;
				if (ShowQueryTabHeadersChanged != null)
					ShowQueryTabHeadersChanged(this, EventArgs.Empty);
			}
		}

		private void chkShowTabs_CheckedChanged(object sender, EventArgs e)
		{
			// Routed through the setter so ShowQueryTabHeadersChanged also fires for user clicks.
			// The CheckBox raises CheckedChanged only when the value actually changes, so
			// assigning the same value back does not recurse.
			ShowQueryTabHeaders = chkShowTabs.Checked;		
		}

        private void pmnuQueryTabsNewTab_Click(object sender, System.EventArgs e)
        {
            if (NewTabRequired != null) NewTabRequired(sender, e);
        }

		private void pmnuQueryTabsCloseActive_Click(object sender, System.EventArgs e)
		{
			QuerySetEntry selectedQuery = SelectedQuery;
			if (RemoveTabRequired != null && selectedQuery != null)
			{
				// capture the index; after the node is removed the node at that
				// position (or the last one, if it was the last) gets selected.
				var index = trvMain.SelectedNode.Index;
				// The selected entry is passed as sender, not the menu item or button. The toolbar
				// remove button uses this handler too.
				RemoveTabRequired(selectedQuery, EventArgs.Empty);

				// The index is clamped to the last node whether or not the handler removed the
				// node.
				if(trvMain.Nodes.Count > 0)
					trvMain.SelectedNode = trvMain.Nodes[Math.Min(trvMain.Nodes.Count-1, index)];
			}
		}

		private void pmnuQueryTabsCloseAll_Click(object sender, System.EventArgs e)
		{
			if(CloseAllTabsRequired != null)
                CloseAllTabsRequired(sender, e);
		}

		private void pmnuQueryTabsCloseAllNotRunningButActive_Click(object sender, System.EventArgs e)
		{
			QuerySetEntry selectedQuery = SelectedQuery;
			if(selectedQuery != null && CloseAllTabsButCurrentRequired != null)
				CloseAllTabsButCurrentRequired(selectedQuery, e);
		}

		private void pmnuQueryTabsRename_Click(object sender, System.EventArgs e)
		{
			QuerySetEntry selectedQuery = SelectedQuery;
			if (selectedQuery != null && RenameTabRequired != null)
				RenameTabRequired(selectedQuery, e);
		}

		private void pmnuQueryTabsSave_Click(object sender, System.EventArgs e)
		{
			var selectedQuery = SelectedQuery;
			if (selectedQuery != null && SaveTabRequired != null)
				SaveTabRequired(selectedQuery, e);
		}

		private void pmnuQueryTabsShellCopyFileName_Click(object sender, System.EventArgs e)
		{
			var selectedQuery = SelectedQuery;
			if (selectedQuery != null && !string.IsNullOrEmpty(selectedQuery.FileName))
				Utilities.SafeSetClipboardText(Path.GetFileName(selectedQuery.FileName));
		}

		private void pmnuQueryTabsShellCopyFullName_Click(object sender, System.EventArgs e)
		{
			var selectedQuery = SelectedQuery;
			if (selectedQuery != null && !string.IsNullOrEmpty(selectedQuery.FileName))
				Utilities.SafeSetClipboardText(Path.GetFullPath(selectedQuery.FileName));
		}

		private void pmnuQueryTabsShellCopyFullPath_Click(object sender, System.EventArgs e)
		{
			var selectedQuery = SelectedQuery;
			if (selectedQuery != null && !string.IsNullOrEmpty(selectedQuery.FileName))
				Utilities.SafeSetClipboardText(Path.GetFullPath(Path.GetDirectoryName(selectedQuery.FileName)));
		}

		private void pmnuQueryTabsShellCopyOpenFolder_Click(object sender, System.EventArgs e)
		{
			var selectedQuery = SelectedQuery;
			if (selectedQuery != null && !string.IsNullOrEmpty(selectedQuery.FileName))
			{
				try
				{
					var path = Path.GetFullPath(Path.GetDirectoryName(selectedQuery.FileName));
					// Starting a folder path opens it in the shell. The using block only releases
					// the Process object.
					using (var process = Process.Start(path))
					{
					}
				}
				catch(Exception exc)
				{
					Utilities.Log.error(exc);
					Utilities.ShowErrorDefault(exc.Message);
				}
			}
		}

		#endregion

		/// <summary>
		/// Returns selected entry.
		/// </summary>
		public QuerySetEntry SelectedQuery
		{
			get
			{
				return trvMain.SelectedNode != null ? trvMain.SelectedNode.Tag as QuerySetEntry : null;
			}
		}

		private void pmnuQueryTabs_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			QuerySetEntry selectedQuery = SelectedQuery;
			// No menu appears without a selected tab. Close Active needs more than one entry, and
			// the Shell submenu needs a file name.
			e.Cancel = selectedQuery == null;
			if (!e.Cancel)
			{
				pmnuQueryTabsCloseActive.Enabled = (selectedQuery != null) && (Queries.EntryCount > 1);
				pmnuQueryTabsShell.Enabled = (selectedQuery != null) && (!string.IsNullOrEmpty(selectedQuery.FileName));
			}
		}

		private void trvMain_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// A right-click selects the node first so context menu commands act on the clicked
			// tab.
			if (e.Button == MouseButtons.Right)
				trvMain.SelectedNode = e.Node;
		}

		private void trvMain_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (FocusEditor != null)
				FocusEditor(this, EventArgs.Empty);
		}

		private void trvMain_KeyDown(object sender, KeyEventArgs e)
		{
			if((e.KeyCode == Keys.Return) && (FocusEditor != null))
			{
				FocusEditor(this, EventArgs.Empty);
				// Marked handled so the tree does no default processing of Return.
				e.Handled = true;
			}
		}

	    #endregion

		
		#region Sorting

        private void bthSort_Click(object sender, EventArgs e)
        {
            SortTree(false);
        }

        private void btnSortReverse_Click(object sender, EventArgs e)
        {
            SortTree(true);
        }

        private void SortTree(bool descending)
        {
            // save with what queries nodes are associated
            var dic = new Dictionary<TreeNode, int>();
            // Keys are added in the tree's order before sorting. The -1 values are replaced with
            // each node's sorted index once Sort has run.
            foreach (TreeNode node in trvMain.Nodes) dic[node] = -1;
            TreeNode selection = trvMain.SelectedNode;
            // Set while the query set is reordered so querySet_EntryExchanged does not move nodes
            // again, since the tree already holds the sorted order. It also keeps the selection
            // restore below from raising SelectedItemChanged.
            ignoreChanges = true;
            try
            {
                trvMain.BeginUpdate();
                try
                {
                    trvMain.TreeViewNodeSorter = new NodeSorter(descending);
                    trvMain.Sort();
                    trvMain.TreeViewNodeSorter = null;
                    trvMain.Sorted = false;
                }
                finally
                {
                    trvMain.EndUpdate();
                }

                // Index - new order of nodes.
                // Locate new query tab order
                foreach (TreeNode node in trvMain.Nodes) dic[node] = node.Index;

                var index = 0;
                foreach (var node in dic.Keys)
                {
                    // The entry that belongs at this position is swapped into place, so every
                    // earlier position already matches the tree.
                    var first = Queries.GetEntry(index);
                    var second = trvMain.Nodes[index].Tag as QuerySetEntry;
                    if (first != second) // Change location of tabs (not nodes !)
                    {
                        Queries.ExchangeEntries(first, second);
                    }
                    index++;
                }

                if (selection != null) trvMain.SelectedNode = selection; // restore selection
            }
            finally
            {
                ParentForm.Update();
                ignoreChanges = false;
            }
        }
	    #endregion

	}

	#endregion
}
