/*
 * Runs each database provider's schema extraction, connection test and statement execution against
 * databases made by TestDatabase, and round-trips a connection through serialization. Each test
 * calls TestDatabase.Create before it connects, except where a missing database is the point. Each
 * check reads DatabaseSchema's dictionaries by name.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataBoy.Common;
using DataBoy.Oracle;
using DataBoy.SqlCe;
using DataBoy.SqlServer;
using Xunit;

namespace DataBoy.Tests
{
    /// <summary>
    /// Each kind of connection against its stand-in, through the provider that DataBoy runs.
    /// </summary>
    public class HostTests
    {
        [Fact]
        public void SqlServer2000ProviderExtractsTheSchema()
        {
            TestDatabase.Create("Ss2000");
            SqlServer2000ConnectionInfo connInfo = TestDatabase.SqlServer<SqlServer2000ConnectionInfo>("Ss2000");
            // Both a procedure and a function are created, yet only the procedure is expected in
            // StoredProcs, so functions are not counted.
            TestDatabase.Run(connInfo, "create procedure ListCustomers as select * from Customer;\r\ncreate function CountCustomers() returns int as begin return 2 end;");
            DatabaseSchema schema = new SqlServer2000ConnectionInfoProvider().ExtractSchema(connInfo);
            TestDatabase.AssertSampleSchema(schema);
            // Checks that the 2000 provider reads the nvarchar length as 50.
            Assert.Equal(50, schema.Tables["Customer"].Columns["Name"].Size);
            Assert.True(schema.Tables["Customer"].Indexes.Values.Single(i => i.IsPrimary).IsClustered);
            Assert.Equal(new[] { "CustomerNames" }, schema.Views.Keys.ToArray());
            Assert.Equal(new[] { "ListCustomers" }, schema.StoredProcs.Keys.ToArray());
        }

        [Fact]
        public void SqlServer2005ProviderExtractsTheSchema()
        {
            TestDatabase.Create("Ss2005");
            SqlServer2005ConnectionInfo connInfo = TestDatabase.SqlServer<SqlServer2005ConnectionInfo>("Ss2005");
            TestDatabase.Run(connInfo, "create procedure ListCustomers as select * from Customer;\r\ncreate function CountCustomers() returns int as begin return 2 end;");
            DatabaseSchema schema = new SqlServer2005ConnectionInfoProvider().ExtractSchema(connInfo);
            TestDatabase.AssertSampleSchema(schema);
            Assert.True(schema.Tables["Customer"].Indexes.Values.Single(i => i.IsPrimary).IsClustered);
            // Only the primary key is clustered; the ordinary index must report false.
            Assert.False(schema.Tables["Customer"].Indexes["IX_Customer_City"].IsClustered);
            Assert.Equal(new[] { "CustomerNames" }, schema.Views.Keys.ToArray());
            Assert.Equal(new[] { "ListCustomers" }, schema.StoredProcs.Keys.ToArray());
        }

        [Fact]
        public void SqlCeProviderExtractsTheSchema()
        {
            SqlCe31ConnectionInfo connInfo = new SqlCe31ConnectionInfo();
            // Create returns the database path, which is what a compact connection takes.
            connInfo.Database = TestDatabase.Create("Compact");
            DatabaseSchema schema = new SqlCe31ConnectionInfoProvider().ExtractSchema(connInfo);
            TestDatabase.AssertSampleSchema(schema);
            // Checks that the column length is read for the compact provider too.
            Assert.Equal(30, schema.Tables["Customer"].Columns["City"].Size);
        }

        [Fact]
        public void OracleProviderExtractsTheSchema()
        {
            TestDatabase.Create("Ora");
            // The first argument is the same name given to Create.
            OracleConnectionInfo connInfo = new OracleConnectionInfo("Ora", "scott", "tiger");
            TestDatabase.Run(connInfo, "create or replace procedure TouchCustomers as begin null; end;");
            DatabaseSchema schema = new OracleConnectionInfoProvider().ExtractSchema(connInfo);
            TestDatabase.AssertSampleSchema(schema);
            Assert.Equal(new[] { "CustomerNames" }, schema.Views.Keys.ToArray());
            Assert.Equal(new[] { "TouchCustomers" }, schema.StoredProcs.Keys.ToArray());
        }

        [Fact]
        public void MissingDatabasesFailTheConnectionTest()
        {
            SqlCe31ConnectionInfo compact = new SqlCe31ConnectionInfo();
            compact.Database = System.IO.Path.Combine(TestDatabase.Folder, "none.sdf");
            // None of the three "none" databases were created, so each test returns false.
            Assert.False(SqlHelper.TestConnection(compact));
            Assert.False(SqlHelper.TestConnection(new OracleConnectionInfo("none", "scott", "tiger")));
            Assert.False(SqlHelper.TestConnection(TestDatabase.SqlServer<SqlServer2005ConnectionInfo>("none")));
            // The final true shows that the connection test does succeed once the database exists.
            TestDatabase.Create("Exists");
            Assert.True(SqlHelper.TestConnection(TestDatabase.SqlServer<SqlServer2005ConnectionInfo>("Exists")));
        }

        /// <summary>
        /// Queries, a change, a create table that reports no count, a switch with "use" to another
        /// connection, and an error that ends the run.
        /// </summary>
        [Fact]
        public void ExecuteSqlStatementRunsQueriesChangesUseAndStopsAtAnError()
        {
            TestDatabase.Create("First");
            TestDatabase.Create("Second");
            SqlServer2005ConnectionInfo first = TestDatabase.SqlServer<SqlServer2005ConnectionInfo>("First");
            OracleConnectionInfo second = new OracleConnectionInfo("Second", "scott", "tiger");
            // Both connections are registered so that "use Second" can find the second one by
            // name.
            TestDatabase.UseExplorer(first, second);

            List<DataTable> tables;
            List<string> messages;
            bool exceptionOccur;
            SqlHelper.ExecuteSqlStatement(first, SqlParser.ParseTextToSql(string.Join("\r\n", new[] {
                "update Customer set City = 'Rome';",
                "create table Product (Sku varchar(20) primary key);",
                "select Name, City from Customer;",
                "use Second;",
                "insert into Customer (Id, Name) values (3, 'Cy');",
                "select count(*) from Customer;",
                "select * from Missing;",
                "select 1;" })), out tables, out messages, out exceptionOccur);

            // The Missing table fails, so "select 1" never runs: two result tables and six
            // messages.
            Assert.True(exceptionOccur);
            // Worked trace: the update (2 rows) gives message 0, create table message 1, the first
            // select table 0 and message 2, "use" gives no message, the insert message 3, the
            // count table 1 and message 4, and the error message 5.
            Assert.Equal(2, tables.Count);
            // The update ran before the select, so both Customer rows already read Rome.
            Assert.Equal("Rome", tables[0].Rows[1]["City"]);
            // Second starts with two customers; after the insert the count is 3, returned as a
            // long.
            Assert.Equal(3L, tables[1].Rows[0][0]);
            Assert.Equal("2 rows affected.", messages[0]);
            // A create table reports no count, so -1 is printed as is.
            Assert.Equal("-1 rows affected.", messages[1]);
            Assert.Equal("2 rows selected.", messages[2]);
            Assert.Equal("1 rows affected.", messages[3]);
            Assert.Contains("no such table: Missing", messages[5]);
            Assert.Equal(6, messages.Count);
        }

        /// <summary>
        /// With PersistLoginInfo the copy keeps the whole connection string; without it the catalog
        /// survives and the user name and password come back empty.
        /// </summary>
        [Fact]
        public void ConnectionInfoKeepsItsLoginOnlyWhenPersisted()
        {
            SqlServer2000ConnectionInfo connInfo = TestDatabase.SqlServer<SqlServer2000ConnectionInfo>("Sales");
            connInfo.PersistLoginInfo = true;
            SqlServer2000ConnectionInfo copy = (SqlServer2000ConnectionInfo)ConnectionInfo.Deserialize(connInfo.Serialize());
            Assert.Equal(connInfo.GetConnectionString(), copy.GetConnectionString());
            Assert.Equal(connInfo.Name, copy.Name);

            connInfo.PersistLoginInfo = false;
            copy = (SqlServer2000ConnectionInfo)ConnectionInfo.Deserialize(connInfo.Serialize());
            Assert.Equal("Sales", copy.InitialCatalog);
            Assert.Equal(string.Empty, copy.UserName);
            Assert.Equal(string.Empty, copy.Password);
        }
    }
}
