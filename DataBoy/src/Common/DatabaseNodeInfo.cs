namespace DataBoy.Common
{
    /// <summary>
    /// The Tag of a connection's tree node: its connection info and the schema last read.
    /// </summary>
    public class DatabaseNodeInfo
    {
        private ConnectionInfo _connectionInfo;
        private DatabaseSchema _schema;

        public ConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
            set { _connectionInfo = value; }
        }

        public DatabaseSchema Schema
        {
            get { return _schema; }
            set { _schema = value; }
        }
    }

    /// <summary>
    /// Image indexes of the explorer's tree nodes.
    /// </summary>
    internal enum NodeImage
    {
        SqlServerDatabase = IconPos.DatabaseIcon
    }
}
