/*
 * Pairs each SQL Server Compact version with a provider class and a connection-info class. Each
 * provider passes its SqlCeVersion to the base constructor. Each connection-info class names its
 * provider through the ConnectionInfoProvider attribute and returns its version's factory name and
 * factory type.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

using DataBoy.Common;
using DataBoy;


namespace DataBoy.SqlCe
{
    public class SqlCe31ConnectionInfoProvider : SqlCeConnectionInfoProvider
    {
        public SqlCe31ConnectionInfoProvider()
            : base(SqlCeVersion.SqlCe31)
        { }
    }

    public class SqlCe35ConnectionInfoProvider : SqlCeConnectionInfoProvider
    {
        public SqlCe35ConnectionInfoProvider()
            : base(SqlCeVersion.SqlCe35)
        { }
    }

    [Serializable]
    [ConnectionInfoProvider(typeof(SqlCe31ConnectionInfoProvider))]
    public class SqlCe31ConnectionInfo : SqlCeConnectionInfo
    {
        public SqlCe31ConnectionInfo()
        { }

        /// <summary>
        /// The serialization constructor hands the stored state to the base constructor unchanged.
        /// </summary>
        protected SqlCe31ConnectionInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public override string DataProviderFactoryName { get { return "System.Data.SqlServerCe"; } }

        /// <summary>
        /// The version 3.0.3600.0 here is the one that goes with SqlCe31.
        /// </summary>
        protected override string DataProviderFactoryAssemblyQualifiedName { get { return "System.Data.SqlServerCe.SqlCeProviderFactory, System.Data.SqlServerCe, Version=3.0.3600.0, Culture=neutral, PublicKeyToken=89845dcd8080cc91"; } }
    }

    [Serializable]
    [ConnectionInfoProvider(typeof(SqlCe35ConnectionInfoProvider))]
    public class SqlCe35ConnectionInfo : SqlCeConnectionInfo
    {
        public SqlCe35ConnectionInfo()
        { }

        protected SqlCe35ConnectionInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public override string DataProviderFactoryName { get { return "System.Data.SqlServerCe.3.5"; } }

        /// <summary>
        /// Both versions use the same assembly name, type name and key token, so only the Version
        /// part tells the 3.1 and 3.5 factories apart.
        /// </summary>
        protected override string DataProviderFactoryAssemblyQualifiedName { get { return "System.Data.SqlServerCe.SqlCeProviderFactory, System.Data.SqlServerCe, Version=3.5.1.0, Culture=neutral, PublicKeyToken=89845dcd8080cc91"; } }
    }

    /// <summary>
    /// Values start at 1, so default(SqlCeVersion), which is 0, names no version.
    /// </summary>
    public enum SqlCeVersion
    {
        SqlCe31 = 1,
        SqlCe35 = 2
    }
}
