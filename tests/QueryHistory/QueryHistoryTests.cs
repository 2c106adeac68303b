using System;
using System.Linq;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.QryHistory;
using Xunit;

namespace Nordemex.MPP.Tests.QueryHistory
{
    /// <summary>The query analyzer's history: recorded through the program's Config, kept in its SQLite file.</summary>
    public class QueryHistoryTests
    {
        [Fact]
        public void RecordedQueryIsReadBackFromTheHistoryFile()
        {
            // As the program's start-up does, then its own Config (not the tests' TestConfig).
            BaseConfig.TargetApp = TargetApplication.ANWB;
            BaseConfig.AppSubkeyName = "NMTests";
            string sql = "select " + Guid.NewGuid().ToString("N").Substring(0, 8) + " as q";
            Config.Cfg.AddQueryHistoryEntry("host1", "db1", "user1", DateTime.Now, TimeSpan.FromMilliseconds(42), 7, sql);
            Config.Cfg.CloseHistory();

            using (var fresh = new SqliteHistoryProvider())
            {
                QryHistoryDataSet.QueriesRow row = fresh.History.Queries.Rows.Cast<QryHistoryDataSet.QueriesRow>().Single(r => r.Statement == sql);
                Assert.Equal(7, row.RowsAffected);
                Assert.Equal("DB1", row.DatabasesRow.Name);
            }
        }
    }
}
