/*
 * Checks that StatementBase.Parse, run over a whole string, builds a SelectStatement with the
 * right select clauses, columns, joins and WHERE conditions. Each part is flattened to a
 * "part|part" string so that a list can be compared in one assertion.
 */
using System.Linq;
using Nordemex.MPP.Common;
using Nordemex.MPP.Sql;
using Xunit;

namespace Nordemex.MPP.Tests.Sql
{
    public class SelectParserTests
    {
        [Fact]
        public void ParsesSelectWithJoinsAliasesAndWhere()
        {
            string sql = "SELECT c.id, c.name AS cname, SUM(o.total) total FROM customers c LEFT OUTER JOIN orders o ON o.cust_id = c.id "
                + "WHERE c.active = 1 AND o.day BETWEEN 1 AND 5 OR o.total > 10";
            int stop;
            var select = (SelectStatement)StatementBase.Parse(sql, 0, sql.Length, out stop);

            var clause = select.SelectClauses.Single();
            // An empty alias shows as nothing after the bar; an alias is taken both with AS and
            // without it.
            Assert.Equal(new[] { "c.id|", "c.name|cname", "SUM(o.total)|total" }, clause.Columns.Select(c => c.Expression + "|" + c.Alias));
            var joins = clause.From.Joins;
            // The first table has join type None and an empty ON; spaces are removed from ON
            // before comparing.
            Assert.Equal(new[] { "customers|c|None|", "orders|o|Left|o.cust_id=c.id" },
                joins.Select(j => j.TableName + "|" + j.Alias + "|" + j.Type + "|" + j.On.Replace(" ", "")));
            // BETWEEN's own AND stays inside its condition.
            Assert.Equal(new[] { "Unknown:c.active = 1", "And:o.day BETWEEN 1 AND 5", "Or:o.total > 10" },
                clause.Where.Conditions.Select(c => c.Operand + ":" + c.Content));
        }

        [Fact]
        public void ParsesSetOperatorEndingInSemicolonBeforeNextStatement()
        {
            string sql = "SELECT a FROM t UNION SELECT b FROM u; SELECT 1";
            int stop;
            var select = (SelectStatement)StatementBase.Parse(sql, 0, sql.Length, out stop);

            // UNION yields two select clauses in one statement; parsing stops at the semicolon, so
            // SELECT 1 is not part of the result.
            Assert.Equal(new[] { "a", "b" }, select.SelectClauses.Select(c => c.Columns.Single().Expression));
        }
    }
}
