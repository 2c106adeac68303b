/*
 * Fills a headerless two-column list with the name and value of each setting of one load test run,
 * rebuilt whenever Results is assigned; the test configuration rows come after the run's
 * connection and hardware rows.
 */
using System.Windows.Forms;
using Nordemex.MPP.Common.Performance;

namespace Nordemex.MPP.UI.Performance
{
    /// <summary>Shows the settings a load test ran with: server, driver, SQL, sessions, repeats.</summary>
    public class ctlConfigDetails : UserControl
    {
        private TestResults results;
        private ListView lv = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };

        public ctlConfigDetails()
        {
            lv.Columns.Add("Setting", 120);
            lv.Columns.Add("Value", 400);
            Controls.Add(lv);
        }

        public TestResults Results
        {
            get { return results; }
            set
            {
                // Assigning clears the old rows first, so null leaves an empty list.
                results = value;
                lv.Items.Clear();
                if (value == null) return;
                Add("Server", value.Server);
                Add("Database", value.Database);
                Add("Provider", value.ProviderType.ToString());
                Add("Driver", value.DriverUsed);
                Add("Version", value.Version == null ? null : value.Version.ToString());
                Add("Hardware", value.HardwareInfo);
                // Without a Config only the six server rows appear.
                if (value.Config != null)
                {
                    Add("Description", value.Config.Description);
                    // Session counts are joined in their stored order, so counts 1, 5 and 10 show
                    // as "1, 5, 10".
                    Add("Sessions", string.Join(", ", value.Config.SessionsToEmulate));
                    Add("Repeat count", value.Config.SessionRepeatCount.ToString());
                    Add("SQL", value.Config.SQL);
                }
            }
        }

        private void Add(string name, string value)
        {
            // Null values show as empty cells rather than being skipped, so every row still
            // appears in its place.
            lv.Items.Add(new ListViewItem(new[] { name, value ?? string.Empty }));
        }
    }
}
