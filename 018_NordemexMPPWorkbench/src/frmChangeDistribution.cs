using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// Picks a table's distribution (or organization) columns, in key order: OK writes each column's
    /// DistribOnIndex (or OrganizeOnIndex), 0-based, -1 for a column not in the key (empty: random).
    /// </summary>
    public class frmChangeDistribution : Form
    {
        private readonly List<ColumnInfo> columns;
        private readonly bool distribution;
        private readonly CheckedListBox lstColumns = new CheckedListBox { CheckOnClick = true };

        public frmChangeDistribution(string tableName, List<ColumnInfo> columns, bool distribution, ISchemaHelper helper)
        {
            this.columns = columns;
            this.distribution = distribution;
            Text = string.Format(distribution ? "Distribution of {0}" : "Organization of {0}", tableName);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 300);
            Controls.Add(new Label { Text = distribution ? "Distribute on (none checked: random)" : "Organize on", Bounds = new Rectangle(12, 12, 330, 20) });
            lstColumns.Bounds = new Rectangle(12, 36, 256, 220);
            Controls.Add(lstColumns);
            Button btnUp = new Button { Text = "Up", Bounds = new Rectangle(274, 36, 75, 24) };
            Button btnDown = new Button { Text = "Down", Bounds = new Rectangle(274, 66, 75, 24) };
            btnUp.Click += delegate { MoveColumn(-1); };
            btnDown.Click += delegate { MoveColumn(1); };
            Controls.Add(btnUp);
            Controls.Add(btnDown);
            Button btnOK = new Button { Text = "OK", Bounds = new Rectangle(192, 266, 75, 24) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(273, 266, 75, 24) };
            btnOK.Click += delegate { Apply(); DialogResult = DialogResult.OK; };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            foreach (ColumnInfo c in columns.Where(c => Index(c) > -1).OrderBy(Index))
                lstColumns.Items.Add(c.Name, true);
            foreach (ColumnInfo c in columns.Where(c => Index(c) < 0))
                lstColumns.Items.Add(c.Name, false);
        }

        private int Index(ColumnInfo c)
        {
            return distribution ? c.DistribOnIndex : c.OrganizeOnIndex;
        }

        private void MoveColumn(int offset)
        {
            int i = lstColumns.SelectedIndex;
            if (i < 0 || i + offset < 0 || i + offset >= lstColumns.Items.Count)
                return;
            object item = lstColumns.Items[i];
            bool isChecked = lstColumns.GetItemChecked(i);
            lstColumns.Items.RemoveAt(i);
            lstColumns.Items.Insert(i + offset, item);
            lstColumns.SetItemChecked(i + offset, isChecked);
            lstColumns.SelectedIndex = i + offset;
        }

        private void Apply()
        {
            List<string> key = lstColumns.CheckedItems.Cast<object>().Select(o => o.ToString()).ToList();
            foreach (ColumnInfo c in columns)
            {
                int index = key.IndexOf(c.Name);
                if (distribution)
                    c.DistribOnIndex = index;
                else
                    c.OrganizeOnIndex = index;
            }
        }
    }
}
