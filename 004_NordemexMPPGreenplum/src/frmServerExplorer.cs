/*
 * Shows three read-only tabs for one server: the segment layout from gp_segment_configuration,
 * every pg_settings row, and the version text passed in. RefreshData runs both catalog queries on
 * one provider, first when the form is shown and then on Refresh. The version tab is filled once
 * in the constructor and is not reloaded by Refresh. Segments exposes whatever table the segments
 * grid is currently bound to.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Greenplum
{
	/// <summary>
	/// Server explorer: the segments of the Greenplum system (gp_segment_configuration), the server
	/// settings (pg_settings) and the version, each on its own tab.
	/// </summary>
	public class frmServerExplorer : Form
	{
		private readonly string connectionString;
		private readonly VersionInfo version;
		private readonly bool isLowerCaseServer;
		private readonly bool isCaseSensitiveServer;

		private TabControl tabMain;
		private MyGrid gvSegments;
		private MyGrid gvSettings;
		private TextBox edtVersion;

		public frmServerExplorer(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			this.connectionString = connectionString;
			this.version = version;
			this.isLowerCaseServer = isLowerCaseServer;
			this.isCaseSensitiveServer = isCaseSensitiveServer;
			InitializeComponent();
			Text = string.Format(Text, DatabaseUtils.GetConnectionStringHost(connectionString));
			// A null version leaves the Version tab empty.
			edtVersion.Text = version != null ? version.FullInfo : string.Empty;
			WindowManager.AddWindow(this);
			FormClosing += (s, e) => WindowManager.RemoveWindow(this);
			Shown += (s, e) => RefreshData();
		}

		/// <summary>
		/// The single-letter role, preferred role and status codes are spelled out as
		/// Primary/Mirror and Up/Down, and any other code is shown as its own text; rows are
		/// ordered by content ID, then role.
		/// </summary>
		private const string SegmentsSQL = @"
select c.content as ""Content ID"",
       c.dbid as ""DB ID"",
       case c.role when 'p' then 'Primary' when 'm' then 'Mirror' else c.role::text end as ""Role"",
       case c.preferred_role when 'p' then 'Primary' when 'm' then 'Mirror' else c.preferred_role::text end as ""Preferred Role"",
       case c.status when 'u' then 'Up' when 'd' then 'Down' else c.status::text end as ""Status"",
       c.mode as ""Mode"",
       c.hostname as ""Host"",
       c.address as ""Address"",
       c.port as ""Port""
  from pg_catalog.gp_segment_configuration c
 order by c.content, c.role";

		private const string SettingsSQL = @"
select s.name as ""Name"", s.setting as ""Value"", s.unit as ""Unit"", s.category as ""Category"", s.short_desc as ""Description""
  from pg_catalog.pg_settings s
 order by s.category, s.name";

		public void RefreshData()
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				using (BaseDataProvider prov = Utilities.CreateDataProvider(connectionString, Utilities.Log))
				{
					prov.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
					DataSet ds = new DataSet();
					// Each query fills a fresh DataSet, so Tables[0] is always its own result; if
					// the segments query throws, the settings query is not run and the settings
					// grid keeps its earlier data.
					prov.FillDataset(SegmentsSQL, CommandType.Text, ds, -1);
					gvSegments.DataSource = ds.Tables[0];
					ds = new DataSet();
					prov.FillDataset(SettingsSQL, CommandType.Text, ds, -1);
					gvSettings.DataSource = ds.Tables[0];
				}
			}
			catch (Exception ex)
			{
				Utilities.Log.error(ex);
				Utilities.ShowErrorDefault(ex.Message);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>The segments grid's rows (Content ID, DB ID, Role, ...).</summary>
		public DataTable Segments { get { return gvSegments.DataSource as DataTable; } }

		/// <summary>
		/// Both grids get the default context menu; the version box is read-only like the grids.
		/// </summary>
		private void InitializeComponent()
		{
			tabMain = new TabControl { Dock = DockStyle.Fill };
			gvSegments = new MyGrid { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
			gvSettings = new MyGrid { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
			edtVersion = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true };
			foreach (MyGrid gv in new[] { gvSegments, gvSettings })
				gv.SetDefaultContextMenu();
			TabPage tabSegments = new TabPage("Segments");
			tabSegments.Controls.Add(gvSegments);
			TabPage tabSettings = new TabPage("Settings");
			tabSettings.Controls.Add(gvSettings);
			TabPage tabVersion = new TabPage("Version");
			tabVersion.Controls.Add(edtVersion);
			tabMain.TabPages.AddRange(new[] { tabSegments, tabSettings, tabVersion });
			ToolStrip toolStrip = new ToolStrip();
			toolStrip.Items.Add(new ToolStripButton("Refresh", Properties.Resources.Refresh, (s, e) => RefreshData()));
			Controls.Add(tabMain);
			Controls.Add(toolStrip);
			ClientSize = new Size(760, 500);
			Text = "Server Explorer - {0}";
		}
	}
}
