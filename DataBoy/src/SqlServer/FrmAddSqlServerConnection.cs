/*
 * Dialog that collects SQL Server connection settings and builds a connection info for the chosen
 * Version, keeping it only if a test connection succeeds. Version must be set before the form is
 * shown: the Load handler uses it for the title, and btnConnect_Click uses it to pick the
 * connection info type. If ConnectionInfo was not set beforehand, it is non-null afterwards only
 * when Connect succeeded.
 */
using System;
using System.Windows.Forms;
using DataBoy.Configuration;

namespace DataBoy.SqlServer
{
    public partial class FrmAddSqlServerConnection : Form
    {
        private SqlServerConnectionInfo _connectionInfo;
        public SqlServerConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
            set { _connectionInfo = value; }
        }
        public FrmAddSqlServerConnection()
        {
            InitializeComponent();
        }

        private SqlServerVersion _version = SqlServerVersion.SqlServer2005;
        public SqlServerVersion Version
        {
            set { _version = value; }
            get { return _version; }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            string database = this.txtDatabase.Text.Trim();
            string sqlserver = txtSqlServer.Text.Trim();

            // Server and database are required and are checked after trimming; timeout and
            // credentials are not checked.
            if (sqlserver.Length == 0)
            {
                MessageBox.Show("Sql Server cannot be empty.");
                return;
            }
            if (database.Length == 0)
            {
                MessageBox.Show("Database cannot be empty.");
                return;
            }
            SqlServerConnectionInfo connInfo = null;
            if (Version == SqlServerVersion.SqlServer2000)
            {
                connInfo = new SqlServer2000ConnectionInfo();
            }
            else if (Version == SqlServerVersion.SqlServer2005)
            {
                connInfo = new SqlServer2005ConnectionInfo();
            }
            connInfo.DataSource = sqlserver;
            connInfo.InitialCatalog = database;
            // The timeout control runs from 0 to 3600, so the cast cannot overflow.
            connInfo.ConnectionTimeout = (int)this.nudTimeout.Value;
            connInfo.PersistLoginInfo = chkPersistLoginInfo.Checked;

            // With Windows authentication, the user name and password are cleared so no earlier
            // credentials stay in the info.
            if (this.rdbtnWindowAuth.Checked)
            {
                connInfo.IntegratedAuthentication = true;
                connInfo.UserName = string.Empty;
                connInfo.Password = string.Empty;
            }
            else
            {
                connInfo.IntegratedAuthentication = false;
                connInfo.UserName = this.txtUserName.Text;
                connInfo.Password = this.txtPassword.Text;
            }

            // On a failed test the dialog stays open, and ConnectionInfo keeps its previous value.
            if (!SqlHelper.TestConnection(connInfo))
            {
                MessageBox.Show("Cannot connect to database.", "DataBoy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ConnectionInfo = connInfo;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.ConnectionInfo = null;
            this.Close();
        }

        /// <summary>
        /// The SQL option's CheckedChanged enables the group whichever way it changes, so the
        /// Windows option disables it on Click instead.
        /// </summary>
        private void rdbtnWindowAuth_Click(object sender, EventArgs e)
        {
            grpSqlAuth.Enabled = false;
        }

        private void rdbtnSqlAuth_CheckedChanged(object sender, EventArgs e)
        {
            grpSqlAuth.Enabled = true;
        }

        private void FrmAddSqlServerConnection_Load(object sender, EventArgs e)
        {
            if (Version == SqlServerVersion.SqlServer2000)
            {
                this.Text = "Connect to Sql Server 2000 Database";
            }
            else if (Version == SqlServerVersion.SqlServer2005)
            {
                this.Text = "Connect to Sql Server 2005 Database";
            }

            // The persist checkbox starts from the configured default on each load.
            chkPersistLoginInfo.Checked = DataBoyConfiguration.PersistLoginInfoByDefault;
        }
    }
}
