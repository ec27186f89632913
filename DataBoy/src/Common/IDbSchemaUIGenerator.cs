/*
 * Rebuilds a database tree node from a schema; three flags choose whether tables, stored
 * procedures and views are refreshed.
 */
using System.Windows.Forms;

using DataBoy;

namespace DataBoy.Common
{
    #region Schema Helping Classes

    public interface IDbSchemaUIGenerator
    {
        TreeNode RefreshSchemaUI(TreeNode dbNode, DatabaseSchema schema, bool refreshTables, bool refreshStoredProcs, bool refreshViews);
    }

    #endregion
}
