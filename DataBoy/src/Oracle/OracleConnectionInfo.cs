/*
 * Describes an Oracle connection: it holds a data source and either integrated or
 * user-and-password login, builds a connection string from them, and loads the Oracle client
 * provider factory by reflection. Setting DataSource also sets the inherited Name. Serialization
 * always writes DataSource, but writes the authentication flag only when PersistLoginInfo is set.
 * The deserializing constructor reads it back under the same condition, so the two must stay in
 * step.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace DataBoy.Oracle
{
    [Serializable]
    [DataBoy.Common.ConnectionInfoProvider(typeof(OracleConnectionInfoProvider))]
    public class OracleConnectionInfo : ConnectionInfo
    {
        #region Server

        string _dataSource;
        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                // Name follows the data source, so every assignment, including those in the
                // constructors, renames the connection.
                Name = DataSource;
            }
        }
        #endregion

        #region Authentication

        bool _integratedAuthentication;
        public bool IntegratedAuthentication
        {
            get { return _integratedAuthentication; }
            set
            {
                _integratedAuthentication = value;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Defaults to an empty data source and empty credentials, with user-and-password login.
        /// </summary>
        public OracleConnectionInfo() : this(String.Empty, String.Empty, String.Empty) { }

        public OracleConnectionInfo(string dataSource, string userName, string password)
        {
            DataSource = dataSource;
            UserName = userName;
            Password = password;
            IntegratedAuthentication = false;
        }

        public OracleConnectionInfo(string dataSource)
            : this(dataSource, String.Empty, String.Empty)
        {
            // This runs after the chained constructor has set the flag to false, so it overrides
            // it, and the credentials stay empty.
            IntegratedAuthentication = true;
        }

        protected OracleConnectionInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            DataSource = info.GetString("DataSource");
            // The key exists only if Serialize wrote it under this same condition; otherwise the
            // flag keeps its default of false.
            if (this.PersistLoginInfo == true)
            {
                IntegratedAuthentication = info.GetBoolean("IntegratedAuthentication");
            }
        }
        #endregion

        public override string DataProviderFactoryName { get { return "System.Data.OracleClient"; } }

        string DataProviderFactoryAssemblyQualifiedName { get { return "System.Data.OracleClient.OracleClientFactory, System.Data.OracleClient, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"; } }

        /// <summary>
        /// Gets the connection string.
        /// </summary>
        public override string GetConnectionString()
        {
            // For example, data source "orcl" with user "u" and password "p" gives "Data
            // Source=orcl; User Id=u; Password=p;".
            string retVal = String.Format("Data Source={0}; ", DataSource

            );

            if (IntegratedAuthentication == true)
            {
                retVal += "Integrated Security=yes;";
            }
            else
            {
                retVal += String.Format("User Id={0}; Password={1};", UserName, Password);
            }
            return retVal;
        }
        public override System.Data.Common.DbProviderFactory GetDataProviderFactory()
        {
            try
            {
                // Type.GetType returns null when the type cannot be resolved. That case and any
                // exception from the lookup or instance creation both give null, so callers must
                // check for null.
                Type t = Type.GetType(DataProviderFactoryAssemblyQualifiedName);
                if (t == null)
                {
                    return null;
                }
                return GetDataProviderFactoryInstance(t);
            }
            catch (Exception)
            {
                return null;
            }
        }


        #region ISerializable Members

        protected override void Serialize(SerializationInfo info, StreamingContext context)
        {
            base.Serialize(info, context);
            //Serialize our properties.
            info.AddValue("DataSource", DataSource);
            // This must match the condition in the deserializing constructor.
            if (PersistLoginInfo == true)
            {
                info.AddValue("IntegratedAuthentication", IntegratedAuthentication);
            }
        }

        #endregion
    }
}
