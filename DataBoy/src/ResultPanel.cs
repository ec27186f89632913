using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace DataBoy
{
    /// <summary>
    /// Shows what a query tab's statements returned: each result table in its own grid, stacked top
    /// to bottom, and the messages one per line.
    /// </summary>
    public partial class ResultPanel : UserControl
    {
        /// <summary>
        /// The height a result grid starts with; dragging its splitter changes it.
        /// </summary>
        private const int GridHeight = 150;

        public ResultPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the previous run's output. Each result's SplitterContainerEx holds its grid in
        /// Panel1 and the next result's container in Panel2. After an error, or when there is no
        /// table, the messages pane comes to the front.
        /// </summary>
        public void DisplayQueryResult(List<DataTable> resultTables, List<string> messages, bool exceptionOccur)
        {
            while (pnlResults.Controls.Count > 0)
            {
                pnlResults.Controls[0].Dispose();
            }

            SplitterContainerEx containing = null;
            int remaining = resultTables.Count;
            foreach (DataTable table in resultTables)
            {
                SplitterContainerEx container = new SplitterContainerEx();
                container.Panel1.Controls.Add(CreateGrid(table));
                container.ResizeEx += new EventHandler<ResizeExEventArgs>(container_ResizeEx);
                if (containing == null)
                {
                    container.Width = pnlResults.ClientSize.Width;
                    container.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    pnlResults.Controls.Add(container);
                }
                else
                {
                    container.ContainingSplitContainerEx = containing;
                    container.Dock = DockStyle.Top;
                    containing.Panel2.Controls.Add(container);
                }
                // A container holds its own grid and splitter and every result below it.
                container.SetHeight(remaining * (GridHeight + container.SplitterWidth) + container.Splitter.Panel2MinSize);
                container.SetSplitterDistance(GridHeight);
                containing = container;
                remaining--;
            }

            txtMessages.Lines = messages.ToArray();

            if (exceptionOccur || resultTables.Count == 0)
            {
                ActivateMessagePane();
            }
            else
            {
                ActivateDataPane();
            }
        }

        public void ActivateDataPane()
        {
            tabControl1.SelectedTab = tabResults;
        }

        public void ActivateMessagePane()
        {
            tabControl1.SelectedTab = tabMessages;
        }

        /// <summary>
        /// A dragged splitter changed its grid's height by HeightDelta, so that container and every
        /// container around it change by as much.
        /// </summary>
        private void container_ResizeEx(object sender, ResizeExEventArgs e)
        {
            for (SplitterContainerEx container = (SplitterContainerEx)sender; container != null; container = container.ContainingSplitContainerEx)
            {
                container.ReAdjustHeight(e.HeightDelta);
            }
        }

        /// <summary>
        /// A read-only grid of the table; a column of bytes shows "&lt;...&gt;" instead of an image.
        /// </summary>
        private static DataGridView CreateGrid(DataTable table)
        {
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AutoGenerateColumns = false;
            foreach (DataColumn column in table.Columns)
            {
                DataGridViewColumn gridColumn;
                if (column.DataType == typeof(byte[]))
                {
                    gridColumn = new DataGridViewImageColumn();
                    gridColumn.CellTemplate = new DataGridViewEmptyImageCell();
                }
                else
                {
                    gridColumn = new DataGridViewTextBoxColumn();
                }
                gridColumn.DataPropertyName = column.ColumnName;
                gridColumn.HeaderText = column.ColumnName;
                grid.Columns.Add(gridColumn);
            }
            grid.DataSource = table;
            return grid;
        }
    }
}
