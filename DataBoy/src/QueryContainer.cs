/*
 * User control with one tab per SQL editor (a SqlPanel) and a toolbar combo that picks a
 * connection, by name, for the current tab. _connectionToSql keeps one connection name per tab in
 * tab order: NewTab appends to it, CloseTab removes from it at the same index, and the two
 * selection handlers copy values between it and the combo. Init builds the configured number of
 * tabs and adds the placeholder item meaning "no connection". SetSqlText, ExecuteSql and the pane
 * switches act on whichever tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DataBoy.Common;

namespace DataBoy
{
    public partial class QueryContainer : UserControl
    {
        /// <summary>
        /// Entry i belongs to tab page i. It holds the connection name shown in the combo, or the
        /// placeholder text when nothing has been chosen.
        /// </summary>
        private List<string> _connectionToSql = new List<string>();
        /// <summary>
        /// Number for the next default tab title. It only grows, so titles are not reused: after
        /// opening Sql 1 and Sql 2 and closing Sql 2, the next tab is Sql 3.
        /// </summary>
        private int tabNum = 1;
        public QueryContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the combo's choice for the selected tab. Indexing by SelectedIndex works only
        /// while the list and the tab pages stay the same length and order.
        /// </summary>
        private void tscmbDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            _connectionToSql[tabControl1.SelectedIndex] = tscmbDatabase.SelectedItem as string;
        }

        private void tsExecuteSql_Click(object sender, EventArgs e)
        {
            ExecuteSql();
        }

        /// <summary>
        /// Shows the remembered connection of the newly selected tab. Changing the combo's
        /// selection here can fire the handler above, which writes the same value back.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            tscmbDatabase.SelectedItem = _connectionToSql[tabControl1.SelectedIndex];
        }

        private void QueryContainer_Load(object sender, EventArgs e)
        {
        
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RenameTab();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseTab();
        }

        /// <summary>
        /// The list is recreated empty before the tabs are added, so the entry each NewTab call
        /// appends lines up with its page. The placeholder is added to the combo last and selected.
        /// </summary>
        public void Init()
        {
            int numOfSqlEditor = ApplicationEnvironment.Options.NumOfSqlEditor;
            _connectionToSql = new List<string>();
            for (int i = 0; i < numOfSqlEditor; i++)
            {
                NewTab();
            }

            if(tabControl1.TabPages.Count > 0)
                tabControl1.SelectedIndex = 0;

            // The placeholder is the first combo item. ExecuteSql, AddConnection and
            // RemoveConnection compare against its text to detect that no connection is chosen.
            tscmbDatabase.Items.Add(EmptyConnectionInfo.Empty.ToString());
            tscmbDatabase.SelectedIndex = 0;
        }

        public void SetSqlText(string sqlText)
        {
            SqlPanel sqlPanel = GetActiveSqlPanel();
            sqlPanel.SetSqlText(sqlText);
           
        }
        public string GetSqlText()
        {
            SqlPanel sqlPanel = GetActiveSqlPanel();
            return sqlPanel.GetSqlText();
        }
        public void SelectAllText()
        {
            SqlPanel sqlPanel = GetActiveSqlPanel();
            sqlPanel.SelectAllText();
        }
        /// <summary>
        /// Expects a selected tab whose first control is the SqlPanel added by NewTab. The as cast
        /// yields null for any other control.
        /// </summary>
        private SqlPanel GetActiveSqlPanel()
        {
            TabPage tab = tabControl1.SelectedTab;
            SqlPanel sqlPanel = tab.Controls[0] as SqlPanel;
            return sqlPanel;
        }

        /// <summary>
        /// Execute selected sql or all sqls in the editor
        /// </summary>
        public void ExecuteSql()
        {
            if(tscmbDatabase.SelectedItem.ToString().Equals(EmptyConnectionInfo.Empty.ToString()))
            {
                MessageBox.Show("Select a database first.", "DataBoy", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            // Only the name is passed on; SqlPanel resolves it to a ConnectionInfo through the
            // data explorer service.
            string initialConnectionName = tscmbDatabase.SelectedItem as string;
            SqlPanel sqlPanel = GetActiveSqlPanel();
            sqlPanel.ExecuteSql(initialConnectionName);
        }

        /// <summary>
        /// The new name is added to the combo. Only if the current tab still shows the placeholder
        /// does it switch to the new connection, which the combo handler then stores for that tab.
        /// Other tabs keep what they had.
        /// </summary>
        public void AddConnection(ConnectionInfo connection)
        {
            tscmbDatabase.Items.Add(connection.Name);
            
            if (tscmbDatabase.SelectedItem.ToString().Equals(EmptyConnectionInfo.Empty.ToString()))
            {
                tscmbDatabase.SelectedItem = connection.Name;
            }
        }

        public void RemoveConnection(ConnectionInfo connection)
        {
            // The first combo item equal to the connection's name is removed. If it was selected,
            // the combo first falls back to the placeholder so the current tab's entry is reset
            // through the combo handler.
            string toRemove = null;
            foreach (var item in tscmbDatabase.Items)
            {
                if (((string)item).Equals(connection.Name))
                {
                    toRemove = (string)item;
                    break;
                }
            }
            if (toRemove != null)
            {
                if (tscmbDatabase.SelectedItem.ToString().Equals(toRemove))
                {
                    tscmbDatabase.SelectedItem = EmptyConnectionInfo.Empty.ToString();
                }

                tscmbDatabase.Items.Remove(toRemove);
            }

            // Other tabs that chose the connection fall back to the placeholder as well.
            for (int i = 0; i < _connectionToSql.Count; i++)
            {
                if (connection.Name.Equals(_connectionToSql[i]))
                {
                    _connectionToSql[i] = EmptyConnectionInfo.Empty.ToString();
                }
            }
        }
        /// <summary>
        /// Builds a tab page holding a docked SqlPanel, titles it from tabNum, appends the
        /// placeholder entry for it, and makes it the selected tab. The new page is returned so
        /// callers can retitle it.
        /// </summary>
        public TabPage  NewTab()
        { 
            SqlPanel sqlPanel = new SqlPanel();
            sqlPanel.Dock = DockStyle.Fill;
            sqlPanel.Location = new System.Drawing.Point(3, 3);

            TabPage tab = new TabPage();
            tab.Controls.Add(sqlPanel);
            tab.Location = new System.Drawing.Point(4, 22);
            tab.Padding = new System.Windows.Forms.Padding(3);
            tab.Text = "Sql " + tabNum;
            tab.UseVisualStyleBackColor = true;
            tab.ToolTipText = tab.Text;
            tab.UseVisualStyleBackColor = false;
            tabControl1.Controls.Add(tab);
            
            // This must come before the selection below, because selecting the tab runs
            // tabControl1_SelectedIndexChanged, which reads _connectionToSql at the new index.
            _connectionToSql.Add(EmptyConnectionInfo.Empty.ToString());
            tabNum++;
            tabControl1.SelectedIndex = tabControl1.TabPages.Count - 1;
            return tab;
        }

        /// <summary>
        /// The last remaining tab is never closed. Worked case with 3 tabs: closing index 2 selects
        /// 1 first, and after removal 2 &gt;= 2 clamps to 1. Closing index 0 selects 1 first; after
        /// removal, index 0 is the page that was at 1.
        /// </summary>
        public void CloseTab()
        {
            if (tabControl1.TabPages.Count == 1)
                return;

            int activeTabIndex = tabControl1.SelectedIndex;
            TabPage closedTab = tabControl1.SelectedTab;
            // The neighbour is selected before the page goes: under Mono, removing the selected
            // page that holds the focus reads the page at its old index after it is gone.
            tabControl1.SelectedIndex = activeTabIndex == tabControl1.TabPages.Count - 1 ? activeTabIndex - 1 : activeTabIndex + 1;
            // The entry is removed at the same index as the page, which keeps the list aligned
            // with the remaining tabs for the selection handler.
            _connectionToSql.RemoveAt(activeTabIndex);
            tabControl1.TabPages.Remove(closedTab);

            if(activeTabIndex >= tabControl1.TabPages.Count)
            {
                activeTabIndex = tabControl1.TabPages.Count - 1;
            }
            tabControl1.SelectedIndex = activeTabIndex;
        }

        /// <summary>
        /// Only an OK result applies the new title. The tooltip is kept equal to the title.
        /// </summary>
        public void RenameTab()
        {
            TabPage tab = tabControl1.SelectedTab;

            FrmRenameTab frm = new FrmRenameTab();
            frm.TabTitle = tab.Text;
            if(frm.ShowDialog() == DialogResult.OK)
            {
                tab.Text = frm.TabTitle;
                tab.ToolTipText = frm.TabTitle;
            }
        }

        /// <summary>
        /// Opens the file in a new tab, which NewTab has already selected, so SetSqlText targets
        /// it. A name longer than 15 characters keeps its first 12 plus "...":
        /// "monthly_sales_report" becomes "monthly_sale...". The tooltip keeps the full path. If
        /// ReadAllText throws, the new empty tab stays open.
        /// </summary>
        public void OpenQueryFile(string path)
        {
            TabPage tab = NewTab();
            var tabTitle = Path.GetFileNameWithoutExtension(path);

            if(tabTitle.Length > 15)
            {
                tabTitle = tabTitle.Substring(0, 12) + "...";
            }

            tab.Text = tabTitle;
            tab.ToolTipText = path;
            
            string sql = File.ReadAllText(path);
            SetSqlText(sql);
        }

        public void ActivateDataPane()
        {
            SqlPanel sqlPanel = GetActiveSqlPanel();
            sqlPanel.ActivateDataPane();
        }

        public void ActivateMessagePane()
        {
            SqlPanel sqlPanel = GetActiveSqlPanel();
            sqlPanel.ActivateMessagePane();
        }
   }
}
