// Stand-in code, not a database client: the ADO.NET classes behind the SQL Server Compact and
// Oracle stand-ins' provider factories. They run each command on a SQLite file (StandInCatalog).
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace DataBoy.StandIn
{
    internal sealed class StandInConnection : DbConnection
    {
        private readonly Func<string, string> _pathOf;
        private readonly string _hostViews;
        private readonly string _schemas;
        private readonly string _createProcedure;
        private string _connectionString = string.Empty;
        private SqliteConnection _sqlite;

        /// <param name="pathOf">Finds the database file from the connection string.</param>
        /// <param name="hostViews">The host's catalog views.</param>
        /// <param name="schemas">The catalog schema names that Rewrite maps, or null.</param>
        /// <param name="createProcedure">The host's create procedure pattern for KeepProcedure, or
        /// null where the host has no procedures.</param>
        public StandInConnection(Func<string, string> pathOf, string hostViews, string schemas, string createProcedure = null)
        {
            _pathOf = pathOf;
            _hostViews = hostViews;
            _schemas = schemas;
            _createProcedure = createProcedure;
        }

        internal SqliteConnection Sqlite
        {
            get
            {
                if (_sqlite == null)
                {
                    throw new InvalidOperationException("The connection is not open.");
                }
                return _sqlite;
            }
        }

        internal string Schemas
        {
            get { return _schemas; }
        }

        internal string CreateProcedure
        {
            get { return _createProcedure; }
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value ?? string.Empty; }
        }

        public override string Database { get { return string.Empty; } }

        public override string DataSource { get { return _pathOf(_connectionString); } }

        /// <summary>
        /// A fixed text, where an Oracle connection reports the server's version.
        /// </summary>
        public override string ServerVersion { get { return "stand-in"; } }

        public override ConnectionState State
        {
            get { return _sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public override void Open()
        {
            if (_sqlite == null)
            {
                _sqlite = StandInCatalog.Open(_pathOf(_connectionString), _hostViews);
            }
        }

        public override void Close()
        {
            if (_sqlite != null)
            {
                _sqlite.Dispose();
                _sqlite = null;
            }
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return Sqlite.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new StandInCommand(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The value of one key of a connection string, or an empty string.
        /// </summary>
        public static string ValueOf(string connectionString, string key)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object value;
            return builder.TryGetValue(key, out value) ? value.ToString() : string.Empty;
        }
    }

    internal sealed class StandInCommand : DbCommand
    {
        private readonly SqliteCommand _inner = new SqliteCommand();
        private StandInConnection _connection;

        public StandInCommand(StandInConnection connection)
        {
            _connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbTransaction DbTransaction { get; set; }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (StandInConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return _inner.Parameters; }
        }

        protected override DbParameter CreateDbParameter()
        {
            return _inner.CreateParameter();
        }

        /// <summary>
        /// Does nothing, so a running command goes on to its end, unlike OracleCommand, whose
        /// Cancel tries to stop it.
        /// </summary>
        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        public override int ExecuteNonQuery()
        {
            // A create or drop procedure statement only adds or removes a catalog name and returns
            // -1, where Oracle would compile, store or drop the procedure itself.
            if (StandInCatalog.KeepProcedure(_connection.Sqlite, CommandText, _connection.CreateProcedure))
            {
                return -1;
            }
            return Bind().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return Bind().ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Bind().ExecuteReader(behavior);
        }

        private SqliteCommand Bind()
        {
            _inner.Connection = _connection.Sqlite;
            _inner.CommandText = StandInCatalog.Rewrite(CommandText, _connection.Schemas);
            return _inner;
        }
    }

    internal sealed class StandInDataAdapter : DbDataAdapter
    {
    }
}
