/*
 * Checks that the MySQL DDL generator reads a live MySQL or MariaDB database and scripts its
 * tables, keys, view and auto-increment column for Netezza and for Greenplum. The test first drops
 * and recreates two related tables and a view over them. Convert then runs a generator for one
 * target, collecting every object list and scripting all object types in one call. The Netezza
 * output is checked for columns, keys, type mapping, warnings, the view and a sequence. The
 * Greenplum output is checked for having no sequences and for its timestamp mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using VALRILIN.Generators.Base;
using VALRILIN.Generators.MySql;
using Xunit;

namespace Nordemex.MPP.Tests.Generators
{
    /// <summary>
    /// Needs a MySQL/MariaDB database the MYSQL_TEST_CS user may create tables and views in.
    /// </summary>
    public class MySqlGeneratorTests
    {
        static string ConnectionString
        {
            // MYSQL_TEST_CS, when set, replaces the local default.
            get { return Environment.GetEnvironmentVariable("MYSQL_TEST_CS") ?? "Server=127.0.0.1;Port=3306;Uid=nmtest;Pwd=nmtest;Database=nmtest"; }
        }

        static Dictionary<TargetObjectType, ScriptableEntityList> Convert(TargetDBType target)
        {
            var gen = new MySqlDDLGenerator { ConnectionString = ConnectionString, TargetDB = target };
            var lists = gen.GetObjectLists();
            // Passing every key of lists scripts all object types found; the result maps each type
            // to its scripted entities.
            return gen.ScriptObjects(lists, lists.Keys.ToList());
        }

        [Fact]
        public void MySqlGenerator_ConvertsTablesKeysAndViewForNetezzaAndGreenplum()
        {
            using (var cn = new MySqlConnection(ConnectionString))
            {
                cn.Open();
                // The drops run view first, then orders, then customers, because the view reads
                // both tables and orders references customers. Each statement runs in order on one
                // open connection.
                foreach (string sql in new[] {
                    "DROP VIEW IF EXISTS v_orders", "DROP TABLE IF EXISTS orders", "DROP TABLE IF EXISTS customers",
                    "CREATE TABLE customers (id INT AUTO_INCREMENT PRIMARY KEY, email VARCHAR(100) NOT NULL, code CHAR(8), created DATETIME, " +
                        "CONSTRAINT uq_email UNIQUE (email), CONSTRAINT uq_code UNIQUE (code)) ENGINE=InnoDB",
                    "CREATE TABLE orders (id INT PRIMARY KEY, customer_id INT NOT NULL, amount DECIMAL(10,2), note TEXT, " +
                        "CONSTRAINT fk_cust FOREIGN KEY (customer_id) REFERENCES customers(id) ON DELETE CASCADE) ENGINE=InnoDB",
                    "CREATE VIEW v_orders AS SELECT o.id, c.email, o.amount FROM orders o JOIN customers c ON c.id = o.customer_id" })
                    new MySqlCommand(sql, cn).ExecuteNonQuery();
            }

            var nz = Convert(TargetDBType.Netezza);
            var customers = (ScriptableEntityTable)nz[TargetObjectType.Table].Single(t => t.Name == "customers");
            var orders = (ScriptableEntityTable)nz[TargetObjectType.Table].Single(t => t.Name == "orders");
            Assert.Equal(new[] { "id", "email", "code", "created" }, customers.Columns.Select(c => c.Name));
            // The primary key was declared without a name, so the expected name is built from PK_
            // and the table name.
            Assert.Equal("PK_customers", customers.PkName);
            Assert.True(customers.FindColumn("id").IsAutoincrement);
            Assert.False(customers.FindColumn("email").Nullable);
            Assert.Equal("VARCHAR(100)", customers.FindColumn("email").TargetType, StringComparer.OrdinalIgnoreCase);
            // Each unique key keeps only its own columns.
            Assert.Equal(new[] { "code", "email" }, customers.UKs.Select(u => u.Columns.Single().Name).OrderBy(n => n));

            var fk = orders.FKs.Single();
            // Same rather than Equal: the key's PkTable must be the very customers object found
            // above.
            Assert.Same(customers, fk.PkTable);
            Assert.Equal("CASCADE", fk.OnDelete);
            Assert.Equal("customer_id", fk.FkColumns.Single().Name);
            Assert.Equal("id", fk.PkColumns.Single().Name);
            // TEXT is not a Netezza type: scripted as the widest VARCHAR, with a warning.
            Assert.Equal("VARCHAR(16000)", orders.FindColumn("note").TargetType);
            Assert.Contains(orders.Messages, m => m.Severity == GeneratorMessage.MessageSeverity.Warning && m.Message.Contains("[note]"));

            var view = (ScriptableEntityView)nz[TargetObjectType.View].Single();
            Assert.Equal("v_orders", view.Name);
            // The scripted view definition must end with a semicolon.
            Assert.EndsWith(";", view.Definition);
            // The auto-increment column becomes a Netezza sequence.
            var seq = (ScriptableEntitySequence)nz[TargetObjectType.Sequence].Single();
            // The sequence name is built as SEQ_, the table name, an underscore and the column
            // name.
            Assert.Equal("SEQ_customers_id", seq.Name);

            var gp = Convert(TargetDBType.Greenplum);
            // Greenplum output has no Sequence key at all rather than an empty list, so
            // ContainsKey is the check.
            Assert.False(gp.ContainsKey(TargetObjectType.Sequence));
            var gpCustomers = (ScriptableEntityTable)gp[TargetObjectType.Table].Single(t => t.Name == "customers");
            // The DATETIME column is expected as TIMESTAMP, compared case-insensitively.
            Assert.Equal("TIMESTAMP", gpCustomers.FindColumn("created").TargetType, StringComparer.OrdinalIgnoreCase);
            Assert.Single(gp[TargetObjectType.View]);
        }
    }
}
