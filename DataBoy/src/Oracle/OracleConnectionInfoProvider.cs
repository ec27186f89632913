/*
 * Implements IConnectionInfoProvider for Oracle by opening modal WinForms dialogs to create or
 * edit connection info, extracting a DatabaseSchema through OracleSchemaExtractor, and turning a
 * connection plus schema into a tree node. Refreshing hands an existing node to
 * DbSchemaUIGenerator. No state is kept between calls.
 */
using System.Windows.Forms;

using DataBoy.Common;


namespace DataBoy.Oracle
{
    public class OracleConnectionInfoProvider : IConnectionInfoProvider
    {
        protected const string TablesHeaderNodeName = "nodeTables";
        protected const string ColumnsHeaderNodeName = "nodeColumns";
        protected const string IndexesHeaderNodeName = "nodeIndexes";
        protected const string StoredProcsHeaderNodeName = "nodeStoredProcs";
        protected const string ViewsHeaderNodeName = "nodeViews";

        public OracleConnectionInfoProvider()
        {
        }

        #region IConnectionInfoProvider Members

        public ConnectionInfo ShowAddConnectionDialog()
        {
            // The dialog result is not checked, so whatever ConnectionInfo the form holds is
            // returned. It is read inside the using block so the form is not yet disposed.
            using (FrmAddOracleConnection frmAddConn = new FrmAddOracleConnection())
            {
                frmAddConn.ShowDialog();
                return frmAddConn.ConnectionInfo;
            }
        }

        public DialogResult ShowConnectionPropertyDialog(ConnectionInfo connInfo)
        {
            using (FrmOracleConnectionProperty frmConnProp = new FrmOracleConnectionProperty())
            {
                // The as-cast gives the form null when connInfo is not an OracleConnectionInfo.
                frmConnProp.ConnectionInfo = connInfo as OracleConnectionInfo;
                return frmConnProp.ShowDialog();
            }
        }

        public DatabaseSchema ExtractSchema(ConnectionInfo connInfo)
        {
            OracleSchemaExtractor schemaExtractor = new OracleSchemaExtractor(connInfo as OracleConnectionInfo);
            return schemaExtractor.GetSchema();
        }

        public TreeNode CreateConnectionNode(TreeNode parent, ConnectionInfo connInfo, DatabaseSchema schema)
        {
            OracleConnectionInfo oraConnInfo = (connInfo as OracleConnectionInfo);
            // The node's Tag carries this object so later handlers can reach both the connection
            // and its schema from the node alone.
            DatabaseNodeInfo nodeInfo = new DatabaseNodeInfo();
            nodeInfo.ConnectionInfo = connInfo;
            nodeInfo.Schema = schema;

            TreeNode dbNode = new TreeNode(connInfo.Name, IconPos.DatabaseIcon, IconPos.DatabaseIcon);
            // The name doubles as the node's key, so it can be looked up by key in its
            // TreeNodeCollection.
            dbNode.Name = connInfo.Name;
            // oraConnInfo is null when connInfo is another ConnectionInfo type, so this line
            // throws for non-Oracle connections even though the line above succeeded.
            dbNode.ToolTipText = oraConnInfo.Name;
            dbNode.Tag = nodeInfo;

            return dbNode;
        }

        public TreeNode RefreshConnectionNode(TreeNode dbNode, DatabaseSchema schema)
        {
            DbSchemaUIGenerator uiGenerator = new DbSchemaUIGenerator();

            // The node is updated in place and the same instance is returned.
            uiGenerator.RefreshSchemaUI(dbNode, schema, true, true, true);

            return dbNode;

        }

        #endregion
    }
}
