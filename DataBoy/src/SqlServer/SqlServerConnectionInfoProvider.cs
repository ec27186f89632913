/*
 * Supplies the SQL Server parts of the connection workflow for one server version, fixed at
 * construction: the add and property dialogs, schema extraction, and the tree node for a
 * connection. Version is passed to the add dialog and decides which schema extractor runs. Nodes
 * carry their connection info and schema in a DatabaseNodeInfo tag. RefreshConnectionNode hands a
 * node and a schema to DbSchemaUIGenerator.
 */
using System;
using System.Windows.Forms;

using DataBoy.Common;

namespace DataBoy.SqlServer
{
    public class SqlServerConnectionInfoProvider : DataBoy.Common.IConnectionInfoProvider
    {
        #region consts
        protected const string TablesHeaderNodeName = "nodeTables";
        protected const string ColumnsHeaderNodeName = "nodeColumns";
        protected const string IndexesHeaderNodeName = "nodeIndexes";
        protected const string StoredProcsHeaderNodeName = "nodeStoredProcs";
        protected const string ViewsHeaderNodeName = "nodeViews";
        #endregion

        #region public properties
        protected SqlServerVersion Version
        {
            get { return _version; }
            set { _version = value; }
        }
        private SqlServerVersion _version = SqlServerVersion.SqlServer2005;
        #endregion

        public SqlServerConnectionInfoProvider(SqlServerVersion version)
        {
            Version = version;
        }

        /// <summary>
        /// Returns the dialog's ConnectionInfo, which is null when the user cancels or closes the
        /// dialog without a successful connect. The form is disposed when this method returns.
        /// </summary>
        public ConnectionInfo ShowAddConnectionDialog()
        {
            using (FrmAddSqlServerConnection frm = new FrmAddSqlServerConnection())
            {
                frm.Version = Version;
                frm.ShowDialog();
                return frm.ConnectionInfo;
            }
        }

        public DialogResult ShowConnectionPropertyDialog(ConnectionInfo connInfo)
        {
            using (FrmSqlServerConnectionProperty frmProp = new FrmSqlServerConnectionProperty())
            {
                // The as cast passes null to the property dialog for a connection info that is not
                // a SqlServerConnectionInfo.
                frmProp.ConnectionInfo = connInfo as SqlServerConnectionInfo;
                return frmProp.ShowDialog();
            }
        }

        public DatabaseSchema ExtractSchema(ConnectionInfo connInfo)
        {
            // Stays null for any version other than 2000 and 2005.
            DatabaseSchema schema = null;
            if (Version == SqlServerVersion.SqlServer2000)
            {
                SqlServer2000SchemaExtractor extractor = new SqlServer2000SchemaExtractor(connInfo as SqlServerConnectionInfo);
                schema = extractor.GetSchema();
            }
            else if (Version == SqlServerVersion.SqlServer2005)
            {
                SqlServer2005SchemaExtractor extractor = new SqlServer2005SchemaExtractor(connInfo as SqlServerConnectionInfo);
                schema = extractor.GetSchema();
            }

            return schema;
        }

        public TreeNode CreateConnectionNode(TreeNode parent, ConnectionInfo connInfo, DatabaseSchema schema)
        {
            SqlServerConnectionInfo ssconnInfo = connInfo as SqlServerConnectionInfo;
            DatabaseNodeInfo nodeInfo = new DatabaseNodeInfo();
            nodeInfo.ConnectionInfo = connInfo;
            nodeInfo.Schema = schema;
       
            // The connection name serves as the node's text, Name key and tooltip. The Tag keeps
            // the connection info and schema together with the node.
            TreeNode dbNode = new TreeNode(connInfo.Name, (int)NodeImage.SqlServerDatabase, (int)NodeImage.SqlServerDatabase);
            dbNode.Name = connInfo.Name;
            dbNode.ToolTipText = ssconnInfo.Name;
            dbNode.Tag = nodeInfo;
            return dbNode;
        }

        public TreeNode RefreshConnectionNode(TreeNode dbNode, DatabaseSchema schema)
        {
            DbSchemaUIGenerator uiGenerator = new DbSchemaUIGenerator();

            uiGenerator.RefreshSchemaUI(dbNode, schema, true, true, true);

            return dbNode;
        }
    }
}
