/*
 * Edits an existing OracleConnectionInfo in place: Load copies it into the controls and OK writes
 * the authentication choice and credentials back into that same object. ConnectionInfo must be set
 * before the form is shown. Cancel writes nothing back.
 */
using System;
using System.Windows.Forms;

namespace DataBoy.Oracle
{
    /// <summary>
    /// Shows a connection's data source and authentication, and takes the user name and password
    /// when they are used. OK writes them into the connection info.
    /// </summary>
    public partial class FrmOracleConnectionProperty : Form
    {
        private OracleConnectionInfo _connectionInfo;
        public OracleConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
            set { _connectionInfo = value; }
        }

        public FrmOracleConnectionProperty()
        {
            InitializeComponent();
        }

        private void FrmOracleConnectionProperty_Load(object sender, EventArgs e)
        {
            txtDataSource.Text = ConnectionInfo.DataSource;
            rdbtnWindowAuth.Checked = ConnectionInfo.IntegratedAuthentication;
            // Checking Oracle fires CheckedChanged, which enables the credentials group the
            // designer starts disabled.
            rdbtnOracleAuth.Checked = !ConnectionInfo.IntegratedAuthentication;
            txtUserName.Text = ConnectionInfo.UserName;
            txtPassword.Text = ConnectionInfo.Password;
        }

        private void rdbtnOracleAuth_CheckedChanged(object sender, EventArgs e)
        {
            grpOracleAuth.Enabled = rdbtnOracleAuth.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ConnectionInfo.IntegratedAuthentication = rdbtnWindowAuth.Checked;
            // Windows authentication stores empty credentials instead of any leftover text;
            // nothing here tests the connection.
            ConnectionInfo.UserName = rdbtnWindowAuth.Checked ? string.Empty : txtUserName.Text;
            ConnectionInfo.Password = rdbtnWindowAuth.Checked ? string.Empty : txtPassword.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
