/*
 * Abstract SQL Server Compact connection that adds a database path to the base name and login. It
 * builds a connection string from that path and loads the provider factory from an
 * assembly-qualified type name that each concrete subclass supplies. Database is serialized under
 * its own key after the base fields.
 */
using System;
using System.Runtime.Serialization;

namespace DataBoy.SqlCe
{
    [Serializable]
    public abstract class SqlCeConnectionInfo : ConnectionInfo
    {
        /// <summary>
        /// Chains to the full constructor with an empty name, database and password.
        /// </summary>
        public SqlCeConnectionInfo() : this(string.Empty, string.Empty, string.Empty)
        {  
        }

        public SqlCeConnectionInfo(string name, string database) : this(name, database, string.Empty)
        {
        }

        public SqlCeConnectionInfo(string name, string database, string password)
        {
            this.Name = name;
            this.Database = database;
            this.Password = password;
        }


        /// <summary>
        /// The base constructor restores the name and login first; then the Database key written by
        /// the Serialize override is read.
        /// </summary>
        protected SqlCeConnectionInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Database = info.GetString("Database");
        }

        private string _database;
        /// <summary>
        /// Get the name of the database
        /// </summary>   
        public string Database 
        { 
            get { return _database; } 
            set { _database = value; } 
        } 
      
        /// <summary>
        /// Get the connection string to connecto to database
        /// </summary>   
        public override string GetConnectionString()
        {
            // With Database "app.sdf" and Password "pw" the result is "Data Source=app.sdf;
            // Password=pw;Max Database Size=4000; Max Buffer Size =4000". An empty password leaves
            // out the Password part.
            string connString = "Data Source=" + this.Database;
            if (this.Password.Length > 0)
            {
                connString += "; Password=" + this.Password;
            }
            connString += ";Max Database Size=4000; Max Buffer Size =4000";
  
            return connString;
        }

        /// <summary>
        /// The assembly-qualified name of the SqlCeProviderFactory of this version.
        /// </summary>
        protected abstract string DataProviderFactoryAssemblyQualifiedName { get; }

        /// <summary>
        /// Returns null when the compact provider cannot be loaded.
        /// </summary>
        public override System.Data.Common.DbProviderFactory GetDataProviderFactory()
        {
            // Returns null when the type name cannot be resolved, when resolving it throws, or
            // when the type has no usable static Instance field. Callers therefore get null rather
            // than an exception if the provider assembly is absent.
            try
            {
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

        protected override void Serialize(SerializationInfo info, StreamingContext context)
        {
            base.Serialize(info, context);
            info.AddValue("Database", Database);
        }
    }
}
