// Stand-in for the Infragistics WinForms tree library (Infragistics.Win.UltraWinTree): a data-bound,
// multi-column, sortable tree drawn by a private TreeView under a header strip of column captions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// Imitates a data-bound, multi-column tree by wrapping a WinForms TreeView under a Panel that
    /// paints the column captions, with each UltraTreeNode paired to a TreeNode whose Tag points
    /// back to it. SetDataBinding turns the rows of a list into root nodes and follows ListChanged
    /// to add, drop or rebuild them; a DataRowView row whose table has child relations gets a blank
    /// placeholder TreeNode so an expand arrow shows. View_BeforeExpand raises BeforeExpand and,
    /// unless it is cancelled, rereads the child rows of every relation into fresh nodes through
    /// AddNodes. View_DrawNode paints the cells across fixed column widths. A header click sorts
    /// the root nodes and their loaded descendants, reordering the node lists and the displayed
    /// TreeNodes together.
    /// </summary>
    public enum AllowCellEdit { Default, Disabled, ReadOnly, Full }
    public enum ColumnAutoSizeMode { Default, None, VisibleNodes, AllNodes }
    public enum LayoutSizing { Default, None, VisibleNodes }
    public enum NodeLayoutLabelPosition { Default, None, Header, Left, Top }
    public enum TabNavigation { NextControl, NextNode, Cell }
    public enum UpdateMode { OnUpdate, OnCellChange }
    public enum ViewStyle { Default, Standard, Grid, OutlookExpress, VisualStudio }
    public enum SortType { Default, None, Ascending, Descending }
    public enum ExpandAllType { Always, OnlyNodesWithChildren }

    public class Override
    {
        public DefaultableBoolean AllowCut { get; set; }
        public DefaultableBoolean AllowPaste { get; set; }
    }

    public class ColumnLayoutInfo
    {
        public Size PreferredCellSize { get; set; }
        public Size PreferredLabelSize { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
    }

    public class UltraTreeColumnSettings
    {
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance ColumnHeaderAppearance { get; set; }
        public AllowCellEdit AllowCellEdit { get; set; }
        public Layout.GridBagLayoutAllowMoving AllowColMoving { get; set; }
        public DefaultableBoolean AllowSorting { get; set; }
        public bool AutoGenerateColumnSets { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public UltraTreeColumnSet RootColumnSet { get; set; }
        public DefaultableBoolean ShowSortIndicators { get; set; }
        public TabNavigation TabNavigation { get; set; }
    }

    public class UltraTreeColumnSet
    {
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance ColumnHeaderAppearance { get; set; }
        public AllowCellEdit AllowCellEdit { get; set; }
        public LayoutSizing AllowCellSizing { get; set; }
        public Layout.GridBagLayoutAllowMoving AllowColMoving { get; set; }
        public DefaultableBoolean AllowSorting { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public UltraTreeNodeColumnsCollection Columns { get; } = new UltraTreeNodeColumnsCollection();
        public string Key { get; set; }
        public NodeLayoutLabelPosition LabelPosition { get; set; }
    }

    public class UltraTreeNodeColumnsCollection : IEnumerable<UltraTreeNodeColumn>
    {
        readonly List<UltraTreeNodeColumn> items = new List<UltraTreeNodeColumn>();
        public int Count { get { return items.Count; } }
        public UltraTreeNodeColumn this[int index] { get { return items[index]; } }
        public UltraTreeNodeColumn this[string key] { get { return items.First(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)); } }
        public int Add(UltraTreeNodeColumn column)
        {
            items.Add(column);
            return items.Count - 1;
        }
        public IEnumerator<UltraTreeNodeColumn> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraTreeNodeColumn
    {
        public AllowCellEdit AllowCellEdit { get; set; }
        public DefaultableBoolean AllowSorting { get; set; }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public DefaultableBoolean CanShowExpansionIndicator { get; set; }
        public Type DataType { get; set; }
        public string Key { get; set; }
        /// <summary>Caption; the key when empty.</summary>
        public string Text { get; set; }
        public ColumnLayoutInfo LayoutInfo { get; } = new ColumnLayoutInfo();
        /// <summary>Field of the bound row shown in the column; the key when empty.</summary>
        public string MapToColumn { get; set; }
        public DefaultableBoolean ShowSortIndicators { get; set; }
        /// <summary>A chaptered column stands for child rows and is not drawn.</summary>
        public bool IsChaptered { get; set; }
        public EditorWithText Editor { get; set; }
        /// <summary>Compares two UltraTreeNodeCell objects for an ascending sort.</summary>
        public IComparer SortComparer { get; set; }
        public SortType SortType { get; set; }
    }

    public class UltraTreeNodeCell
    {
        Appearance appearance;
        internal UltraTreeNodeCell(UltraTreeNode node, UltraTreeNodeColumn column) { Node = node; Column = column; }
        public UltraTreeNode Node { get; private set; }
        public UltraTreeNodeColumn Column { get; private set; }
        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }
        internal Appearance AppearanceIfSet { get { return appearance; } }

        /// <summary>
        /// Value can only be read in this stub and comes only from a bound DataRowView field,
        /// whereas the library cell's Value can also be set.
        /// </summary>
        public object Value
        {
            get
            {
                DataRowView row = Node.ListObject as DataRowView;
                string name = string.IsNullOrEmpty(Column.MapToColumn) ? Column.Key : Column.MapToColumn;
                return row != null && row.Row.Table.Columns.Contains(name) ? row[name] : null;
            }
        }
    }

    public class NodeCellsCollection
    {
        readonly UltraTreeNode node;
        readonly Dictionary<UltraTreeNodeColumn, UltraTreeNodeCell> cells = new Dictionary<UltraTreeNodeColumn, UltraTreeNodeCell>();
        internal NodeCellsCollection(UltraTreeNode node) { this.node = node; }
        UltraTreeNodeColumnsCollection Columns { get { return node.tree.ColumnSettings.RootColumnSet.Columns; } }
        public UltraTreeNodeCell this[int index] { get { return Get(Columns[index]); } }
        public UltraTreeNodeCell this[string key] { get { return Get(Columns[key]); } }
        UltraTreeNodeCell Get(UltraTreeNodeColumn column)
        {
            UltraTreeNodeCell c;
            if (!cells.TryGetValue(column, out c))
                cells[column] = c = new UltraTreeNodeCell(node, column);
            return c;
        }
    }

    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        internal readonly List<UltraTreeNode> items = new List<UltraTreeNode>();
        public int Count { get { return items.Count; } }
        public UltraTreeNode this[int index] { get { return items[index]; } }
        public IEnumerator<UltraTreeNode> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// This stub holds at most the single node that the inner TreeView has selected, whereas the
    /// library tree can keep several nodes selected at once.
    /// </summary>
    public class SelectedNodesCollection
    {
        readonly UltraTree tree;
        internal SelectedNodesCollection(UltraTree tree) { this.tree = tree; }
        UltraTreeNode Node { get { return tree.view.SelectedNode == null ? null : tree.view.SelectedNode.Tag as UltraTreeNode; } }
        public int Count { get { return Node == null ? 0 : 1; } }
        public UltraTreeNode this[int index]
        {
            get
            {
                if (index != 0 || Node == null)
                    throw new ArgumentOutOfRangeException("index");
                return Node;
            }
        }
    }

    public class UltraTreeNode
    {
        internal readonly UltraTree tree;
        internal readonly TreeNode tn;
        internal bool visible = true;

        internal UltraTreeNode(UltraTree tree, UltraTreeNode parent, object listObject)
        {
            this.tree = tree;
            Parent = parent;
            ListObject = listObject;
            Nodes = new TreeNodesCollection();
            Cells = new NodeCellsCollection(this);
            tn = new TreeNode { Tag = this };
            DataRowView row = listObject as DataRowView;
            if (row != null && row.Row.Table.ChildRelations.Count > 0)
                tn.Nodes.Add(new TreeNode());   // expansion indicator until the children are read
        }

        internal UltraTreeNode Parent { get; private set; }
        public object ListObject { get; private set; }
        public TreeNodesCollection Nodes { get; private set; }
        public NodeCellsCollection Cells { get; private set; }
        public int Level { get { return Parent == null ? 0 : Parent.Level + 1; } }

        public bool Expanded
        {
            get { return tn.IsExpanded; }
            set
            {
                if (value)
                    tn.Expand();
                else
                    tn.Collapse();
            }
        }

        public void ExpandAll(ExpandAllType expandAllType)
        {
            if (expandAllType == ExpandAllType.Always || tn.Nodes.Count > 0)
                Expanded = true;
            foreach (UltraTreeNode child in Nodes.items.ToList())
                child.ExpandAll(expandAllType);
        }

        /// <summary>A hidden node stays in Nodes but is taken out of the display.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                    return;
                visible = value;
                if (!value)
                    tn.Remove();
                else
                {
                    List<UltraTreeNode> siblings = Parent == null ? tree.Nodes.items : Parent.Nodes.items;
                    int index = siblings.TakeWhile(n => n != this).Count(n => n.visible);
                    (Parent == null ? tree.view.Nodes : Parent.tn.Nodes).Insert(index, tn);
                }
            }
        }

        public bool Selected
        {
            get { return tree.view.SelectedNode == tn; }
            set
            {
                if (value && visible)
                    tree.view.SelectedNode = tn;
                else if (!value && Selected)
                    tree.view.SelectedNode = null;
            }
        }

        /// <summary>
        /// This stub ignores the column argument and only scrolls the node's row into view, whereas
        /// the library also brings the given cell into view.
        /// </summary>
        public void BringCellIntoView(UltraTreeNodeColumn column)
        {
            tn.EnsureVisible();
        }

        internal string Text(UltraTreeNodeColumn column)
        {
            object v = Cells[column.Key].Value;
            return v == null || v == DBNull.Value ? string.Empty : Convert.ToString(v);
        }
    }

    public class SelectEventArgs : EventArgs
    {
    }

    public class CancelableNodeEventArgs : CancelEventArgs
    {
        internal CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; private set; }
    }

    public class AfterDataNodesCollectionPopulatedEventArgs : EventArgs
    {
        internal AfterDataNodesCollectionPopulatedEventArgs(TreeNodesCollection nodes) { Nodes = nodes; }
        public TreeNodesCollection Nodes { get; private set; }
    }

    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);
    public delegate void AfterDataNodesCollectionPopulatedEventHandler(object sender, AfterDataNodesCollectionPopulatedEventArgs e);

    public class UltraTree : Control, ISupportInitialize
    {
        internal readonly TreeView view;
        readonly Panel header;
        const int DefaultColumnWidth = 100;

        public UltraTree()
        {
            Nodes = new TreeNodesCollection();
            SelectedNodes = new SelectedNodesCollection(this);
            ColumnSettings = new UltraTreeColumnSettings { RootColumnSet = new UltraTreeColumnSet() };
            view = new TreeView { Dock = DockStyle.Fill, DrawMode = TreeViewDrawMode.OwnerDrawText, HideSelection = false };
            header = new Panel { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.Control };
            Controls.Add(view);
            Controls.Add(header);
            view.DrawNode += View_DrawNode;
            view.BeforeExpand += View_BeforeExpand;
            view.AfterSelect += (s, e) => AfterSelect?.Invoke(this, new SelectEventArgs());
            view.MouseDown += (s, e) => OnMouseDown(e);
            view.MouseUp += (s, e) => OnMouseUp(e);
            view.KeyDown += (s, e) => OnKeyDown(e);
            header.Paint += Header_Paint;
            header.MouseClick += Header_MouseClick;
        }

        public event AfterNodeSelectEventHandler AfterSelect;
        public event BeforeNodeChangedEventHandler BeforeExpand;
        public event AfterDataNodesCollectionPopulatedEventHandler AfterDataNodesCollectionPopulated;

        public Appearance Appearance { get; set; }
        public UltraTreeColumnSettings ColumnSettings { get; private set; }
        public Override Override { get; set; }
        public UpdateMode UpdateMode { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public Color ImageTransparentColor { get; set; }
        public ImageList ImageList { get; set; }
        public TreeNodesCollection Nodes { get; private set; }
        public SelectedNodesCollection SelectedNodes { get; private set; }
        public bool FullRowSelect { get { return view.FullRowSelect; } set { view.FullRowSelect = value; } }
        public bool HideSelection { get { return view.HideSelection; } set { view.HideSelection = value; } }
        public Color NodeConnectorColor { get { return view.LineColor; } set { view.LineColor = value; } }

        public void BeginInit() { }
        public void EndInit() { header.Invalidate(); }

        /// <summary>Shows the rows of the list as root nodes; rows of child relations become child nodes when expanded.</summary>
        public void SetDataBinding(object dataSource, string dataMember)
        {
            if (boundList != null)
                boundList.ListChanged -= BoundList_ListChanged;
            view.Nodes.Clear();
            Nodes.items.Clear();
            if (dataSource == null)
                return;
            var list = ListBindingHelper.GetList(dataSource, dataMember) as IList;
            boundList = list as IBindingList;
            if (boundList != null)
                boundList.ListChanged += BoundList_ListChanged;
            AddNodes(null, list);
        }

        IBindingList boundList;

        /// <summary>Rows added to or deleted from the bound list come and go as root nodes, as in a bound tree.</summary>
        void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded && e.NewIndex >= 0 && e.NewIndex < boundList.Count)
                AddNodes(null, new[] { boundList[e.NewIndex] });
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
                foreach (UltraTreeNode gone in Nodes.items.Where(n => n.ListObject is DataRowView &&
                    (((DataRowView)n.ListObject).Row.RowState & (DataRowState.Deleted | DataRowState.Detached)) != 0).ToList())
                {
                    gone.tn.Remove();
                    Nodes.items.Remove(gone);
                }
            else if (e.ListChangedType == ListChangedType.Reset)
                SetDataBinding(boundList, null);
            else
                view.Invalidate();
        }

        void AddNodes(UltraTreeNode parent, IList list)
        {
            TreeNodesCollection nodes = parent == null ? Nodes : parent.Nodes;
            view.BeginUpdate();
            foreach (object item in list)
            {
                var node = new UltraTreeNode(this, parent, item);
                node.tn.Text = node.Text(FirstColumn ?? new UltraTreeNodeColumn());
                nodes.items.Add(node);
                (parent == null ? view.Nodes : parent.tn.Nodes).Add(node.tn);
            }
            view.EndUpdate();
            UltraTreeNodeColumn sortColumn = SortColumn;
            if (sortColumn != null)
                Sort(nodes, parent, sortColumn);
            AfterDataNodesCollectionPopulated?.Invoke(this, new AfterDataNodesCollectionPopulatedEventArgs(nodes));
        }

        void View_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            UltraTreeNode node = e.Node.Tag as UltraTreeNode;
            if (node == null)
                return;
            var args = new CancelableNodeEventArgs(node);
            BeforeExpand?.Invoke(this, args);
            e.Cancel = args.Cancel;
            DataRowView row = node.ListObject as DataRowView;
            if (e.Cancel || row == null || row.Row.Table.ChildRelations.Count == 0)
                return;
            // Child rows are read again on every expansion, so rows loaded meanwhile show up.
            node.tn.Nodes.Clear();
            node.Nodes.items.Clear();
            var children = new List<object>();
            foreach (DataRelation rel in row.Row.Table.ChildRelations)
                children.AddRange(row.CreateChildView(rel).Cast<object>());
            AddNodes(node, children);
        }

        IEnumerable<UltraTreeNodeColumn> ShownColumns { get { return ColumnSettings.RootColumnSet.Columns.Where(c => !c.IsChaptered); } }
        UltraTreeNodeColumn FirstColumn { get { return ShownColumns.FirstOrDefault(); } }
        UltraTreeNodeColumn SortColumn { get { return ShownColumns.FirstOrDefault(c => c.SortType == SortType.Ascending || c.SortType == SortType.Descending); } }

        static int Width(UltraTreeNodeColumn c)
        {
            return c.LayoutInfo.PreferredCellSize.Width > 0 ? c.LayoutInfo.PreferredCellSize.Width : DefaultColumnWidth;
        }

        void Header_Paint(object sender, PaintEventArgs e)
        {
            int x = 0;
            bool indicators = ColumnSettings.ShowSortIndicators != DefaultableBoolean.False;
            foreach (UltraTreeNodeColumn c in ShownColumns)
            {
                var r = new Rectangle(x, 0, Width(c), header.Height - 1);
                string caption = string.IsNullOrEmpty(c.Text) ? c.Key : c.Text;
                if (indicators && c.SortType == SortType.Ascending) caption += " \u25B2";
                if (indicators && c.SortType == SortType.Descending) caption += " \u25BC";
                TextRenderer.DrawText(e.Graphics, caption, Font, r, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                e.Graphics.DrawLine(SystemPens.ControlDark, r.Right - 1, 2, r.Right - 1, r.Bottom - 2);
                x = r.Right;
            }
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, header.Height - 1, header.Width, header.Height - 1);
        }

        /// <summary>A click on a caption sorts by that column, ascending first, then toggling.</summary>
        void Header_MouseClick(object sender, MouseEventArgs e)
        {
            int x = 0;
            foreach (UltraTreeNodeColumn c in ShownColumns.ToList())
            {
                x += Width(c);
                if (e.X >= x)
                    continue;
                if (c.AllowSorting == DefaultableBoolean.False || ColumnSettings.AllowSorting == DefaultableBoolean.False)
                    return;
                SortType next = c.SortType == SortType.Ascending ? SortType.Descending : SortType.Ascending;
                foreach (UltraTreeNodeColumn o in ShownColumns)
                    o.SortType = SortType.None;
                c.SortType = next;
                UltraTreeNode selected = SelectedNodes.Count == 1 ? SelectedNodes[0] : null;
                Sort(Nodes, null, c);
                if (selected != null)
                    selected.Selected = true;
                header.Invalidate();
                return;
            }
        }

        /// <summary>Orders the nodes (and their loaded children) by the column's SortComparer or its values.</summary>
        void Sort(TreeNodesCollection nodes, UltraTreeNode parent, UltraTreeNodeColumn column)
        {
            int sign = column.SortType == SortType.Descending ? -1 : 1;
            Comparison<UltraTreeNode> compare = (a, b) =>
            {
                UltraTreeNodeCell x = a.Cells[column.Key], y = b.Cells[column.Key];
                if (column.SortComparer != null)
                    return sign * column.SortComparer.Compare(x, y);
                return sign * Comparer.Default.Compare(x.Value == DBNull.Value ? null : x.Value, y.Value == DBNull.Value ? null : y.Value);
            };
            List<UltraTreeNode> order = nodes.items.OrderBy(n => n, Comparer<UltraTreeNode>.Create(compare)).ToList();
            nodes.items.Clear();
            nodes.items.AddRange(order);
            TreeNodeCollection shown = parent == null ? view.Nodes : parent.tn.Nodes;
            view.BeginUpdate();
            foreach (UltraTreeNode n in order.Where(n => n.visible))
            {
                n.tn.Remove();
                shown.Add(n.tn);
            }
            view.EndUpdate();
            foreach (UltraTreeNode n in order)
                if (n.Nodes.Count > 0)
                    Sort(n.Nodes, n, column);
        }

        void View_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            UltraTreeNode node = e.Node.Tag as UltraTreeNode;
            if (node == null || e.Bounds.IsEmpty)
            {
                e.DrawDefault = true;
                return;
            }
            bool selected = (e.State & TreeNodeStates.Selected) != 0 && (view.Focused || !view.HideSelection);
            Color fore = selected ? SystemColors.HighlightText : view.ForeColor;
            using (var back = new SolidBrush(selected ? SystemColors.Highlight : view.BackColor))
                e.Graphics.FillRectangle(back, e.Bounds.X, e.Bounds.Y, view.ClientSize.Width - e.Bounds.X, e.Bounds.Height);
            int x = e.Bounds.X, right = 0;
            foreach (UltraTreeNodeColumn c in ShownColumns)
            {
                right += Width(c);
                if (x < right)
                {
                    Appearance a = node.Cells[c.Key].AppearanceIfSet;
                    Image image = a == null ? null : a.Image as Image;
                    if (a != null && a.Image is int && ImageList != null && (int)a.Image >= 0 && (int)a.Image < ImageList.Images.Count)
                        image = ImageList.Images[(int)a.Image];
                    if (image != null)
                    {
                        e.Graphics.DrawImage(image, x, e.Bounds.Y + (e.Bounds.Height - image.Height) / 2, image.Width, image.Height);
                        x += image.Width + 2;
                    }
                    TextRenderer.DrawText(e.Graphics, node.Text(c), view.Font, new Rectangle(x, e.Bounds.Y, Math.Max(0, right - x - 2), e.Bounds.Height), fore,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
                x = Math.Max(x, right);
            }
        }
    }
}
