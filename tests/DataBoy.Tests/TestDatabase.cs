using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataBoy.Common;
using DataBoy.SqlServer;
using DataBoy.StandIn;
using Mono.Data.Sqlite;
using Xunit;

// The tests share ApplicationEnvironment and create Windows Forms controls: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataBoy.Tests
{
    /// <summary>
    /// Makes sample SQLite databases in a folder of their own, points the stand-ins at it and runs
    /// the SQL Server stand-in on a free loopback port.
    /// </summary>
    internal static class TestDatabase
    {
        public const string SampleSql = @"
create table Customer (Id integer primary key, Name nvarchar(50) not null, City varchar(30), Photo blob);
create index IX_Customer_City on Customer (City);
create table OrderLine (OrderId int, LineNo int, Product nvarchar(40), primary key (OrderId, LineNo));
create view CustomerNames as select Name from Customer;
insert into Customer values (1, 'Ann', 'Oslo', x'0102'), (2, 'Bob', null, null);
insert into OrderLine values (1, 1, 'Pen');";

        public static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "databases");
        private static readonly TdsServer Server;

        static TestDatabase()
        {
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("DATABOY_STANDIN_DATA", Folder);
            Server = new TdsServer(0);
            Server.Start();
        }

        /// <summary>
        /// Creates NAME.db with the sample tables and returns its path.
        /// </summary>
        public static string Create(string name)
        {
            string path = Path.Combine(Folder, name + ".db");
            File.Delete(path);
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + path))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = SampleSql;
                    command.ExecuteNonQuery();
                }
            }
            return path;
        }

        public static T SqlServer<T>(string database) where T : SqlServerConnectionInfo, new()
        {
            T connInfo = new T();
            connInfo.DataSource = "localhost," + Server.Port;
            connInfo.InitialCatalog = database;
            connInfo.UserName = "sa";
            connInfo.Password = "secret";
            return connInfo;
        }

        /// <summary>
        /// Runs SQL as a query tab does, and fails on an error.
        /// </summary>
        public static void Run(ConnectionInfo connInfo, string sql)
        {
            List<DataTable> tables;
            List<string> messages;
            bool exceptionOccur;
            SqlHelper.ExecuteSqlStatement(connInfo, SqlParser.ParseTextToSql(sql), out tables, out messages, out exceptionOccur);
            Assert.False(exceptionOccur, string.Join(" ", messages));
        }

        /// <summary>
        /// A site host whose data explorer holds the given connections, as Form1 sets it up.
        /// </summary>
        public static DataExplorerPanel UseExplorer(params ConnectionInfo[] connections)
        {
            DataExplorerPanel explorer = new DataExplorerPanel();
            foreach (ConnectionInfo connInfo in connections)
            {
                explorer.GetConnectionInfos().Add(connInfo.Name, connInfo);
            }
            SiteHost siteHost = new SiteHost();
            siteHost.AddService<IConnectionInfoManager>(new ConnectionInfoManager());
            siteHost.AddService<IDataExplorerService>(explorer);
            ApplicationEnvironment.SiteHost = siteHost;
            ApplicationEnvironment.Options = new Options();
            return explorer;
        }

        /// <summary>
        /// Checks the sample database's tables, columns, keys and indexes.
        /// </summary>
        public static void AssertSampleSchema(DatabaseSchema schema)
        {
            Assert.Equal(new[] { "Customer", "OrderLine" }, schema.Tables.Keys.ToArray());
            Table customer = schema.Tables["Customer"];
            Assert.Equal(new[] { "Id", "Name", "City", "Photo" }, customer.Columns.Keys.ToArray());
            Assert.True(customer.Columns["Id"].IsPrimary);
            Assert.False(customer.Columns["Name"].IsPrimary);
            Assert.False(customer.Columns["Name"].IsNullable);
            Assert.True(customer.Columns["City"].IsNullable);
            Assert.Equal(new[] { "City" }, customer.Indexes["IX_Customer_City"].Columns.Keys.ToArray());
            Assert.False(customer.Indexes["IX_Customer_City"].IsPrimary);
            Index customerKey = customer.Indexes.Values.Single(i => i.IsPrimary);
            Assert.Equal(new[] { "Id" }, customerKey.Columns.Keys.ToArray());
            Table orderLine = schema.Tables["OrderLine"];
            Assert.True(orderLine.Columns["OrderId"].IsPrimary && orderLine.Columns["LineNo"].IsPrimary);
            Index orderKey = orderLine.Indexes.Values.Single(i => i.IsPrimary);
            Assert.True(orderKey.IsUnique);
            Assert.Equal(new[] { "OrderId", "LineNo" }, orderKey.Columns.Keys.ToArray());
        }

        /// <summary>
        /// Runs action, closing each message box that it shows as a user's OK would.
        /// </summary>
        public static void AnswerMessages(Action action)
        {
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Shows a control in a form so that its Load runs and its bindings fill.
        /// </summary>
        public static Form Show(Control control)
        {
            Form form = new Form();
            form.Size = new System.Drawing.Size(800, 600);
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }
    }
}
