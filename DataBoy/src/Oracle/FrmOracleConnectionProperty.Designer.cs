namespace DataBoy.Oracle
{
    partial class FrmOracleConnectionProperty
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
            this.txtDataSource = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rdbtnWindowAuth = new System.Windows.Forms.RadioButton();
            this.rdbtnOracleAuth = new System.Windows.Forms.RadioButton();
            this.grpOracleAuth = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpOracleAuth.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data Source:";
            // 
            // txtDataSource
            // 
            this.txtDataSource.ReadOnly = true;
            this.txtDataSource.Location = new System.Drawing.Point(96, 8);
            this.txtDataSource.Name = "txtDataSource";
            this.txtDataSource.Size = new System.Drawing.Size(296, 20);
            this.txtDataSource.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Connect &using:";
            // 
            // rdbtnWindowAuth
            // 
            this.rdbtnWindowAuth.AutoSize = true;
            this.rdbtnWindowAuth.Location = new System.Drawing.Point(97, 37);
            this.rdbtnWindowAuth.Name = "rdbtnWindowAuth";
            this.rdbtnWindowAuth.Size = new System.Drawing.Size(140, 17);
            this.rdbtnWindowAuth.TabIndex = 3;
            this.rdbtnWindowAuth.Text = "&Windows Authentication";
            this.rdbtnWindowAuth.UseVisualStyleBackColor = true;
            // 
            // rdbtnOracleAuth
            // 
            this.rdbtnOracleAuth.AutoSize = true;
            this.rdbtnOracleAuth.Location = new System.Drawing.Point(97, 61);
            this.rdbtnOracleAuth.Name = "rdbtnOracleAuth";
            this.rdbtnOracleAuth.Size = new System.Drawing.Size(132, 17);
            this.rdbtnOracleAuth.TabIndex = 4;
            this.rdbtnOracleAuth.Text = "&Oracle Authentication";
            this.rdbtnOracleAuth.UseVisualStyleBackColor = true;
            this.rdbtnOracleAuth.CheckedChanged += new System.EventHandler(this.rdbtnOracleAuth_CheckedChanged);
            // 
            // grpOracleAuth
            // 
            this.grpOracleAuth.Controls.Add(this.label3);
            this.grpOracleAuth.Controls.Add(this.txtUserName);
            this.grpOracleAuth.Controls.Add(this.label4);
            this.grpOracleAuth.Controls.Add(this.txtPassword);
            this.grpOracleAuth.Enabled = false;
            this.grpOracleAuth.TabStop = false;
            this.grpOracleAuth.Location = new System.Drawing.Point(113, 85);
            this.grpOracleAuth.Name = "grpOracleAuth";
            this.grpOracleAuth.Size = new System.Drawing.Size(272, 80);
            this.grpOracleAuth.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "&User Name:";
            // 
            // txtUserName
            // 
            this.txtUserName.MaxLength = 100;
            this.txtUserName.Location = new System.Drawing.Point(80, 16);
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
            this.txtPassword.MaxLength = 256;
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Location = new System.Drawing.Point(80, 48);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(184, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 173);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(304, 173);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmOracleConnectionProperty
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(403, 208);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDataSource);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rdbtnWindowAuth);
            this.Controls.Add(this.rdbtnOracleAuth);
            this.Controls.Add(this.grpOracleAuth);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOracleConnectionProperty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Oracle Connection Properties";
            this.Load += new System.EventHandler(this.FrmOracleConnectionProperty_Load);
            this.grpOracleAuth.ResumeLayout(false);
            this.grpOracleAuth.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDataSource;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdbtnWindowAuth;
        private System.Windows.Forms.RadioButton rdbtnOracleAuth;
        private System.Windows.Forms.GroupBox grpOracleAuth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
