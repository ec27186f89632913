/*
 * Contents of one editor tab: a SQL text box above a result panel. ExecuteSql parses the selected
 * text, or the whole text when nothing is selected, into statements. It looks up the named
 * connection through the data explorer service, runs the statements with SqlHelper, and passes the
 * tables, messages and error flag to the result panel. Ctrl+Enter and Ctrl+Shift+Enter insert
 * blank lines around the current line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using DataBoy.Common;

namespace DataBoy
{
    public partial class SqlPanel : UserControl
    {
        public SqlPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text that is blank or only whitespace is replaced without asking. Otherwise the text is
        /// replaced only if the user answers Yes.
        /// </summary>
        public void SetSqlText(string sqlText)
        {
            if(txtSql.Text.Trim().Length > 0)
            {
                DialogResult result = MessageBox.Show("The sql editor contain some query. Do you want to overwrite ?", "DataBoy", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    txtSql.Text = sqlText;
                }
            }
            else
            {
                txtSql.Text = sqlText;
            }
        }

        public string GetSqlText()
        {
            return txtSql.Text.Trim();
        }

        public void SelectAllText()
        {
            txtSql.SelectAll();
        }

        public void ExecuteSql(string initialConnectionName )
        {

            // The service is fetched from the application's site host. Without it a message is
            // shown and nothing runs.
            IDataExplorerService dataExplorerService = ApplicationEnvironment.SiteHost.GetService<IDataExplorerService>();
            if (dataExplorerService == null)
            {
                MessageBox.Show("Data Explorer service not found.");
                return;
            }

            //parse sqltexts into individual sqls and make sql statements
            List<SqlStatement> sqlStatements = null;
            if (txtSql.SelectedText.Length > 0)
            {
                sqlStatements = SqlParser.ParseTextToSql(txtSql.SelectedText);
            }
            else
            {
                sqlStatements = SqlParser.ParseTextToSql(txtSql.Text);
            }

            // The name comes from QueryContainer's combo, which holds the names of connections
            // added with AddConnection.
            ConnectionInfo  connection = dataExplorerService.GetConnectionInfos()[initialConnectionName];

            //call helper that will execute
            List<DataTable> resultTables;
            List<string> messages;
            bool exceptionOccur;
            SqlHelper.ExecuteSqlStatement(connection, sqlStatements, out resultTables, out messages, out exceptionOccur);

            //display info and results in different panels
            resultPanel1.DisplayQueryResult(resultTables, messages, exceptionOccur);

            // Puts the caret back in the editor after the results are shown.
            txtSql.Focus();
        }

        /// <summary>
        /// Ctrl+Enter inserts an empty line above the current line. Ctrl+Shift+Enter inserts one at
        /// the start of the next line, which is below the current line. The whole Text is
        /// reassigned, which moves the caret, so each branch selects the inserted break afterwards.
        /// </summary>
        private void txtSql_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Return)
            {
                //get to first char of current line
                if (!e.Shift)
                {
                    //go to the first char of current line
                    int startPos = txtSql.GetFirstCharIndexOfCurrentLine();
                    txtSql.Text = txtSql.Text.Insert(startPos, Environment.NewLine);
                    // Selects the first character of the inserted line break, at the start of the
                    // new empty line.
                    txtSql.Select(startPos, 1);
                }
                else
                {
                    //go to the first char of current line
                    int startPos = txtSql.GetFirstCharIndexOfCurrentLine();
                    int lineNo = txtSql.GetLineFromCharIndex(startPos);
                    // GetFirstCharIndexFromLine returns -1 when there is no next line, which
                    // happens on the last line.
                    startPos = txtSql.GetFirstCharIndexFromLine(lineNo + 1);
                    //Error - index out of bounds
                    //Work around
                    if (startPos == -1)
                    {
                        txtSql.AppendText(Environment.NewLine);
                        // Selects the final character of the text, the last character of the
                        // appended line break.
                        txtSql.Select(txtSql.Text.Length - 1, 1);
                    }
                    else
                    {
                        txtSql.Text = txtSql.Text.Insert(startPos, Environment.NewLine);
                        txtSql.Select(startPos, 1);
                    }
                }
                // Stops the text box from also inserting its own newline for the Enter key.
                e.SuppressKeyPress = true;
            }
            
        }


        public void ActivateDataPane()
        {
            resultPanel1.ActivateDataPane();
        }

        public void ActivateMessagePane()
        {
            resultPanel1.ActivateMessagePane();
        }
    }
}
