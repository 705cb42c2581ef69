namespace Intel.Security.Erm.Common.Client.UI.Forms.Permissions
{
    partial class SetAdHocPermissionsForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetAdHocPermissionsForm));
            this.btnMoreOptions = new System.Windows.Forms.Button();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.lbNameHint = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtChangeUsers = new System.Windows.Forms.TextBox();
            this.btnAddChangeEveryone = new System.Windows.Forms.Button();
            this.btnAddChangeUser = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAddReadEveryone = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.txtReadUsers = new System.Windows.Forms.TextBox();
            this.btnAddReadUser = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.ckRestrict = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCheckNames1 = new System.Windows.Forms.Button();
            this.btnCheckNames2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnMoreOptions
            // 
            this.btnMoreOptions.Location = new System.Drawing.Point(6, 292);
            this.btnMoreOptions.Name = "btnMoreOptions";
            this.btnMoreOptions.Size = new System.Drawing.Size(103, 31);
            this.btnMoreOptions.TabIndex = 11;
            this.btnMoreOptions.Text = "More Options...";
            this.btnMoreOptions.UseVisualStyleBackColor = true;
            this.btnMoreOptions.Click += new System.EventHandler(this.btnMoreOptions_Click);
            // 
            // textBox4
            // 
            this.textBox4.BackColor = System.Drawing.SystemColors.Control;
            this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox4.Location = new System.Drawing.Point(102, 254);
            this.textBox4.Multiline = true;
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            this.textBox4.Size = new System.Drawing.Size(352, 32);
            this.textBox4.TabIndex = 10;
            this.textBox4.TabStop = false;
            this.textBox4.Text = "Users with Change permission can read, edit and save changes to this document but cannot print content.";
            // 
            // lbNameHint
            // 
            this.lbNameHint.FormattingEnabled = true;
            this.lbNameHint.Location = new System.Drawing.Point(102, 134);
            this.lbNameHint.Name = "lbNameHint";
            this.lbNameHint.Size = new System.Drawing.Size(275, 82);
            this.lbNameHint.TabIndex = 12;
            this.lbNameHint.TabStop = false;
            this.lbNameHint.Visible = false;
            this.lbNameHint.DoubleClick += new System.EventHandler(this.lbNameHint_DoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(375, 355);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtChangeUsers
            // 
            this.txtChangeUsers.Location = new System.Drawing.Point(102, 179);
            this.txtChangeUsers.Multiline = true;
            this.txtChangeUsers.Name = "txtChangeUsers";
            this.txtChangeUsers.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtChangeUsers.Size = new System.Drawing.Size(352, 69);
            this.txtChangeUsers.TabIndex = 9;
            this.txtChangeUsers.TextChanged += new System.EventHandler(this.txtChangeUsers_TextChanged);
            this.txtChangeUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChangeUsers_KeyDown);
            this.txtChangeUsers.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtChangeUsers_KeyPress);
            this.txtChangeUsers.Leave += new System.EventHandler(this.txtChangeUsers_Leave_1);
            // 
            // btnAddChangeEveryone
            // 
            this.btnAddChangeEveryone.Location = new System.Drawing.Point(458, 179);
            this.btnAddChangeEveryone.Name = "btnAddChangeEveryone";
            this.btnAddChangeEveryone.Size = new System.Drawing.Size(90, 23);
            this.btnAddChangeEveryone.TabIndex = 8;
            this.btnAddChangeEveryone.Text = "Everyone";
            this.btnAddChangeEveryone.UseVisualStyleBackColor = true;
            this.btnAddChangeEveryone.Click += new System.EventHandler(this.btnAddChangeEveryone_Click);
            // 
            // btnAddChangeUser
            // 
            this.btnAddChangeUser.Location = new System.Drawing.Point(6, 181);
            this.btnAddChangeUser.Name = "btnAddChangeUser";
            this.btnAddChangeUser.Size = new System.Drawing.Size(92, 26);
            this.btnAddChangeUser.TabIndex = 7;
            this.btnAddChangeUser.Text = "Change...";
            this.btnAddChangeUser.UseVisualStyleBackColor = true;
            this.btnAddChangeUser.Click += new System.EventHandler(this.btnAddChangeUser_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCheckNames2);
            this.groupBox1.Controls.Add(this.btnCheckNames1);
            this.groupBox1.Controls.Add(this.lbNameHint);
            this.groupBox1.Controls.Add(this.btnMoreOptions);
            this.groupBox1.Controls.Add(this.textBox4);
            this.groupBox1.Controls.Add(this.txtChangeUsers);
            this.groupBox1.Controls.Add(this.btnAddChangeEveryone);
            this.groupBox1.Controls.Add(this.btnAddChangeUser);
            this.groupBox1.Controls.Add(this.btnAddReadEveryone);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.txtReadUsers);
            this.groupBox1.Controls.Add(this.btnAddReadUser);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.ckRestrict);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(554, 337);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // btnAddReadEveryone
            // 
            this.btnAddReadEveryone.Location = new System.Drawing.Point(458, 71);
            this.btnAddReadEveryone.Name = "btnAddReadEveryone";
            this.btnAddReadEveryone.Size = new System.Drawing.Size(90, 23);
            this.btnAddReadEveryone.TabIndex = 6;
            this.btnAddReadEveryone.Text = "Everyone";
            this.btnAddReadEveryone.UseVisualStyleBackColor = true;
            this.btnAddReadEveryone.Click += new System.EventHandler(this.btnAddReadEveryone_Click);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Control;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(104, 142);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(352, 31);
            this.textBox2.TabIndex = 5;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "Users with Read permission can read this document but cannot change, print, or copy content.";
            // 
            // txtReadUsers
            // 
            this.txtReadUsers.Location = new System.Drawing.Point(102, 70);
            this.txtReadUsers.Multiline = true;
            this.txtReadUsers.Name = "txtReadUsers";
            this.txtReadUsers.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReadUsers.Size = new System.Drawing.Size(352, 65);
            this.txtReadUsers.TabIndex = 4;
            this.txtReadUsers.TextChanged += new System.EventHandler(this.txtReadUsers_TextChanged);
            this.txtReadUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReadUsers_KeyDown);
            this.txtReadUsers.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtReadUsers_KeyPress);
            this.txtReadUsers.Leave += new System.EventHandler(this.txtReadUsers_Leave_1);
            // 
            // btnAddReadUser
            // 
            this.btnAddReadUser.Location = new System.Drawing.Point(6, 71);
            this.btnAddReadUser.Name = "btnAddReadUser";
            this.btnAddReadUser.Size = new System.Drawing.Size(92, 23);
            this.btnAddReadUser.TabIndex = 3;
            this.btnAddReadUser.Text = "Read...";
            this.btnAddReadUser.UseVisualStyleBackColor = true;
            this.btnAddReadUser.Click += new System.EventHandler(this.btnAddReadUser_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Control;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.CausesValidation = false;
            this.textBox1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox1.Location = new System.Drawing.Point(6, 19);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(527, 46);
            this.textBox1.TabIndex = 2;
            this.textBox1.TabStop = false;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // ckRestrict
            // 
            this.ckRestrict.AutoSize = true;
            this.ckRestrict.Location = new System.Drawing.Point(11, -1);
            this.ckRestrict.Name = "ckRestrict";
            this.ckRestrict.Size = new System.Drawing.Size(195, 17);
            this.ckRestrict.TabIndex = 0;
            this.ckRestrict.Text = "Restrict permission to this document";
            this.ckRestrict.UseVisualStyleBackColor = true;
            this.ckRestrict.CheckedChanged += new System.EventHandler(this.ckRestrict_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(470, 355);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheckNames1
            // 
            this.btnCheckNames1.Location = new System.Drawing.Point(458, 100);
            this.btnCheckNames1.Name = "btnCheckNames1";
            this.btnCheckNames1.Size = new System.Drawing.Size(90, 23);
            this.btnCheckNames1.TabIndex = 13;
            this.btnCheckNames1.Text = "Check Names";
            this.btnCheckNames1.UseVisualStyleBackColor = true;
            this.btnCheckNames1.Click += new System.EventHandler(this.btnCheckNames1_Click);
            // 
            // btnCheckNames2
            // 
            this.btnCheckNames2.Location = new System.Drawing.Point(458, 208);
            this.btnCheckNames2.Name = "btnCheckNames2";
            this.btnCheckNames2.Size = new System.Drawing.Size(90, 23);
            this.btnCheckNames2.TabIndex = 14;
            this.btnCheckNames2.Text = "Check Names";
            this.btnCheckNames2.UseVisualStyleBackColor = true;
            this.btnCheckNames2.Click += new System.EventHandler(this.btnCheckNames2_Click);
            // 
            // SetAdHocPermissionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(578, 384);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetAdHocPermissionsForm";
            this.ShowIcon = false;
            this.Text = "Permission";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnMoreOptions;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.ListBox lbNameHint;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtChangeUsers;
        private System.Windows.Forms.Button btnAddChangeEveryone;
        private System.Windows.Forms.Button btnAddChangeUser;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAddReadEveryone;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox txtReadUsers;
        private System.Windows.Forms.Button btnAddReadUser;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.CheckBox ckRestrict;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnCheckNames2;
        private System.Windows.Forms.Button btnCheckNames1;
    }
}
