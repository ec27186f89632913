/*
 * Form that binds the table from DbProviderFactories.GetFactoryClasses, which lists the provider
 * factories registered with the runtime, to a grid when it loads.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace DataBoy
{
    public partial class FrmDataFactories : Form
    {
       
        public FrmDataFactories()
        {
            InitializeComponent();
        }

        private void FrmDataFactories_Load(object sender, EventArgs e)
        {
            DiscoverDataFactories();
        }

        private void DiscoverDataFactories()
        {
            // Provides information about the provider factories.
            DataTable table = DbProviderFactories.GetFactoryClasses();

            dataGridView1.DataSource = table;
            dataGridView1.Refresh();

        }
    }
}
