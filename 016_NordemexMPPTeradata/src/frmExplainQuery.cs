/*
 * Runs EXPLAIN on a fixed SQL text through a data provider built from the connection string. It
 * shows the first column of every returned row as one line in a read-only monospace text box.
 * ShowPlan runs on Load and again on each Refresh click, and each run replaces the whole text.
 * Copy puts the current text on the clipboard. The form registers itself with WindowManager when
 * it is constructed and removes itself when it closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Teradata
{
    /// <summary>
    /// Shows the plan Teradata gives for a query: the text rows of EXPLAIN, read on opening and
    /// again on Refresh.
    /// </summary>
    public class frmExplainQuery : Form
    {
        /// <summary>
        /// Kept so that every Refresh reruns the same statement against the same connection.
        /// </summary>
        private readonly string connectionString;
        private readonly string sql;
        private readonly TextBox txtPlan = new TextBox();

        public frmExplainQuery(string connectionString, string sql)
        {
            this.connectionString = connectionString;
            this.sql = sql;
            Text = "Explain Query";
            Width = 800; Height = 600;
            ToolStrip tools = new ToolStrip();
            tools.Items.Add(new ToolStripButton("Refresh", Properties.Resources.Refresh, (s, e) => ShowPlan()));
            // Empty text is skipped because Clipboard.SetText rejects an empty string.
            tools.Items.Add(new ToolStripButton("Copy", Properties.Resources.Copy, (s, e) => { if (txtPlan.Text.Length > 0) Clipboard.SetText(txtPlan.Text); }));
            txtPlan.Multiline = true;
            txtPlan.ReadOnly = true;
            txtPlan.ScrollBars = ScrollBars.Both;
            // With wrapping off and both scroll bars on, each plan line stays on one screen line.
            txtPlan.WordWrap = false;
            txtPlan.Font = new Font(FontFamily.GenericMonospace, 9f);
            txtPlan.Dock = DockStyle.Fill;
            // The fill text box is added before the tool strip, so the strip takes the top edge
            // and the text box fills what is left.
            Controls.Add(txtPlan);
            Controls.Add(tools);
            Load += (s, e) => ShowPlan();
            FormClosing += (s, e) => WindowManager.RemoveWindow(this);
            WindowManager.AddWindow(this);
        }

        private void ShowPlan()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                DataSet ds = new DataSet();
                using (BaseDataProvider provider = Utilities.CreateDataProvider(connectionString, Utilities.Log))
                {
                    // Whitespace is trimmed before the semicolons, so "SELECT 1;  " becomes
                    // "EXPLAIN SELECT 1".
                    provider.FillDataset("EXPLAIN " + sql.Trim().TrimEnd(';'), CommandType.Text, ds);
                }
                StringBuilder sb = new StringBuilder();
                // Rows from every result table are joined in order. Only column 0 is read, and
                // trailing padding is cut from each line.
                foreach (DataRow row in ds.Tables.Cast<DataTable>().SelectMany(t => t.Rows.Cast<DataRow>()))
                    sb.AppendLine(Convert.ToString(row[0]).TrimEnd());
                txtPlan.Text = sb.ToString();
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                Utilities.ShowError("Unable to explain the query", ex.Message);
            }
            finally
            {
                // Runs in finally, so the wait cursor is cleared even when the query fails.
                Cursor = Cursors.Default;
            }
        }
    }
}
