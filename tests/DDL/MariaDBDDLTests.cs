using System.Data;
using System.IO;
using System.Linq;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using Xunit;

namespace Nordemex.MPP.Tests.DDL
{
    /// <summary>Script DB, the DDL editor and schema compare on MariaDB databases of their own.</summary>
    public partial class DDLTests
    {
        static string MyCs(string db) { return DatabaseUtils.ReplaceConnectionStringToken(TestSettings.MySqlCs, "Database", db); }

        /// <summary>A database with keys, indexes, an auto-increment column, a view, a function and a procedure; title names parent's third column.</summary>
        static void MyDb(string db, string title)
        {
            using (BaseDataProvider p = Utilities.CreateDataProvider(TestSettings.MySqlCs))
                foreach (string s in new[] { "drop database if exists " + db, "create database " + db, "use " + db,
                    "create table parent (id int not null auto_increment primary key, code varchar(20) not null, " + title + " varchar(50), constraint uq_code unique (code))",
                    "create index ix_" + title + " on parent (" + title + ")",
                    "create table child (id int not null auto_increment primary key, parent_id int not null, qty int, index ix_qty (qty), " +
                        "constraint fk_parent foreign key (parent_id) references parent (id))",
                    "create view v_child as select c.id, p." + title + " from child c join parent p on p.id = c.parent_id",
                    "create function f_double(x int) returns int deterministic return x * 2",
                    "create procedure p_count() select count(*) from child" })
                    p.ExecuteNonQuery(s, CommandType.Text);
        }

        [Fact]
        public void ScriptDBOnMariaDBWritesTheForeignKeyAndAnNhs()
        {
            MyDb("nmtest_ddl", "name");
            string sql = File.ReadAllText(ScriptDB(SqlUtils.SqlOuputFileType.SQL, Path.Combine(Dir, "my.sql"), MyCs("nmtest_ddl")));
            Assert.Matches(@"(?s)ALTER TABLE child\s+ADD CONSTRAINT fk_parent FOREIGN KEY \(parent_id\)\s+REFERENCES parent \(id\)", sql);
            Assert.Contains("CREATE INDEX ix_name ON parent (name)", sql);

            ScriptDB(SqlUtils.SqlOuputFileType.XML, Path.Combine(Dir, "my.nhs"), MyCs("nmtest_ddl"));
            DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance();
            ds.ReadXml(Path.Combine(Dir, "my.nhs"));
            Assert.Equal("parent", ds.FKs.Single().PkTable);
            Assert.Single(EditorsOpened);
        }
    }
}
