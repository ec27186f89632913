/*
 * Abstract base for a saved database connection: it holds a display name and an optional login,
 * and can turn any concrete connection into a Base64 string and back again. Subclasses supply the
 * connection string and the provider factory. GetDataProviderFactoryInstance helps them by reading
 * a public static Instance field from a factory type. Serialization goes through ISerializable:
 * GetObjectData forwards to the virtual Serialize, which subclasses extend after calling the base,
 * and the protected constructor reads the same keys back. UserName and Password are written only
 * when PersistLoginInfo is true, so otherwise a restored object keeps its empty defaults.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DataBoy
{
    /// <summary>
    /// Container for connection specific information. 
    /// </summary>
    [Serializable]
    public abstract class  ConnectionInfo : ISerializable
    { 
        public ConnectionInfo()
        {
        }

        /// <summary>
        /// Deserialization constructor used by the formatter; subclasses chain to it with
        /// base(info, context). The key names must match those written in Serialize, because
        /// SerializationInfo throws when a requested key is absent.
        /// </summary>
        protected ConnectionInfo(SerializationInfo info, StreamingContext context)
        {
            Name = info.GetString("Name");
            PersistLoginInfo = info.GetBoolean("PersistLoginInfo");
            // The login keys exist in the stream only when the flag was true at serialization
            // time, so they are read under the same condition.
            if (PersistLoginInfo)
            {
                UserName = info.GetString("UserName");
                Password = info.GetString("Password");
            }
        }
   
        #region Data Members

        private string _name;
        /// <summary>
        /// Both start as empty strings, so a login that was not persisted reads as empty rather
        /// than null after a round trip.
        /// </summary>
        private string _userName = string.Empty;
        private string _password = string.Empty;
        private bool _persistLoginInfo;
        #endregion

        #region Properties
        /// <summary>
        /// Get the data provider factory name for this connection.
        /// </summary>
        public abstract string DataProviderFactoryName { get; }

        /// <summary>
        /// Get the username for database authentication.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// Get the password for database authentication.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Get the name of this connection info. Which is stored in the repository.
        /// </summary>
        public virtual string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Get a bool which shows whether to persist login information or not.
        /// </summary>
        public bool PersistLoginInfo
        {
            get { return _persistLoginInfo; }
            set { _persistLoginInfo = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Get the connection string.
        /// </summary>
        /// <returns>A string representation for connection string.</returns>
        public abstract string GetConnectionString();

        /// <summary>
        /// Get the provider factory instance for the database.
        /// </summary>
        /// <returns>The provider provider factory.</returns>
        public abstract System.Data.Common.DbProviderFactory GetDataProviderFactory();
       
        /// <summary>
        /// The name is what list and combo controls display for this object. It is null if Name was
        /// never set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Looks only for a public static field called Instance that is declared on the given type
        /// itself; inherited fields are ignored. The field's type must be a strict subclass of
        /// DbProviderFactory. It returns null when no such field exists, when the field holds null,
        /// or when reflection throws. It throws only when type is null.
        /// </summary>
        protected System.Data.Common.DbProviderFactory GetDataProviderFactoryInstance(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type", "'type' cannot be null.");
            }

            try
            {
                System.Data.Common.DbProviderFactory factory;

                // Check for field first
                FieldInfo field = type.GetField("Instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null && field.FieldType.IsSubclassOf(typeof(System.Data.Common.DbProviderFactory)))
                {
                    object result = field.GetValue(null);
                    if (result != null)
                    {
                        factory = (System.Data.Common.DbProviderFactory)result;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
                
                return factory;
            }
            catch (Exception)
            {
                return null;

            }
        }
        #endregion

 

        #region copyable implemantation 
        /// <summary>
        /// BinaryFormatter writes the object through GetObjectData, and the bytes are
        /// Base64-encoded so the result can be stored as plain text. Deserialize reverses this.
        /// </summary>
        public  string  Serialize()
        {
            BinaryFormatter bf = new BinaryFormatter();

            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, this);
                string result = Convert.ToBase64String(ms.ToArray());
                ms.Close();
                return result;
            }
        }

        /// <summary>
        /// Convert.FromBase64String throws FormatException for text that is not Base64. The binder
        /// throws SerializationException for any type name it cannot resolve or that is not a
        /// ConnectionInfo.
        /// </summary>
        public static ConnectionInfo Deserialize(string serializedString)
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new ConnectionInfoBinder();

            using (MemoryStream ms = new MemoryStream())
            {

                byte[] bc = Convert.FromBase64String(serializedString);
                ms.Write(bc, 0, bc.Length);
                // The stream position is at the end after writing, so it is rewound so the
                // formatter reads from the first byte.
                ms.Position = 0;

                ConnectionInfo result = (ConnectionInfo)bf.Deserialize(ms);
                ms.Close();
                return result;
            }
        }

        /// <summary>
        /// Overrides add their own keys after calling this base method. Each key must be read back
        /// by the matching deserialization constructor.
        /// </summary>
        protected virtual void Serialize(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);   
            info.AddValue("PersistLoginInfo", PersistLoginInfo);
            if (PersistLoginInfo)
            {
                info.AddValue("UserName", UserName);
                info.AddValue("Password", Password);
            }
        }

        /// <summary>
        /// Non-virtual ISerializable entry point; it routes to the virtual Serialize so subclasses
        /// can extend it.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Serialize(info, context);
        }

        /// <summary>
        /// Only lets connection info types be created while deserializing.
        /// </summary>
        private sealed class ConnectionInfoBinder : SerializationBinder
        {
            /// <summary>
            /// Type.GetType with throwOnError false returns null for an unresolvable name, so
            /// unknown types and types outside the ConnectionInfo hierarchy are rejected the same
            /// way.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !typeof(ConnectionInfo).IsAssignableFrom(type))
                {
                    throw new SerializationException("Unexpected type in serialized connection: " + typeName);
                }
                return type;
            }
        }
        #endregion
    }
}
