using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Security;

using System.Windows.Forms;
using System.Data.SqlClient;

using DataBoy.Common;
using DataBoy.SqlCe;
using DataBoy.SqlServer;
using DataBoy.Oracle;
using DataBoy.OutputFormat;

namespace DataBoy
{        
    /// <summary>
    /// Displays the list of databases connected
    /// </summary>
    public partial class DataExplorerPanel : UserControl, IDataExplorerService, DataBoy.Common.IServiceProvider
    {   
        /// <summary>
        /// Fired when new connection add
        /// </summary>
        public event EventHandler<ConnectionsChangedEventArgs> ConnectionAdded;
        /// <summary>
        /// Fired wehn connection removed
        /// </summary>
        public event EventHandler<ConnectionsChangedEventArgs> ConnectionRemoved;

        private Dictionary<string, ConnectionInfo> _connectionsInfo; //Connection name -> ConnectionInfo
        /// <summary>
        /// Holds only connections whose schema loaded and got a node. A failed ExtractSchema takes
        /// the connection out of _connectionsInfo again; a missing provider leaves it there with no
        /// entry here.
        /// </summary>
        private Dictionary<ConnectionInfo, TreeNode> _connInfoTreeNodeMapping;
        private Point _mouseUpLocation = Point.Empty; //The location for context menu popup.  Do not use contextMenuStrip.Show() to popup because of lost focus problem.  https://connect.microsoft.com/VisualStudio/feedback/details/324465/contextmenustrip-show-method-does-not-work-when-the-focus-is-lost
        private TreeNode rootNode; //Root node for all the databases

        public DataExplorerPanel()
        {   
            InitializeComponent();

            this._connectionsInfo = new Dictionary<string, ConnectionInfo>();
            this._connInfoTreeNodeMapping = new Dictionary<ConnectionInfo, TreeNode>();

            //Connect out event with its internal event handler
            ConnectionAdded += new EventHandler<ConnectionsChangedEventArgs>(DataExplorerPanel_ConnectionAdded);
            // Subscribed in the constructor, so these handlers run before any handler attached
            // later. Outside subscribers see each event after the tree has been updated.
            ConnectionRemoved += new EventHandler<ConnectionsChangedEventArgs>(DataExplorerPanel_ConnectionRemoved);
        }
        
        /// <summary>
        /// Remove the connections from the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DataExplorerPanel_ConnectionRemoved(object sender, ConnectionsChangedEventArgs e)
        {
            ConnectionInfo connInfo = e.ConnectionInfo;
            // Requires the node recorded by the added handler; the indexer throws
            // KeyNotFoundException when there is none.
            TreeNode connectionNode = this._connInfoTreeNodeMapping[connInfo];

            // The node sits under the root node, not in the tree's own collection.
            connectionNode.Remove();

            this._connInfoTreeNodeMapping.Remove(connInfo);
            
        }
        /// <summary>
        /// Event handler of the ConnectionAdded event form DataExplorerPanel
        /// show the connection on the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DataExplorerPanel_ConnectionAdded(object sender, ConnectionsChangedEventArgs e)
        {	
            ConnectionInfo connInfo = e.ConnectionInfo;

            IConnectionInfoProvider connInfoProvider = GetProvider(connInfo.GetType());

            if (connInfoProvider == null) return;

            DatabaseSchema schema;
            try
            {
                schema = connInfoProvider.ExtractSchema(connInfo);                    
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception : " + ex.Message);
                this._connectionsInfo.Remove(connInfo.Name);
                return;
            }

            TreeNode connectionNode = connInfoProvider.CreateConnectionNode(this.rootNode, connInfo, schema);
            connectionNode = connInfoProvider.RefreshConnectionNode(connectionNode, schema); //Show schema tree

            // The node returned by RefreshConnectionNode is the one added and mapped.
            this.rootNode.Nodes.Add(connectionNode);
            this._connInfoTreeNodeMapping.Add(connInfo, connectionNode);

            // All connection nodes share one context menu; its handlers find their target node
            // through GetTreeNode.
            connectionNode.ContextMenuStrip = this.sqlceDbNodeContextMenu;
            connectionNode.Expand();
            // The root is expanded only when the first connection arrives, so a later collapse by
            // the user is not undone by further adds.
            if (this.rootNode.Nodes.Count == 1) this.rootNode.Expand(); //If the root node is not expanded in advance
        }
        
        private void tsbtnRemove_Click(object sender, EventArgs e)
        {
            RemoveConnection();
        }

