namespace DataBoy.SqlServer
{
    partial class FrmAddSqlServerConnection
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rdbtnWindowAuth = new System.Windows.Forms.RadioButton();
            this.rdbtnSqlAuth = new System.Windows.Forms.RadioButton();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtSqlServer = new System.Windows.Forms.TextBox();
            this.grpSqlAuth = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.nudTimeout = new System.Windows.Forms.NumericUpDown();
            this.chkPersistLoginInfo = new System.Windows.Forms.CheckBox();
            this.grpSqlAuth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(216, 248);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 11;
            this.btnConnect.Text = "&Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(304, 248);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Sql Server:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Connect &using:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "&Login Name:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "&Password:";
            // 
            // rdbtnWindowAuth
            // 
            this.rdbtnWindowAuth.AutoSize = true;
            this.rdbtnWindowAuth.Checked = true;
            this.rdbtnWindowAuth.Location = new System.Drawing.Point(97, 89);
            this.rdbtnWindowAuth.Name = "rdbtnWindowAuth";
            this.rdbtnWindowAuth.Size = new System.Drawing.Size(140, 17);
            this.rdbtnWindowAuth.TabIndex = 7;
            this.rdbtnWindowAuth.TabStop = true;
            this.rdbtnWindowAuth.Text = "&Windows Authentication";
            this.rdbtnWindowAuth.UseVisualStyleBackColor = true;
            this.rdbtnWindowAuth.Click += new System.EventHandler(this.rdbtnWindowAuth_Click);
            // 
            // rdbtnSqlAuth
            // 
            this.rdbtnSqlAuth.AutoSize = true;
            this.rdbtnSqlAuth.Location = new System.Drawing.Point(97, 113);
            this.rdbtnSqlAuth.Name = "rdbtnSqlAuth";
            this.rdbtnSqlAuth.Size = new System.Drawing.Size(145, 17);
            this.rdbtnSqlAuth.TabIndex = 8;
            this.rdbtnSqlAuth.Text = "Sql Server &Authentication";
            this.rdbtnSqlAuth.UseVisualStyleBackColor = true;
            this.rdbtnSqlAuth.CheckedChanged += new System.EventHandler(this.rdbtnSqlAuth_CheckedChanged);
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(80, 16);
            this.txtUserName.MaxLength = 100;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(184, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(80, 48);
            this.txtPassword.MaxLength = 256;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(184, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // txtSqlServer
            // 
            this.txtSqlServer.Location = new System.Drawing.Point(96, 8);
            this.txtSqlServer.MaxLength = 100;
            this.txtSqlServer.Name = "txtSqlServer";
            this.txtSqlServer.Size = new System.Drawing.Size(296, 20);
            this.txtSqlServer.TabIndex = 1;
            // 
            // grpSqlAuth
            // 
            this.grpSqlAuth.Controls.Add(this.txtUserName);
            this.grpSqlAuth.Controls.Add(this.label3);
            this.grpSqlAuth.Controls.Add(this.txtPassword);
            this.grpSqlAuth.Controls.Add(this.label4);
            this.grpSqlAuth.Enabled = false;
            this.grpSqlAuth.Location = new System.Drawing.Point(113, 137);
            this.grpSqlAuth.Name = "grpSqlAuth";
            this.grpSqlAuth.Size = new System.Drawing.Size(272, 80);
            this.grpSqlAuth.TabIndex = 9;
            this.grpSqlAuth.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Database:";
            // 
            // txtDatabase
            // 
            this.txtDatabase.Location = new System.Drawing.Point(97, 63);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new System.Drawing.Size(295, 20);
            this.txtDatabase.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(39, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Timeout:";
            // 
            // nudTimeout
            // 
            this.nudTimeout.Location = new System.Drawing.Point(96, 37);
            this.nudTimeout.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudTimeout.Name = "nudTimeout";
            this.nudTimeout.Size = new System.Drawing.Size(92, 20);
            this.nudTimeout.TabIndex = 3;
            // 
            // chkPersistLoginInfo
            // 
            this.chkPersistLoginInfo.AutoSize = true;
            this.chkPersistLoginInfo.Location = new System.Drawing.Point(113, 225);
            this.chkPersistLoginInfo.Name = "chkPersistLoginInfo";
            this.chkPersistLoginInfo.Size = new System.Drawing.Size(107, 17);
            this.chkPersistLoginInfo.TabIndex = 10;
            this.chkPersistLoginInfo.Text = "Persist &Login Info";
            this.chkPersistLoginInfo.UseVisualStyleBackColor = true;
            // 
            // FrmAddSqlServerConnection
            // 
            this.AcceptButton = this.btnConnect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 282);
            this.Controls.Add(this.chkPersistLoginInfo);
            this.Controls.Add(this.nudTimeout);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtDatabase);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.grpSqlAuth);
            this.Controls.Add(this.txtSqlServer);
            this.Controls.Add(this.rdbtnSqlAuth);
            this.Controls.Add(this.rdbtnWindowAuth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConnect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddSqlServerConnection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect to Sql Server";
            this.Load += new System.EventHandler(this.FrmAddSqlServerConnection_Load);
            this.grpSqlAuth.ResumeLayout(false);
            this.grpSqlAuth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rdbtnWindowAuth;
        private System.Windows.Forms.RadioButton rdbtnSqlAuth;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtSqlServer;
        private System.Windows.Forms.GroupBox grpSqlAuth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudTimeout;
        private System.Windows.Forms.CheckBox chkPersistLoginInfo;
    }
}
