namespace DataBoy
{
    partial class DataExplorerPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExplorerPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.sqlCompactV31ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sqlCompactV35ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sqlServer2000ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sqlServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnRemove = new System.Windows.Forms.ToolStripButton();
            this.tvDatabases = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sqlceDbNodeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportSchemaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oracleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.sqlceDbNodeContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(179, 37);
            this.panel1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.tsbtnRemove});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(179, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sqlCompactV31ToolStripMenuItem,
            this.sqlCompactV35ToolStripMenuItem,
            this.sqlServer2000ToolStripMenuItem,
            this.sqlServerToolStripMenuItem,
            this.oracleToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(60, 22);
            this.toolStripDropDownButton1.Text = "Connect";
            // 
            // sqlCompactV31ToolStripMenuItem
            // 
            this.sqlCompactV31ToolStripMenuItem.Name = "sqlCompactV31ToolStripMenuItem";
            this.sqlCompactV31ToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.sqlCompactV31ToolStripMenuItem.Text = "Sql Compact v3.1...";
            this.sqlCompactV31ToolStripMenuItem.Click += new System.EventHandler(this.sqlCompactV31ToolStripMenuItem_Click);
            // 
            // sqlCompactV35ToolStripMenuItem
            // 
            this.sqlCompactV35ToolStripMenuItem.Name = "sqlCompactV35ToolStripMenuItem";
            this.sqlCompactV35ToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.sqlCompactV35ToolStripMenuItem.Text = "Sql Compact v3.5...";
            this.sqlCompactV35ToolStripMenuItem.Click += new System.EventHandler(this.sqlCompactV35ToolStripMenuItem_Click);
            // 
            // sqlServer2000ToolStripMenuItem
            // 
            this.sqlServer2000ToolStripMenuItem.Name = "sqlServer2000ToolStripMenuItem";
            this.sqlServer2000ToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.sqlServer2000ToolStripMenuItem.Text = "Sql Server 2000 ...";
            this.sqlServer2000ToolStripMenuItem.Click += new System.EventHandler(this.sqlServer2000ToolStripMenuItem_Click);
            // 
            // sqlServerToolStripMenuItem
            // 
            this.sqlServerToolStripMenuItem.Name = "sqlServerToolStripMenuItem";
            this.sqlServerToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.sqlServerToolStripMenuItem.Text = "Sql Server 2005 ...";
            this.sqlServerToolStripMenuItem.Click += new System.EventHandler(this.sqlServerToolStripMenuItem_Click);
            // 
            // tsbtnRemove
            // 
            this.tsbtnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRemove.Image = global::DataBoy.Properties.Resources.Sqldatasrc_remove;
            this.tsbtnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRemove.Name = "tsbtnRemove";
            this.tsbtnRemove.Size = new System.Drawing.Size(23, 22);
            this.tsbtnRemove.Text = "Remove Connection";
            this.tsbtnRemove.Click += new System.EventHandler(this.tsbtnRemove_Click);
            // 
            // tvDatabases
            // 
            this.tvDatabases.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDatabases.ImageIndex = 0;
            this.tvDatabases.ImageList = this.imageList1;
            this.tvDatabases.Location = new System.Drawing.Point(0, 37);
            this.tvDatabases.Name = "tvDatabases";
            this.tvDatabases.SelectedImageIndex = 0;
            this.tvDatabases.ShowNodeToolTips = true;
            this.tvDatabases.Size = new System.Drawing.Size(179, 260);
            this.tvDatabases.TabIndex = 1;
            this.tvDatabases.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvDatabases_MouseUp);
            this.tvDatabases.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvDatabases_KeyDown);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Folder.ico");
            this.imageList1.Images.SetKeyName(1, "db.ico");
            this.imageList1.Images.SetKeyName(2, "smallIcon_Table.gif");
            this.imageList1.Images.SetKeyName(3, "smallIcon_column.GIF");
            this.imageList1.Images.SetKeyName(4, "index.png");
            this.imageList1.Images.SetKeyName(5, "Keys.png");
            // 
            // sqlceDbNodeContextMenu
            // 
            this.sqlceDbNodeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem,
            this.refreshToolStripMenuItem,
            this.exportSchemaToolStripMenuItem,
            this.propertiesToolStripMenuItem});
            this.sqlceDbNodeContextMenu.Name = "sqlceDbNodeContextMenu";
            this.sqlceDbNodeContextMenu.Size = new System.Drawing.Size(162, 92);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // exportSchemaToolStripMenuItem
            // 
            this.exportSchemaToolStripMenuItem.Name = "exportSchemaToolStripMenuItem";
            this.exportSchemaToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.exportSchemaToolStripMenuItem.Text = "Export Schema ...";
            this.exportSchemaToolStripMenuItem.Click += new System.EventHandler(this.exportSchemaToolStripMenuItem_Click);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.propertiesToolStripMenuItem.Text = "Properties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // oracleToolStripMenuItem
            // 
            this.oracleToolStripMenuItem.Name = "oracleToolStripMenuItem";
            this.oracleToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.oracleToolStripMenuItem.Text = "Oracle ...";
            this.oracleToolStripMenuItem.Click += new System.EventHandler(this.oracleToolStripMenuItem_Click);
            // 
            // DataExplorerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvDatabases);
            this.Controls.Add(this.panel1);
            this.Name = "DataExplorerPanel";
            this.Size = new System.Drawing.Size(179, 297);
            this.Load += new System.EventHandler(this.DataExplorerPanel_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.sqlceDbNodeContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.TreeView tvDatabases;
        private System.Windows.Forms.ToolStripButton tsbtnRemove;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip sqlceDbNodeContextMenu;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem sqlCompactV31ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sqlCompactV35ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sqlServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportSchemaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sqlServer2000ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oracleToolStripMenuItem;
    }
}
