/*
 * Runs SQL through a shown SqlPanel against a compact database and inspects what ResultPanel
 * built. Each select's grid sits in Panel1 of a SplitterContainerEx, and the next result's
 * container sits in its Panel2, so Containers walks this nesting from the outside in. The tests
 * also check which of the results and messages tabs ends up in front, and how dragging a splitter
 * resizes the containers around it.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DataBoy.SqlCe;
using Xunit;

namespace DataBoy.Tests
{
    /// <summary>
    /// A query tab's run, from SqlPanel.ExecuteSql through SqlHelper to what ResultPanel shows.
    /// </summary>
    public class ResultPanelTests
    {
        /// <summary>
        /// Single requires the name to be unique under the parent.
        /// </summary>
        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The result containers from the outermost in, each with its grid.
        /// </summary>
        private static List<SplitterContainerEx> Containers(SqlPanel panel)
        {
            List<SplitterContainerEx> containers = new List<SplitterContainerEx>();
            Control parent = Find(panel, "pnlResults");
            // Each level holds at most one container, because Single throws otherwise.
            while (parent.Controls.OfType<SplitterContainerEx>().Any())
            {
                SplitterContainerEx container = parent.Controls.OfType<SplitterContainerEx>().Single();
                containers.Add(container);
                parent = container.Panel2;
            }
            return containers;
        }

        private static DataGridView Grid(SplitterContainerEx container)
        {
            // The grid is the first control in Panel1.
            return (DataGridView)container.Panel1.Controls[0];
        }

        private static SqlPanel Run(string sql)
        {
            SqlCe35ConnectionInfo connInfo = new SqlCe35ConnectionInfo();
            connInfo.Name = "Results";
            connInfo.Database = TestDatabase.Create("Results");
            // Registers the connection so ExecuteSql can find it by the name "Results".
            TestDatabase.UseExplorer(connInfo);
            SqlPanel panel = new SqlPanel();
            TestDatabase.Show(panel);
            panel.SetSqlText(sql);
            panel.ExecuteSql("Results");
            // Lets the results be laid out before the test reads sizes and tabs.
            Application.DoEvents();
            return panel;
        }

        [Fact]
        public void ResultsStackOneGridEachAndShowBytesAsPlaceholders()
        {
            SqlPanel panel = Run("select Id, Photo from Customer;\r\nselect * from OrderLine;");
            List<SplitterContainerEx> containers = Containers(panel);
            Assert.Equal(2, containers.Count);
            // Two customers give two grid rows.
            Assert.Equal(2, Grid(containers[0]).Rows.Count);
            // A byte column is shown with an empty image cell, not with its data.
            Assert.IsType<DataGridViewEmptyImageCell>(Grid(containers[0]).Rows[0].Cells[1]);
            Assert.Equal(new[] { "OrderId", "LineNo", "Product" }, Grid(containers[1]).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray());
            Assert.Same(containers[0], containers[1].ContainingSplitContainerEx);
            // The inner result fills the whole lower panel of the outer one.
            Assert.Equal(containers[0].Panel2.Height, containers[1].Height);
            Assert.Same(Find(panel, "tabResults"), ((TabControl)Find(panel, "tabResults").Parent).SelectedTab);
            // Each select adds a "rows selected" line, in order.
            Assert.Equal(new[] { "2 rows selected.", "1 rows selected." }, ((TextBox)Find(panel, "txtMessages")).Lines);
            panel.FindForm().Close();
        }

        [Fact]
        public void AnErrorBringsTheMessagesToTheFront()
        {
            SqlPanel panel = Run("update Customer set City = 'Rome';\r\nselect * from Nowhere;");
            // The update returns no rows and the select fails, so no grid is built.
            Assert.Empty(Containers(panel));
            Assert.Same(Find(panel, "tabMessages"), ((TabControl)Find(panel, "tabMessages").Parent).SelectedTab);
            string[] lines = ((TextBox)Find(panel, "txtMessages")).Lines;
            Assert.Equal("2 rows affected.", lines[0]);
            // The error text may span several lines, so all lines after the first are joined
            // before the search.
            Assert.Contains("no such table: Nowhere", string.Join(" ", lines.Skip(1)));
            panel.FindForm().Close();
        }

        [Fact]
        public void DraggingASplitterGrowsEveryContainingResult()
        {
            SqlPanel panel = Run("select 1;\r\nselect 2;\r\nselect 3;");
            List<SplitterContainerEx> containers = Containers(panel);
            int[] before = containers.Select(c => c.Height).ToArray();

            // A drag moves the middle splitter down by 40 pixels.
            containers[1].Splitter.SplitterDistance += 40;
            Application.DoEvents();

            // Worked numbers: the middle splitter moving down 40 makes containers 1 and 0 each 40
            // taller, and the innermost keeps its height.
            Assert.Equal(new[] { before[0] + 40, before[1] + 40, before[2] }, containers.Select(c => c.Height).ToArray());
            panel.FindForm().Close();
        }
    }
}
