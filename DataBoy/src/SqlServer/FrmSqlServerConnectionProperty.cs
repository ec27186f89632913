/*
 * Lets the user change how a SqlServerConnectionInfo signs in. The caller must assign
 * ConnectionInfo before the form loads, because Load reads it without a null check. Load copies
 * every field into the controls, and the SQL authentication button switches the login group on and
 * off. OK writes back only the authentication fields, leaving server and database as they were,
 * and closes the form with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace DataBoy.SqlServer
{
    /// <summary>
    /// Shows a connection's server, database and authentication, and takes the login name and
    /// password for Sql Server authentication. OK writes them into the connection info.
    /// </summary>
    public partial class FrmSqlServerConnectionProperty : Form
    {
        private SqlServerConnectionInfo _connectionInfo;
        public SqlServerConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
            set { _connectionInfo = value; }
        }

        public FrmSqlServerConnectionProperty()
        {
            InitializeComponent();
        }

        private void FrmSqlServerConnectionProperty_Load(object sender, EventArgs e)
        {
            txtSqlServer.Text = ConnectionInfo.DataSource;
            txtDatabase.Text = ConnectionInfo.InitialCatalog;
            rdbtnWindowAuth.Checked = ConnectionInfo.IntegratedAuthentication;
            rdbtnSqlAuth.Checked = !ConnectionInfo.IntegratedAuthentication;
            txtUserName.Text = ConnectionInfo.UserName;
            txtPassword.Text = ConnectionInfo.Password;
        }

        private void rdbtnSqlAuth_CheckedChanged(object sender, EventArgs e)
        {
            grpSqlAuth.Enabled = rdbtnSqlAuth.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ConnectionInfo.IntegratedAuthentication = rdbtnWindowAuth.Checked;
            // Choosing Windows authentication clears any stored login name and password to empty
            // strings, instead of keeping what the text boxes still show.
            ConnectionInfo.UserName = rdbtnWindowAuth.Checked ? string.Empty : txtUserName.Text;
            ConnectionInfo.Password = rdbtnWindowAuth.Checked ? string.Empty : txtPassword.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
