using System.Linq;
using System.Windows.Forms;
using FacebookGraphStandIn;
using Nordemex.MPP.Common;
using Nordemex.MPP.SocialMedia.UI.Frm;
using Nordemex.MPP.Workbench;
using Xunit;

namespace Nordemex.MPP.Tests.QueryAnalyzer
{
    public partial class QueryAnalyzerTests
    {
        /// <summary>
        /// Facebook from the connection dialog (its token dialog gives the user and the token), then the analyzer on the
        /// FQL stand-in: tables browsed, FQL run, and a bad query showing the server's message.
        /// </summary>
        [Fact]
        public void FacebookFromTheConnectionDialogBrowsesAndRunsFql()
        {
            // Token tok1 belongs to user 1, so me() in the first query finds Ann; the friend row
            // links uid 1 to uid 2 for the second query.
            using (var graph = FqlStandIn.FromJson(@"{""tokens"": {""tok1"": ""1""}, ""tables"": {
                ""user"": [{""uid"": 1, ""name"": ""Ann""}, {""uid"": 2, ""name"": ""Bob""}], ""friend"": [{""uid1"": 1, ""uid2"": 2}]}}"))
            {
                BaseConfig.Cfg.FacebookGraphURL = graph.Start();
                ConnectionInfo info;
                string cs;
                using (WhenShown<frmEditConnection>(f =>
                {
                    f.ConnectionName = "wbtest facebook"; f.Engine = DatabaseUtils.DataProviderType.Facebook; f.Password = "";
                    // OK is clicked only when setting Engine took effect; otherwise the dialog is
                    // closed so the call below does not wait on it.
                    if (f.Engine == DatabaseUtils.DataProviderType.Facebook) ((Button)f.AcceptButton).PerformClick(); else f.Close();
                }))
                using (WhenShown<frmFBLogon>(f => { var t = f.Controls.OfType<TextBox>().ToList(); t[0].Text = "1"; t[1].Text = "tok1"; ((Button)f.AcceptButton).PerformClick(); }))
                    cs = frmMain.GetNewConnectionString(Tools.Workbench, out info);
                // Reading the provider type back from the string shows the dialog chain produced a
                // Facebook connection.
                Assert.Equal(DatabaseUtils.DataProviderType.Facebook, DatabaseUtils.GetDataProviderType(cs));
                Open(cs);
                Assert.NotNull(Child(Child(Tree.Nodes[0].Nodes[0], "System Tables"), "friend"));
                Run("select name from user where uid = me()");
                Assert.Equal("Ann", Cell(1));
                Run("SELECT uid2 FROM friend WHERE uid1 = 1");
                Assert.Equal("2", Cell(1));
                // A misspelled FROM makes the server answer with an error, which appears in the
                // first row of page 0's grid; the cells are joined with "|" so the message can be
                // searched wherever it sits.
                Run("select name frm user");
                Assert.Contains("'FROM' expected, 'frm' found", string.Join("|", Grid(0).Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
            }
        }

        /// <summary>The dialog's Test asks the service with the token, so an unknown token fails there.</summary>
        [Fact]
        public void FacebookTestInTheConnectionDialogAsksTheServiceWithTheToken()
        {
            using (var graph = FqlStandIn.FromJson(@"{""tokens"": {""tok1"": ""1""}, ""tables"": {""user"": [{""uid"": 1, ""name"": ""Ann""}]}}"))
            using (var f = new frmEditConnection(Tools.Workbench))
            {
                BaseConfig.Cfg.FacebookGraphURL = graph.Start();
                f.Engine = DatabaseUtils.DataProviderType.Facebook;
                f.User = "1";
                f.Password = "unknown";
                Assert.False(f.TestConnection(false));
                f.Password = "tok1";
                Assert.True(f.TestConnection(false));
            }
        }

        /// <summary>
        /// Searches every nested control of the page, so the grid is found however deeply it sits;
        /// page 1 is the first Result page, after Output.
        /// </summary>
        DataGridView Grid(int page) { return AllControls(Results.TabPages[page]).OfType<DataGridView>().First(); }
        /// <summary>
        /// Prefixing "" turns a null cell into an empty string and a number into its text, e.g.
        /// uid2's 2 becomes "2".
        /// </summary>
        string Cell(int page) { return "" + Grid(page).Rows[0].Cells[0].Value; }
    }
}
