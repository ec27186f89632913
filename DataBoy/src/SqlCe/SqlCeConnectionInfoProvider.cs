/*
 * Adapts IConnectionInfoProvider to the SQL Compact dialogs, schema extractor and tree nodes. The
 * version fixed at construction is passed to the add dialog. The methods that take a connection
 * info convert the base ConnectionInfo to SqlCeConnectionInfo. The property dialog and the
 * extractor use "as", which yields null for any other type. CreateConnectionNode uses a direct
 * cast, which throws InvalidCastException for any other type.
 */
using System.Windows.Forms;

using DataBoy.Common;

namespace DataBoy.SqlCe
{
    /// <summary>
    /// Supplies the dialogs, schema extraction and explorer nodes for the compact version chosen at
    /// construction.
    /// </summary>
    public class SqlCeConnectionInfoProvider : IConnectionInfoProvider
    {
        private SqlCeVersion _version;

        protected SqlCeVersion Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public SqlCeConnectionInfoProvider(SqlCeVersion version)
        {
            Version = version;
        }

        public ConnectionInfo ShowAddConnectionDialog()
        {
            using (FrmAddSqlCeConnection frm = new FrmAddSqlCeConnection())
            {
                frm.Version = Version;
                frm.ShowDialog();
                // Read before the form is disposed. After Cancel it is null, so callers get null
                // rather than a dialog result.
                return frm.ConnectionInfo;
            }
        }

        public DialogResult ShowConnectionPropertyDialog(ConnectionInfo connInfo)
        {
            using (FrmSqlCeConnectionProperty frmProp = new FrmSqlCeConnectionProperty())
            {
                frmProp.ConnectionInfo = connInfo as SqlCeConnectionInfo;
                // The form's DialogResult is returned as is. OK means the password has already
                // been written into connInfo.
                return frmProp.ShowDialog();
            }
        }

        public DatabaseSchema ExtractSchema(ConnectionInfo connInfo)
        {
            SqlCeSchemaExtractor extractor = new SqlCeSchemaExtractor(connInfo as SqlCeConnectionInfo);
            return extractor.GetSchema();
        }

        public TreeNode CreateConnectionNode(TreeNode parent, ConnectionInfo connInfo, DatabaseSchema schema)
        {
            DatabaseNodeInfo nodeInfo = new DatabaseNodeInfo();
            nodeInfo.ConnectionInfo = connInfo;
            nodeInfo.Schema = schema;

            // The connection name is used both as the node text and as its key, and the same icon
            // is used for the normal and selected image.
            TreeNode dbNode = new TreeNode(connInfo.Name, IconPos.DatabaseIcon, IconPos.DatabaseIcon);
            dbNode.Name = connInfo.Name;
            dbNode.ToolTipText = ((SqlCeConnectionInfo)connInfo).Database;
            // The Tag holds both the connection info and the schema, so the two stay attached to
            // the node.
            dbNode.Tag = nodeInfo;
            return dbNode;
        }

        public TreeNode RefreshConnectionNode(TreeNode dbNode, DatabaseSchema schema)
        {
            DbSchemaUIGenerator uiGenerator = new DbSchemaUIGenerator();
            // Creates a new generator on each call and returns whatever RefreshSchemaUI produces
            // for dbNode and schema.
            return uiGenerator.RefreshSchemaUI(dbNode, schema, true, true, true);
        }
    }
}
