/*
 * Lists each table of the current database with its row, unsorted-row and deleted-row totals from
 * stv_tbl_perm and runs VACUUM on the rows whose vacuum box is checked. LoadTables fills the grid
 * when the form is built, on Refresh and after every run. Run commits the grid edit, asks
 * GetStatements for one statement per checked row, and executes them in order on one connection.
 * Each statement goes to the log box before it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.ParAccel.Grooming
{
	/// <summary>
	/// Table grooming: lists the tables with their rows, unsorted and deleted rows (stv_tbl_perm)
	/// and vacuums the checked ones with the option chosen.
	/// </summary>
	public class frmGrooming : Form
	{
		private readonly string connectionString;
		private readonly bool isLowerCaseServer, isCaseSensitiveServer;
		private readonly MyGrid gvTables = new MyGrid();
		private readonly ComboBox cbOption = new ComboBox();
		private readonly TextBox txtLog = new TextBox();

		/// <summary>
		/// The sums add up every stv_tbl_perm row of a table in the current database. The CASE
		/// keeps an empty table at 0 instead of dividing by zero; 200 rows with 150 sorted give 50
		/// unsorted and 25.00. Rows come most unsorted first, then by schema and table. The vacuum
		/// column starts true, so every table is checked after a load.
		/// </summary>
		internal const string TablesSql = @"
select true as vacuum, trim(n.nspname) as schema, trim(c.relname) as table_name,
       sum(p.rows) as rows, sum(p.rows - p.sorted_rows) as unsorted_rows,
       case when sum(p.rows) = 0 then 0 else round(100.0 * sum(p.rows - p.sorted_rows) / sum(p.rows), 2) end as unsorted_pct,
       sum(p.delete_rows) as deleted_rows
  from pg_catalog.stv_tbl_perm p
  join pg_catalog.pg_class c on c.oid = p.id
  join pg_catalog.pg_namespace n on n.oid = c.relnamespace
 where p.db_id = (select oid from pg_catalog.pg_database where datname = current_database())
 group by n.nspname, c.relname
 order by 5 desc, 2, 3";

		public frmGrooming(string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			this.connectionString = connectionString;
			this.isLowerCaseServer = isLowerCaseServer;
			this.isCaseSensitiveServer = isCaseSensitiveServer;
			Text = "Table Grooming";
			ClientSize = new Size(720, 480);
			ToolStrip ts = new ToolStrip();
			ts.Items.Add(new ToolStripButton("Refresh", null, (s, e) => LoadTables()));
			ts.Items.Add(new ToolStripLabel("Vacuum:"));
			cbOption.DropDownStyle = ComboBoxStyle.DropDownList;
			cbOption.Items.AddRange(frmGroomOptions.Options);
			cbOption.SelectedIndex = 0;
			ts.Items.Add(new ToolStripControlHost(cbOption));
			ts.Items.Add(new ToolStripButton("Run", null, (s, e) => Vacuum()));
			gvTables.Dock = DockStyle.Fill;
			gvTables.AllowUserToAddRows = false;
			txtLog.Multiline = true;
			txtLog.ReadOnly = true;
			txtLog.ScrollBars = ScrollBars.Vertical;
			txtLog.Dock = DockStyle.Bottom;
			txtLog.Height = 100;
			// The Fill grid is added first so it takes the space left after the toolbar docks at
			// the top and the log at the bottom.
			Controls.Add(gvTables);
			Controls.Add(txtLog);
			Controls.Add(ts);
			LoadTables();
		}

		/// <summary>The tables listed, one row each, with the column vacuum checked for the ones to groom.</summary>
		public DataTable Tables { get { return gvTables.DataSource as DataTable; } }

		private void LoadTables()
		{
			try
			{
				DataSet ds = new DataSet();
				using (BaseDataProvider db = Utilities.CreateDataProvider(connectionString))
					db.FillDataset(TablesSql, CommandType.Text, ds);
				// Only column 0, the vacuum checkbox, stays editable; every other column is made
				// read-only on each load.
				gvTables.DataSource = ds.Tables[0];
				foreach (DataGridViewColumn col in gvTables.Columns)
					col.ReadOnly = col.Index > 0;
			}
			catch (Exception ex)
			{
				// On failure the grid keeps whatever data source it had before.
				Utilities.Log.error(ex);
				Utilities.ShowErrorDefault(ex.Message);
			}
		}

		/// <summary>The statements for the checked tables; VACUUM runs outside a transaction, one table at a time.</summary>
		public List<string> GetStatements(string option)
		{
			List<string> res = new List<string>();
			// GetBool with default false treats a null or missing vacuum value as unchecked. The
			// option text goes in as is between VACUUM and the quoted schema.table, quoted with
			// the server's case flags.
			foreach (DataRow row in Tables.Rows)
				if (DatabaseUtils.GetBool(row, "vacuum", false))
					res.Add(string.Format("VACUUM {0} {1}.{2}", option,
						SqlUtils.GetQuotedIdentifier((string)row["schema"], false, isLowerCaseServer, isCaseSensitiveServer),
						SqlUtils.GetQuotedIdentifier((string)row["table_name"], false, isLowerCaseServer, isCaseSensitiveServer)));
			return res;
		}

		private void Vacuum()
		{
			// Commits a checkbox still being edited, so GetStatements reads its new value.
			gvTables.EndEdit();
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// All statements share one provider. The catch sits outside the loop, so the first
				// failing VACUUM stops the rest, and its error follows its own logged text.
				using (BaseDataProvider db = Utilities.CreateDataProvider(connectionString))
					foreach (string sql in GetStatements((string)cbOption.SelectedItem))
					{
						txtLog.AppendText(sql + Environment.NewLine);
						db.ExecuteNonQuery(sql, CommandType.Text);
					}
				txtLog.AppendText("Done." + Environment.NewLine);
			}
			catch (Exception ex)
			{
				Utilities.Log.error(ex);
				txtLog.AppendText(ex.Message + Environment.NewLine);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			// Reloads after success and after failure, so the counts show the state after the run.
			LoadTables();
		}
	}
}
