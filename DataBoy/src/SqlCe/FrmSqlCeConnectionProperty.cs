using System;
using System.Windows.Forms;

namespace DataBoy.SqlCe
{
    /// <summary>
    /// Shows a connection's database file and takes its password; OK writes the password into the
    /// connection info.
    /// </summary>
    public partial class FrmSqlCeConnectionProperty : Form
    {
        private SqlCeConnectionInfo _connectionInfo;
        public SqlCeConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
            set { _connectionInfo = value; }
        }

        public FrmSqlCeConnectionProperty()
        {
            InitializeComponent();
        }

        private void FrmSqlCeConnectionProperty_Load(object sender, EventArgs e)
        {
            txtDatabase.Text = ConnectionInfo.Database;
            txtPassword.Text = ConnectionInfo.Password;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ConnectionInfo.Password = txtPassword.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
