/*
 * Drives the real main window: it builds Form1, shows it and pumps messages, then finds child
 * controls by name and checks how adding, removing, saving and reopening connections in the data
 * explorer changes the tree and the query tab's database combo box. Each connection is a compact
 * database made by TestDatabase. The explorer is also checked as the service that
 * ApplicationEnvironment.SiteHost hands out.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataBoy.Common;
using DataBoy.SqlCe;
using Xunit;

namespace DataBoy.Tests
{
    /// <summary>
    /// The main window as Program.Main starts it, and the connections that flow through it.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Searches all descendants and takes the first match; the cast throws if that control is
        /// of another type.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        private static SqlCe35ConnectionInfo Compact(string name)
        {
            SqlCe35ConnectionInfo connInfo = new SqlCe35ConnectionInfo();
            connInfo.Name = name;
            connInfo.Database = TestDatabase.Create(name);
            // Persisting the login means the saved group keeps this connection's details.
            connInfo.PersistLoginInfo = true;
            return connInfo;
        }

        [Fact]
        public void MainWindowJoinsExplorerAndQueryTabs()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                // Lets the pending load and layout messages run before controls and services are
                // checked.
                Application.DoEvents();
                DataExplorerPanel explorer = Find<DataExplorerPanel>(form, "dataExplorerPanel1");
                QueryContainer queries = Find<QueryContainer>(form, "queryContainer1");
                Assert.Same(explorer, ApplicationEnvironment.SiteHost.GetService<IDataExplorerService>());
                Assert.NotNull(ApplicationEnvironment.SiteHost.GetService<IConnectionInfoManager>());
                Assert.Equal(ApplicationEnvironment.Options.NumOfSqlEditor, Find<TabControl>(queries, "tabControl1").TabCount);

                ToolStripComboBox databases = Find<ToolStrip>(queries, "toolStrip1").Items.OfType<ToolStripComboBox>().Single();
                // Before any connection is added, the combo box selects the empty connection's
                // name.
                Assert.Equal(EmptyConnectionInfo.Empty.Name, databases.SelectedItem);

                explorer.AddConnection(Compact("Shop"));
                // Adding a connection also makes it the combo box selection.
                Assert.Equal("Shop", databases.SelectedItem);
                TreeNode shop = Find<TreeView>(explorer, "tvDatabases").Nodes[0].Nodes["Shop"];
                Assert.Equal(new[] { "Customer", "OrderLine" }, shop.Nodes["nodeTables"].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                explorer.RemoveConnection(explorer.GetConnectionInfos()["Shop"]);
                // Removing the only connection leaves just the empty entry.
                Assert.Equal(new object[] { EmptyConnectionInfo.Empty.Name }, databases.Items.Cast<object>().ToArray());
                Assert.Empty(Find<TreeView>(explorer, "tvDatabases").Nodes[0].Nodes);

                // A connection whose schema can't be read is reported and not kept.
                SqlCe35ConnectionInfo broken = Compact("Broken");
                // The file is deleted, so reading the schema fails.
                File.Delete(broken.Database);
                TestDatabase.AnswerMessages(() => explorer.AddConnection(broken));
                // The failed add must leave no connection behind, either in the explorer or in the
                // combo box.
                Assert.Empty(explorer.GetConnectionInfos());
                Assert.Equal(new object[] { EmptyConnectionInfo.Empty.Name }, databases.Items.Cast<object>().ToArray());
            }
        }

        [Fact]
        public void ConnectionsGroupIsSavedAndOpenedAgain()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Application.DoEvents();
                DataExplorerPanel explorer = Find<DataExplorerPanel>(form, "dataExplorerPanel1");
                explorer.AddConnection(Compact("North"));
                explorer.AddConnection(Compact("South"));
                string path = Path.Combine(TestDatabase.Folder, "group.dbg");
                explorer.SaveConnectionGroup(path);

                explorer.RemoveConnection(explorer.GetConnectionInfos()["North"]);
                // North was removed before reopening, and South was never removed; the group must
                // add North back without doubling South.
                explorer.OpenConnectionsGroup(path);

                Assert.Equal(new[] { "North", "South" }, explorer.GetConnectionInfos().Keys.OrderBy(k => k).ToArray());
                // Two tree nodes, so South was not added a second time.
                Assert.Equal(2, Find<TreeView>(explorer, "tvDatabases").Nodes[0].Nodes.Count);
                // The reloaded Database path still points into the test folder.
                Assert.Equal(TestDatabase.Folder, Path.GetDirectoryName(((SqlCeConnectionInfo)explorer.GetConnectionInfos()["South"]).Database));
            }
        }
    }
}
