/*
 * Tests for four parts of the program: how SQL text is split into typed statements, how the
 * connection manager finds and reuses a provider for each connection-info type, how the schema
 * tree is refreshed section by section, and how query tabs each keep their own connection. The
 * first three tests build their input in memory. The last one first uses TestDatabase to install
 * the application services and then puts the query container in a shown form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataBoy.Common;
using DataBoy.Oracle;
using DataBoy.SqlCe;
using Xunit;

namespace DataBoy.Tests
{
    /// <summary>
    /// The rules the jobs rest on: statement splitting, provider lookup and the schema tree.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void ParserSkipsCommentsJoinsLinesAndKnowsUse()
        {
            // Full-line and block comments should be dropped, and a statement's lines joined until
            // a semicolon. The last statement has no semicolon but is still expected.
            string text = string.Join(Environment.NewLine, new[] {
                "-- a comment", "/* a block", "   comment */", "select a -- the key", "  from t;", "USE Other;", "update t set a = 1", "" });
            SqlStatement[] statements = SqlParser.ParseTextToSql(text).ToArray();
            // The trailing comment on a code line stays, the next line loses its leading spaces,
            // and the semicolon is removed.
            Assert.Equal(new[] { "select a -- the key" + Environment.NewLine + "from t", "USE Other", "update t set a = 1" }, statements.Select(s => s.SqlString).ToArray());
            Assert.Equal(new[] { SqlStatementType.Query, SqlStatementType.UseDatabase, SqlStatementType.DataManipulation }, statements.Select(s => s.SqlType).ToArray());
        }

        [Fact]
        public void ManagerCreatesTheAttributesProviderOnce()
        {
            ConnectionInfoManager manager = new ConnectionInfoManager();
            IConnectionInfoProvider provider = manager.GetProvider(typeof(SqlCe31ConnectionInfo));
            Assert.IsType<SqlCe31ConnectionInfoProvider>(provider);
            // Asserting the same instance shows the manager keeps one provider per connection-info
            // type rather than making a new one per call.
            Assert.Same(provider, manager.GetProvider(typeof(SqlCe31ConnectionInfo)));
            Assert.IsType<OracleConnectionInfoProvider>(manager.GetProvider(typeof(OracleConnectionInfo)));
            // A type with no provider is expected to give null, not an exception.
            Assert.Null(manager.GetProvider(typeof(EmptyConnectionInfo)));
        }

        [Fact]
        public void RefreshRebuildsOnlyTheChosenPartsAndMarksKeys()
        {
            DatabaseSchema schema = new DatabaseSchema();
            Table table = schema.AddTable("T");
            Column id = table.AddColumn("Id", "int", 0, "", false);
            id.IsPrimary = true;
            table.AddColumn("Name", "text", 0, "", false);
            schema.AddView("V");
            TreeNode dbNode = new TreeNode("db");
            DbSchemaUIGenerator generator = new DbSchemaUIGenerator();
            // Every section is rebuilt here. The later calls show that the first flag covers
            // tables and the last flag covers views.
            generator.RefreshSchemaUI(dbNode, schema, true, true, true);
            TreeNode[] columns = dbNode.Nodes["nodeTables"].Nodes[0].Nodes["nodeColumns"].Nodes.Cast<TreeNode>().ToArray();
            Assert.Same(id, columns[0].Tag);
            // Columns keep the order they were added in, and only the primary-key column gets the
            // key icon.
            Assert.Equal(new[] { IconPos.PrimaryKeyIcon, IconPos.ColumnIcon }, columns.Select(c => c.ImageIndex).ToArray());

            schema.Tables.Clear();
            schema.AddTable("U");
            schema.Views.Clear();
            // Only tables are rebuilt, so the view node built earlier must survive even though
            // schema.Views is now empty.
            generator.RefreshSchemaUI(dbNode, schema, true, false, false);

            // Rebuilding one section keeps the section nodes in their original order.
            Assert.Equal(new[] { "nodeTables", "nodeStoredProcs", "nodeViews" }, dbNode.Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray());
            Assert.Equal("U", dbNode.Nodes["nodeTables"].Nodes.Cast<TreeNode>().Single().Text);
            TreeNode view = dbNode.Nodes["nodeViews"].Nodes[0];
            Assert.Equal("V", view.Text);
            Assert.IsType<DataBoy.Common.View>(view.Tag);

            // With only views chosen, a fresh empty schema clears the view nodes.
            generator.RefreshSchemaUI(dbNode, new DatabaseSchema(), false, false, true);
            Assert.Empty(dbNode.Nodes["nodeViews"].Nodes);
        }

        [Fact]
        public void EachQueryTabKeepsItsConnectionAndTheLastTabStays()
        {
            // Installs the site host and options before the container is created.
            TestDatabase.UseExplorer();
            QueryContainer queries = new QueryContainer();
            queries.Init();
            TestDatabase.Show(queries);
            SqlCe35ConnectionInfo tabbed = new SqlCe35ConnectionInfo();
            tabbed.Name = "Tabbed";
            queries.AddConnection(tabbed);
            SqlCe35ConnectionInfo other = new SqlCe35ConnectionInfo();
            other.Name = "Other";
            queries.AddConnection(other);
            TabControl tabs = (TabControl)queries.Controls.Find("tabControl1", false)[0];
            ToolStripComboBox combo = ((ToolStrip)queries.Controls.Find("toolStrip1", false)[0]).Items.OfType<ToolStripComboBox>().Single();
            // Focusing the editor before closing checks that closing still works from inside the
            // tab. DoEvents lets the selection-change handlers run before the asserts.
            Action<int, string> closeWithEditorFocused = (index, kept) =>
            {
                tabs.SelectedIndex = index;
                Application.DoEvents();
                tabs.SelectedTab.Controls.Find("txtSql", true)[0].Focus();
                queries.CloseTab();
                Application.DoEvents();
                Assert.Equal("Sql 2", tabs.SelectedTab.Text);
                Assert.True(tabs.SelectedTab.Controls[0].Visible);
                Assert.Equal(kept, combo.SelectedItem);
            };

            // A new tab starts on the placeholder connection.
            queries.NewTab();
            Assert.Equal(EmptyConnectionInfo.Empty.Name, combo.SelectedItem);
            combo.SelectedItem = "Other";
            tabs.SelectedIndex = 0;
            // Switching back shows tab 0's own connection, not the last one picked.
            Assert.Equal("Tabbed", combo.SelectedItem);
            queries.NewTab();
            // Closing the third tab, then the first, leaves "Sql 2" selected with its own
            // connection.
            closeWithEditorFocused(2, "Other");
            closeWithEditorFocused(0, "Other");

            // A connection removed while another tab is active leaves its tab on the placeholder.
            queries.NewTab();
            combo.SelectedItem = "Tabbed";
            tabs.SelectedIndex = 0;
            queries.RemoveConnection(tabbed);
            tabs.SelectedIndex = 1;
            // The new tab had Tabbed chosen, so it now falls back to the placeholder.
            Assert.Equal(EmptyConnectionInfo.Empty.Name, combo.SelectedItem);

            queries.CloseTab();
            queries.CloseTab();
            // Two closes on two tabs leave one tab, because the last tab is never closed.
            Assert.Equal(1, tabs.TabCount);
            // Closing the form keeps the control from outliving this test.
            queries.FindForm().Close();
        }
    }
}
