/*
 * When the form loads, it runs NetezzaSchemaHelper.GetExplainQuery for the stored connection
 * string and statement and turns each returned table into a read-only monospace tab with one line
 * per row and tab-separated values. On an error it logs it and shows a message, and any tabs
 * already added stay.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// Shows what NetezzaSchemaHelper.GetExplainQuery returns for a statement: one tab per explain
    /// kind that answered (explain, verbose, plan graph, distribution).
    /// </summary>
    public class frmExplainQuery : Form
    {
        /// <summary>
        /// Titles are matched by table position. A fifth table would take its own TableName as the
        /// tab title.
        /// </summary>
        private static readonly string[] Titles = { "Explain", "Verbose", "Plan Graph", "Distribution" };
        private readonly string connectionString;
        private readonly string sql;
        private readonly TabControl tabMain = new TabControl { Dock = DockStyle.Fill };

        public frmExplainQuery(string connectionString, string sql)
        {
            this.connectionString = connectionString;
            this.sql = sql;
            Text = "Explain Query";
            Size = new System.Drawing.Size(800, 600);
            Controls.Add(tabMain);
            // The query runs when the form is first shown, not when it is constructed.
            Load += (s, e) => Explain();
        }

        public TabControl.TabPageCollection Pages { get { return tabMain.TabPages; } }

        private void Explain()
        {
            try
            {
                DataSet ds = NetezzaSchemaHelper.GetExplainQuery(connectionString, sql);
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (DataRow row in ds.Tables[i].Rows)
                        sb.AppendLine(string.Join("\t", Array.ConvertAll(row.ItemArray, Convert.ToString)));
                    TabPage page = new TabPage(i < Titles.Length ? Titles[i] : ds.Tables[i].TableName);
                    page.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9), Text = sb.ToString() });
                    tabMain.TabPages.Add(page);
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                MessageBox.Show(this, ex.Message, "Unable to explain the query", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
