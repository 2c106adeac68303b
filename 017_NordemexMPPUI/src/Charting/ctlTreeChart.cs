/*
 * SetDiskSizesData turns table rows into items and drops sizes that are null or not positive. When
 * a database column is given, it groups those items into one parent per database, with the tables
 * as its children. OnPaint recomputes the squarified layout for the current client size on every
 * paint and stores a rectangle in each item. The mouse handlers hit-test only the leaf items
 * against these stored rectangles, so they use the layout from the last paint. The leaf under the
 * mouse is drawn orange. Hovering fills a tooltip after raising TableInfoRequied, and a double
 * click raises TableInfoRequied and then GotoTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Nordemex.MPP.UI.Charting
{
    /// <summary>
    /// Treemap of table sizes: each table is a rectangle whose area follows its size, grouped by
    /// database when a database column is given. Hovering asks the host for details
    /// (TableInfoRequied); a double click asks it to go to the table (GotoTable).
    /// </summary>
    public class ctlTreeChart : UserControl
    {
        public class ChartTableInfoEventArgs : EventArgs
        {
            public string TableDB { get; set; }
            public string TableSchema { get; set; }
            public string TableName { get; set; }
            public long TableID { get; set; }
            public string Info { get; set; }
        }

        public delegate void ChartTableInfoDelegate(object sender, ChartTableInfoEventArgs args);

        /// <summary>
        /// Raised before the tooltip is set or GotoTable fires, so a handler can fill Info and see
        /// its text appended to the tooltip.
        /// </summary>
        public event ChartTableInfoDelegate TableInfoRequied;
        public event ChartTableInfoDelegate GotoTable;

        private class Item
        {
            public string DB, Schema, Name;
            public long ID;
            public double Size;
            public RectangleF Rect;
            /// <summary>
            /// Set only on database groups. It is null for a table, which then counts as its own
            /// leaf.
            /// </summary>
            public List<Item> Children;
        }

        private List<Item> items = new List<Item>();
        /// <summary>
        /// The leaf under the mouse, painted orange. It is cleared whenever the data is replaced.
        /// </summary>
        private Item hot;
        private ToolTip tip = new ToolTip();
        /// <summary>
        /// Colours cycle through the leaves in paint order.
        /// </summary>
        private static readonly Color[] palette = { Color.SteelBlue, Color.SeaGreen, Color.Peru, Color.SlateBlue, Color.CadetBlue, Color.IndianRed, Color.OliveDrab, Color.Goldenrod };

        public ctlTreeChart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public bool HasDatasource
        {
            get { return items.Count > 0; }
        }

        public void Reset()
        {
            items.Clear();
            hot = null;
            Invalidate();
        }

        public void SetDiskSizesData(DataTable table, string dbColumn, string idColumn, string schemaColumn, string nameColumn, string sizeColumn)
        {
            items.Clear();
            hot = null;
            if (table != null)
            {
                var tables = new List<Item>();
                foreach (DataRow r in table.Rows)
                {
                    // Null sizes become 0 and are skipped with the other non-positive sizes. Every
                    // item therefore has a positive size, which keeps Layout's total above zero.
                    double size = r.IsNull(sizeColumn) ? 0 : Convert.ToDouble(r[sizeColumn]);
                    if (size <= 0) continue;
                    tables.Add(new Item
                    {
                        DB = string.IsNullOrEmpty(dbColumn) || r.IsNull(dbColumn) ? string.Empty : r[dbColumn].ToString(),
                        Schema = r.IsNull(schemaColumn) ? string.Empty : r[schemaColumn].ToString(),
                        Name = r.IsNull(nameColumn) ? string.Empty : r[nameColumn].ToString(),
                        ID = r.IsNull(idColumn) ? 0 : Convert.ToInt64(r[idColumn]),
                        Size = size
                    });
                }
                if (!string.IsNullOrEmpty(dbColumn))
                    items = tables.GroupBy(t => t.DB).Select(g => new Item { DB = g.Key, Size = g.Sum(t => t.Size), Children = g.ToList() }).ToList();
                else
                    items = tables;
            }
            Invalidate();
        }

        /// <summary>Lays rectangles out with the squarified algorithm, biggest first.</summary>
        private static void Layout(List<Item> list, RectangleF r)
        {
            // A sorted copy is taken, so the list keeps its paint order while rest is consumed.
            var rest = list.OrderByDescending(i => i.Size).ToList();
            double total = rest.Sum(i => i.Size);
            while (rest.Count > 0 && r.Width > 0 && r.Height > 0)
            {
                // Converts size units to pixel area. For a 400×200 area holding sizes 40 and 40,
                // total 80 gives 1000 px² per unit.
                double scale = r.Width * r.Height / total;
                // Each row is laid along the shorter side of the remaining area.
                float side = Math.Min(r.Width, r.Height);
                var row = new List<Item> { rest[0] };
                // Returns the worst aspect ratio in a row of candidate items laid along side. It
                // is 1 for a perfect square and grows as the boxes stretch.
                double Worst(List<Item> l)
                {
                    double s = l.Sum(i => i.Size) * scale, w = 0;
                    foreach (var i in l)
                    {
                        double a = i.Size * scale;
                        w = Math.Max(w, Math.Max(side * side * a / (s * s), s * s / (side * side * a)));
                    }
                    return w;
                }
                // Items are added while the worst ratio does not get worse. In the 400×200
                // example, row [40] scores 1, but [40, 40] scores 4, so the first row keeps one
                // item.
                while (row.Count < rest.Count && Worst(row.Concat(new[] { rest[row.Count] }).ToList()) <= Worst(row))
                    row.Add(rest[row.Count]);
                double rowSize = row.Sum(i => i.Size);
                // The row's thickness is its area divided by side: 40 × 1000 / 200 = 200, giving a
                // 200×200 square.
                float thick = (float)(rowSize * scale / side), pos = 0;
                foreach (var i in row)
                {
                    float len = (float)(i.Size * scale / thick);
                    // In a wide area the row becomes a column at the left, stacked downward; in a
                    // tall area it becomes a strip along the top.
                    i.Rect = r.Width >= r.Height ? new RectangleF(r.X, r.Y + pos, thick, len) : new RectangleF(r.X + pos, r.Y, len, thick);
                    pos += len;
                }
                // The placed strip is cut off, so the next row fills the remainder. In the example
                // the second item gets the right-hand 200×200.
                r = r.Width >= r.Height ? new RectangleF(r.X + thick, r.Y, r.Width - thick, r.Height) : new RectangleF(r.X, r.Y + thick, r.Width, r.Height - thick);
                // The remaining total is reduced so that scale still maps what is left onto the
                // remaining area.
                total -= rowSize;
                rest.RemoveRange(0, row.Count);
            }
            // Children are laid out inside their group, inset 2 px on the sides and bottom and 16
            // px at the top to leave room for the database caption.
            foreach (var i in list.Where(i => i.Children != null))
                Layout(i.Children, new RectangleF(i.Rect.X + 2, i.Rect.Y + 16, i.Rect.Width - 4, i.Rect.Height - 18));
        }

        private IEnumerable<Item> Leaves
        {
            get { return items.SelectMany(i => i.Children ?? new List<Item> { i }); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            // The client size minus one keeps the right and bottom border lines visible.
            Layout(items, new RectangleF(0, 0, ClientSize.Width - 1, ClientSize.Height - 1));
            int c = 0;
            foreach (var group in items)
            {
                if (group.Children != null)
                {
                    e.Graphics.DrawRectangle(Pens.Black, group.Rect.X, group.Rect.Y, group.Rect.Width, group.Rect.Height);
                    e.Graphics.DrawString(group.DB, Font, Brushes.Black, group.Rect.X + 2, group.Rect.Y + 1);
                }
                foreach (var i in group.Children ?? new List<Item> { group })
                {
                    // c counts leaves across all groups, so neighbouring tables in different
                    // groups still take different colours.
                    using (var br = new SolidBrush(i == hot ? Color.Orange : palette[c++ % palette.Length]))
                        e.Graphics.FillRectangle(br, i.Rect);
                    e.Graphics.DrawRectangle(Pens.White, i.Rect.X, i.Rect.Y, i.Rect.Width, i.Rect.Height);
                    // A name is drawn only in boxes wider than 30 px and taller than one text
                    // line. Drawing into the rectangle clips it to the box.
                    if (i.Rect.Width > 30 && i.Rect.Height > Font.Height)
                        e.Graphics.DrawString(i.Name, Font, Brushes.White, i.Rect);
                }
            }
        }

        private ChartTableInfoEventArgs ArgsFor(Item i)
        {
            return new ChartTableInfoEventArgs { TableDB = i.DB, TableSchema = i.Schema, TableName = i.Name, TableID = i.ID, Info = string.Empty };
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Only leaves are tested, so pointing at a group's caption strip finds nothing.
            Item i = Leaves.FirstOrDefault(x => x.Rect.Contains(e.Location));
            // Events and repaints happen only when the pointer enters a different box, not on
            // every move inside one.
            if (i != hot)
            {
                hot = i;
                Invalidate();
                if (i != null)
                {
                    var args = ArgsFor(i);
                    if (TableInfoRequied != null)
                        TableInfoRequied(this, args);
                    // ArgsFor starts Info empty, so without a handler the tooltip shows just the
                    // name and size.
                    tip.SetToolTip(this, string.Format("{0}.{1}\nSize: {2:N0}{3}", i.Schema, i.Name, i.Size, args.Info));
                }
                else
                    tip.SetToolTip(this, null);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Item i = Leaves.FirstOrDefault(x => x.Rect.Contains(e.Location));
            // A double click does nothing unless GotoTable has a subscriber. TableInfoRequied runs
            // first, so GotoTable receives the filled-in arguments.
            if (i != null && GotoTable != null)
            {
                var args = ArgsFor(i);
                if (TableInfoRequied != null)
                    TableInfoRequied(this, args);
                GotoTable(this, args);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The tooltip is created by this control, so it is disposed along with it.
            if (disposing)
                tip.Dispose();
            base.Dispose(disposing);
        }
    }
}
