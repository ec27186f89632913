/*
 * Collects an Oracle data source and login, builds an OracleConnectionInfo from them and accepts
 * it only if SqlHelper.TestConnection succeeds. On success the caller reads ConnectionInfo with
 * DialogResult OK; Cancel sets it to null. Load presets the persist box from DataBoyConfiguration.
 */
using System;
using System.Windows.Forms;
using DataBoy.Configuration;

namespace DataBoy.Oracle
{
    public partial class FrmAddOracleConnection : Form
    {
        private OracleConnectionInfo _connectionInfo;
        public OracleConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
            set { _connectionInfo = value; }
        }

        public FrmAddOracleConnection()
        {
            InitializeComponent();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Trimmed, so a whitespace-only entry is rejected and the stored data source has no
            // surrounding spaces.
            string dataSource = txtDataSource.Text.Trim();
            if (dataSource.Length == 0)
            {
                MessageBox.Show("Data Source cannot be empty.");
                return;
            }

            OracleConnectionInfo connInfo;
            // Windows authentication ignores whatever is typed in the user name and password
            // boxes.
            if (rdbtnWindowAuth.Checked)
            {
                connInfo = new OracleConnectionInfo(dataSource);
            }
            else
            {
                connInfo = new OracleConnectionInfo(dataSource, txtUserName.Text, txtPassword.Text);
            }
            connInfo.PersistLoginInfo = chkPersistLoginInfo.Checked;

            // On failure the dialog stays open and ConnectionInfo is not assigned, so the user can
            // correct the input.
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

        private void rdbtnOracleAuth_CheckedChanged(object sender, EventArgs e)
        {
            // The two radio buttons share a parent, so checking Windows unchecks Oracle and fires
            // this too.
            grpOracleAuth.Enabled = rdbtnOracleAuth.Checked;
        }

        private void FrmAddOracleConnection_Load(object sender, EventArgs e)
        {
            chkPersistLoginInfo.Checked = DataBoyConfiguration.PersistLoginInfoByDefault;
        }
    }
}
