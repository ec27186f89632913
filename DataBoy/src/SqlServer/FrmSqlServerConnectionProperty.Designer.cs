namespace DataBoy.SqlServer
{
    partial class FrmSqlServerConnectionProperty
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtSqlServer = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rdbtnWindowAuth = new System.Windows.Forms.RadioButton();
            this.rdbtnSqlAuth = new System.Windows.Forms.RadioButton();
            this.grpSqlAuth = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpSqlAuth.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Sql Server:";
            // 
            // txtSqlServer
            // 
            this.txtSqlServer.Location = new System.Drawing.Point(96, 8);
            this.txtSqlServer.Name = "txtSqlServer";
            this.txtSqlServer.ReadOnly = true;
            this.txtSqlServer.Size = new System.Drawing.Size(296, 20);
            this.txtSqlServer.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Database:";
            // 
            // txtDatabase
            // 
            this.txtDatabase.Location = new System.Drawing.Point(96, 34);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.ReadOnly = true;
            this.txtDatabase.Size = new System.Drawing.Size(296, 20);
            this.txtDatabase.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Connect &using:";
            // 
            // rdbtnWindowAuth
            // 
            this.rdbtnWindowAuth.AutoSize = true;
            this.rdbtnWindowAuth.Location = new System.Drawing.Point(97, 63);
            this.rdbtnWindowAuth.Name = "rdbtnWindowAuth";
            this.rdbtnWindowAuth.Size = new System.Drawing.Size(140, 17);
            this.rdbtnWindowAuth.TabIndex = 5;
            this.rdbtnWindowAuth.Text = "&Windows Authentication";
            this.rdbtnWindowAuth.UseVisualStyleBackColor = true;
            // 
            // rdbtnSqlAuth
            // 
            this.rdbtnSqlAuth.AutoSize = true;
            this.rdbtnSqlAuth.Location = new System.Drawing.Point(97, 87);
            this.rdbtnSqlAuth.Name = "rdbtnSqlAuth";
            this.rdbtnSqlAuth.Size = new System.Drawing.Size(145, 17);
            this.rdbtnSqlAuth.TabIndex = 6;
            this.rdbtnSqlAuth.Text = "Sql Server &Authentication";
            this.rdbtnSqlAuth.UseVisualStyleBackColor = true;
            this.rdbtnSqlAuth.CheckedChanged += new System.EventHandler(this.rdbtnSqlAuth_CheckedChanged);
            // 
            // grpSqlAuth
            // 
            this.grpSqlAuth.Controls.Add(this.label3);
            this.grpSqlAuth.Controls.Add(this.txtUserName);
            this.grpSqlAuth.Controls.Add(this.label4);
            this.grpSqlAuth.Controls.Add(this.txtPassword);
            this.grpSqlAuth.Enabled = false;
            this.grpSqlAuth.Location = new System.Drawing.Point(113, 111);
            this.grpSqlAuth.Name = "grpSqlAuth";
            this.grpSqlAuth.Size = new System.Drawing.Size(272, 80);
            this.grpSqlAuth.TabIndex = 7;
            this.grpSqlAuth.TabStop = false;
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
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(80, 16);
            this.txtUserName.MaxLength = 100;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(184, 20);
            this.txtUserName.TabIndex = 1;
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
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(80, 48);
            this.txtPassword.MaxLength = 256;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(184, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 204);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(304, 204);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmSqlServerConnectionProperty
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(403, 239);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSqlServer);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtDatabase);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rdbtnWindowAuth);
            this.Controls.Add(this.rdbtnSqlAuth);
            this.Controls.Add(this.grpSqlAuth);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSqlServerConnectionProperty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sql Server Connection Properties";
            this.Load += new System.EventHandler(this.FrmSqlServerConnectionProperty_Load);
            this.grpSqlAuth.ResumeLayout(false);
            this.grpSqlAuth.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSqlServer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdbtnWindowAuth;
        private System.Windows.Forms.RadioButton rdbtnSqlAuth;
        private System.Windows.Forms.GroupBox grpSqlAuth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
