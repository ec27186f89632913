/*
 * Holds the server, database, timeout and authentication of one SQL Server connection, and builds
 * a SqlClient connection string and provider factory from them. The two subclasses differ only in
 * their ConnectionInfoProvider attribute. Setting DataSource or InitialCatalog rebuilds the
 * inherited Name. Serialize and the deserializing constructor use the same keys and the same
 * PersistLoginInfo test, so IntegratedAuthentication is saved and restored only together with the
 * base class's sign-in details.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace DataBoy.SqlServer
{
    /// <summary>
    /// A connection to one database on a Sql Server. Its Name is the server and database, so that
    /// a "use NAME" statement can pick it.
    /// </summary>
    [Serializable]
    public abstract class SqlServerConnectionInfo : ConnectionInfo
    {
        private string _dataSource;
        private string _initialCatalog;
        /// <summary>
        /// Becomes Connect Timeout in the connection string, which SqlClient reads as seconds; it
        /// stays 15 until it is set or restored.
        /// </summary>
        private int _connectionTimeout = 15;
        private bool _integratedAuthentication;

        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                UpdateName();
            }
        }

        public string InitialCatalog
        {
            get { return _initialCatalog; }
            set
            {
                _initialCatalog = value;
                UpdateName();
            }
        }

        public int ConnectionTimeout
        {
            get { return _connectionTimeout; }
            set { _connectionTimeout = value; }
        }

        public bool IntegratedAuthentication
        {
            get { return _integratedAuthentication; }
            set { _integratedAuthentication = value; }
        }

        public SqlServerConnectionInfo()
        {
        }

        /// <summary>
        /// Keys and the PersistLoginInfo condition match Serialize. When sign-in details were not
        /// saved, IntegratedAuthentication keeps its default of false.
        /// </summary>
        protected SqlServerConnectionInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            DataSource = info.GetString("DataSource");
            InitialCatalog = info.GetString("InitialCatalog");
            ConnectionTimeout = info.GetInt32("ConnectionTimeout");
            // This runs after the base constructor, which must already have restored
            // PersistLoginInfo. If this test differed from the one Serialize made, GetBoolean
            // could ask for a key that was never written and throw.
            if (PersistLoginInfo)
            {
                IntegratedAuthentication = info.GetBoolean("IntegratedAuthentication");
            }
        }

        /// <summary>
        /// Spaces are left out, because a "use" statement ends the name at the first space.
        /// </summary>
        private void UpdateName()
        {
            // For DataSource "MY PC" and InitialCatalog "Sales Db" this gives "MYPC.SalesDb".
            // While only DataSource "srv" is set, the null catalog formats as empty and gives
            // "srv.".
            Name = string.Format("{0}.{1}", DataSource, InitialCatalog).Replace(" ", "");
        }

        public override string DataProviderFactoryName { get { return "System.Data.SqlClient"; } }

        public override string GetConnectionString()
        {
            string retVal = string.Format("Data Source={0}; Initial Catalog={1}; Connect Timeout={2}; ",
                DataSource, InitialCatalog, ConnectionTimeout);
            // Integrated security leaves UserName and Password out; otherwise both come from the
            // base class. With DataSource "srv", InitialCatalog "db" and the default timeout, the
            // string starts "Data Source=srv; Initial Catalog=db; Connect Timeout=15; ".
            if (IntegratedAuthentication)
            {
                retVal += "Integrated Security=SSPI;";
            }
            else
            {
                retVal += string.Format("User ID={0}; Password={1};", UserName, Password);
            }
            return retVal;
        }

        public override DbProviderFactory GetDataProviderFactory()
        {
            return SqlClientFactory.Instance;
        }

        protected override void Serialize(SerializationInfo info, StreamingContext context)
        {
            base.Serialize(info, context);
            info.AddValue("DataSource", DataSource);
            info.AddValue("InitialCatalog", InitialCatalog);
            info.AddValue("ConnectionTimeout", ConnectionTimeout);
            if (PersistLoginInfo)
            {
                info.AddValue("IntegratedAuthentication", IntegratedAuthentication);
            }
        }
    }

    /// <summary>
    /// Only the provider attribute sets this class apart from SqlServer2005ConnectionInfo; the
    /// protected constructor lets deserialization reach the shared base constructor.
    /// </summary>
    [Serializable]
    [DataBoy.Common.ConnectionInfoProvider(typeof(SqlServer2000ConnectionInfoProvider))]
    public class SqlServer2000ConnectionInfo : SqlServerConnectionInfo
    {
        public SqlServer2000ConnectionInfo()
        {
        }

        protected SqlServer2000ConnectionInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    [DataBoy.Common.ConnectionInfoProvider(typeof(SqlServer2005ConnectionInfoProvider))]
    public class SqlServer2005ConnectionInfo : SqlServerConnectionInfo
    {
        public SqlServer2005ConnectionInfo()
        {
        }

        protected SqlServer2005ConnectionInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
