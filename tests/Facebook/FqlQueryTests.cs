/*
 * Tests the Facebook schema helper against a local graph server built from JSON with one token and
 * two tables, user and friend. The constructor points the program's graph URL at that server and
 * registers the Facebook helper. It then builds a connection string for user 1 with token tok1 and
 * loads the column catalogue, all before any test runs. Dispose stops the server after each test.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using FacebookGraphStandIn;
using Nordemex.MPP.Common;
using Nordemex.MPP.SocialMedia.FB;
using Xunit;

namespace Nordemex.MPP.Tests.Facebook
{
    public class FqlQueryTests : System.IDisposable
    {
        /// <summary>
        /// The friend rows make user 1 a friend of users 2 and 3, which are the two names the first
        /// test expects.
        /// </summary>
        private readonly FqlStandIn graph = FqlStandIn.FromJson(@"{""tokens"": {""tok1"": ""1""}, ""tables"": {
            ""user"": [{""uid"": 1, ""name"": ""Ann""}, {""uid"": 2, ""name"": ""Bob""}, {""uid"": 3, ""name"": ""Cy""}],
            ""friend"": [{""uid1"": 1, ""uid2"": 2}, {""uid1"": 1, ""uid2"": 3}, {""uid1"": 2, ""uid2"": 3}]}}");
        private readonly ISchemaHelper helper;

        public FqlQueryTests()
        {
            TestSettings.Init();
            BaseConfig.Cfg.FacebookGraphURL = graph.Start();
            // As the program registers its helpers; the catalogue's first load registers FBDataProvider.
            Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.Facebook, typeof(FBSchemaHelper));
            var cs = new StringBuilder();
            ConnectionInfo.CreateConnectionStringFacebook(cs, "1", "tok1", new Dictionary<string, string>());
            helper = Utilities.CreateSchemaHelper(cs.ToString());
            // The catalogue is loaded with -1 and null before any test uses helper.DataProvider or
            // has * expanded.
            helper.GetColumns(-1, null);
        }

        public void Dispose() { graph.Dispose(); }

        [Fact]
        public void FqlQueryRunsThroughTheQueryPath()
        {
            var sql = "select * from user where uid in (select uid2 from friend where uid1 = me())";
            // PreProcessSQL rewrites sql in place, so the text passed to FillDatasetEx is the
            // processed form; the rows land in a table named data.
            helper.PreProcessSQL(ref sql);
            var ds = new DataSet();
            helper.DataProvider.FillDatasetEx(sql, CommandType.Text, ds, 100);
            var data = ds.Tables["data"];
            Assert.Equal(new[] { "Bob", "Cy" }, data.Rows.Cast<DataRow>().Select(r => (string)r["name"]));
            Assert.True(data.Columns.Count > 2); // "*" became the catalogue's columns of user
        }

        [Fact]
        public void RowLimitAndNonSelect()
        {
            // User 1 has two friend rows, so a limit of 1 throws. The delete is refused at
            // preprocessing with ApplicationException, before it reaches any provider.
            Assert.Throws<BaseDataProvider.MaxRowLimitReachedException>(() => helper.DataProvider.FillDatasetEx(
                "SELECT uid2 FROM friend WHERE uid1 = 1", CommandType.Text, new DataSet(), 1));
            var sql = "delete from user where uid = 1";
            Assert.Throws<System.ApplicationException>(() => helper.PreProcessSQL(ref sql));
        }
    }
}
