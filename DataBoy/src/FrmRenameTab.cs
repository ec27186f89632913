using System;
using System.Windows.Forms;

namespace DataBoy
{
    /// <summary>
    /// Asks for a query tab's new title.
    /// </summary>
    public partial class FrmRenameTab : Form
    {
        public FrmRenameTab()
        {
            InitializeComponent();
        }

        public string TabTitle
        {
            get { return txtTabTitle.Text; }
            set { txtTabTitle.Text = value; }
        }
    }
}
