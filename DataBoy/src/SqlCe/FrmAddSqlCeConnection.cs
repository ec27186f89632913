/*
 * Collects a database file path, password and persist flag for a SQL Compact database, builds a
 * connection info object of the class that matches Version, and publishes it through
 * ConnectionInfo only after SqlHelper.TestConnection accepts it. Set Version before showing the
 * form, because Load reads it to choose the title and Connect reads it to choose the info class.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DataBoy.Configuration;

namespace DataBoy.SqlCe
{
    public partial class FrmAddSqlCeConnection : Form
    {
        private SqlCeConnectionInfo _connectionInfo;
        public SqlCeConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
            set { _connectionInfo = value; }
        }

        /// <summary>
        /// Defaults to 3.5. Load and Connect treat any value other than SqlCe31 as 3.5.
        /// </summary>
        private SqlCeVersion _version = SqlCeVersion.SqlCe35;
        public SqlCeVersion Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public FrmAddSqlCeConnection()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Sql Compact Database (*.sdf)|*.sdf|All files (*.*)|*.*";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtDatabase.Text = dlg.FileName;
                }
            }
        }

        /// <summary>
        /// The connection is named after the file, without its extension and spaces.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Trimming makes a path of only spaces count as empty. The trimmed path, not the raw
            // text, is what gets stored as Database.
            string database = txtDatabase.Text.Trim();
            if (database.Length == 0)
            {
                MessageBox.Show("Database file cannot be empty.");
                return;
            }

            SqlCeConnectionInfo connInfo;
            if (Version == SqlCeVersion.SqlCe31)
            {
                connInfo = new SqlCe31ConnectionInfo();
            }
            else
            {
                connInfo = new SqlCe35ConnectionInfo();
            }
            // Example: "C:\data\My Orders.sdf" becomes the name "MyOrders".
            connInfo.Name = Path.GetFileNameWithoutExtension(database).Replace(" ", "");
            connInfo.Database = database;
            // The password is not trimmed, so leading and trailing spaces are kept.
            connInfo.Password = txtPassword.Text;
            connInfo.PersistLoginInfo = chkPersistLoginInfo.Checked;

            // If the test fails, the dialog stays open and ConnectionInfo is left unchanged, so
            // the user can correct the input and try again.
            if (!SqlHelper.TestConnection(connInfo))
            {
                MessageBox.Show("Cannot connect to database.", "DataBoy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // ConnectionInfo is assigned only on this success path, after the test has passed.
            ConnectionInfo = connInfo;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            // Cleared so that a caller reading ConnectionInfo after Cancel gets null.
            this.ConnectionInfo = null;
            this.Close();
        }

        private void FrmAddSqlCeConnection_Load(object sender, EventArgs e)
        {
            this.Text = Version == SqlCeVersion.SqlCe31 ? "Connect to Sql Compact v3.1 Database" : "Connect to Sql Compact v3.5 Database";
            // The checkbox default is read from configuration each time the form loads.
            chkPersistLoginInfo.Checked = DataBoyConfiguration.PersistLoginInfoByDefault;
        }
    }
}