        /// <summary>
        /// When the panel is loaded, add the root node - database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataExplorerPanel_Load(object sender, EventArgs e)
        {
            // rootNode is null until Load runs, and both the add handler and OpenConnectionsGroup
            // use it.
            rootNode = new TreeNode("Databases", 0, 0);
            this.tvDatabases.Nodes.Add(rootNode);
        }
        
        /// <summary>
        /// Refresh whole database schema tree
        /// </summary>
        private void RefreshDatabaseSchema()
        {            
            // Uses the node under the last mouse-up, not SelectedNode, because this runs from the
            // context menu and a right-click does not select a TreeView node.
            TreeNode node = GetTreeNode();
            if (node == null) return;

            DatabaseNodeInfo dbNodeInfo = node.Tag as DatabaseNodeInfo;
            if (dbNodeInfo == null) return;

            IConnectionInfoProvider connInfoProvider = GetProvider(dbNodeInfo.ConnectionInfo.GetType());
            if (connInfoProvider == null) return;


            DatabaseSchema schema;
            try
            {
               schema = connInfoProvider.ExtractSchema(dbNodeInfo.ConnectionInfo);
               // The schema is stored only after a successful read; on failure the node keeps its
               // old schema and children.
               dbNodeInfo.Schema = schema;
            }
            catch (Exception ex)
            {
               MessageBox.Show("Exception : " + ex.Message);
               return;
            }

            // The returned node is not used; only changes made to node itself become visible.
            connInfoProvider.RefreshConnectionNode(node, schema);
        }

        private void tvDatabases_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C) //ctrl + c
            {
                //Query currently selected node's value and store into system clip board
                TreeNode node = this.tvDatabases.SelectedNode;
                if (node == null || node.Tag == null) return;

                if (node.Tag is Table)
                {
                    Table t = node.Tag as Table;
                    Clipboard.SetText(t.Name);
                }
                else if (node.Tag is Column)
                {
                    Column c = node.Tag as Column;
                    Clipboard.SetText(c.Name);
                }
                else if (node.Tag is DatabaseNodeInfo)
                {                    
                    DatabaseNodeInfo dbNodeInfo = node.Tag as DatabaseNodeInfo;
                    Clipboard.SetText(dbNodeInfo.ConnectionInfo.Name);
                }

                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Query schema from db and refresh the tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            RefreshDatabaseSchema();
        }

        /// <summary>
        /// Show properties of the connection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = this.GetTreeNode();
            

            if (node == null || node.Tag == null || !(node.Tag is DatabaseNodeInfo)) return;

            DatabaseNodeInfo dbNodeInfo = node.Tag as DatabaseNodeInfo;

            IConnectionInfoProvider connInfoProvider = GetProvider(dbNodeInfo.ConnectionInfo.GetType());

            if (connInfoProvider == null) return;            

