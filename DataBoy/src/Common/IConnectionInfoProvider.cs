/*
 * Declares two contracts for database connections. A provider shows the add and property dialogs
 * for one connection, extracts its schema, and builds or refreshes its tree node. An internal
 * manager registers providers per connection-info type and mirrors each provider operation, taking
 * that type as an extra first argument to pick the provider.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;

using DataBoy;


namespace DataBoy.Common
{
    /// <summary>
    /// Extends the DataBoy.Common IServiceProvider, not System's, so the manager can be registered
    /// with an ISiteHost and fetched from it.
    /// </summary>
    internal interface IConnectionInfoManager : IServiceProvider
    {
        void AddProvider(Type connectionInfoType, IConnectionInfoProvider connInfoProvider);
        IConnectionInfoProvider GetProvider(Type connectionInfoType);
        TreeNode CreateConnectionNode(Type connectionInfoType, TreeNode parent, ConnectionInfo connInfo, DatabaseSchema schema);
        DatabaseSchema ExtractSchema(Type connectionInfoType, ConnectionInfo connInfo);
        TreeNode RefreshConnectionNode(Type connectionInfoType, TreeNode dbNode, DatabaseSchema schema);
        ConnectionInfo ShowAddConnectionDialog(Type connectionInfoType);
        DialogResult ShowConnectionPropertyDialog(Type connectionInfoType, ConnectionInfo connInfo);
    }

   
    public interface IConnectionInfoProvider 
    {
        ConnectionInfo ShowAddConnectionDialog();

        DialogResult ShowConnectionPropertyDialog(ConnectionInfo connInfo);

        DatabaseSchema ExtractSchema(ConnectionInfo connInfo);

        TreeNode CreateConnectionNode(TreeNode parent, ConnectionInfo connInfo, DatabaseSchema schema);

        TreeNode RefreshConnectionNode(TreeNode parent, DatabaseSchema schema);

    }
}
