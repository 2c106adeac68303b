/*
 * Builds the session window: it keeps the connection string and show-all flag, then fills the
 * database combo. If that works, it titles and registers the form; if not, it starts the close
 * timer. Either way it then loads the grid once.
 */
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench
{
	public partial class frmSessions : Form
	{
		public frmSessions(string connectionString, bool showAll)
		{
			InitializeComponent();

			this.connectionString = connectionString;
			this.showAll = showAll;

			lblStatus.Text = string.Empty;
			gvMain.Columns.Clear();
			gvMain.AutoGenerateColumns = true;
			gvMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			
			if (PopulateDatabases())
			{
				// Title
				string host = DatabaseUtils.GetConnectionStringHost(connectionString);
				// The designer title "Session List ({0})" takes the host in its placeholder.
				Text = string.Format(Text, host);

				// Copy Mode
				gvMain.ClipboardCopyMode = Config.Cfg.QACopyWithHeaders
					                         ? DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText
					                         : DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
				// fonts
				gvMain.Font = Config.Cfg.QAGridFont;
				
				CheckControls();
				WindowManager.AddWindow(this);
			}
			else
				tmrClose.Enabled = true;

			// Until now combo changes did not trigger a refresh; from here on, filter changes
			// reload the grid.
			isManualUpdate = false;
			tbtnRefresh.PerformClick();
		}
	}
}