            connInfoProvider.ShowConnectionPropertyDialog(dbNodeInfo.ConnectionInfo);
        }        

        private void tvDatabases_MouseUp(object sender, MouseEventArgs e)
        {
            // Control.MousePosition is in screen coordinates; GetTreeNode converts it with
            // PointToClient.
            this._mouseUpLocation = Control.MousePosition;            
        }

        private void sqlCompactV31ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddConnection(typeof(SqlCe31ConnectionInfo));
        }

        private void sqlCompactV35ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddConnection(typeof(SqlCe35ConnectionInfo));
        }
        
        private void sqlServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddConnection(typeof(SqlServer2005ConnectionInfo));
        }

        private void sqlServer2000ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddConnection(typeof(SqlServer2000ConnectionInfo));
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = this.GetTreeNode();

            RemoveConnection(node);
        }

        /// <summary>
        /// Get the node under the mouse pointer
        /// </summary>
        /// <returns></returns>
        private TreeNode GetTreeNode()
        {
            Point mouseUpLocationInClientCoord = this.tvDatabases.PointToClient(this._mouseUpLocation);
            // GetNodeAt returns null when no node lies at the point, and callers return early on
            // null.
            TreeNode node = this.tvDatabases.GetNodeAt(mouseUpLocationInClientCoord);
            return node;
        }

        /// <summary>
        /// Remove the current selected connection
        /// </summary>
        public void RemoveConnection()
        {
            TreeNode node = this.tvDatabases.SelectedNode;

            RemoveConnection(node);
        }

        private void RemoveConnection(TreeNode node)
        {
            // Only connection nodes carry DatabaseNodeInfo; root, table and column nodes are
            // ignored.
            if (node == null || node.Tag == null) return;

            if (node.Tag is DatabaseNodeInfo)
            {
                DatabaseNodeInfo dbNodeInfo = node.Tag as DatabaseNodeInfo;
                RemoveConnection(dbNodeInfo.ConnectionInfo);
            }
        }

        /// <summary>
        /// Popup a window to add new connection info
        /// </summary>
        /// <param name="connInfoType">The type of ConnectionInfo (e.g. SqlCe31ConnectionInfo)</param>
        public void AddConnection(Type connInfoType)
        {
            IConnectionInfoProvider connInfoProvider = GetProvider(connInfoType);

            if (connInfoProvider == null) return;

            ConnectionInfo connInfo = connInfoProvider.ShowAddConnectionDialog();

            if (connInfo == null) return;

            AddConnection(connInfo);

        }

        private void exportSchemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = this.GetTreeNode();
            ExportSchema(node);
        }

        /// <summary>
        /// Writes the connection node's schema to a file; the save dialog's filter chooses the
        /// format. Other nodes are ignored.
        /// </summary>
        private void ExportSchema(TreeNode node)
        {
            if (node == null) return;

            DatabaseNodeInfo dbNodeInfo = node.Tag as DatabaseNodeInfo;
            if (dbNodeInfo == null) return;

            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "XML (*.xml)|*.xml|Word 2003 XML (*.xml)|*.xml|Excel 2003 XML (*.xml)|*.xml";
                dlg.FileName = dbNodeInfo.ConnectionInfo.Name + ".xml";
                if (dlg.ShowDialog() != DialogResult.OK) return;

                DataBoy.OutputFormat.OutputFormat format;
                if (dlg.FilterIndex == 2)
                {
                    format = new WordMLOutputFormat(dbNodeInfo.Schema, dlg.FileName);
                }
                else if (dlg.FilterIndex == 3)
                {
                    format = new SpreadSheetMLOutputFormat(dbNodeInfo.Schema, dlg.FileName);
                }
                else
                {
                    format = new XmlOutputFormat(dbNodeInfo.Schema, dlg.FileName);
                }

                try
                {
                    format.Generate();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception : " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Instantiate the according ConnectionInfoProvider with the connection info type
        /// </summary>
        /// <param name="connInfoType">The type of ConnectionInfo (e.g. SqlCe31ConnectionInfo)</param>
        /// <returns></returns>
        private IConnectionInfoProvider GetProvider(Type connInfoType)
        {
            //Get the ConnectionInfoProvider base on connection type
            IConnectionInfoManager connInfoManager = ApplicationEnvironment.SiteHost.GetService<IConnectionInfoManager>();
            // This method shows the message itself, so callers just return on null.
            if (connInfoManager == null)
            {
                MessageBox.Show("Cannot find connection info manager.");
                return null;
            }

            IConnectionInfoProvider connInfoProvider = connInfoManager.GetProvider(connInfoType);
            if (connInfoProvider == null)
            {
                MessageBox.Show("Cannot find connection info provider.");
                return null;
            }

            return connInfoProvider;
        }

        #region IDataExplorer member implementation

        /// <summary>
        /// Implements IDataExplorerService.Initialize
        /// </summary>
        /// <param name="siteHost"></param>
        public void Initialize(ISiteHost siteHost)
        {
        }

        /// <summary>
        /// Implements IDataExplorerService.UnInitialize
        /// </summary>
        /// <param name="siteHost"></param>
        public void UnInitialize(ISiteHost siteHost)
        {
        }

        /// <summary>
        /// Returns the live dictionary, not a copy. Changes made through it bypass the
        /// ConnectionAdded and ConnectionRemoved events and the tree.
        /// </summary>
        public Dictionary<string, ConnectionInfo> GetConnectionInfos()
        {
            return this._connectionsInfo;
        }

        /// <summary>
        /// Open the saved connection infos and replace the current connections
        /// </summary>
        /// <param name="path"></param>
        public void OpenConnectionsGroup(string path)
        {
            List<string> serializedConnectionInfos = null;
            // The whole file is read before any current connection is removed, so an unreadable or
            // truncated file leaves the panel as it was.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    BinaryReader reader = new BinaryReader(stream);
                    // The layout matches SaveConnectionGroup: an Int32 count, then that many
                    // BinaryWriter length-prefixed strings. A count of 0 is valid and ends with
                    // every connection removed.
                    int count = reader.ReadInt32();
                    // Only negative counts are rejected here. A count larger than the file holds
                    // surfaces as EndOfStreamException from ReadString.
                    if (count < 0) throw new InvalidDataException("Invalid number of connection infos.");

                    serializedConnectionInfos = new List<string>();
                    for (int i = 0; i < count; i++)
                    {
                        serializedConnectionInfos.Add(reader.ReadString());
                    }
                }
                catch (InvalidDataException ex)
                {
                    MessageBox.Show("Deserialization exception occur." + Environment.NewLine + ex.Message);
                    return;
                }
                catch (EndOfStreamException ex)
                {
                    MessageBox.Show("Deserialization exception occur." + Environment.NewLine + ex.Message);
                    return;
                }
                catch (SecurityException ex)
                {
                    MessageBox.Show("No permission to deserialize." + Environment.NewLine + ex.Message);
                    return;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unknown exception occur during deserialization." + Environment.NewLine + ex.Message);
                    return;
                }
            }

            //Remove all the current connections
            while (this.rootNode.Nodes.Count > 0)
            {
                // Always index 0, because each removal takes the node out of rootNode.Nodes and
                // the collection shrinks until empty.
                TreeNode connectionNode = this.rootNode.Nodes[0];
                RemoveConnection(connectionNode);
            }

            // The manager is checked only after the current connections are gone, so without a
            // manager the panel is left empty.
            IConnectionInfoManager connInfoManager = ApplicationEnvironment.SiteHost.GetService<IConnectionInfoManager>();
            if (connInfoManager == null)
            {
                MessageBox.Show("Cannot find connection info manager.");
                return;
            }

            foreach (string serializedConnInfo in serializedConnectionInfos)
            {
                ConnectionInfo connInfo = null;
                try
                {
                    connInfo = ConnectionInfo.Deserialize(serializedConnInfo);
                    // Without saved login info the property dialog is shown first; any result
                    // other than OK skips this entry.
                    if (!connInfo.PersistLoginInfo)
                    {
                        //Login info is not saved, ask the user before connecting
                        IConnectionInfoProvider connInfoProvider = connInfoManager.GetProvider(connInfo.GetType());
                        if (connInfoProvider == null)
                        {
                            MessageBox.Show("Cannot find connection info provider.");
                            continue;
                        }

                        DialogResult result = connInfoProvider.ShowConnectionPropertyDialog(connInfo);
                        if (result == DialogResult.OK)
                        {
                            AddConnection(connInfo);
                        }
                    }
                    else
                    {
                        AddConnection(connInfo);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are caught per entry, so a failed Deserialize or a duplicate name
                    // from AddConnection only skips that entry.
                    MessageBox.Show("Unknown exception occur deserializationof connection info." + Environment.NewLine + ex.Message);
                }
            }
        }

        /// <summary>
        /// Save the Connection info to a file
        /// </summary>
        /// <param name="path"></param>
        public void SaveConnectionGroup(string path)
        {
            //Save only the connection info, not the detail information, like database schema
            List<string> serializedConnectionInfos = new List<string>();
            // Every registered connection is saved. The order follows Dictionary enumeration, which
            // is not defined.
            foreach (ConnectionInfo connInfo in this.GetConnectionInfos().Values)
            {
                serializedConnectionInfos.Add(connInfo.Serialize());
            }

            try
            {
                // Serialize runs above, outside the try, so its exceptions reach the caller before
                // the file is opened. FileMode.Create truncates an existing file.
                using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    BinaryWriter writer = new BinaryWriter(stream);
                    writer.Write(serializedConnectionInfos.Count);
                    foreach (string serializedConnInfo in serializedConnectionInfos)
                    {
                        // BinaryWriter.Write(string) throws on null, so a null entry is stored as
                        // an empty string and is passed to Deserialize as such on load.
                        writer.Write(serializedConnInfo ?? string.Empty);
                    }
                    writer.Flush();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Add a connection into the list and create database node in the treeview
        /// </summary>
        /// <param name="connInfo"></param>
        public void AddConnection(ConnectionInfo connInfo)
        {
            // Dictionary.Add throws ArgumentException for a name already present, and
            // ArgumentNullException for a null name. Either happens before ConnectionAdded fires,
            // so no tree node is created.
            this._connectionsInfo.Add(connInfo.Name, connInfo);

            if (ConnectionAdded != null)
            {                
                ConnectionAdded(this, new ConnectionsChangedEventArgs(connInfo));
            }
        }

        /// <summary>
        /// Remove the connection
        /// </summary>
        /// <param name="connInfo"></param>
        public void RemoveConnection(ConnectionInfo connInfo)
        {
            // Dictionary.Remove returns false on a missing name without throwing, and the event
            // still fires.
            this._connectionsInfo.Remove(connInfo.Name);

            if (ConnectionRemoved != null)
            {
                ConnectionRemoved(this, new ConnectionsChangedEventArgs(connInfo));
            }
        }

        #endregion

        private void oracleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddConnection(typeof(OracleConnectionInfo));
        }
    }
}
