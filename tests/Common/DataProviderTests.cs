/*
 * Runs one sequence of statements against the PostgreSQL and MySQL providers: create, committed
 * insert, rolled-back delete, count, parameterised read and DataSet fill. It then checks
 * PostgreSQL behaviour: DateTime parameters, the row limit on fills, errors raised while rows are
 * fetched, and the events that carry server notices and errors. Every provider comes from
 * Utilities.CreateDataProvider, fed a connection string from TestSettings. TestSettings is
 * therefore initialised in the constructor before any test body runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Nordemex.MPP.Common;
using Xunit;

namespace Nordemex.MPP.Tests.Common
{
    public class DataProviderTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the settings are initialised before every
        /// test.
        /// </summary>
        public DataProviderTests() { TestSettings.Init(); }

        private static void RunsSql(string cs, Type expected)
        {
            // Eight hex digits of a fresh GUID give each run its own table name, so runs sharing a
            // database don't collide.
            string table = "nm_t" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var dp = Utilities.CreateDataProvider(cs, Utilities.Log))
            {
                // The factory chooses the provider class from the connection string, and this
                // fails if it chose another.
                Assert.IsType(expected, dp);
                try
                {
                    dp.ExecuteNonQuery("create table " + table + " (id int, name varchar(20))", CommandType.Text);
                    var tx = dp.BeginTransaction();
                    // (MySQL runs ExecuteNonQuery as a script, without parameters)
                    dp.ExecuteNonQuery("insert into " + table + " values (0, 'Ann'), (1, 'Bob'), (2, 'Cy')", CommandType.Text);
                    // The insert is committed and the following delete rolled back, so the count
                    // below must still be 3.
                    dp.CommitTransaction(tx);
                    tx = dp.BeginTransaction();
                    dp.ExecuteNonQuery("delete from " + table, CommandType.Text);
                    dp.RollbackTransaction(tx);

                    // Convert.ToInt64 lets the check hold whatever integer type the provider
                    // returns for count(*).
                    Assert.Equal(3L, Convert.ToInt64(dp.ExecuteScalar("select count(*) from " + table, CommandType.Text)));
                    using (var r = dp.ExecuteReader("select name from " + table + " where id = @id", CommandType.Text,
                        dp.CreateParameter("@id", DbType.Int32, false, ParameterDirection.Input, 2)))
                    {
                        Assert.True(r.Read());
                        Assert.Equal("Cy", r.GetString(0));
                    }
                    var ds = new DataSet();
                    // With 0 as the limit all three rows come back, and FillDataset returns that
                    // count; ordered by name, row 1 is Bob.
                    Assert.Equal(3, dp.FillDataset("select * from " + table + " order by name", CommandType.Text, ds, 0));
                    Assert.Equal("Bob", ds.Tables[0].Rows[1]["name"]);
                }
                finally
                {
                    // Runs in finally so the table is dropped even when an assertion above failed.
                    dp.ExecuteNonQuerySilent("drop table " + table, CommandType.Text);
                }
            }
        }

        [Fact]
        public void PostgreSqlProviderRunsSql() { RunsSql(TestSettings.PgCs, typeof(PostgreSQLDataProvider)); }

        [Fact]
        public void MySqlProviderRunsSql() { RunsSql(TestSettings.MySqlCs, typeof(MySQLDataProvider)); }

        [Fact]
        public void PostgreSqlDateTimeParameterKeepsTimeOfDay()
        {
            using (var dp = Utilities.CreateDataProvider(TestSettings.PgCs, null))
            {
                // 13:45:10 must come back whole; a value that lost its time of day would read as
                // midnight and fail the equality.
                var at = new DateTime(2024, 5, 6, 13, 45, 10);
                Assert.Equal(at, Convert.ToDateTime(dp.ExecuteScalar("select @at", CommandType.Text,
                    dp.CreateParameter("@at", DbType.DateTime, false, ParameterDirection.Input, at))));
            }
        }

        [Fact]
        public void RowLimitKeepsOnlyTheLimitAndSays()
        {
            using (var dp = Utilities.CreateDataProvider(TestSettings.PgCs, null))
            {
                var ds = new DataSet();
                // generate_series yields 5 rows; with a limit of 3 the table keeps 3 rows and the
                // exception carries the limit.
                var ex = Assert.Throws<BaseDataProvider.MaxRowLimitReachedException>(() =>
                    dp.FillDataset("select generate_series(1, 5) as n", CommandType.Text, ds, 3));
                Assert.Equal(3, ex.RowLimit);
                Assert.Equal(3, ds.Tables[0].Rows.Count);
            }
        }

        [Fact]
        public void ErrorWhileFetchingRowsIsRaised()
        {
            // n runs from 1 to 5, so the row for n = 3 divides by 3 - 3 = 0 after rows 1 and 2
            // were sent; FillDataset is expected to raise that error rather than return the
            // partial table.
            using (var dp = Utilities.CreateDataProvider(TestSettings.PgCs, null))
                Assert.ThrowsAny<Exception>(() => dp.FillDataset("select 1 / (3 - n) as x from generate_series(1, 5) n", CommandType.Text, new DataSet(), 0));
        }

        [Fact]
        public void ServerErrorsGoToHandlersAndNoticesToListeners()
        {
            using (var dp = Utilities.CreateDataProvider(TestSettings.PgCs, null))
            {
                var notices = new List<string>();
                // RAISE NOTICE inside the DO block sends exactly one notice, whose text reaches
                // DbInfoMessage.
                dp.DbInfoMessage += (s, e) => notices.Add(e.Message);
                dp.ExecuteNonQuery("DO $$ BEGIN RAISE NOTICE 'hello from pg'; END $$", CommandType.Text);
                Assert.Equal(new[] { "hello from pg" }, notices);

                // With no handler attached the server error propagates as it is.
                Assert.ThrowsAny<Exception>(() => dp.ExecuteScalar("select * from no_such_table", CommandType.Text));
                var replaced = new InvalidOperationException("replaced");
                // A handler that sets ExceptionOverride makes the provider throw that exception in
                // place of the server's.
                dp.DataProviderException += (s, e) => e.ExceptionOverride = replaced;
                Assert.Same(replaced, Assert.ThrowsAny<Exception>(() => dp.ExecuteScalar("select * from no_such_table", CommandType.Text)));
                // The override handler stays attached; once a later handler sets Handled,
                // ExecuteNonQuery swallows the error and returns -1.
                dp.DataProviderException += (s, e) => e.Handled = true;
                Assert.Equal(-1, dp.ExecuteNonQuery("select * from no_such_table", CommandType.Text));
            }
        }
    }
}
